using UnityEngine;
using TMPro;

/// <summary>
/// Settings tab of the selected field object: shows its two parameters next to it and changes them
/// step by step through InterfaceObjSetup.SetParam.
/// </summary>
public class TabSetupObj : MonoBehaviour
{
	public TextMeshProUGUI title1Text, title2Text, value1Text, value2Text;
	public GameObject param2Obj;
	Gameplay game;
	InterfaceObjSetup objS;
	// Kind of each parameter: 0 angle in degrees, 1 delay in 1/60 s, 2 mortar shot power.
	int type1, type2;
	static readonly float[] steps = { 15f, 30f, 10f };
	// A delay of 1740 is the 30 s bomb timer.
	static readonly float[] maxs = { 360f, 1740f, 90f };

	public void Init (Gameplay g)
	{
		game = g;
		CloseTab ();
	}

	/// <summary>
	/// Units whose first parameter turns their barrel, so the drag preview is turned as well.
	/// </summary>
	public bool isRotate (string n)
	{
		return n == "Turret1" || n == "Turret2" || n == "ZombieTurret" || n == "AirStrike" || n == "Calls" || n == "Firegun" || n == "Mortar";
	}

	public void SetTab (InterfaceObjSetup inS, string nID)
	{
		objS = inS;
		// Bomb and Ufo have only a delay.
		type1 = isRotate (nID) ? 0 : 1;
		type2 = nID == "Mortar" ? 2 : 1;
		title1Text.text = Singleton<TorvotoTranslate>.use.gMain (7 + type1);
		title2Text.text = type2 == 1 ? Singleton<TorvotoTranslate>.use.gMain (8) : "";
		param2Obj.SetActive (type1 == 0);
		gameObject.SetActive (true);
		SetPos ();
		ShowParams ();
	}

	public void SetPos ()
	{
		gameObject.transform.position = game.cam.WorldToScreenPoint (objS.GetT.position);
	}

	public void CloseTab ()
	{
		gameObject.SetActive (false);
	}

	/// <summary>
	/// n is the parameter number, negative to lower it: angles wrap round, the others stop at 0 and
	/// at their maximum.
	/// </summary>
	public void BTparam (int n)
	{
		int p = n < 0 ? -n : n;
		int t = p == 1 ? type1 : type2;
		float v = (p == 1 ? objS.Param1Value : objS.Param2Value) + (n < 0 ? -steps [t] : steps [t]);
		if (t == 0) v = (v + 360f) % 360f;
		else if (v < 0) v = 0;
		else if (v > maxs [t]) v = maxs [t];
		objS.SetParam (v, p);
		ShowParams ();
		Singleton<Sounds>.use.So ("click");
	}

	void ShowParams ()
	{
		value1Text.text = objS.Param1;
		value2Text.text = objS.Param2;
	}
}
