using UnityEngine;

/// <summary>
/// Steam state. isLife enables the cloud copy of the main save; it stays false while no Steam
/// client has started.
/// </summary>
public class SteamF : Singleton<SteamF>
{
	// 480 is Steam's public app id for development; the game's own id is not in the source.
	const uint appId = 480;

	[HideInInspector]
	public bool isLife;

	public void Init ()
	{
		SetUse (this);
		gameObject.name = "[STEAM]";
		try {
			Steamworks.SteamClient.Init (appId);
			isLife = true;
		} catch (System.Exception) {
			isLife = false;
		}
	}
}
