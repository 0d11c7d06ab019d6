using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the start layout of the level's physics objects (the children of "[PHYSICS]") and puts
/// them back when a battle is broken.
/// </summary>
public class PHManager : Singleton<PHManager>
{
	GameObject level;
	List<Transform> objs = new List<Transform> ();
	List<Vector3> pos = new List<Vector3> ();
	List<Quaternion> rot = new List<Quaternion> ();

	public void Init ()
	{
		SetUse (this);
		gameObject.name = "[PHYSICS MANAGER]";
	}

	public void ClearAll ()
	{
		level = null;
		objs.Clear ();
		pos.Clear ();
		rot.Clear ();
	}

	void Update ()
	{
		// Gameplay spawns its level in Start, after ClearAll; the layout is taken on the next frame,
		// before any battle can move the objects.
		if (Main.game == null || Main.game.level == null || Main.game.level == level) return;
		ClearAll ();
		level = Main.game.level;
		Transform ph = level.transform.Find ("[PHYSICS]");
		for (int i = 0; i < ph.childCount; i++) {
			objs.Add (ph.GetChild (i));
			pos.Add (ph.GetChild (i).position);
			rot.Add (ph.GetChild (i).rotation);
		}
	}

	public void ReSpawnObj ()
	{
		for (int i = 0; i < objs.Count; i++) {
			objs [i].position = pos [i];
			objs [i].rotation = rot [i];
			Rigidbody rb = objs [i].GetComponent<Rigidbody> ();
			if (rb != null) {
				rb.velocity = Vector3.zero;
				rb.angularVelocity = Vector3.zero;
			}
		}
	}
}
