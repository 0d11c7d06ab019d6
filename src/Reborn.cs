using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Revives the dead units near it once (Gameplay.RebornCo fills chars and clears it).
/// </summary>
public class Reborn : BuildUnit
{
	[HideInInspector] public List<Char> chars = new List<Char>();

	public void Init(int n)
	{
		typeBuild = n;
		life = true;
		SetObj("Reborn");
	}

	public void StartBattle()
	{
		chars.Clear();
	}

	public void BreakToBack()
	{
		chars.Clear();
	}

	public void Free()
	{
		chars.Clear();
	}
}
