using UnityEngine;

/// <summary>
/// On a unit group of an army prefab: each unit is turned by a random yaw between minR and maxR.
/// </summary>
public class SetRotationArmy : MonoBehaviour
{
	public float minR, maxR;
}
