/*
 * Tests that launch the game host and check two things: the first-start language choice and how it
 * persists, and saved values read back on the next start. Each test begins with Host.Fresh().
 * Host.Launch() returns a scene name, which the tests compare with "ChoseL" or "Torvoto".
 * Engine.Frame() steps the game one frame between actions.
 */
using UnityEngine;
using Xunit;

public class StartTest
{
	[Fact]
	public void FirstStartAsksForTheLanguageThenEveryStartOpensTheMainScene()
	{
		Host.Fresh();
		// With no language chosen yet, the launch opens the chooser scene and main text 1 is in
		// English.
		Assert.Equal("ChoseL", Host.Launch());
		Assert.Equal("Alien soldier melee", Singleton<TorvotoTranslate>.use.gMain(1));

		ChoseL c = new GameObject().AddComponent<ChoseL>();
		Engine.Frame();
		// Choice 2 switches to "Ru", loads the Torvoto scene and stores 2 under languageGame, so
		// the second launch skips the chooser.
		c.ChoseLang(2);
		Engine.Frame();
		Assert.Equal("Torvoto", Engine.scene);
		Assert.Equal("Ru", Main.typeLanguage);
		Assert.Equal("Ближний бой", Singleton<TorvotoTranslate>.use.gMain(1));
		Assert.Equal(2, Singleton<Saves>.use.save("languageGame"));

		Assert.Equal("Torvoto", Host.Launch());
	}

	[Fact]
	public void TheLanguageChosenIsKeptWhenTheGameIsQuitFromTheMap()
	{
		Host.Fresh();
		Host.Launch();
		ChoseL c = new GameObject().AddComponent<ChoseL>();
		Engine.Frame();
		c.ChoseLang(3);
		Engine.Frame();
		// Quitting from the map's pause menu must keep choice 3, which the next launch restores as
		// "ChS" with no logged errors.
		MapScene.Open().Pause().BTquit();
		Assert.True(Engine.quitRequested);

		Assert.Equal("Torvoto", Host.Launch());
		Assert.Equal("ChS", Main.typeLanguage);
		Assert.Equal("", Host.Errors);
	}

	[Fact]
	public void EachLanguageHasItsOwnMainAndTaskTexts()
	{
		Host.Fresh();
		Host.Launch();
		string[] langs = { "En", "Ru", "ChS", "ChT" };
		System.Collections.Generic.HashSet<string> texts = new System.Collections.Generic.HashSet<string>();
		// Save values 1 to 4 map to langs[n - 1], so 1 is "En" and 4 is "ChT".
		for (int n = 1; n <= 4; n++)
		{
			Singleton<Saves>.use.keep("languageGame", n);
			// LoadLanguage runs before SetLanguage so the stored value is read in before it is
			// applied.
			Singleton<TorvotoTranslate>.use.LoadLanguage();
			Singleton<TorvotoTranslate>.use.SetLanguage();
			Assert.Equal(langs[n - 1], Main.typeLanguage);
			// HashSet.Add returns false on a duplicate, so every main text 1 and task text (1, 30)
			// must differ from all the others, across languages and across both kinds.
			Assert.True(texts.Add(Singleton<TorvotoTranslate>.use.gMain(1)));
			Assert.True(texts.Add(Singleton<TorvotoTranslate>.use.gTask(1, 30)));
		}
	}
}

public class SavesTest
{
	[Fact]
	public void SavedProgressIsReadBackOnTheNextStart()
	{
		Host.Fresh();
		Host.Launch();
		Singleton<Saves>.use.keep("level2", 1);
		Singleton<Saves>.use.keepF("mapZoom", 31f);
		Singleton<Saves>.use.keepS("level1slot3name", "rush");
		Singleton<Saves>.use.SaveData();
		// level3 is kept after SaveData, so the restart should read it back as 0.
		Singleton<Saves>.use.keep("level3", 1);
		string local = Application.persistentDataPath + Main.mainSavePath;
		Assert.True(System.IO.File.Exists(local));
		// The local save file is deleted before relaunching, so the values still read back show
		// they are restored without that file.
		System.IO.File.Delete(local);

		Host.Launch();
		Assert.Equal(1, Singleton<Saves>.use.save("level2"));
		Assert.Equal(0, Singleton<Saves>.use.save("level3"));
		Assert.Equal(31f, Singleton<Saves>.use.saveF("mapZoom"));
		Assert.Equal("rush", Singleton<Saves>.use.saveS("level1slot3name"));
	}
}
