using UnityEngine;
using TMPro;

/// <summary>
/// Settings page of the pause menu; its language buttons reload the scenes in the new language.
/// </summary>
public class QualitySettingsTab : MonoBehaviour
{
	public TextMeshProUGUI titleText, languageText;
	PauseTab pauseS;

	public void Init (ResolutionManager rM, PauseTab p)
	{
		pauseS = p;
		titleText.text = Singleton<TorvotoTranslate>.use.gMain (64);
		languageText.text = Singleton<TorvotoTranslate>.use.gMain (41);
		SetMode (false);
	}

	public void SetMode (bool n)
	{
		gameObject.SetActive (n);
	}

	/// <summary>
	/// n as saved in languageGame: 1 En, 2 Ru, 3 ChS, 4 ChT. The language in use changes nothing.
	/// </summary>
	public void BTlanguage (int n)
	{
		Singleton<Sounds>.use.So ("click");
		if (n == Singleton<Saves>.use.save ("languageGame")) return;
		Singleton<Saves>.use.keep ("languageGame", n);
		Singleton<TorvotoTranslate>.use.LoadLanguage ();
		Singleton<TorvotoTranslate>.use.SetLanguage ();
		Singleton<LoaderBg>.use.RefreshObj ();
		pauseS.ChangeLanguageScene ();
	}

	public void BTback ()
	{
		Singleton<Sounds>.use.So ("click");
		SetMode (false);
		pauseS.SetModeMenuPause (true);
	}
}
