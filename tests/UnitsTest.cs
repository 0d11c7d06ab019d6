/*
 * Sandbox tests that place one unit for each army and run the simulation. One test checks that the
 * loser of a fight is removed from its army list, and the other checks that gun bullets cause
 * damage.
 */
using UnityEngine;
using Xunit;

public class UnitsTest
{
	[Fact]
	public void OneUnitOfEachSidePlacedInSandboxFightUntilOneIsDeadAndRemoved()
	{
		Host.Fresh();
		Gameplay g = GameScene.Open(1, true);
		Char[] c = new Char[2];
		for (int i = 0; i < 2; i++)
		{
			// Slots 0 and 4 give one unit of army 1 and one of army 2, placed 8 apart at x = -4
			// and x = 4.
			g.panelS.arrSlotsSandBox[i * 4].BTuse();
			Engine.Frame();
			Vector3 p = new Vector3(-4f + 8f * i, 0f, 0f);
			GameScene.Click(g, p);
			GameScene.Click(g, p, 1);
			Engine.Frames(4);
			c[i] = g.fieldS.lastCreatedObj.GetComponent<Char>();
		}
		Assert.Equal(1, c[0].typeArmy);
		Assert.Equal(2, c[1].typeArmy);

		g.panelS.BTplay();
		// Runs at most 3000 frames and stops as soon as either unit dies.
		for (int i = 0; i < 3000 && c[0].life && c[1].life; i++) Engine.Frame();

		Char dead = c[0].life ? c[1] : c[0], alive = c[0].life ? c[0] : c[1];
		Assert.False(dead.life);
		Assert.True(alive.life);
		Assert.DoesNotContain(dead, dead.typeArmy == 1 ? g.arrArmy1 : g.arrArmy2);
		Assert.Contains(alive, alive.typeArmy == 1 ? g.arrArmy1 : g.arrArmy2);
		Assert.Equal("", Host.Errors);
	}

	// Two guns 12.6 apart, out of each other's reach by a frame's three sub-steps at 0.1 s but not by one: each bullet hits.
	[Fact]
	public void AGunsBulletHitsAUnitItReachesWithinAFrame()
	{
		Host.Fresh();
		Engine.frameTime = 0.1f;
		Gameplay g = GameScene.Open(1, true);
		Char[] c = new Char[2];
		for (int i = 0; i < 2; i++)
		{
			// Slots 3 and 7, one per army, placed at z = 0 and z = 12.6.
			g.panelS.arrSlotsSandBox[3 + 4 * i].BTuse();
			Engine.Frame();
			Vector3 p = new Vector3(-4f, 0f, 12.6f * i);
			GameScene.Click(g, p);
			GameScene.Click(g, p, 1);
			Engine.Frames(4);
			c[i] = g.fieldS.lastCreatedObj.GetComponent<Char>();
		}
		g.panelS.BTplay();
		Engine.Frames(30);
		// frameTime is set back to 0.02 before the asserts, so a failing assert does not leave the
		// 0.1 step in place.
		Engine.frameTime = 0.02f;
		// Both guns must have taken damage, with hp1 below hp2.
		Assert.All(c, u => Assert.True(u.hp1 < u.hp2));
		Assert.Equal("", Host.Errors);
	}
}
