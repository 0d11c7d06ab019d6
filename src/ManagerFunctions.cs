using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Calls the registered functions every frame: the ordinary ones only while not paused, the indie
/// ones always. A function removed during the loop is not called after its removal.
/// </summary>
public class ManagerFunctions : Singleton<ManagerFunctions>
{
	public delegate void myMethod ();

	[HideInInspector]
	public bool isPause;

	List<myMethod> functions = new List<myMethod> ();
	List<myMethod> indieFunctions = new List<myMethod> ();
	bool isChanged;

	public void Init ()
	{
		SetUse (this);
		gameObject.name = "[FUNCTIONS]";
	}

	// A function already registered is not added twice (the map registers its input both on
	// start and after the ships land), so it runs once a frame.
	public void addFunction (myMethod f)
	{
		if (!functions.Contains (f)) functions.Add (f);
	}

	/// <summary>
	/// Removes by delegate equality, so a new delegate of the same method works; a missing one is
	/// ignored.
	/// </summary>
	public void removeFunction (myMethod f)
	{
		functions.Remove (f);
		isChanged = true;
	}

	public void addIndieFunction (myMethod f)
	{
		indieFunctions.Add (f);
	}

	public void removeIndieFunction (myMethod f)
	{
		indieFunctions.Remove (f);
		isChanged = true;
	}

	public void ClearAll ()
	{
		functions.Clear ();
		indieFunctions.Clear ();
		isChanged = true;
	}

	// Clears the game's own ordinary functions (those of Main.game) on a build/battle switch; the
	// functions of the panel, the tutorials and the objects stay until their owners remove them.
	public void ClearOwnFunctions ()
	{
		functions.RemoveAll (f => f.Target != null && f.Target == (object)Main.game);
		isChanged = true;
	}

	void Update ()
	{
		if (!isPause) Run (functions);
		Run (indieFunctions);
	}

	// Runs over a copy, so functions may add or remove functions while it runs.
	void Run (List<myMethod> n)
	{
		myMethod[] ns = n.ToArray ();
		isChanged = false;
		for (int i = 0; i < ns.Length; i++) {
			if (!isChanged || n.Contains (ns [i])) ns [i] ();
		}
	}
}
