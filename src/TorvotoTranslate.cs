/*
 * Manages the text lookups for the interface. Init registers the object as the singleton and
 * parents eight child objects to it, one main-text and one task-text component for each of En, Ru,
 * ChS and ChT. LoadLanguage then maps the saved languageGame number to Main.typeLanguage.
 * SetLanguage points textIN and textIN2 at that language's pair, and gMain and gTask query that
 * pair.
 */
using UnityEngine;

public class TorvotoTranslate : Singleton<TorvotoTranslate>
{

	private InterfaceTranslate textIN;
	private InterfaceTranslate2 textIN2;

	GameObject textOtherRus;
	GameObject textOtherEn;
	GameObject textOtherChS;
	GameObject textOtherChT;

	GameObject textTaskRus;
	GameObject textTaskEn;
	GameObject textTaskChS;
	GameObject textTaskChT;

	public void Init ()
	{
		SetUse (this);
		gameObject.name = "[TRANSLATE]";

		textOtherEn = new GameObject ();
		textOtherEn.AddComponent<TextMainEn> ();
		textOtherEn.name = "[TEXT MAIN EN]";
		textOtherEn.transform.SetParent(gameObject.transform,false);

		textOtherRus = new GameObject ();
		textOtherRus.AddComponent<TextMainRus> ();
		textOtherRus.name = "[TEXT MAIN RU]";
		textOtherRus.transform.SetParent(gameObject.transform,false);

		textOtherChS = new GameObject ();
		textOtherChS.AddComponent<TextMainChS> ();
		textOtherChS.name = "[TEXT MAIN CHS]";
		textOtherChS.transform.SetParent (gameObject.transform, false);

		textOtherChT = new GameObject ();
		textOtherChT.AddComponent<TextMainChT> ();
		textOtherChT.name = "[TEXT MAIN CHT]";
		textOtherChT.transform.SetParent (gameObject.transform, false);

		textTaskEn = new GameObject();
		textTaskEn.AddComponent<TextTaskEn>();
		textTaskEn.name = "[TEXT TASK EN]";
		textTaskEn.transform.SetParent(gameObject.transform,false);

		textTaskRus = new GameObject();
		textTaskRus.AddComponent<TextTaskRus>();
		textTaskRus.name = "[TEXT TASK RU]";
		textTaskRus.transform.SetParent(gameObject.transform,false);

		textTaskChS = new GameObject ();
		textTaskChS.AddComponent<TextTaskChS> ();
		textTaskChS.name = "[TEXT TASK CHS]";
		textTaskChS.transform.SetParent (gameObject.transform, false);

		textTaskChT = new GameObject ();
		textTaskChT.AddComponent<TextTaskChT> ();
		textTaskChT.name = "[TEXT TASK CHT]";
		textTaskChT.transform.SetParent (gameObject.transform, false);

		// LoadLanguage must run before SetLanguage, and both must run after the children exist,
		// because SetLanguage reads components off them.
		LoadLanguage ();
		SetLanguage ();

	}

	public void LoadLanguage ()
	{
		// En is the default and stays set for any stored number other than 2, 3 or 4.
		Main.typeLanguage = "En";

		if (Singleton<Saves>.use.save ("languageGame") == 1) {

			Main.typeLanguage = "En";

		} else if (Singleton<Saves>.use.save ("languageGame") == 2) {

			Main.typeLanguage = "Ru";

		} else if (Singleton<Saves>.use.save ("languageGame") == 3) {

			Main.typeLanguage = "ChS";

		} else if (Singleton<Saves>.use.save ("languageGame") == 4) {

			Main.typeLanguage = "ChT";

		}

	}

	public void SetLanguage ()
	{
		// A typeLanguage outside the four cases matches nothing and leaves textIN and textIN2 as
		// they were.
		switch (Main.typeLanguage) {

		case "En":

			textIN = textOtherEn.GetComponent<InterfaceTranslate> ();
			textIN2 = textTaskEn.GetComponent<InterfaceTranslate2>();

			break;

		case "Ru":

			textIN = textOtherRus.GetComponent<InterfaceTranslate> ();
			textIN2 = textTaskRus.GetComponent<InterfaceTranslate2>();

			break;

		case "ChS":

			textIN = textOtherChS.GetComponent<InterfaceTranslate> ();
			textIN2 = textTaskChS.GetComponent<InterfaceTranslate2>();

			break;

		case "ChT":

			textIN = textOtherChT.GetComponent<InterfaceTranslate> ();
			textIN2 = textTaskChT.GetComponent<InterfaceTranslate2>();

			break;

		}

	}

	public string gMain (int id)
	{
		// GetText is called with id before GetReturnString is read; the result comes from the
		// component chosen by SetLanguage.
		textIN.GetText (id);
		return textIN.GetReturnString;
	}

	public string gTask (int id, int p)
	{
		// Same pattern on the task-text component, passing both id and p.
		textIN2.GetText (id, p);
		return textIN2.GetReturnString;
	}

}
