using UnityEngine;

/// <summary>
/// A placed field object with two settings shown in TabSetupObj: SetParam(value, 1 or 2), the raw
/// values, their display strings and the transform the tab follows.
/// </summary>
public interface InterfaceObjSetup
{
	void SetParam (float n, int n2);
	float Param1Value { get; }
	float Param2Value { get; }
	string Param1 { get; }
	string Param2 { get; }
	Transform GetT { get; }
}
