/*
 * Drives location 1's Game scene, through whole battles and direct calls, to check task goals. It
 * checks which tasks are active, how a met, failed or red-marked goal is recorded in Saves, and
 * how the completed count unlocks task rows and reward slots. It also checks that every task type
 * in the location XML files has a caption in each language. Each test starts from Host.Fresh.
 * Progress kept through Saves before GameScene.Open decides which tasks the scene activates.
 * Battle presses play and steps frames until the end panel shows.
 */
using System.IO;
using System.Linq;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GoalsTest
{
	/// <summary>
	/// Read only after GameScene.Open or Managers has created the shared managers.
	/// </summary>
	static Saves S => Singleton<Saves>.use;

	// The play button, then frames until the battle's end is shown.
	static void Battle(Gameplay g)
	{
		g.panelS.BTplay();
		// 3000 frames is an upper bound, so a battle that never ends fails the assertion below
		// instead of running on. The loop stops at the first frame the end panel is active.
		for (int i = 0; i < 3000 && !g.panelS.endSim.activeSelf; i++) Engine.Frame();
		Assert.True(g.panelS.endSim.activeSelf);
	}

	[Fact]
	public void AGoalMetInBattleIsSavedItsRewardOpensSlot2AndANewGameReplaysIt()
	{
		Host.Fresh();
		Gameplay g = GameScene.Open(1);
		// With no progress saved, tasks 1 to 5 are active and the second build slot is still
		// locked.
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, g.targetS.activeTasks);
		Assert.False(g.panelS.arrSlots[1].canUse);
		Battle(g);
		// The battle ends within 60 s: task 4 (TimeStop 60) is met and gives the first reward, NEW.
		Assert.Equal(1, S.save("level1target4"));
		Assert.Equal(1, S.save("level1targetCompleted"));
		Assert.True(g.targetS.activeSlot[3].bg2.activeSelf);
		// 1/45 reads as one completed task out of the location's 45.
		Assert.Equal("1/45", g.targetS.nText.text);
		// The first reward opens slot 2, so the slot count goes from 1 to 2 and the second slot
		// becomes usable.
		Assert.Equal(2, g.panelS.nOfSlots);
		Assert.True(g.panelS.arrSlots[1].canUse);
		Assert.Equal(1, S.save("wikiWeapon2"));

		// Loading Game again and reopening it plays as a new game on the same saves. Completed
		// task 4 drops out, so the active list closes up as 1, 2, 3, 5, while the reward and slot
		// 2 stay.
		SceneManager.LoadScene("Game");
		Engine.Frame();
		g = GameScene.Open(1);
		Assert.Equal(1, g.dataS.nextReward);
		Assert.Equal(2, g.panelS.nOfSlots);
		Assert.True(g.panelS.arrSlots[1].canUse);
		Assert.Equal(new[] { 1, 2, 3, 5 }, g.targetS.activeTasks);
		Assert.Equal(1, Main.locationArmy);
		Assert.Equal("", Host.Errors);
	}

	[Fact]
	public void CheckHonorComparesAtLeastAtMostOrExactly()
	{
		Host.Fresh();
		TargetUI t = GameScene.Open(1).targetS; // active: Mine 1, Kill 10, Side2 0, TimeStop 60, Side1More 5
		// Kill uses the default comparison, at least: 9 of 10 fails and leaves the row's data text
		// at 1, while 10 meets it.
		Assert.False(t.CheckHonor("Kill", 9));
		Assert.Equal("1", t.activeSlot[1].dataText.text);
		Assert.True(t.CheckHonor("Kill", 10));
		// Mode 1 compares at most: 61 seconds against a limit of 60 fails and 60 passes. Mode 2 is
		// exact, so Side1More fails with 4 and with 6 and passes with 5.
		Assert.False(t.CheckHonor("TimeStop", 61, 1));
		Assert.Equal("1", t.activeSlot[3].dataText.text);
		Assert.True(t.CheckHonor("TimeStop", 60, 1));
		Assert.False(t.CheckHonor("Side1More", 4, 2));
		Assert.False(t.CheckHonor("Side1More", 6, 2));
		Assert.True(t.CheckHonor("Side1More", 5, 2));
		// Kill with 11 would pass, but task 2 is already saved as met, so it is not honoured a
		// second time.
		Assert.False(t.CheckHonor("Kill", 11));
		// Tasks 2, 4 and 5 are saved as met and the count is 3; tasks 1 and 3 were never passed.
		Assert.Equal(new[] { 0, 1, 0, 1, 1 }, new[] { 1, 2, 3, 4, 5 }.Select(n => S.save("level1target" + n)));
		Assert.Equal(3, S.save("level1targetCompleted"));
	}

	[Fact]
	public void AGoalMarkedRedOrFailedIsNotHonoured()
	{
		Host.Fresh();
		GameScene.Managers();
		// Tasks 1 to 24 done but 5 (Side1More 5) and 6 (AlienKill 5): the replay unlocks up to 25 (NotMeet).
		for (int n = 1; n <= 24; n++) if (n != 5 && n != 6) S.keep("level1target" + n, 1);
		// 22 is the number of keys set just above: 24 tasks minus tasks 5 and 6.
		S.keep("level1targetCompleted", 22);
		Gameplay g = GameScene.Open(1);
		Assert.Equal(new[] { 5, 6, 25 }, g.targetS.activeTasks);
		Battle(g);
		// No alien placed: AlienKill is marked red at the start; army 1 loses units: Side1More fails; the armies meet: NotMeet fails.
		Assert.True(g.targetS.armyIsMeet);
		// Every active row shows the failed look (bg3) and none shows the met look (bg2).
		for (int i = 0; i < 3; i++)
		{
			Assert.True(g.targetS.activeSlot[i].bg3.activeSelf);
			Assert.False(g.targetS.activeSlot[i].bg2.activeSelf);
		}
		// Nothing is saved for the failed goals, and the completed count stays at 22.
		Assert.Equal(new[] { 0, 0, 0 }, new[] { 5, 6, 25 }.Select(n => S.save("level1target" + n)));
		Assert.Equal(22, S.save("level1targetCompleted"));
	}

	// Army level 2 (5 rewards) with none of tasks 1 to 10 done: five are active, and all ten rows look unlocked.
	[Fact]
	public void EveryUnlockedTaskRowLooksUnlockedBeyondTheFiveActive()
	{
		Host.Fresh();
		GameScene.Managers().keep("level1targetCompleted", 5);
		Gameplay g = GameScene.Open(1);
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, g.targetS.activeTasks);
		// The row list is private, so reflection reads the field named slot; it holds one
		// TargetSlot per task, 45 in all.
		var rows = (System.Collections.Generic.List<TargetSlot>)typeof(TargetUI).GetField("slot", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(g.targetS);
		// Rows 0 to 9 (tasks 1 to 10) hide their lock and the remaining 35 show it, though only
		// five of the ten are active.
		Assert.Equal(Enumerable.Range(0, 45).Select(i => i >= 10), rows.Select(r => r.bgLock.activeSelf));
	}

	[Fact]
	public void EveryTaskKeyInTheDataFilesHasACaptionInEachLanguage()
	{
		Host.Fresh();
		Host.Launch();
		LinkTranslateTask link = ScriptableObject.CreateInstance<LinkTranslateTask>();
		link.Init();
		// For each of the four languages, the setting is kept first, then the translator loads and
		// applies it before any caption is read.
		for (int lang = 1; lang <= 4; lang++)
		{
			S.keep("languageGame", lang);
			Singleton<TorvotoTranslate>.use.LoadLanguage();
			Singleton<TorvotoTranslate>.use.SetLanguage();
			for (int l = 1; l <= 3; l++)
			{
				XmlDocument x = new XmlDocument();
				// The XML is read from the copy in the test assembly's folder, so the Resources
				// files must be deployed beside it.
				x.LoadXml(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources/Main/Tasks/location" + l + ".xml")));
				foreach (XmlNode t in x.DocumentElement.GetElementsByTagName("tasks"))
				{
					string key = t.SelectSingleNode("type").InnerText;
					int amount = int.Parse(t.SelectSingleNode("amount").InnerText);
					// A key with an empty caption fails the first assertion, with the key as its
					// message. A key whose caption equals the one id 0 gives for the same amount
					// fails the second.
					string caption = Singleton<TorvotoTranslate>.use.gTask(link.GetTaskTranslateID(key), amount);
					Assert.False(string.IsNullOrEmpty(caption), key);
					Assert.NotEqual(Singleton<TorvotoTranslate>.use.gTask(0, amount), caption);
				}
			}
		}
	}
}
