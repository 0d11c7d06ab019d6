using UnityEngine;
using Xunit;

public class StartTest
{
	[Fact]
	public void FirstStartAsksForTheLanguageThenEveryStartOpensTheMainScene()
	{
		Host.Fresh();
		Assert.Equal("ChoseL", Host.Launch());
		Assert.Equal("Alien soldier melee", Singleton<TorvotoTranslate>.use.gMain(1));

		ChoseL c = new GameObject().AddComponent<ChoseL>();
		Engine.Frame();
		c.ChoseLang(2);
		Engine.Frame();
		Assert.Equal("Torvoto", Engine.scene);
		Assert.Equal("Ru", Main.typeLanguage);
		Assert.Equal("Ближний бой", Singleton<TorvotoTranslate>.use.gMain(1));
		Assert.Equal(2, Singleton<Saves>.use.save("languageGame"));

		Assert.Equal("Torvoto", Host.Launch());
	}

	[Fact]
	public void EachLanguageHasItsOwnMainAndTaskTexts()
	{
		Host.Fresh();
		Host.Launch();
		string[] langs = { "En", "Ru", "ChS", "ChT" };
		System.Collections.Generic.HashSet<string> texts = new System.Collections.Generic.HashSet<string>();
		for (int n = 1; n <= 4; n++)
		{
			Singleton<Saves>.use.keep("languageGame", n);
			Singleton<TorvotoTranslate>.use.LoadLanguage();
			Singleton<TorvotoTranslate>.use.SetLanguage();
			Assert.Equal(langs[n - 1], Main.typeLanguage);
			Assert.True(texts.Add(Singleton<TorvotoTranslate>.use.gMain(1)));
			Assert.True(texts.Add(Singleton<TorvotoTranslate>.use.gTask(1, 30)));
		}
	}
}
