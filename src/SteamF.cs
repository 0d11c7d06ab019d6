using UnityEngine;

/// <summary>
/// Steam state. isLife enables the cloud copy of the main save; it stays false while no Steam
/// client has started.
/// </summary>
public class SteamF : Singleton<SteamF>
{
	[HideInInspector]
	public bool isLife;

	public void Init ()
	{
		SetUse (this);
		gameObject.name = "[STEAM]";
	}
}
