using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstRunDefaultsAreWrittenOnceAndLaterStartsKeepTheStock()
	{
		Game.Launch("MainMenu", "wait:0.1");
		Assert.Equal(-1, PlayerPrefs.GetInt("EndlessLife"));
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(93, PlayerPrefs.GetString("FixedScore").Length);
		// -1 and 1 are what the first run writes. The second launch keeps the prefs, so these
		// changed values must survive the menu's start rather than be rewritten with the defaults.
		PlayerPrefs.SetInt("Watermelone", 70);
		PlayerPrefs.SetInt("level", 12);
		Game.Launch(true, "MainMenu", "wait:0.1");
		Assert.Equal(70, PlayerPrefs.GetInt("Watermelone"));
		Assert.Equal(12, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void ChristmasButtonExplodesAfterOneAndAHalfSecondsThenRotates()
	{
		// 1.4 seconds is just short of the explosion. The button is moved before the next 0.2
		// seconds so the explosion clone's position can be checked against it.
		Game.Launch("MainMenu", "wait:1.4");
		Animation button = GameObject.Find("btnChristmas").animation;
		GameObject.Find("btnChristmas").transform.position = new Vector3(2, 3, 0);
		Assert.False(button.IsPlaying("MenuChristmas"));
		// Find gives null only for "(Clone)" names, so this shows no explosion has been
		// instantiated yet.
		Assert.Null(GameObject.Find("christmasExplose(Clone)"));
		Game.Do("wait:0.2");
		Assert.True(button.IsPlaying("MenuChristmas"));
		Assert.Equal(new Vector3(0, 100, 0), GameObject.Find("IsNotClickedChristmas").transform.localPosition);
		Assert.Equal(new Vector3(2, 3, 0), Game.Position("christmasExplose(Clone)"));
		Game.Do("wait:1.5");
		Assert.True(button.IsPlaying("menuRotation"));
	}

	[Fact]
	public void EscapeQuitsFromTheMainMenu()
	{
		Game.Launch("MainMenu", "wait:0.1");
		Assert.Contains("quit", Game.Do("key:Escape").Split('\n'));
	}

	[Fact]
	public void MenuButtonsOpenTheirScenesAndModesShowTheTutorialUntilItIsDone()
	{
		string[,] routes =
		{
			{ "BtnStory", "WorldSelection" }, { "btnHelp", "toturial" }, { "BtnItem", "Shop" }, { "BtnChristmas", "ChristmasWorldSeletion" },
			{ "BtnEndless", "toturial" }, { "BtnSurvival", "toturial" }
		};
		// Every route starts a fresh launch with empty prefs, so the tutorial routes are taken
		// while the toturial pref is unset; the later launches set it to 1 to reach the modes
		// themselves.
		for(int i = 0; i < routes.GetLength(0); i++)
		{
			string output = Game.Launch("MainMenu", "wait:0.1", routes[i, 0], "wait:0.1");
			Assert.Contains("scene: Loading\nscene: " + routes[i, 1] + "\n", output.Replace("\r", ""));
		}
		// Still true from the last route, BtnSurvival, since no launch has reset the statics since
		// then.
		Assert.True(MenuScript.isSurvival);
		PlayerPrefs.SetInt("toturial", 1);
		Game.Launch(true, "MainMenu", "wait:0.1", "BtnEndless", "wait:0.1");
		Assert.Equal("EndlessMode", Application.loadedLevelName);
		Game.Launch(true, "MainMenu", "wait:0.1", "BtnSurvival", "wait:0.1");
		Assert.Equal("Survival", Application.loadedLevelName);
	}

	[Fact]
	public void RateUsOpensTheStorePage()
	{
		Game.Launch("MainMenu", "wait:0.1");
		Assert.Contains("open url: http://play.google.com/store/apps/details?id=com.osjastudio.asvathemonkeyhd", Game.Do("BtnRateUs"));
	}

	[Fact]
	public void SettingPanelSlidesDownToItsStopAndComesBackOnTheNextPress()
	{
		Game.Launch("MainMenu", "wait:0.1");
		Assert.Equal(0, Game.Position("SettingPanel").y);
		Game.Do("BtnSetting", "wait:1");
		// After one second the panel rests at its stop, about -6.8 to -6.5. The second press
		// starts settingActive, but 0.1 seconds later the panel has not yet left that stop.
		Assert.InRange(Game.Position("SettingPanel").y, -6.8f, -6.5f);
		Game.Do("BtnSetting", "wait:0.1");
		Assert.True(GameObject.Find("SettingPanel").animation.IsPlaying("settingActive"));
		Assert.InRange(Game.Position("SettingPanel").y, -6.8f, -6.5f);
	}

	[Fact]
	public void CreditsBringInThenScrollNamesAndDismissResetsThem()
	{
		Game.Launch("MainMenu", "wait:0.1", "BtnCredit", "wait:0.5");
		Animation names = GameObject.Find("CreditName").animation;
		Assert.True(GameObject.Find("creditBg").animation.IsPlaying("creditBringin"));
		// The names do not start with the background: they are still at 0.5 seconds and scrolling
		// by 0.8.
		Assert.False(names.IsPlaying("creditName"));
		Game.Do("wait:0.3");
		Assert.True(names.IsPlaying("creditName"));
		Game.Do("BtnDismissCredit");
		Assert.True(GameObject.Find("creditBg").animation.IsPlaying("creditDismiss"));
		Assert.False(names.IsPlaying("creditName"));
		// Dismissing puts the names back at their starting point below the view.
		Assert.Equal(new Vector3(0, -13.23916f, -1), Game.Position("CreditName"));
	}

	[Fact]
	public void DismissingCreditsBeforeTheNamesScrollKeepsThemStill()
	{
		// Dismissed at 0.3 seconds, before the names would start scrolling, so the second of
		// waiting shows the dismissal cancels their start.
		Game.Launch("MainMenu", "wait:0.1", "BtnCredit", "wait:0.3", "BtnDismissCredit", "wait:1");
		Assert.False(GameObject.Find("CreditName").animation.IsPlaying("creditName"));
	}

	[Fact]
	public void SoundButtonMutesAndTheNextMenuShowsTheToggleOff()
	{
		Game.Launch("MainMenu", "wait:0.1");
		UIStateToggleBtn toggle = GameObject.Find("btnAudio").GetComponent<UIStateToggleBtn>();
		Assert.Equal("normal", toggle.StateName);
		Game.Do("BtnAudio");
		Assert.Equal(0, AudioListener.volume);
		// Back returns to MainMenu, and the new menu's toggle must show the muted state, not its
		// default.
		Game.Do("BtnStory", "wait:0.1", "BtnBack", "wait:0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal("Active", GameObject.Find("btnAudio").GetComponent<UIStateToggleBtn>().StateName);
		Game.Do("BtnAudio");
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void CamerasPlaceButtonsAtScreenPercentagesAndApplyTheMute()
	{
		foreach(string scene in new[] { "MainMenu", "ChristmasWorldSeletion" })
		{
			Game.Launch(scene);
			MenuScript.isMute = false;
			Game.Do("wait:0.1");
			// 90% of a 960x640 screen seen by a camera 5 units high, at the button's own depth
			Assert.Equal(new Vector3(6, 4, 0), Game.Position("btnAudio"));
			Assert.Equal(0, AudioListener.volume);
		}
	}

	[Fact]
	public void LoadingOpensTheNamedSceneAndShowsATip()
	{
		Game.Launch("Loading");
		// Set after the launch but before any frame runs, so the scene reads it on its first
		// frame.
		LoadingScene.loadingScene = "Shop";
		exSpriteFont tip = GameObject.Find("Text").GetComponent<exSpriteFont>();
		Assert.Contains("scene: Shop", Game.Do("wait:0.03"));
		Assert.StartsWith("Tip: ", tip.text);
	}

	[Fact]
	public void LoadingWithoutASceneOpensTheStoryWorldOfTheLevel()
	{
		// 15 and 16 straddle World1's end, and 90 reaches the last story world.
		int[] levels = { 1, 15, 16, 90 };
		string[] worlds = { "World1", "World1", "World2", "World6" };
		for(int i = 0; i < levels.Length; i++)
		{
			Game.Launch("Loading");
			CreateTileStory.setlv = levels[i];
			Game.Do("wait:0.03");
			Assert.Equal(worlds[i], Application.loadedLevelName);
		}
	}

	[Fact]
	public void LoadingDrawsFromAllTwentySevenTips()
	{
		HashSet<string> tips = new HashSet<string>();
		for(int seed = 1; seed <= 150; seed++)
		{
			Game.Launch("Loading");
			// Overrides the seed of 1 that Launch sets, so each of the 150 runs draws its own tip.
			UnityEngine.Random.seed = seed;
			exSpriteFont tip = GameObject.Find("Text").GetComponent<exSpriteFont>();
			Game.Do("wait:0.03");
			tips.Add(tip.text);
		}
		Assert.Equal(27, tips.Count);
	}

	[Fact]
	public void WorldLoadingOpensItsSceneOnceTheBackgroundAnimationEnds()
	{
		Game.Launch("Loading3");
		Loading2.loaded = "World3";
		Animation loading = GameObject.Find("loading").animation;
		// At 1.9 seconds the background animation has stopped but the scene has not changed yet;
		// by 2.1 seconds World3 is loaded and loading plays again.
		Game.Do("wait:1.9");
		Assert.Equal("Loading3", Application.loadedLevelName);
		Assert.False(loading.IsPlaying("loading..."));
		Game.Do("wait:0.2");
		Assert.Equal("World3", Application.loadedLevelName);
		Assert.True(loading.IsPlaying("loading..."));
	}
}
