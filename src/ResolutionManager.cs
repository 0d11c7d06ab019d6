using UnityEngine;

/// <summary>
/// The screen's resolutions, the one chosen and full screen, for the settings page of the pause menu;
/// Apply sets them.
/// </summary>
public class ResolutionManager : MonoBehaviour
{
	[HideInInspector] public Resolution[] arrRes;
	[HideInInspector] public int n;
	[HideInInspector] public bool isFull;

	void Awake ()
	{
		arrRes = Screen.resolutions;
		n = arrRes.Length - 1;
		for (int i = 0; i < arrRes.Length; i++) if (arrRes [i].width == Screen.width && arrRes [i].height == Screen.height) n = i;
		isFull = Screen.fullScreen;
	}

	public void Apply ()
	{
		Screen.SetResolution (arrRes [n].width, arrRes [n].height, isFull);
	}
}
