/*
 * Drives the map scene from MapScene through Engine frames and input. It covers the first visit's
 * ship flight and tutorial, the level tab and play, camera drag and zoom limits and the saved
 * view, level markers and locked levels, erasing a location's progress, the pause menu's language
 * and display settings, and quitting a battle back to the map. Each test starts from Host.Fresh,
 * directly or through Later. Keys kept before a frame decide what the map shows. T gives a main
 * caption in the current language, so expectations follow the active translation.
 */
using UnityEngine;
using Xunit;

public class MapTest
{
	static Saves S => Singleton<Saves>.use;
	static string T(int id) => Singleton<TorvotoTranslate>.use.gMain(id);

	// A map visit after the tutorial, later in the session (the ships have flown in already).
	static MapScene Later()
	{
		Host.Fresh();
		// shipFly skips the fly-in and tutoMap 2 marks the tutorial done. Both are set before any
		// frame runs, so the map starts as on a return visit.
		Main.shipFly = true;
		MapScene s = MapScene.Open();
		S.keep("tutoMap", 2);
		return s;
	}

	[Fact]
	public void FirstVisitFliesInAndTeachesThenALaterOneOpensWhereLeftAndAMarkerPlaysItsLevel()
	{
		Host.Fresh();
		MapScene s = MapScene.Open();
		Engine.Frame();
		// After one frame every ship is above y 7 with isUp set, and the boss and main button stay
		// hidden while the ships fly in.
		Assert.All(s.ships.ships, u => Assert.True(u.isUp && u.transform.position.y > 7));
		Assert.False(s.boss.gameObject.activeSelf);
		Assert.False(s.map.mainBT.activeSelf);
		// 400 frames let the flight finish. Every ship lands below y 0.5, the boss speaks caption
		// 102, a tutorial arrow sits on level 1, and tutoMap is saved as 2.
		Engine.Frames(400);
		Assert.All(s.ships.ships, u => Assert.True(!u.isUp && u.transform.position.y < 0.5f));
		Assert.True(s.boss.talkObj.activeSelf);
		Assert.Equal(T(102), s.boss.talkTx.text);
		Assert.NotNull(s.levels[0].transform.Find("ArrowSkin(Clone)"));
		Assert.Equal(2, S.save("tutoMap"));
		Assert.Equal("version " + Application.version, s.credits.versionText.text);

		// Drag(100, 50) moves the camera by (1, 0, 0.5) from (2.24, 6, 7), one world unit per 100
		// pixels. Positions are compared as printed strings, so only to Vector3's printed
		// rounding.
		s.Drag(100, 50);
		Assert.Equal(new Vector3(3.24f, 6, 7.5f).ToString(), s.cam.transform.position.ToString());
		s.ClickLevel(1);
		Assert.True(s.tab.gameObject.activeSelf);
		Assert.Equal(T(97), s.tab.nameTx.text);
		Assert.Equal(T(99), s.tab.desTx.text);
		Assert.Equal(T(94) + " 1", s.tab.nTx.text);
		Assert.Equal(0, s.tab.scaleLevel.fillAmount);
		Assert.Same(Resources.Load<Sprite>("Textures/UI/TabLevel/Pics/tabLevelPic0001"), s.tab.picLevel.sprite);
		// Location is set to 3 before play, and play sets it back to 1 from the tab, so the stale
		// value does not carry into the Game scene.
		Main.location = 3;
		s.tab.BTplay();
		Engine.Frame();
		Assert.Equal("Game", Engine.scene);
		Assert.Equal(1, Main.location);
		Assert.False(Main.SandBoxMode);

		// A second Open in the session keeps the view the drag left, at field of view 40. Ships
		// are already down, the boss shows without talking, and there is no tutorial arrow.
		s = MapScene.Open();
		Engine.Frame();
		Assert.All(s.ships.ships, u => Assert.False(u.isUp));
		Assert.Equal(new Vector3(3.24f, 6, 7.5f).ToString(), s.cam.transform.position.ToString());
		Assert.Equal(40, s.cam.fieldOfView);
		Assert.True(s.boss.gameObject.activeSelf);
		Assert.False(s.boss.talkObj.activeSelf);
		Assert.Null(s.levels[0].transform.Find("ArrowSkin(Clone)"));
		Assert.Equal("", Host.Errors);
	}

	[Fact]
	public void ALockedLevelHasNoMarker()
	{
		MapScene s = Later();
		S.keep("levelSandBox1", 1);
		// Level 2's point is taken before the frame. After the frame, the locked levels compare
		// equal to null under Unity's destroyed-object rule, and their transforms can no longer be
		// read.
		Vector3 p = s.levels[1].transform.position + new Vector3(0, 0.2f, 0);
		Engine.Frame();
		MapFlag f = s.levels[0].transform.Find("MapLevelArt(Clone)").GetComponent<MapFlag>();
		Assert.Equal("1", f.transform.Find("nTx").GetComponent<TMPro.TextMeshPro>().text);
		Assert.True(f.flag2.activeSelf && !f.flag1.activeSelf);
		Assert.True(s.levels[1] == null && s.levels[2] == null);
		// A click where level 2 stood opens no tab.
		s.Click(p);
		Assert.False(s.tab.gameObject.activeSelf);
		Assert.Equal("", Host.Errors);
	}

	[Fact]
	public void EraseResetsTheProgressShown()
	{
		MapScene s = Later();
		// 9 of the 45 tasks completed gives the progress bar a fill of 9 / 45 = 0.2.
		S.keep("level1targetCompleted", 9);
		S.keep("level1target4", 1);
		Engine.Frame();
		s.ClickLevel(1);
		Assert.Equal(0.2f, s.tab.scaleLevel.fillAmount, 4);
		s.tab.BTerase();
		Assert.True(s.tab.buttonsErase.activeSelf);
		// No keeps the saves untouched. Yes clears the completed count and the task keys, here
		// level1target4, and empties the bar.
		s.tab.BTeraseNo();
		Assert.False(s.tab.buttonsErase.activeSelf);
		Assert.Equal(9, S.save("level1targetCompleted"));
		s.tab.BTerase();
		s.tab.BTeraseYes();
		Assert.Equal(0, s.tab.scaleLevel.fillAmount);
		Assert.Equal(0, S.save("level1targetCompleted") + S.save("level1target4"));
		Assert.False(s.tab.buttonsErase.activeSelf);
		Assert.Equal("", Host.Errors);
	}

	[Fact]
	public void ZoomAndPanStayWithinTheBorders()
	{
		MapScene s = Later();
		Engine.Frame();
		Camera c = s.cam;
		// Each scroll step of 0.1 narrows the field of view by 1 from 40, so five steps give 35.
		// Twenty more stop at the minimum of 20 instead of reaching 10.
		for (int i = 0; i < 5; i++) { Engine.Axis("Mouse ScrollWheel", 0.1f); Engine.Frame(); }
		Assert.Equal(35, c.fieldOfView);
		for (int i = 0; i < 20; i++) { Engine.Axis("Mouse ScrollWheel", 0.1f); Engine.Frame(); }
		Assert.Equal(20, c.fieldOfView);
		// At zoom 20 a large drag stops at (6, 6, 12.78). Zooming back to 40 pulls the camera in
		// to (3.8, 6, 10.58), so the pan limits shrink as the view widens.
		s.Drag(1000, 1000);
		Assert.Equal(new Vector3(6, 6, 12.78f).ToString(), c.transform.position.ToString());
		for (int i = 0; i < 25; i++) { Engine.Axis("Mouse ScrollWheel", -0.1f); Engine.Frame(); }
		Assert.Equal(40, c.fieldOfView);
		Assert.Equal(new Vector3(3.8f, 6, 10.58f).ToString(), c.transform.position.ToString());
		s.Drag(-2000, -2000);
		Assert.Equal(new Vector3(-1.9f, 6, 5.2f).ToString(), c.transform.position.ToString());
		// The last view is saved as mapPosX, mapPosY (the camera's z) and mapZoom.
		Assert.Equal(-1.9f, S.saveF("mapPosX"), 4);
		Assert.Equal(5.2f, S.saveF("mapPosY"), 4);
		Assert.Equal(40, S.saveF("mapZoom"));
		Assert.Equal("", Host.Errors);
	}

	[Fact]
	public void ThePauseMenusLanguageChangeSwitchesTheTextsAndReloadsThroughReturnMap()
	{
		// Language 2 changes the captions at once, for example caption 1, and after one frame asks
		// for ReturnMap. The choice is written to the data file as languageGame 2.
		PauseTab p = Later().Pause();
		Assert.True(p.gameObject.activeSelf && p.pauseObj.activeSelf);
		p.BTsettings();
		Assert.True(p.qTab.gameObject.activeSelf);
		p.qTab.BTlanguage(2);
		Assert.Equal("Ближний бой", T(1));
		Engine.Frame();
		Assert.Equal("ReturnMap", Engine.scene);
		Assert.Equal(2, SaveSystem.LoadData().intData["languageGame"]);
		Assert.Equal("", Host.Errors);
	}

	// The screen starts at 1920x1080 (the last of the stand-in's modes), full screen, quality high.
	[Fact]
	public void TheSettingsPageSetsTheResolutionTheQualityAndFullScreenOnApply()
	{
		// The labels come from captions 89, 90, 91 and 101, and quality starts on the level shown
		// as caption 129.
		PauseTab p = Later().Pause();
		p.BTsettings();
		QualitySettingsTab q = p.qTab;
		Assert.Equal(T(89) + T(90) + T(91) + T(101), q.resolutionText.text + q.qualityText.text + q.fullScreenText.text + q.applyText.text);
		Assert.Equal("1920x1080 " + T(129), q.resolutionValueText.text + " " + q.qualityValueText.text);
		// Stepping resolution and quality down by one and toggling full screen change only the
		// shown values and the mark; Screen stays full screen until apply.
		q.BTresolution(-1);
		q.BTquality(-1);
		q.BTfullScreen();
		Assert.Equal("1600x900 " + T(130), q.resolutionValueText.text + " " + q.qualityValueText.text);
		Assert.False(q.fullScreenMark.activeSelf);
		Assert.True(Screen.fullScreen);

		// Apply sets 1600x900, windowed, and quality level 1 on the engine.
		q.BTapply();
		Assert.Equal("1600x900", Screen.width + "x" + Screen.height);
		Assert.False(Screen.fullScreen);
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Equal("", Host.Errors);
	}

	[Fact]
	public void QuitFromABattleSavesAndReturnsToTheMap()
	{
		Host.Fresh();
		// Escape in a battle opens the game's own pause menu (isGame set). Quit then loads Map
		// instead of quitting the application and writes the saves, so the count kept after Open
		// reaches the data file.
		Gameplay g = GameScene.Open(1);
		S.keep("level1targetCompleted", 3);
		Engine.KeyDown(KeyCode.Escape);
		Engine.Frame();
		PauseTab p = g.panelS.pauseS;
		Assert.True(p.gameObject.activeSelf && p.isGame);
		p.BTquit();
		Engine.Frame();
		Assert.Equal("Map", Engine.scene);
		Assert.False(Engine.quitRequested);
		Assert.Equal(3, SaveSystem.LoadData().intData["level1targetCompleted"]);
		Assert.Equal("", Host.Errors);
	}
}
