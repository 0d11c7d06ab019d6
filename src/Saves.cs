using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// In-memory progress of the whole game. Every key that is read has a default; the key lists
/// decide which values SaveSystem writes to the main save file.
/// </summary>
public class Saves : Singleton<Saves>
{
	int i, i2;

	/// <summary>
	/// Sets the defaults, then reads back the saved values: the Steam cloud copy while Steam runs,
	/// else the local file. Keys missing from the file keep their defaults.
	/// </summary>
	public void InitSave ()
	{
		SetUse (this);
		gameObject.name = "[SAVES]";

		// 1 = tutorial not shown yet, 2 = done.
		AddInt ("tutoMain", 1);
		AddInt ("tutoTurret", 1);
		AddInt ("tutoPortal", 1);
		AddInt ("tutoReArmy", 1);
		AddInt ("tutoSave", 1);
		AddInt ("tutoMap", 1);
		// 1 En, 2 Ru, 3 ChS, 4 ChT.
		AddInt ("languageGame", 1);
		AddInt ("OverallTargetCompleted", 0);

		// Map levels: unlocked flag (level 1 is open), boss hint said, sandbox flag.
		for (i = 1; i <= 10; i++) {
			AddInt ("level" + i, i == 1 ? 1 : 0);
			if (i > 1) AddInt ("levelBossSay" + i, 0);
			AddInt ("levelSandBox" + i, 0);
		}

		// Per location: up to 45 tasks, the count of completed ones and 7 save-slot names.
		for (i = 1; i <= 3; i++) {
			AddInt ("level" + i + "targetCompleted", 0);
			for (i2 = 1; i2 <= 45; i2++) AddInt ("level" + i + "target" + i2, 0);
			for (i2 = 1; i2 <= 7; i2++) AddString ("level" + i + "slot" + i2 + "name", "");
		}

		// Weapon (location - 1) * 10 + slot seen in the wiki; 31 is opened with level 4.
		for (i = 1; i <= 31; i++) AddInt ("wikiWeapon" + i, 0);

		// The map's start view (Map.cs).
		AddFloat ("mapPosX", 2.24f);
		AddFloat ("mapPosY", 7f);
		AddFloat ("mapZoom", 40f);

		SaveBase data = SaveSystem.LoadDataCloud ();
		if (data == null) data = SaveSystem.LoadData ();
		if (data == null) return;

		foreach (string n in intKeys) if (data.intData.ContainsKey (n)) intData [n] = data.intData [n];
		foreach (string n in floatKeys) if (data.floatData.ContainsKey (n)) floatData [n] = data.floatData [n];
		foreach (string n in stringKeys) if (data.stringData.ContainsKey (n)) stringData [n] = data.stringData [n];
	}

	void AddInt (string n, int d)
	{
		intKeys.Add (n);
		intData [n] = d;
	}

	void AddFloat (string n, float d)
	{
		floatKeys.Add (n);
		floatData [n] = d;
	}

	void AddString (string n, string d)
	{
		stringKeys.Add (n);
		stringData [n] = d;
	}

	public void SaveData ()
	{
		SaveSystem.SaveData (this);
	}

	void OnApplicationQuit ()
	{
		SaveData ();
	}

	/// <summary>
	/// Throws KeyNotFoundException for an unknown key.
	/// </summary>
	public int save (string n)
	{
		return intData [n];
	}

	public string saveS (string n)
	{
		return stringData [n];
	}

	public float saveF (string n)
	{
		return floatData [n];
	}

	/// <summary>
	/// Sets the value in memory; SaveData writes it if its key is listed.
	/// </summary>
	public void keep (string n, int d)
	{
		intData [n] = d;
	}

	public void keepS (string n, string d)
	{
		stringData [n] = d;
	}

	public void keepF (string n, float d)
	{
		floatData [n] = d;
	}

	//Keys
	public List<string> intKeys = new List<string> ();
	public List<string> floatKeys = new List<string> ();
	public List<string> stringKeys = new List<string> ();

	//Values
	public Dictionary<string, int> intData = new Dictionary<string, int> ();
	public Dictionary<string, float> floatData = new Dictionary<string, float> ();
	public Dictionary<string, string> stringData = new Dictionary<string, string> ();
}
