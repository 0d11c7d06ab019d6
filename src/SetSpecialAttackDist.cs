using UnityEngine;

/// <summary>
/// On a unit group of an army prefab: the attack distance of all its units.
/// </summary>
public class SetSpecialAttackDist : MonoBehaviour
{
	public float newDist;
}
