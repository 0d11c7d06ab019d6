using UnityEngine;
using TMPro;

/// <summary>
/// Gives every text under this object the Chinese font when the language is ChS or ChT.
/// </summary>
public class ChangeFont : MonoBehaviour
{
	TMP_FontAsset chinaFont;

	public void Init ()
	{
		if (Main.typeLanguage == "ChS" || Main.typeLanguage == "ChT")
		{
			chinaFont = Resources.Load ("Main/ChinaMainFont") as TMP_FontAsset;
			SetFont (gameObject.transform);
		}
	}

	void SetFont (Transform t)
	{
		TMP_Text n = t.GetComponent<TMP_Text> ();
		if (n != null) n.font = chinaFont;
		for (int i = 0; i < t.childCount; i++) SetFont (t.GetChild (i));
	}
}
