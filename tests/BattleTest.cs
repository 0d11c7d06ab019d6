using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The battle: Play, the armies and the placed objects in action, the end, and Stop back to build mode.
public class BattleTest : IDisposable
{
	public void Dispose() => Engine.frameTime = 0.02f;

	// The Game scene of a location with `done` tasks completed (slots opened), the objects placed as the player does.
	static Gameplay Level(int l, int done, params (string key, Vector3 p)[] objs)
	{
		Host.Fresh();
		Engine.frameTime = 0.05f;
		GameScene.Managers().keep("level" + l + "targetCompleted", done);
		Gameplay g = GameScene.Open(l);
		foreach (var o in objs)
		{
			g.panelS.arrSlots[g.dataS.unitsTitles[o.key] - 1].BTuse();
			Engine.Frame();
			GameScene.Click(g, o.p);
			GameScene.Click(g, Vector3.zero, 1);
		}
		return g;
	}

	static bool AsBuilt(Char c) => c.life && c.gameObject.activeSelf && c.hp1 == c.hp2 && Vector3.Distance(c.skinT.position, c.pos) < 0.001f;

	[Fact]
	public void ArmiesFightToTheEndAndStopBringsThemBack()
	{
		Gameplay g = Level(1, 0);
		Assert.Equal(5, g.nOfArmy1);
		Assert.Equal(5, g.nOfArmy2);
		g.panelS.BTplay();
		Engine.Frames(10);
		Char u = g.arrArmy1[0];
		Vector3 p = u.skinT.position;
		Assert.True(p.z > u.pos.z);

		Engine.KeyDown(KeyCode.Space);
		Engine.Frames(10);
		Assert.True(g.isPause);
		Assert.Equal(p, u.skinT.position);
		Engine.KeyDown(KeyCode.Space);
		Engine.Frame();
		Assert.False(g.isPause);
		g.panelS.BTscrollDrag();
		Engine.mousePosition = new Vector3(1900f, 40f, 0f);
		Engine.Frame();
		g.panelS.BTscrollClose();
		Assert.Equal(2.4f, Time.timeScale, 3);

		for (int f = 0; f < 800 && !g.panelS.endSim.activeSelf; f++) Engine.Frame();
		Assert.True(g.panelS.endSim.activeSelf);
		Assert.Equal(0, g.nOfArmy2);
		Assert.True(g.nOfArmy1 > 0);
		Assert.All(g.arrChars.Where(c => c.life), c => Assert.Equal(1, c.typeArmy));
		Assert.All(g.arrChars.Where(c => c.life), c => Assert.EndsWith("Win", c.skin.GetComponent<Animator>().state));
		Assert.Contains(g.arrChars, c => !c.life);
		// The result went to the tasks: won within the time limit (task 4), and not by side 2 (task 3).
		Assert.Equal(1, Saves.use.save("level1target4"));
		Assert.Equal(0, Saves.use.save("level1target3"));

		g.panelS.BTstop();
		Engine.Frame();
		Assert.True(g.buildMode);
		Assert.Equal(10, g.charsOf);
		Assert.All(g.arrChars, c => Assert.True(AsBuilt(c)));
		Assert.Equal(5, g.nOfArmy1);
		Assert.Equal(5, g.nOfArmy2);
		Assert.Equal("", Host.Errors);
	}

	// A mine, a poison and a worm on the way of army 1: the unit that comes into range is hurt or taken, the
	// far army is not touched.
	[Theory]
	[InlineData(1, 0, "Mine")]
	[InlineData(2, 1, "Poison")]
	[InlineData(3, 0, "Worm")]
	public void PlacedObjectActsOnTheUnitInItsRange(int l, int done, string key)
	{
		Vector3 at = new Vector3(-8f, 0f, -12f);
		Gameplay g = Level(l, done, (key, at));
		BuildUnit o = g.arrOutline.Single().GetComponent<BuildUnit>();
		Assert.Equal(key, o.objName);
		g.panelS.BTplay();
		Engine.Frames(45);
		Char near = g.arrChars.OrderBy(c => Vector3.Distance(c.pos, at)).First();
		Assert.True(!near.life || near.hp1 < near.hp2);
		Assert.All(g.arrChars.Where(c => c.typeArmy == 2), c => Assert.True(c.life && c.hp1 == c.hp2));
		Assert.Equal("", Host.Errors);
	}

	// The zombie turret's syringe turns a unit of army 2 into a zombie; Stop brings the unit back and takes the
	// zombie made in battle away.
	[Fact]
	public void StopRestoresAUnitTurnedIntoAZombie()
	{
		Gameplay g = Level(1, 30, ("ZombieTurret", new Vector3(-8f, 0f, -12f)));
		Assert.Single(g.arrZombieTurret);
		g.panelS.BTplay();
		Engine.Frames(30);
		Char victim = g.arrChars.First(c => !c.life);
		Assert.False(victim.gameObject.activeSelf);
		Assert.Equal(1, g.nOfArmy4);
		Assert.Equal(11, g.charsOf);

		g.panelS.BTstop();
		Engine.Frame();
		Assert.True(AsBuilt(victim));
		Assert.Equal(10, g.charsOf);
		Assert.Equal(0, g.nOfArmy4);
		Assert.Equal(5, g.nOfArmy2);
		Assert.Equal("", Host.Errors);
	}

	// Sandbox: a sword unit of side 1, a gun of side 2 within its reach, and the hypno tower by the sword.
	[Fact]
	public void AHypnotisedUnitStandsStillFor5sOpenToAttackThenFightsOn()
	{
		Host.Fresh();
		Engine.frameTime = 0.05f;
		GameScene.Managers().keep("level1targetCompleted", 45);
		Gameplay g = GameScene.Open(1, true);
		Char[] c = new Char[2];
		for (int i = 0; i < 3; i++)
		{
			if (i < 2) g.panelS.arrSlotsSandBox[i * 7].BTuse(); else g.panelS.arrSlots[6].BTuse();
			Engine.Frame();
			Vector3 p = i == 0 ? new Vector3(-4f, 0f, 0f) : i == 1 ? new Vector3(-4f, 0f, 12f) : new Vector3(2f, 0f, 0f);
			GameScene.Click(g, p);
			GameScene.Click(g, p, 1);
			Engine.Frames(4);
			if (i < 2) c[i] = g.fieldS.lastCreatedObj.GetComponent<Char>();
		}
		Assert.Single(g.arrHypno);
		g.panelS.BTplay();
		Engine.Frames(4);
		Assert.True(c[0].hypnoMode);
		Vector3 at = c[0].skinT.position;
		Engine.Frames(90);
		Assert.Equal(at, c[0].skinT.position);
		Assert.True(c[0].hp1 < c[0].hp2);
		Engine.Frames(12);
		Assert.False(c[0].hypnoMode);
		Assert.True(c[0].skinT.position.z > at.z);
		Assert.Equal("", Host.Errors);
	}

	// A new battle after the mortar was stopped mid-flight: its first shot waits the 1 s delay again.
	[Fact]
	public void TheMortarWaitsItsDelayAgainInTheNextBattle()
	{
		Gameplay g = Level(3, 45, ("Mortar", new Vector3(-8f, 0f, -12f)));
		MortarBomb b = g.arrMortar.Single().bomb;
		g.panelS.BTplay();
		Engine.Frames(50);
		Assert.True(b.gameObject.activeSelf);
		g.panelS.BTstop();
		Engine.Frame();
		g.panelS.BTplay();
		Engine.Frame();
		Assert.False(b.gameObject.activeSelf);
		Engine.Frames(20);
		Assert.True(b.gameObject.activeSelf);
		Assert.Equal("", Host.Errors);
	}

	// Turret1's two bullets, flying straight ahead into army 2: the unit they reach first loses 40 for each bullet.
	[Fact]
	public void ATurretBulletHitsOnce()
	{
		Gameplay g = Level(1, 13, ("Turret1", new Vector3(-8f, 0f, -12f)));
		Char[] b = g.arrChars.Where(c => c.typeArmy == 2).ToArray();
		g.panelS.BTplay();
		for (int f = 0; f < 200 && b.All(c => c.hp1 == c.hp2); f++) Engine.Frame();
		Assert.Equal(80f, b.Sum(c => c.hp2 - c.hp1));
		Assert.Equal("", Host.Errors);
	}

	static int Counter(Gameplay g, string n) => (int)typeof(TargetCounter).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(g.targetS);

	// The kill goals count the unit that dies: hypnotised (HypnoKill), or poisoned and killed by anything but the
	// poison (PoisonKill). A bomb goes off 1 s into the battle, as the first poison tick comes.
	[Fact]
	public void HypnoKillAndPoisonKillAreCreditedFromTheUnitThatDies()
	{
		Gameplay g = Level(2, 45, ("Bomb", new Vector3(-8f, 0f, -12f)));
		g.panelS.BTplay();
		Engine.Frame();
		Char[] a = g.arrChars.Where(c => c.typeArmy == 1).OrderBy(c => c.pos.x).ToArray();
		Char b = g.arrChars.First(c => c.typeArmy == 2);
		a[0].SetHypno();
		a[1].SetPoison();
		b.SetPoison();
		a[0].hp1 = a[1].hp1 = 10;
		b.hp1 = 4;
		Engine.Frames(30);
		Assert.All(new[] { a[0], a[1], b }, c => Assert.False(c.life));
		Assert.Equal(1, Counter(g, "hypnoKill"));
		Assert.Equal(1, Counter(g, "poisonedKilledOther"));
		Assert.Equal(1, Counter(g, "poisoned"));
		Assert.Equal("", Host.Errors);
	}
}
