using UnityEngine;
using TMPro;

/// <summary>
/// Settings page of the pause menu: screen resolution, graphics quality and full screen, set by APPLY; its
/// language buttons reload the scenes in the new language.
/// </summary>
public class QualitySettingsTab : MonoBehaviour
{
	public TextMeshProUGUI titleText, languageText, resolutionText, qualityText, fullScreenText, applyText, resolutionValueText, qualityValueText;
	public GameObject fullScreenMark;
	PauseTab pauseS;
	ResolutionManager rMS;
	int q;

	public void Init (ResolutionManager rM, PauseTab p)
	{
		pauseS = p;
		rMS = rM;
		titleText.text = Singleton<TorvotoTranslate>.use.gMain (64);
		languageText.text = Singleton<TorvotoTranslate>.use.gMain (41);
		resolutionText.text = Singleton<TorvotoTranslate>.use.gMain (89);
		qualityText.text = Singleton<TorvotoTranslate>.use.gMain (90);
		fullScreenText.text = Singleton<TorvotoTranslate>.use.gMain (91);
		applyText.text = Singleton<TorvotoTranslate>.use.gMain (101);
		q = QualitySettings.GetQualityLevel ();
		RefreshValues ();
		SetMode (false);
	}

	// Quality levels: 0 low, 1 medium, 2 high (texts 131, 130, 129).
	void RefreshValues ()
	{
		resolutionValueText.text = rMS.arrRes [rMS.n].width + "x" + rMS.arrRes [rMS.n].height;
		qualityValueText.text = Singleton<TorvotoTranslate>.use.gMain (131 - q);
		fullScreenMark.SetActive (rMS.isFull);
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

	/// <summary>
	/// n is 1 for the next, -1 for the previous; past the last it goes round to the first.
	/// </summary>
	public void BTresolution (int n)
	{
		Singleton<Sounds>.use.So ("click");
		rMS.n = (rMS.n + n + rMS.arrRes.Length) % rMS.arrRes.Length;
		RefreshValues ();
	}

	public void BTquality (int n)
	{
		Singleton<Sounds>.use.So ("click");
		q = (q + n + 3) % 3;
		RefreshValues ();
	}

	public void BTfullScreen ()
	{
		Singleton<Sounds>.use.So ("click");
		rMS.isFull = !rMS.isFull;
		RefreshValues ();
	}

	public void BTapply ()
	{
		Singleton<Sounds>.use.So ("click");
		QualitySettings.SetQualityLevel (q);
		rMS.Apply ();
	}

	public void BTback ()
	{
		Singleton<Sounds>.use.So ("click");
		SetMode (false);
		pauseS.SetModeMenuPause (true);
	}
}
