using UnityEngine;

/// <summary>
/// On a unit group of an army prefab: the unit type every unit of the group gets (Char.Init).
/// </summary>
public class SetArmyType : MonoBehaviour, InterfaceArmyType
{
	public int type;

	public int GetArmyType => type;
}
