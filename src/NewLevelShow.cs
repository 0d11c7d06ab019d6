using UnityEngine;
using TMPro;
using UI = UnityEngine.UI;

/// <summary>
/// Pop-up telling that the next location is open; any mouse button release closes it.
/// </summary>
public class NewLevelShow : MonoBehaviour
{
	public TextMeshProUGUI titleText;
	public UI.Image icon;

	public void Init (Gameplay g)
	{
		titleText.text = Singleton<TorvotoTranslate>.use.gMain (17);
		icon.sprite = g.dataS.spritesRewardIcons ["NewLevel"];
	}

	void Update ()
	{
		if (Input.GetMouseButtonUp (0) || Input.GetMouseButtonUp (1)) Destroy (gameObject);
	}
}
