using System;
using UnityEngine;
using TMPro;
using UI = UnityEngine.UI;

/// <summary>
/// Wiki page of the pause menu: pages through the 30 weapons and shows the name, description and
/// icon of those opened (wikiWeapon saves), question marks for the others.
/// </summary>
public class WikiBase : MonoBehaviour
{
	public TextMeshProUGUI nameOfTabText, titleText, desText;
	public UI.Image icon;
	/// <summary>
	/// The game scene's weapon icons by slot number.
	/// </summary>
	[HideInInspector]
	public Sprite[] iconsUnits;
	PauseTab pauseS;
	int cur = 1, i;

	// Every weapon key with its name id; descriptions are 66-85 in this order, then 119-128.
	static readonly string[] keys = {
		"Mine", "Enemy1", "Enemy2", "Portal", "Turret1", "Tesla", "Hypno", "Ufo", "ZombieTurret", "Zombie",
		"Enemy3", "Poison", "Bomb", "HealArea", "Enemy4", "Turret2", "SlowArea", "Kamikaze", "AirStrike", "Enemy5",
		"Worm", "Enemy6", "Dummy", "Firegun", "CrazyZone", "Enemy7", "Mortar", "Gens", "Calls", "Reborn"
	};
	static readonly int[] titles = {
		2, 1, 5, 3, 4, 14, 15, 16, 13, 12,
		50, 51, 52, 53, 54, 56, 55, 57, 58, 59,
		109, 110, 111, 112, 113, 114, 115, 116, 117, 118
	};

	public void Init (PauseTab p)
	{
		pauseS = p;
		nameOfTabText.text = Singleton<TorvotoTranslate>.use.gMain (65);
		SetMode (false);
	}

	public void InitGame (Gameplay g)
	{
		iconsUnits = new Sprite[g.dataS.nextSlot];
		for (i = 1; i < g.dataS.nextSlot; i++) iconsUnits [i] = g.dataS.spritesRewardIcons [g.dataS.unitsKeys [i]];
	}

	public void SetMode (bool n)
	{
		gameObject.SetActive (n);
		if (n) ShowWeapon ();
	}

	/// <summary>
	/// An unknown key gets 106, "???".
	/// </summary>
	public int GetWeaponTranslateTitle (string n)
	{
		i = Array.IndexOf (keys, n);
		return i < 0 ? 106 : titles [i];
	}

	public int GetWeaponTranslateDes (string n)
	{
		i = Array.IndexOf (keys, n);
		return i < 0 ? 106 : (i < 20 ? 66 + i : 99 + i);
	}

	/// <summary>
	/// n = 1 the next weapon, -1 the previous one, wrapping round.
	/// </summary>
	public void BTnext (int n)
	{
		Singleton<Sounds>.use.So ("click");
		cur = (cur + 29 + n) % 30 + 1;
		ShowWeapon ();
	}

	public void BTback ()
	{
		Singleton<Sounds>.use.So ("click");
		SetMode (false);
		pauseS.SetModeMenuPause (true);
	}

	// Wiki ids count as the saves do: (location - 1) * 10 + slot.
	void ShowWeapon ()
	{
		bool isOpen = Singleton<Saves>.use.save ("wikiWeapon" + cur) == 1;
		string k;
		if (cur <= 10) k = WeaponData.weaponLocation1 [cur - 1];
		else if (cur <= 20) k = WeaponData.weaponLocation2 [cur - 11];
		else k = WeaponData.weaponLocation3 [cur - 21];
		titleText.text = Singleton<TorvotoTranslate>.use.gMain (isOpen ? GetWeaponTranslateTitle (k) : 106);
		desText.text = isOpen ? Singleton<TorvotoTranslate>.use.gMain (GetWeaponTranslateDes (k)) : "";
		icon.sprite = Resources.Load<Sprite> ("Textures/Icons/" + k);
		icon.gameObject.SetActive (isOpen);
	}
}
