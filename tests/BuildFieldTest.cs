/*
 * Exercises build mode: each test calls Host.Fresh, saves where needed a completed-task count that
 * decides which slots canUse, opens a location with GameScene.Open, then takes slots by BTuse or
 * number key and clicks field points with GameScene.Click, button 1 being a right click. Results
 * are read from the Gameplay lists, the per-slot counts in dataS.units and the slot and stat
 * texts, and every test requires Host.Errors to be empty.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class BuildFieldTest
{
	// Slot i of the panel (the sandbox row when sb) is taken, then a click on the field; a right click leaves build mode.
	static GameObject Place(Gameplay g, int i, Vector3 p, bool sb = false)
	{
		if (sb) g.panelS.arrSlotsSandBox[i].BTuse(); else g.panelS.arrSlots[i].BTuse();
		Engine.Frame();
		// A portal needs a second click for its exit, so the slot's key is read after BTuse and a
		// frame, and the exit goes 4 units along x.
		bool portal = g.panelS.unitKey == "Portal";
		GameScene.Click(g, p);
		if (portal) GameScene.Click(g, p + new Vector3(4f, 0f, 0f));
		GameScene.Click(g, p, 1);
		Engine.Frames(4);
		return g.fieldS.lastCreatedObj;
	}

	/// <summary>
	/// A kind with a public GameBase list named arr plus its key, such as arrMine for Mine, is
	/// counted from that list; any other key is counted among arrChars by objNameID.
	/// </summary>
	static int Count(Gameplay g, string key)
	{
		System.Reflection.FieldInfo f = typeof(GameBase).GetField("arr" + key);
		return f != null ? ((IList)f.GetValue(g)).Count : g.arrChars.FindAll(c => c.objNameID == key).Count;
	}

	[Fact]
	public void TurretIsPlacedThroughItsSlotTurnedInItsSettingsAndRemoved()
	{
		Host.Fresh();
		GameScene.Managers().keep("level1targetCompleted", 13);
		Gameplay g = GameScene.Open(1);
		SlotBuild slot = g.panelS.arrSlots[4];
		Assert.True(slot.canUse);
		Assert.False(g.panelS.arrSlots[5].canUse);
		Assert.Equal("0/3", slot.nText.text);

		// Key 5 takes the fifth slot, index 4, whose counter text changes below.
		Engine.KeyDown(KeyCode.Alpha5);
		Engine.Frame();
		Assert.True(g.panelS.isBuild);
		Vector3 p = new Vector3(-5f, 0f, 2f);
		GameScene.Click(g, p);
		Assert.Single(g.arrTurret1);
		Turret1 t = g.arrTurret1[0];
		Assert.Equal("1/3", slot.nText.text);
		Assert.True(g.panelS.isBuild);
		GameScene.Click(g, p, 1);
		Engine.Frames(4);
		Assert.False(g.panelS.isBuild);
		Assert.True(g.tabObjOpened);
		GameScene.Click(g, new Vector3(5f, 0f, 2f), 1);
		Assert.False(g.tabObjOpened);

		GameScene.Click(g, p);
		Assert.True(g.tabObjOpened);
		Assert.True(g.setupParamsS.gameObject.activeSelf);
		// Two presses of parameter 1 bring Param1Value to 30, which the settings show in degrees.
		g.setupParamsS.BTparam(1);
		g.setupParamsS.BTparam(1);
		Assert.Equal(30f, t.Param1Value, 3);
		Assert.Equal("30°", g.setupParamsS.value1Text.text);

		// A right click on the turret while its settings are open removes it, closes them and
		// gives the slot count back.
		GameScene.Click(g, p, 1);
		Assert.Empty(g.arrTurret1);
		Assert.True(t == null);
		Assert.False(g.setupParamsS.gameObject.activeSelf);
		Assert.Equal("0/3", slot.nText.text);
		Assert.Equal("5", g.statS.army1Text.text);
		Assert.Equal("", Host.Errors);
	}

	[Fact]
	public void ASlotAtItsLimitLocksAndThePlacementThatReachesItClosesBuildMode()
	{
		Host.Fresh();
		Gameplay g = GameScene.Open(1);
		Assert.True(g.panelS.arrSlots[0].canUse);
		// With no tasks done, only slot 0 is open, so key 2 asks for locked slot 1 and build mode
		// stays off.
		Assert.False(g.panelS.arrSlots[1].canUse);
		Engine.KeyDown(KeyCode.Alpha2);
		Engine.Frame();
		Assert.False(g.panelS.isBuild);

		g.panelS.arrSlots[0].BTuse();
		GameScene.Click(g, Vector3.zero);
		// Slot 0 holds one object, so this placement reaches 1/1, shows bg3 and ends build mode,
		// and the slot can't start it again.
		Engine.Frame();
		Assert.Single(g.arrMine);
		Assert.Equal("1/1", g.panelS.arrSlots[0].nText.text);
		Assert.True(g.panelS.arrSlots[0].bg3.activeSelf);
		Assert.False(g.panelS.isBuild);
		g.panelS.arrSlots[0].BTuse();
		Assert.False(g.panelS.isBuild);
		GameScene.Click(g, new Vector3(5f, 0f, 0f));
		Assert.Single(g.arrMine);
		Assert.Equal("", Host.Errors);
	}

	[Fact]
	public void ATakenSpotAnObstacleAndAPointOffTheZoneAreRefused()
	{
		Host.Fresh();
		GameScene.Managers().keep("level1targetCompleted", 1);
		Gameplay g = GameScene.Open(1);
		g.panelS.arrSlots[1].BTuse();
		Engine.Frame();
		// Only the first point is accepted: the others are a spot beside that unit, the obstacle
		// at GameScene.Block and two points off the zone.
		foreach (Vector3 p in new[] { Vector3.zero, new Vector3(1f, 0f, 0.5f), GameScene.Block, new Vector3(30f, 0f, 0f), new Vector3(19.5f, 0f, 0f) })
			GameScene.Click(g, p);
		Assert.Single(g.arrArmy3);
		Assert.Equal("1", g.statS.army3Text.text);
		GameScene.Click(g, new Vector3(4f, 0f, 0f));
		Assert.Equal(2, g.arrArmy3.Count);
		Assert.Equal("2/6", g.panelS.arrSlots[1].nText.text);
		Assert.Equal("", Host.Errors);
	}

	[Theory]
	[InlineData(1, false, 5, 1)]
	[InlineData(2, false, 5, 0)]
	[InlineData(3, false, 5, 1)]
	[InlineData(2, true, 0, 0)]
	public void ClearSlotRemovesOneKindAndGivesItsCountBack(int location, bool sandbox, int army1, int army3)
	{
		Host.Fresh();
		GameScene.Managers().keep("level" + location + "targetCompleted", 45);
		Gameplay g = GameScene.Open(location, sandbox);
		// b takes slot 1, or sandbox slot 4, 12 units from a, so clearing a's kind must leave b.
		GameObject a = Place(g, 0, new Vector3(-6f, 0f, 0f), sandbox), b = Place(g, sandbox ? 4 : 1, new Vector3(6f, 0f, 0f), sandbox);
		string key = a.GetComponent<BuildUnit>().objName;
		// unitsTitles gives a kind's index into dataS.units, the count placed per slot;
		// arrSlots[i] matches index i + 1.
		int slot = g.dataS.unitsTitles[key], other = g.dataS.unitsTitles[b.GetComponent<BuildUnit>().objName];
		Assert.Equal(1, g.dataS.units[slot]);
		if (sandbox) Assert.Equal("Unit" + g.sandboxBorder1, key);

		g.ClearSlot(key);
		Assert.True(a == null);
		Assert.True(b != null);
		Assert.Equal(0, g.dataS.units[slot]);
		Assert.Equal(1, g.dataS.units[other]);
		if (sandbox) Assert.Equal("0", g.panelS.arrSlotsSandBox[0].nText.text);
		else Assert.Equal("0/" + g.dataS.maxUnits[slot], g.panelS.arrSlots[0].nText.text);
		// The counters and the stat texts are each compared as one "army1 army3" string; for
		// location 1 that is "5 1".
		Assert.Equal(army1 + " " + army3, g.nOfArmy1 + " " + g.nOfArmy3);
		Assert.Equal(army1 + " " + army3, g.statS.army1Text.text + " " + g.statS.army3Text.text);
		Assert.Equal(g.arrChars.Count, g.charsOf);
		Assert.Equal("", Host.Errors);
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(2, false)]
	[InlineData(3, false)]
	[InlineData(3, true)]
	public void EveryKindOfTheLocationIsPlacedAndClearFieldEmptiesEveryList(int location, bool sandbox)
	{
		Host.Fresh();
		GameScene.Managers().keep("level" + location + "targetCompleted", 45);
		Gameplay g = GameScene.Open(location, sandbox);
		// Normal locations fill 10 slots and the sandbox 8; point i sits on a 5-column grid 8
		// apart, so i = 7 goes to (0, 0, -4).
		int n = sandbox ? 8 : 10, armies = g.arrChars.Count;
		string[] keys = new string[n];
		for (int i = 0; i < n; i++)
		{
			keys[i] = Place(g, i, new Vector3(-16f + 8f * (i % 5), 0f, -12f + 8f * (i / 5)), sandbox).GetComponent<BuildUnit>().objName;
			Assert.Equal(g.dataS.unitsKeys[(sandbox ? 11 : 1) + i], keys[i]);
			Assert.Equal(1, Count(g, keys[i]));
		}
		if (sandbox) Assert.Equal(4, g.nOfArmy2);

		g.panelS.BTclearSort();
		g.panelS.BTclearYes();
		// Clearing empties every placed kind and zeroes all slot counts, but arrChars keeps the
		// units it had before the placements.
		foreach (string k in keys) Assert.Equal(0, Count(g, k));
		Assert.All(g.dataS.units, u => Assert.Equal(0, u));
		Assert.Equal(armies, g.arrChars.Count);
		Assert.Equal("", Host.Errors);
	}

	// The field cleared while a portal waits for its exit: no half portal is left, and leaving build mode then is clean.
	[Fact]
	public void ClearingTheFieldBetweenAPortalsTwoClicksLeavesNoHalfPortal()
	{
		Host.Fresh();
		GameScene.Managers().keep("level1targetCompleted", 45);
		Gameplay g = GameScene.Open(1);
		g.panelS.arrSlots[3].BTuse();
		Engine.Frame();
		// The field is cleared between the entrance click and the exit click; units[4] is the
		// count for slot 3.
		GameScene.Click(g, new Vector3(-4f, 0f, -6f));
		Assert.Single(g.arrPortal);
		g.panelS.BTclearSort();
		g.panelS.BTclearYes();
		GameScene.Click(g, Vector3.zero, 1);
		Engine.Frames(4);
		Assert.Empty(g.arrPortal);
		Assert.Equal(0, g.dataS.units[4]);
		Assert.Equal("", Host.Errors);
	}

	// A sandbox unit's preview holds still and carries its weapon and shield (Unit1: sword and shield).
	[Fact]
	public void ASandboxUnitsPreviewIsFrozenWithItsWeaponAndShield()
	{
		Host.Fresh();
		Gameplay g = GameScene.Open(1, true);
		g.panelS.arrSlotsSandBox[0].BTuse();
		Engine.Frame();
		Transform skin = g.panelS.dragObj.transform.GetChild(0);
		Assert.Equal(0f, skin.GetComponent<Animator>().speed);
		Assert.Equal(1, skin.GetComponent<CharSkin>().weaponT.childCount);
		Assert.Equal(1, skin.GetComponent<CharSkin>().shieldT.childCount);
		Assert.Equal("", Host.Errors);
	}
}
