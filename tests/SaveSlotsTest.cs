/*
 * Places objects on the Game scene's build field by choosing a slot and clicking, saves the field
 * into a numbered slot file and loads it back. A text fingerprint of every placed object is
 * compared before and after. Open first marks all 45 tasks of the location complete. Place, Set
 * and Slot press the same buttons and click the same way a player does. Restart quits to the map
 * and makes a new engine, to show that slots survive. The last test writes a slot file holding an
 * unrelated type and expects loading to refuse it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SaveSlotsTest
{
	/// <summary>
	/// A serializable type unrelated to the game's save data, written into a slot file so loading
	/// can be checked to reject it.
	/// </summary>
	[Serializable] class Other { public int n = 1; }

	static Gameplay Open(int l, bool sb = false)
	{
		// All 45 tasks completed, so the build slots the placements below use are open.
		GameScene.Managers().keep("level" + l + "targetCompleted", 45);
		return GameScene.Open(l, sb);
	}

	// The player picks the slot of a kind and clicks the field (a portal takes a second click for its exit).
	static void Place(Gameplay g, string key, Vector3 p, Vector3 exit = default)
	{
		// A normal slot's index is the kind's place in the location's weapon key list. A sandbox
		// slot is the number after Unit minus sandboxBorder1, so Unit17 maps to index 17 -
		// sandboxBorder1.
		string[] keys = Main.location == 1 ? WeaponData.weaponLocation1 : Main.location == 2 ? WeaponData.weaponLocation2 : WeaponData.weaponLocation3;
		if (Main.SandBoxMode) g.panelS.arrSlotsSandBox[int.Parse(key.Substring(4)) - g.sandboxBorder1].BTuse();
		else g.panelS.arrSlots[Array.IndexOf(keys, key)].BTuse();
		Engine.Frame();
		// The left click places the kind and a portal takes a second click for its exit. The right
		// click at the origin ends placing, and five frames let the placement settle.
		GameScene.Click(g, p);
		if (key == "Portal") GameScene.Click(g, exit);
		GameScene.Click(g, Vector3.zero, 1);
		Engine.Frames(5);
	}

	static SavesSlot Slot(Gameplay g, int n)
	{
		// BTsaves also closes the panel, as the first test uses it, so it is pressed only while
		// the panel is hidden. The row is then found by slot number among the panel's children, or
		// null when none matches.
		if (!g.savesS.gameObject.activeSelf) g.panelS.BTsaves();
		foreach (Transform t in g.savesS.transform) if (t.GetComponent<SavesSlot>() is SavesSlot s && s.slot == n) return s;
		return null;
	}

	static Gameplay Restart(Gameplay g)
	{
		// Quit writes the saves and asks for the map. Engine.Reset and clearing managerDone then
		// build a new engine and managers, so only what is on disk carries into the reopened
		// scene.
		g.panelS.pauseS.BTquit();
		Engine.Frame();
		Engine.Reset();
		Main.managerDone = false;
		return GameScene.Open(Main.location, Main.SandBoxMode);
	}

	[Fact]
	public void TheFieldIsSavedInASlotAndLoadedBackAfterARestart()
	{
		string dir = Host.Fresh();
		Gameplay g = Open(1);
		Place(g, "Mine", new Vector3(-12, 0, -6));
		Place(g, "Portal", new Vector3(-4, 0, -6), new Vector3(4, 0, 10));
		Place(g, "Turret1", new Vector3(6, 0, -6));
		GameScene.Click(g, new Vector3(6, 0, -6));
		// Two steps of parameter 1 and one of parameter 2 give the barrel a heading of 30 degrees
		// and a start delay of 30, as asserted below.
		g.setupParamsS.BTparam(1); g.setupParamsS.BTparam(1); g.setupParamsS.BTparam(2);
		GameScene.Click(g, Vector3.zero, 1);
		Assert.False(g.tabObjOpened);
		Turret1 t = g.arrTurret1[0];
		Assert.Equal((30.0, 30f), (Math.Round(t.gunBarrel.eulerAngles.y), t.startDelay));
		string field = Field(g);

		SavesSlot s = Slot(g, 2);
		s.titleText.text = "three";
		s.BTsave();
		// Slot 2 of location 1 is stored as saveSlot1slot2.deq in the test's own data folder.
		Assert.True(File.Exists(dir + "/saveSlot1slot2.deq"));
		Assert.True(s.loadBT.activeSelf);
		g.panelS.BTsaves();
		// Clearing empties the fingerprint, so the load after the restart must rebuild the field
		// from the file alone.
		g.panelS.BTclearSort();
		g.panelS.BTclearYes();
		Assert.Equal("", Field(g));

		g = Restart(g);
		s = Slot(g, 2);
		Assert.Equal("three", s.titleText.text);
		s.BTload();
		Engine.Frames(3);
		Assert.Equal(field, Field(g));
		// Loaded again while the turret's settings are open: the settings close with the turret they belonged to.
		GameScene.Click(g, new Vector3(6, 0, -6));
		Assert.True(g.tabObjOpened);
		Slot(g, 2).BTload();
		Engine.Frames(3);
		Assert.False(g.tabObjOpened);
		Assert.Equal(field, Field(g));
		Assert.Equal("", Host.Errors);
	}

	// Every object the player placed: kind, place and parameters.
	static string Field(Gameplay g)
	{
		List<BuildUnit> all = new List<BuildUnit>();
		// The first two army lists count only in sandbox mode.
		if (Main.SandBoxMode) { all.AddRange(g.arrArmy1); all.AddRange(g.arrArmy2); }
		all.AddRange(g.arrArmy3); all.AddRange(g.arrMine); all.AddRange(g.arrPortal); all.AddRange(g.arrTurret1); all.AddRange(g.arrPoison);
		all.AddRange(g.arrBomb); all.AddRange(g.arrHealArea); all.AddRange(g.arrSlowArea); all.AddRange(g.arrTurret2); all.AddRange(g.arrKamikaze); all.AddRange(g.arrAirStrike);
		string f = "";
		// Each object adds its name id and position. A portal also adds its exit, a settable
		// object its rounded first and its second parameter, and an air strike its rounded skin
		// heading, ended by ';'. Kinds come in a fixed order, so two fields compare as strings.
		foreach (BuildUnit u in all)
			f += u.objNameID + u.pos + (u as Portal)?.exitPos + (u is InterfaceObjSetup o ? Math.Round(o.Param1Value) + "/" + o.Param2Value : "")
				+ (u is AirStrike a ? "/" + Math.Round(a.skin.transform.eulerAngles.y) : "") + ";";
		return f;
	}

	// The player opens an object's settings with a click, steps its parameters, and closes them with a right click.
	static void Set(Gameplay g, Vector3 p, params int[] steps)
	{
		GameScene.Click(g, p);
		foreach (int n in steps) g.setupParamsS.BTparam(n);
		GameScene.Click(g, Vector3.zero, 1);
	}

	[Fact]
	public void EachLocationsOwnObjectsRoundTrip()
	{
		Host.Fresh();
		Gameplay g = Open(2);
		string[] keys = { "Enemy3", "Poison", "Bomb", "HealArea", "SlowArea", "Turret2", "Kamikaze", "AirStrike" };
		// Five to a row, 6 apart: i 0 to 4 stand at z -8 from x -16 to 8, and i 5 to 7 at z -1
		// from x -16 to -4.
		for (int i = 0; i < keys.Length; i++) Place(g, keys[i], new Vector3(-16 + 6 * (i % 5), 0, -8 + 7 * (i / 5)));
		// These three clicks hit Bomb (i 2), Turret2 (i 5) and AirStrike (i 7), whose values the
		// pattern below checks as 30/0, 15/60 and 45/30/45.
		Set(g, new Vector3(-4, 0, -8), 2);
		Set(g, new Vector3(-16, 0, -1), 1, 2, 2);
		Set(g, new Vector3(-4, 0, -1), 1, 1, 1, 2);
		string field = Field(g);
		// Eight ';' terminators mean all eight placements stayed on the field.
		Assert.Equal(8, field.Split(';').Length - 1);
		Assert.Matches("Bomb.*30/0;.*Turret2.*15/60;.*Kamikaze[^;]*;AirStrike.*45/30/45;", field);
		SavesSlot s = Slot(g, 5);
		s.BTsave();
		s.BTload();
		Assert.Equal(field, Field(g));

		foreach (bool sb in new[] { false, true })
		{
			Host.Fresh();
			g = Open(3, sb);
			Place(g, sb ? "Unit17" : "Enemy6", new Vector3(-8, 0, -4));
			Place(g, sb ? "Unit21" : "Enemy7", new Vector3(6, 0, 2));
			field = Field(g);
			Assert.Equal(2, field.Split(';').Length - 1);
			s = Slot(g, 1);
			s.BTsave();
			s.BTload();
			Assert.Equal(field, Field(g));
		}
	}

	[Fact]
	public void SavingAnEmptyFieldLeavesTheSlotEmpty()
	{
		string dir = Host.Fresh();
		Gameplay g = Open(1);
		SavesSlot s = Slot(g, 3);
		s.titleText.text = "none";
		s.BTsave();
		// An empty field writes no slot file, and the row shows neither its load button nor its
		// saved icon.
		Assert.Empty(Directory.GetFiles(dir, "saveSlot*"));
		Assert.False(s.loadBT.activeSelf);
		Assert.False(s.savedIcon.activeSelf);
	}

	[Fact]
	public void TheBinderRefusesASlotFileHoldingAnotherType()
	{
		Host.Fresh();
		// Location 2 fills the file name's location part, so LoadDataSlot(4) reads
		// saveSlot2slot4.deq.
		Main.location = 2;
		using (FileStream f = new FileStream(Application.persistentDataPath + "/saveSlot2slot4.deq", FileMode.Create))
			new BinaryFormatter().Serialize(f, new Other());
		// The refusal comes out as a SerializationException whose message contains "not allowed".
		Assert.Contains("not allowed", Assert.Throws<SerializationException>(() => SaveSystem.LoadDataSlot(4)).Message);
	}
}
