using UnityEngine;
using TMPro;
using UI = UnityEngine.UI;

/// <summary>
/// Final screen of a location whose tasks are all done; any mouse button release closes it.
/// </summary>
public class WinTab : MonoBehaviour
{
	public TextMeshProUGUI titleText;
	public UI.Image icon;

	public void Spawn (Gameplay g)
	{
		titleText.text = Singleton<TorvotoTranslate>.use.gMain (18);
		icon.sprite = g.dataS.spritesRewardIcons ["END"];
	}

	void Update ()
	{
		if (Input.GetMouseButtonUp (0) || Input.GetMouseButtonUp (1)) Destroy (gameObject);
	}
}
