using UnityEngine;

/// <summary>
/// The loading screen, shown before a scene change and hidden by the scene once it has started.
/// </summary>
public class LoaderBg : Singleton<LoaderBg>
{
	GameObject obj;

	public void Init ()
	{
		SetUse (this);
		gameObject.name = "[LOADER]";
		RefreshObj ();
	}

	/// <summary>
	/// n is true on the way to the game and false on the way back to the map; the same screen is
	/// shown for both.
	/// </summary>
	public void SetLoader (bool n)
	{
		obj.SetActive (true);
	}

	public void HideLoader ()
	{
		obj.SetActive (false);
	}

	/// <summary>
	/// Builds the screen again, so its texts follow the language just chosen. It is shown, as a
	/// scene is loaded next.
	/// </summary>
	public void RefreshObj ()
	{
		if (obj != null) Destroy (obj);
		obj = Instantiate (Resources.Load ("Prefabs/UI/LoaderBg"), gameObject.transform, false) as GameObject;
	}
}
