using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Build preview: switches every registered renderer to the material of the placing status.
/// </summary>
public class BuildMaterial : MonoBehaviour
{
	List<Renderer> arrR = new List<Renderer> ();
	bool isSet, status;

	public void AddObjMaterial (MeshRenderer n)
	{
		arrR.Add (n);
	}

	public void AddObjSkinMaterial (SkinnedMeshRenderer n)
	{
		arrR.Add (n);
	}

	public void SetStatus (bool n, Material m)
	{
		// Called every frame while dragging; the materials change only when the status does.
		if (isSet && status == n) return;
		isSet = true;
		status = n;
		foreach (Renderer r in arrR) r.material = m;
	}
}
