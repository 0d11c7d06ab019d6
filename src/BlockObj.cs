using UnityEngine;

/// <summary>
/// An obstacle of the level: nothing can be built within distX and distZ of it.
/// </summary>
public class BlockObj : MonoBehaviour
{
	public float distX, distZ;
	[HideInInspector] public Vector3 pos;

	void Start()
	{
		pos = transform.position;
		Main.game.blockObjs.Add(this);
	}
}
