/*
 * Holds one slot's data as three key lists paired with three dictionaries, and InitSave registers
 * it as the SavesToSlot singleton. SaveSlotData passes itself to SaveSystem, which writes one
 * values file and three key files for the slot. LoadSlotData rebuilds the lists from the key files
 * and then copies each listed value out of the values file.
 */
using UnityEngine;
using System.Collections.Generic;

public class SavesToSlot : Singleton<SavesToSlot>
{
	int i;

	public void InitSave ()
	{
		SetUse (this);
		gameObject.name = "[SAVESSLOTS]";
	}

	/// <summary>
	/// Appends the key to the list that drives saving; Dictionary.Add throws ArgumentException if
	/// the key is already present.
	/// </summary>
	public void AddDataInt (string n, int n2)
	{
		intKeys.Add (n);
		intData.Add (n, n2);
	}

	public void AddDataFloat (string n, float n2)
	{
		floatKeys.Add (n);
		floatData.Add (n, n2);
	}

	public void AddDataString (string n, string n2)
	{
		stringKeys.Add (n);
		stringData.Add (n, n2);
	}

	public void ClearSlot ()
	{
		intKeys.Clear ();
		intData.Clear ();

		floatKeys.Clear ();
		floatData.Clear ();

		stringKeys.Clear ();
		stringData.Clear ();
	}

	public void SaveSlotData(int n)
	{
		SaveSystem.SaveDataSlot (this, n);
		SaveSystem.SaveSlotKeys (this, n, 1);
		SaveSystem.SaveSlotKeys (this, n, 2);
		SaveSystem.SaveSlotKeys (this, n, 3);
	}

	public void LoadSlotData(int n)
	{
		// Clearing first keeps repeated loads from appending the same keys twice.
		ClearSlot ();

		SaveBaseSlot data = SaveSystem.LoadDataSlot (n);
		SaveBaseSlotKeys intKeysFile = SaveSystem.LoadDataSlotKeys (n, 1);
		SaveBaseSlotKeys floatKeysFile = SaveSystem.LoadDataSlotKeys (n, 2);
		SaveBaseSlotKeys stringKeysFile = SaveSystem.LoadDataSlotKeys (n, 3);


        for (i = 0; i < intKeysFile.intKeys.Count; i++)
        {
        intKeys.Add(intKeysFile.intKeys[i]);
		}
        for (i = 0; i < intKeys.Count; i++)
        {
		intData [intKeys[i]] = data.intData[intKeys[i]];
		}




		for (i = 0; i < floatKeysFile.floatKeys.Count; i++)
		{
			floatKeys.Add(floatKeysFile.floatKeys[i]);
		}
        for (i = 0; i < floatKeys.Count; i++)
        {
		floatData [floatKeys[i]] = data.floatData[floatKeys[i]];
		}

		for (i = 0; i < stringKeysFile.stringKeys.Count; i++)
		{
			stringKeys.Add(stringKeysFile.stringKeys[i]);
		}
        for (i = 0; i < stringKeys.Count; i++)
        {
		stringData [stringKeys[i]] = data.stringData[stringKeys[i]];
		}
	}

	/// <summary>
	/// The dictionary indexer throws KeyNotFoundException for an unknown key, and saveS and saveF
	/// do the same.
	/// </summary>
	public int save (string n)
	{
		return intData[n];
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
	/// keep, keepS and keepF set values through the indexer without touching the key lists, so a
	/// key added only this way is not written by SaveSlotData.
	/// </summary>
	public void keep (string n, int d)
	{
		intData[n] = d;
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
	public List<string> intKeys = new List<string>();
	public List<string> floatKeys = new List<string>();
	public List<string> stringKeys = new List<string>();

	//Values

	public Dictionary<string, int> intData = new Dictionary<string, int>();
	public Dictionary<string, float> floatData = new Dictionary<string, float>();
	public Dictionary<string, string> stringData = new Dictionary<string, string>();

}
