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
		for (int i = 0; i < 3000 && c[0].life && c[1].life; i++) Engine.Frame();

		Char dead = c[0].life ? c[1] : c[0], alive = c[0].life ? c[0] : c[1];
		Assert.False(dead.life);
		Assert.True(alive.life);
		Assert.DoesNotContain(dead, dead.typeArmy == 1 ? g.arrArmy1 : g.arrArmy2);
		Assert.Contains(alive, alive.typeArmy == 1 ? g.arrArmy1 : g.arrArmy2);
		Assert.Equal("", Host.Errors);
	}
}
