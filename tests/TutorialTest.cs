/*
 * Tests that play the tutorial through simulated clicks, keys and frames. Says checks which
 * translated message the tutorial shows at each step. Steps must advance only on the expected
 * action. Finishing the main tutorial stores 2 in tutoMain, and closing the turret hint stores 2
 * in tutoTurret. After that, reopening the Game scene shows neither.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TutorialTest
{
	static readonly Vector3 Mine = new Vector3(-12f, 0f, 0f);

	// The tutorial's own build area for the first mine: a field piece under the meeting point of the two armies.
	static void Area()
	{
		GameObject a = GameScene.Go("ObjectTutorial1", null, typeof(BoxCollider));
		// A 6 by 0.2 by 6 box on the zone layer, centred 0.1 above Mine, so a click at Mine lands
		// inside it.
		a.layer = GameScene.ZoneLayer;
		a.transform.position = Mine + new Vector3(0f, 0.1f, 0f);
		a.GetComponent<BoxCollider>().size = new Vector3(6f, 0.2f, 6f);
		Engine.SetAsset("Prefabs/UI/Tutorial/ObjectTutorial1", a);
	}

	/// <summary>
	/// The trailing newline stops a message from matching another message that only begins with the
	/// same words.
	/// </summary>
	static void Says(int id, TutorialBase t) => Assert.StartsWith(Singleton<TorvotoTranslate>.use.gMain(id) + "\n", t.textTx.text);

	static void Until(System.Func<bool> c)
	{
		// Gives up after 6000 frames, and the assert then fails the test if the condition never
		// came true.
		for (int i = 0; i < 6000 && !c(); i++) Engine.Frame();
		Assert.True(c());
	}

	static Gameplay Reopen()
	{
		SceneManager.LoadScene("Game");
		Engine.Frame();
		return GameScene.Open(1, false, true);
	}

	static TutorialObj Hint(Gameplay g, int id)
	{
		foreach (Transform c in g.canvasT)
		{
			TutorialObj h = c.GetComponent<TutorialObj>();
			// Returns the first canvas child whose text starts with the message, or null when none
			// does.
			if (h != null && h.textTx.text.StartsWith(Singleton<TorvotoTranslate>.use.gMain(id))) return h;
		}
		return null;
	}

	[Fact]
	public void NewPlayerIsGuidedThroughTheFirstBattlesOnce()
	{
		Host.Fresh();
		Area();
		Gameplay g = GameScene.Open(1, false, true);
		Tutorial1 t = g.canvasT.Find("TutorialMain(Clone)").GetComponent<Tutorial1>();
		GameObject arrow = g.canvasT.Find("Arrow(Clone)").gameObject;
		Says(20, t);
		Assert.True(g.isTutorial);
		Assert.False(g.panelS.gameObject.activeSelf);
		Engine.MouseDown(0); Engine.Frame();
		Says(21, t);
		// Waits 60 frames, then clicks to move from message 21 to 22, which shows the slot panel
		// and the arrow.
		Engine.Frames(60); Engine.MouseDown(0); Engine.Frame();
		Says(22, t);
		Assert.True(g.panelS.gameObject.activeSelf && arrow.activeSelf);
		g.panelS.arrSlots[0].BTuse(); Engine.Frames(3);
		Says(31, t);
		GameScene.Click(g, Mine); Engine.Frame();
		Says(23, t);
		Assert.Single(g.arrMine);
		Assert.False(g.panelS.buildUI.activeSelf);
		g.panelS.BTplay(); Engine.Frame();
		// While the simulation runs, the tab and the arrow stay hidden until message 24 appears.
		Assert.False(t.tutoTab.activeSelf || arrow.activeSelf);
		Until(() => t.tutoTab.activeSelf);
		Says(24, t);
		Assert.True(Singleton<Saves>.use.save("OverallTargetCompleted") > 0);
		g.panelS.BTstop(); Engine.Frames(3);
		Says(25, t);
		// A right-click on the mine removes it and moves the tutorial on to message 26.
		GameScene.Click(g, Mine, 1);
		Says(26, t);
		Assert.Empty(g.arrMine);
		g.panelS.arrSlots[1].BTuse(); Engine.Frame();
		// Five units at x = -14, -11, -8, -5 and -2 keep message 26, and a sixth at x = 1 brings
		// message 27.
		for (int i = 0; i < 5; i++) GameScene.Click(g, new Vector3(-14f + 3f * i, 0f, -6f));
		Says(26, t);
		GameScene.Click(g, new Vector3(1f, 0f, -6f));
		Says(27, t);
		g.panelS.BTplay(); Engine.Frame();
		Assert.Equal(2, Singleton<Saves>.use.save("tutoMain"));
		Assert.False(g.isTutorial);
		Until(() => g.panelS.endSim.activeSelf);
		g.panelS.BTstop(); Engine.Frame();
		Says(34, t);
		Engine.Frames(25); Engine.MouseDown(0); Engine.Frame(); Engine.Frame();
		// Unity's == null is true for destroyed objects, so this checks that the click removed the
		// tutorial, the arrow and the cover zones.
		Assert.True(t == null && arrow == null && g.canvasT.Find("CoverZones(Clone)") == null);

		g = Reopen();
		Assert.Null(g.canvasT.Find("TutorialMain(Clone)"));
		Assert.True(g.panelS.gameObject.activeSelf && !g.isTutorial);
		Assert.Equal("", Host.Errors);
	}

	[Fact]
	public void TurretHintShowsOnTheFirstTurretOnce()
	{
		Host.Fresh();
		Saves s = GameScene.Managers();
		// The completed target count and tutoMain = 2 skip the main tutorial, leaving only the
		// hidden turret hint, message 29.
		s.keep("level1targetCompleted", 13);
		s.keep("tutoMain", 2);
		Gameplay g = GameScene.Open(1, false, true);
		TutorialObj t = Hint(g, 29);
		Assert.False(t.tutoTab.activeSelf);
		// unitsTitles numbers slots from 1, hence the minus one.
		g.panelS.arrSlots[g.dataS.unitsTitles["Turret1"] - 1].BTuse(); Engine.Frame();
		Vector3 p = new Vector3(0f, 0f, -6f);
		GameScene.Click(g, p);
		Assert.Single(g.arrTurret1);
		Assert.True(t.tutoTab.activeSelf && !g.panelS.isBuild);
		// A second click on the built turret opens its setup panel, closes the hint and records it
		// as shown.
		GameScene.Click(g, p); Engine.Frame();
		Assert.True(g.setupParamsS.gameObject.activeSelf && t == null);
		Assert.Equal(2, s.save("tutoTurret"));

		Assert.Null(Hint(Reopen(), 29));
	}

	[Fact]
	public void AStepDoesNotAdvanceOnTheWrongAction()
	{
		Host.Fresh();
		Area();
		Gameplay g = GameScene.Open(1, false, true);
		Tutorial1 t = g.canvasT.Find("TutorialMain(Clone)").GetComponent<Tutorial1>();
		// Space turns build mode on but leaves the tutorial on message 20.
		Engine.KeyDown(KeyCode.Space); Engine.Frame();
		Says(20, t);
		Assert.True(g.buildMode);
		Engine.MouseDown(0); Engine.Frame(); Engine.Frames(60); Engine.MouseDown(0); Engine.Frame();
		// At message 22 no slot has been picked, so clicking Mine builds nothing.
		GameScene.Click(g, Mine);
		Says(22, t);
		Assert.Empty(g.arrMine);
	}
}
