/*
 * Drives whole scenes through the shared Game harness to check the story and ending sequences, how
 * story levels are built, and how the in-level buttons behave. Each test starts with Game.Launch
 * and a script of taps and timed waits, then feeds more steps with Game.Do and reads scene
 * objects, PlayerPrefs and harness output. The small static helpers read the current UI panel,
 * animation and audio state, the tagged route tiles, and the ad request lines in that output.
 * Several tests change PlayerPrefs between launches, so a test's result can depend on the order of
 * its own steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests
{
	/// <summary>
	/// Resolves the active panel by object name on every call, so it reflects whichever panel the
	/// UIPanelManager has switched to since the last step.
	/// </summary>
	static string Panel() { return GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().CurrentPanel.name; }

	static bool Playing(string name, string clip) { return GameObject.Find(name).animation.IsPlaying(clip); }

	static AudioSource Sound(string name) { return GameObject.Find(name).audio; }

	static GameObject[] Tiles() { return GameObject.FindGameObjectsWithTag("cube"); }

	/// <summary>
	/// Keeps only trimmed output lines that begin with "ad request", in the order they were
	/// printed, so the asserts compare the exact sequence of placements.
	/// </summary>
	static string[] Ads(string output) { return output.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("ad request")).ToArray(); }

	[Fact]
	public void StoryPanelsFollowTheirAnimationsAndSoundsThenOpenTheTutorialFirst()
	{
		// The timeline below adds up from the launch: 8.5s to the first screen, 1s more to the
		// second, 10s to the third, 15s to the fourth, 33s more while still in Story, then a
		// Loading scene within 2s.
		Game.Launch("LevelList", "wait:0.1", "lv1", "wait:0.2");
		Assert.Equal("Story", Application.loadedLevelName);
		Assert.True(Sound("StoryScene").isPlaying);
		Game.Do("wait:8.5");
		Assert.Equal("FirstScreen", Panel());
		Game.Do("wait:1");
		Assert.Equal("SecondScreen", Panel());
		Assert.True(Playing("SecondScreen", "Second"));
		// The story sound is stopped once the second screen shows and is playing again 1.5s later.
		Assert.False(Sound("StoryScene").isPlaying);
		Game.Do("wait:1.5");
		Assert.True(Sound("StoryScene").isPlaying);
		Game.Do("wait:10");
		Assert.Equal("ThirdScreen", Panel());
		Assert.True(Playing("ThirdScreen", "Thirt"));
		Game.Do("wait:15");
		Assert.Equal("FourthScreen", Panel());
		Game.Do("wait:33");
		Assert.Equal("Story", Application.loadedLevelName);
		Assert.Contains("scene: Loading", Game.Do("wait:2"));
		Assert.Equal("toturial", Application.loadedLevelName);
	}

	[Fact]
	public void StoryTapsSkipAheadAndLeaveForTheTutorialUntilItIsDone()
	{
		// A "First" tap right after the story loads jumps straight to the second screen's
		// animation.
		Game.Launch("LevelList", "wait:0.1", "lv1", "wait:0.2", "First");
		Assert.True(Playing("SecondScreen", "Second"));
		Game.Do("Second", "Third", "Third");
		Assert.True(Playing("ThirdScreen", "Thirt"));
		// Two "Third" taps push the third animation to at least 9.5s, while the panel manager
		// still reports FirstScreen.
		Assert.True(GameObject.Find("ThirdScreen").animation["Thirt"].time >= 9.5f);
		Assert.Equal("FirstScreen", Panel());
		Game.Do("Third", "Fourth");
		Assert.Equal("FourthScreen", Panel());
		Assert.True(GameObject.Find("FourthScreen").animation["Fourth"].time >= 4.75f);
		Game.Do("Fourth", "Fourth", "wait:0.2");
		Assert.Equal("toturial", Application.loadedLevelName);
		// With the "toturial" pref set to 1 before relaunching, Skip from the story goes straight
		// to World1 instead of the tutorial.
		PlayerPrefs.SetInt("toturial", 1);
		Game.Launch(true, "LevelList", "wait:0.1", "lv1", "wait:0.2", "Skip", "wait:0.2");
		Assert.Equal("World1", Application.loadedLevelName);
	}

	[Fact]
	public void EndingShowsBothPanelsThenTheCreditsThenReturnsToTheMenu()
	{
		// Ending timeline: 8.5s to the first panel, 1s to the second, 21s until the credit
		// animation plays, then 26s plus 2s until MainMenu loads.
		Game.Launch("StoryEnd", "wait:8.5");
		Assert.Equal("FirstPanel", Panel());
		Game.Do("wait:1");
		Assert.Equal("SecondPanel", Panel());
		Assert.True(Playing("SecondPanel", "End2"));
		Game.Do("wait:21");
		Assert.True(Playing("Plateform", "credit"));
		Game.Do("wait:26");
		Assert.Equal("StoryEnd", Application.loadedLevelName);
		Game.Do("wait:2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void EndingTapsStepThroughThePanelsAndLeaveForTheMenu()
	{
		Game.Launch("StoryEnd", "wait:0.1", "First");
		Assert.Equal("FirstPanel", Panel());
		// A single "First" tap advances End1 to at least 4.3s without leaving FirstPanel; a second
		// tap moves to SecondPanel.
		Assert.True(GameObject.Find("FirstPanel").animation["End1"].time >= 4.3f);
		Game.Do("First");
		Assert.Equal("SecondPanel", Panel());
		Game.Do("Second", "Second");
		Assert.True(GameObject.Find("SecondPanel").animation["End2"].time >= 17);
		Assert.Equal("StoryEnd", Application.loadedLevelName);
		Game.Do("Second", "wait:0.2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void StoryLevelIsBuiltFromItsRouteAndItsTilesFadeIn()
	{
		// Waiting 2.7s after choosing lv2 lets the level build and its tiles begin their fade-in.
		Game.Launch("LevelList", "wait:0.1", "lv2", "wait:2.7");
		Assert.Equal("2", Game.Text("setLevel"));
		// level 2: 10 route cells, start at cell 68, goal (crystal) at cell 44
		Assert.Equal(10, Tiles().Length);
		Assert.Equal(new Vector3(16, 0, -12), Game.Position("Player"));
		Assert.Equal(new Vector3(8, 0, -8), GameObject.Find("crystal(Clone)").transform.position);
		exSprite[] sprites = Host.Live<exSprite>().ToArray();
		// Nine sprites are checked here while ten route tiles are counted above; each starts below
		// its resting height and partly transparent, and after 1.5s more all must have settled at
		// about y 0 and alpha 1.
		Assert.Equal(9, sprites.Length);
		Assert.All(sprites, s => Assert.True(s.transform.localPosition.y < 0 && s.color.a < 1));
		Game.Do("wait:1.5");
		Assert.All(sprites, s => Assert.True(s.transform.localPosition.y >= -0.01f && s.color.a >= 1));
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("lemon"));
	}

	[Fact]
	public void GoalTileExplodesAndGivesWayToAPlainTile()
	{
		Game.Launch("LevelList", "wait:0.1", "lv2", "wait:3");
		// Setting the static flag directly triggers the goal handling: an explosion appears at the
		// crystal's cell within 0.1s and the lastTile object is gone 0.2s later.
		LastTile.isLastTile = true;
		Game.Do("wait:0.1");
		Assert.Equal(new Vector3(8, 0, -8), GameObject.Find("explore(Clone)").transform.position);
		Game.Do("wait:0.2");
		Assert.Null(GameObject.Find("lastTile(Clone)"));
		// The goal cell is refilled by a tile whose name starts with "tile", so the tile count
		// stays at ten.
		GameObject goal = Tiles().Single(t => t.transform.position == new Vector3(8, 0, -8));
		Assert.StartsWith("tile", goal.name);
		Assert.Equal(10, Tiles().Length);
	}

	[Fact]
	public void FewerLemonsGrowOnALevelThatHasStars()
	{
		Game.Launch("LevelList", "wait:0.1", "lv10", "wait:4");
		int plain = GameObject.FindGameObjectsWithTag("lemon").Length;
		// The FixedScore string has 93 characters; here the tenth is 3 and the rest are 0, which
		// lines up with lv10, the level relaunched below.
		PlayerPrefs.SetString("FixedScore", "0000000003" + new string('0', 83));
		Game.Launch(true, "LevelList", "wait:0.1", "lv10", "wait:4");
		Assert.True(GameObject.FindGameObjectsWithTag("lemon").Length < plain);
	}

	[Fact]
	public void RestartRebuildsTheLevelAndNextBuildsTheFollowingOne()
	{
		Game.Launch("LevelList", "wait:0.1", "lv2", "wait:3", "btnRestart");
		Assert.Empty(Tiles());
		// Restart first clears every tile and lifts the player to (0, 40, 0); one second later the
		// same ten tiles and start position are back.
		Assert.Equal(new Vector3(0, 40, 0), Game.Position("Player"));
		Game.Do("wait:1");
		Assert.Equal(10, Tiles().Length);
		Assert.Equal(new Vector3(16, 0, -12), Game.Position("Player"));
		Game.Do("wait:1");
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("lemon"));
		// the old level's lemons go, and the new level's come no sooner than a second after
		Game.Do("btnNext", "wait:0.9");
		Assert.Empty(GameObject.FindGameObjectsWithTag("lemon"));
		Assert.Equal("3", Game.Text("setLevel"));
		// level 3: 10 route cells from cell 20
		Assert.Equal(10, Tiles().Length);
		Assert.Equal(new Vector3(0, 0, -4), Game.Position("Player"));
	}

	[Fact]
	public void NextCrossesIntoTheNextWorldShowsTheLastLevelsAs15nAndEndsTheStoryAfter93()
	{
		Game.Launch("LevelList", "wait:0.1", "lv15", "wait:3");
		// lv15 is the last level of World1, so Next goes through Loading2 into World2, where the
		// label restarts at 1.
		string o = Game.Do("btnNext", "wait:5");
		Assert.Contains("scene: Loading2", o);
		Assert.Equal("World2", Application.loadedLevelName);
		Assert.Equal("1", Game.Text("setLevel"));
		Game.Launch("LevelList", "wait:0.1", "lv89", "wait:3");
		Assert.Equal("World6", Application.loadedLevelName);
		Assert.Equal("14", Game.Text("setLevel"));
		Game.Do("btnNext", "wait:1");
		// lv89 is shown as 14 in World6; each Next after it is labelled 15-1 to 15-4, and the Next
		// after 15-4 loads StoryEnd.
		Assert.Equal("15-1", Game.Text("setLevel"));
		Game.Do("btnNext", "wait:1", "btnNext", "wait:1", "btnNext", "wait:1");
		Assert.Equal("15-4", Game.Text("setLevel"));
		Game.Do("btnNext", "wait:0.1");
		Assert.Equal("StoryEnd", Application.loadedLevelName);
	}

	[Fact]
	public void FlashSpendsOneToShowTheRouteAndWithNoneLeftOpensTheShop()
	{
		Game.Launch("LevelList", "wait:0.1", "lv2", "wait:3");
		// Two flashes are stored, so the loop runs for hint 1 then 0, checking after each press
		// that the pref and the flashCount label went down by one.
		PlayerPrefs.SetInt("ShowTheWay", 2);
		for(int hint = 1; hint >= 0; hint--)
		{
			Game.Do("btnFlash");
			Assert.Equal(hint, PlayerPrefs.GetInt("ShowTheWay"));
			Assert.Equal("" + hint, Game.Text("flashCount"));
			Transform marker = GameObject.Find("showWay(Clone)").transform;
			// ten route cells, a quarter second each, the last at (8, 0, -8)
			Game.Do("wait:2.6");
			Assert.Equal(8, marker.position.x, 0);
			Assert.Equal(-8, marker.position.z, 0);
			Game.Do("wait:1");
		}
		// With no flashes left no route marker is spawned; ShopPanel shows first and FlashPanel
		// 0.6s later, with the game paused at timeScale 0.
		Game.Do("btnFlash");
		Assert.Null(GameObject.Find("showWay(Clone)"));
		Assert.Equal("ShopPanel", Panel());
		Game.Do("wait:0.6");
		Assert.Equal("FlashPanel", Panel());
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void NextRequestsTheWorldsAdPlacementsInTurnAndOnlyTheNewWorldsAfterAWorldChange()
	{
		// From lv14, the first Next requests world1_level1 and the second, which crosses into
		// World2, requests world1_level2.
		Game.Launch("LevelList", "wait:0.1", "lv14", "wait:3");
		string o = Game.Do("btnNext", "wait:3", "btnNext", "wait:5");
		Assert.Equal(new[] { "ad request: world1_level1", "ad request: world1_level2" }, Ads(o));
		Assert.Equal("World2", Application.loadedLevelName);
		// The first Next inside World2 requests world2_level1.
		Assert.Equal(new[] { "ad request: world2_level1" }, Ads(Game.Do("btnNext")));
	}
}
