/*
 * Drives the endless, survival, Christmas and tutorial scenes through the Game helper and checks
 * levels, lives, hints, backgrounds and scene changes. Most tests enter a mode from the main menu
 * via FromMenu, which stores the toturial flag first so the mode button opens its scene directly
 * instead of going through the tutorial. Game.Do takes button names and waits, and its returned
 * output is searched for scene messages. Tiles lie on a ten-column grid of two-unit cells, so
 * StartTile turns a route's step-1 cell into the player's expected spot and Length turns its
 * non-zero entries into the expected count of cube-tagged tiles. Static flags such as isWinNext
 * and isNext are set directly to make a scene move on to its next level without playing it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ModeTests
{
	/// <summary>
	/// Name of the panel the UIPanelManager is showing; tests compare it with names such as
	/// FlashPanel, GameplayButton or BuyLifeResumePanel to learn which screen is up.
	/// </summary>
	static string Panel() { return GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().CurrentPanel.name; }

	/// <summary>
	/// Every built route tile carries the cube tag, including the X(Clone) tiles of tutorial level
	/// two, so this array's length is the tile count compared with route lengths.
	/// </summary>
	static GameObject[] Tiles() { return GameObject.FindGameObjectsWithTag("cube"); }

	/// <summary>Two hints from a stock of two: each starts its marker on the route's first tile and walks it.</summary>
	static void TwoHints(int[] route)
	{
		// A stock of two means the first press leaves exactly one, which the flashCount label must
		// then show.
		PlayerPrefs.SetInt("ShowTheWay", 2);
		Game.Do("btnFlash");
		Assert.Equal("1", Game.Text("flashCount"));
		// Right after the press the marker sits half a unit above the start tile, before it has
		// moved.
		Assert.Equal(StartTile(route) + new Vector3(0, 0.5f, 0), Game.Position("showWay(Clone)"));
		// the second hint plays the route again
		Game.Do("wait:6", "btnFlash", "wait:0.5");
		// Ground drops the marker's half-unit lift, so this only fails if the marker is still on
		// the start cell half a second after the second press.
		Assert.NotEqual(StartTile(route), Ground("showWay(Clone)"));
	}

	static Vector3 Ground(string name)
	{
		// Keeps x and z and sets y to 0, putting a raised object on the same plane as the
		// positions StartTile gives.
		Vector3 p = Game.Position(name);
		return new Vector3(p.x, 0, p.z);
	}

	/// <summary>
	/// Route arrays hold 0 for empty cells and a step number elsewhere, so the count of non-zero
	/// entries equals the tiles built; steps 1 to 6, for example, give 6.
	/// </summary>
	static int Length(int[] route) { return route.Count(step => step != 0); }

	static Vector3 StartTile(int[] route)
	{
		// Cells run row by row, ten to a row, two units apart, with rows going toward negative z.
		// Example: cell 42 is row 4, column 2, giving (4, 0, -8), the tutorial player's spot.
		int cell = System.Array.IndexOf(route, 1);
		return new Vector3(2 * (cell % 10), 0, -2 * (cell / 10));
	}

	static string FromMenu(string button, int level = 1)
	{
		// The menu is launched before the prefs are written so the mode button reads them; the
		// level value is what the tests raise to 90 to get a background scene on the first level.
		Game.Launch("MainMenu", "wait:0.1");
		PlayerPrefs.SetInt("toturial", 1);
		PlayerPrefs.SetInt("level", level);
		// Returns the output of the press and a 3 s wait, which tests search for scene added
		// lines.
		return Game.Do(button, "wait:3");
	}

	[Fact]
	public void EndlessNewRunStartsAtLevelOneWithFourLivesAndEachRestartSpendsOne()
	{
		// Four lives at the start; each restart spends one and writes the new count to both the
		// lifeCount label and the EndlessLife pref.
		FromMenu("BtnEndless");
		Assert.Equal("EndlessMode", Application.loadedLevelName);
		Assert.Equal("1", Game.Text("setLevel"));
		Assert.Equal("4", Game.Text("lifeCount"));
		Assert.Equal(Length(PlayerEndlessMode.tempCrossArray), Tiles().Length);
		Assert.Equal(StartTile(PlayerEndlessMode.tempCrossArray), Game.Position("Player"));
		// The 0.6 s wait checks the tiles while the rebuild is still under way.
		Game.Do("btnRestart", "wait:0.6");
		// the rebuilt tiles rise into place as they fade in
		Assert.Contains(Host.Live<exSprite>(), s => s.transform.localPosition.y < 0);
		Assert.Equal("3", Game.Text("lifeCount"));
		Assert.Equal(3, PlayerPrefs.GetInt("EndlessLife"));
		Assert.Equal(Length(PlayerEndlessMode.tempCrossArray), Tiles().Length);
		// Four more restarts from three lives take the stored count to 0 and leave the buy-life
		// panel showing instead of gameplay.
		Game.Do("btnRestart", "btnRestart", "btnRestart", "btnRestart");
		Assert.Equal(0, PlayerPrefs.GetInt("EndlessLife"));
		Assert.Equal("BuyLifeResumePanel", Panel());
	}

	[Fact]
	public void EndlessNextBuildsTheNextLevelAndEveryFifthMayBringANewBackgroundAndMusic()
	{
		Assert.Contains("scene added: Background2", FromMenu("BtnEndless", 90));
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("lemon"));
		// Lemons belong to the current level, so pressing next clears them at once, before the
		// next level is built.
		Game.Do("btnNext");
		Assert.Empty(GameObject.FindGameObjectsWithTag("lemon"));
		// Three more next presses, two seconds apart, reach level 5, and none of levels 2 to 5
		// adds a background scene.
		string o = Game.Do("wait:2", "btnNext", "wait:2", "btnNext", "wait:2", "btnNext", "wait:2");
		Assert.Equal("5", Game.Text("setLevel"));
		Assert.DoesNotContain("scene added", o);
		Assert.Equal(StartTile(PlayerEndlessMode.tempCrossArray), Game.Position("Player"));
		// with seed 1 and six worlds open, level 6 draws another world than 2
		string added = Game.Do("btnNext", "wait:2");
		// Read after the change so the expected scene name and clip follow whichever world was
		// drawn; world 3, for example, expects Background3 and backgroundSound2.
		int world = CreateTileEndlessMode.randomBackground;
		Assert.Contains("scene added: Background" + world, added);
		Assert.Equal("6", Game.Text("setLevel"));
		// No live object named 2 from the first background is left once the new world is added.
		Assert.DoesNotContain(Host.Live<Transform>(), t => t.name == "2");
		Assert.Equal("backgroundSound" + (world - 1), GameObject.Find("GameManager").audio.clip.name);
		Assert.Equal(Length(PlayerEndlessMode.tempCrossArray), Tiles().Length);
	}

	[Fact]
	public void EndlessMusicFadesInOnceTheLevelIsBuilt()
	{
		Game.Launch("MainMenu", "wait:0.1");
		PlayerPrefs.SetInt("toturial", 1);
		Game.Do("BtnEndless", "wait:0.5");
		AudioSource music = GameObject.Find("GameManager").audio;
		// Half a second after the button the music sits at the quiet 0.07; 0.7 s later it is in
		// the middle range and by 2.7 s it is at full volume.
		Assert.Equal(0.07f, music.volume, 3);
		Game.Do("wait:0.7");
		Assert.InRange(music.volume, 0.1f, 0.9f);
		Game.Do("wait:1.5");
		Assert.True(music.volume >= 1);
	}

	[Fact]
	public void EndlessNewGameStartsOverAtLevelOneWithFourLives()
	{
		FromMenu("BtnEndless");
		PlayerPrefs.SetInt("DynamicScore", 40);
		// NewGame comes after a restart and a next press, so it must undo both the level reached
		// and the life spent.
		Game.Do("btnRestart", "wait:1", "btnNext", "wait:1", "NewGame", "wait:1");
		Assert.Equal("1", Game.Text("setLevel"));
		Assert.Equal("4", Game.Text("lifeCount"));
		// NewGame also clears the endless score set to 40 above.
		Assert.Equal(0, PlayerPrefs.GetInt("DynamicScore"));
		Assert.Equal("GameplayButton", Panel());
		Assert.Equal(Length(PlayerEndlessMode.tempCrossArray), Tiles().Length);
	}

	[Fact]
	public void EndlessFlashSpendsOneAndWithNoneLeftOpensTheShop()
	{
		FromMenu("BtnEndless");
		TwoHints(PlayerEndlessMode.tempCrossArray);
		// the second hint ends too
		Game.Do("wait:6");
		Assert.Null(GameObject.Find("showWay(Clone)"));
		// With the stock at zero the press brings up the shop panel instead of a marker and pauses
		// the game through a time scale of 0.
		Game.Do("btnFlash", "wait:0.6");
		Assert.Null(GameObject.Find("showWay(Clone)"));
		Assert.Equal("FlashPanel", Panel());
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void SurvivalStartsAtLevelOneAndEachWinBuildsTheNextWithANewBackgroundEveryFifth()
	{
		Assert.Contains("scene added: Background2", FromMenu("BtnSurvival", 90));
		Assert.Equal("Survival", Application.loadedLevelName);
		Assert.Equal("1", Game.Text("setLevel"));
		Assert.Equal(Length(PlayerSurvival.tempCrossArray), Tiles().Length);
		Assert.Equal(StartTile(PlayerSurvival.tempCrossArray), Game.Position("Player"));
		string o = Game.Do("wait:1");
		int lemons = 0;
		for(int level = 2; level <= 6; level++)
		{
			lemons += GameObject.FindGameObjectsWithTag("lemon").Length;
			// The 0.1 s wait lets the won level go before the lemon check, and the remaining 1.9 s
			// lets the next one be built.
			CreateTileSurvival.isWinNext = true;
			o += Game.Do("wait:0.1");
			// the old level's lemons go with it
			// the old level's lemons go with it
			Assert.Empty(GameObject.FindGameObjectsWithTag("lemon"));
			o += Game.Do("wait:1.9");
			Assert.Equal("" + level, Game.Text("setLevel"));
		}
		// Lemons are counted on levels 1 to 5 before each win, so the total only needs to be
		// positive somewhere across them.
		Assert.True(lemons > 0);
		// All five wins' output together must hold a background scene, without pinning which level
		// drew it.
		Assert.Contains("scene added: Background", o);
		Assert.Equal(Length(PlayerSurvival.tempCrossArray), Tiles().Length);
		Assert.Equal(StartTile(PlayerSurvival.tempCrossArray), Game.Position("Player"));
	}

	[Fact]
	public void SurvivalWithOneWorldOpenKeepsItsBackgroundAtLevelSix()
	{
		FromMenu("BtnSurvival");
		string o = "";
		for(int level = 2; level <= 6; level++)
		{
			CreateTileSurvival.isWinNext = true;
			o += Game.Do("wait:2");
		}
		Assert.Equal("6", Game.Text("setLevel"));
		// With stored level 1, none of the five wins adds a background scene.
		Assert.DoesNotContain("scene added", o);
	}

	[Fact]
	public void SurvivalRestartRebuildsFlashSpendsOneAndNewGameStartsOver()
	{
		FromMenu("BtnSurvival");
		Game.Do("btnRestart");
		// Right after restart the old tiles are gone and the new ones are not yet built; a second
		// later the count matches the route again.
		Assert.Empty(Tiles());
		Game.Do("wait:1");
		Assert.Equal(Length(PlayerSurvival.tempCrossArray), Tiles().Length);
		TwoHints(PlayerSurvival.tempCrossArray);
		PlayerPrefs.SetInt("SurvivalScore", 30);
		// Both the level and the survival score, set to 30, go back to their starting values on
		// NewGame.
		Game.Do("btnNext", "wait:1", "NewGame", "wait:1");
		Assert.Equal("1", Game.Text("setLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("SurvivalScore"));
		Assert.Equal("GameplayButton", Panel());
	}

	[Fact]
	public void ChristmasSelectionMarksPlayedLevelsAndAChosenLevelFollowsTheTutorial()
	{
		Game.Launch("MainMenu", "wait:0.1");
		// Sets the played pref for level 103 only, before the selection scene loads.
		PlayerPrefs.SetInt("ChristmasPlayed103", 1);
		Game.Launch(true, "ChristmasWorldSeletion");
		// Each button's first child is shrunk to zero before any frame runs, so the scale found
		// after the wait is what the scene set: full size for 103, zero for 102.
		for(int i = 101; i <= 110; i++) GameObject.Find("" + i).transform.GetChild(0).localScale = Vector3.zero;
		Game.Do("wait:0.1");
		Assert.Equal(Vector3.one, GameObject.Find("103").transform.GetChild(0).localScale);
		Assert.Equal(Vector3.zero, GameObject.Find("102").transform.GetChild(0).localScale);
		// Without the toturial flag, choosing a level opens the tutorial first and btnLetgo then
		// leads on to the chosen Christmas level.
		Game.Do("lv3", "wait:0.2");
		Assert.Equal("toturial", Application.loadedLevelName);
		Game.Do("btnLetgo", "wait:3");
		Assert.Equal("WorldChristmas", Application.loadedLevelName);
		// level 103: 38 route cells from cell 29, the goal at cell 61
		Assert.Equal(38, Tiles().Length);
		// Start cell 29 is row 2, column 9, giving (18, 0, -4); goal cell 61 is row 6, column 1,
		// giving x 2 and z -12, with the crystal 0.3 up and 0.3 further along negative z.
		Assert.Equal(new Vector3(18, 0, -4), Game.Position("Player"));
		Assert.Equal(new Vector3(2, 0.3f, -12.3f), Game.Position("crystal(Clone)"));
	}

	[Fact]
	public void ChristmasLevelsRestartGoOnWhenWonAndReturnToTheSelectionAfterTheLast()
	{
		Game.Launch("MainMenu", "wait:0.1");
		PlayerPrefs.SetInt("toturial", 1);
		// lv9 opens level 109, and the restart right after its 3 s load has torn the tiles down
		// when they are checked.
		Game.Launch(true, "ChristmasWorldSeletion", "wait:0.1", "lv9", "wait:3", "btnRestart");
		Assert.Empty(Tiles());
		Game.Do("wait:1");
		// level 109: 34 route cells, level 110: 33
		Assert.Equal(34, Tiles().Length);
		// Setting isNext passes the level as won; after 110, the last, the scene returns to the
		// selection screen instead of building another.
		CreateTileChristmas.isNext = true;
		Game.Do("wait:1");
		Assert.Equal(33, Tiles().Length);
		// (16, 0, -8) is cell 44, level 110's start.
		Assert.Equal(new Vector3(16, 0, -8), Game.Position("Player"));
		CreateTileChristmas.isNext = true;
		Game.Do("wait:0.2");
		Assert.Equal("ChristmasWorldSeletion", Application.loadedLevelName);
		Game.Do("wait:0.1", "BtnBack", "wait:0.2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ChristmasFlashSpendsOneAndWithNoneLeftOpensTheShop()
	{
		Game.Launch("MainMenu", "wait:0.1");
		PlayerPrefs.SetInt("toturial", 1);
		PlayerPrefs.SetInt("ShowTheWay", 2);
		Game.Launch(true, "ChristmasWorldSeletion", "wait:0.1", "lv1", "wait:3", "btnFlash");
		Assert.Equal("1", Game.Text("flashCount"));
		// Level 101's marker starts on cell 30, at (0, 0.5, -6).
		Assert.Equal(new Vector3(0, 0.5f, -6), Game.Position("showWay(Clone)"));
		// the second hint plays the route again
		Game.Do("wait:10", "btnFlash", "wait:0.5");
		Assert.NotEqual(new Vector3(0, 0, -6), Ground("showWay(Clone)"));
		// The third press, with both hints spent, opens the flash shop and pauses the game.
		Game.Do("wait:10", "btnFlash", "wait:0.6");
		Assert.Equal("FlashPanel", Panel());
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TutorialLevelsGoForwardAndBackWithXMarksOnLevelTwo()
	{
		Game.Launch("toturial", "wait:0.1");
		// level 1: 6 route cells from cell 42
		Assert.Equal(6, Tiles().Length);
		Assert.Equal(new Vector3(4, 0, -8), Game.Position("Player"));
		// btnBack is at y 20 on level 1 and at -6 on level 2, where a press on it leads back.
		Assert.Equal(20, GameObject.Find("btnBack").transform.localPosition.y);
		Game.Do("btnNext", "wait:0.1");
		// Level 2 has 10 route tiles, four of them X tiles, which also carry the cube tag.
		Assert.Equal(4, Tiles().Count(t => t.name == "X(Clone)"));
		Assert.Equal(10, Tiles().Length);
		Assert.Equal(new Vector3(8, 0, -8), Game.Position("Player"));
		Assert.Equal(-6, GameObject.Find("btnBack").transform.localPosition.y);
		// Straight after the first back press level 2 is still in place; only after 1.5 s and
		// another press does level 1 return with 6 tiles and the player on cell 42.
		Game.Do("btnBack");
		Assert.Equal(10, Tiles().Length);
		Game.Do("wait:1.5", "btnBack", "wait:0.1");
		Assert.Equal(6, Tiles().Length);
		Assert.Equal(new Vector3(4, 0, -8), Game.Position("Player"));
	}

	[Fact]
	public void TutorialLevelSixShowsTheRouteOnceThenTheDash()
	{
		Game.Launch("toturial", "wait:0.1");
		// Five next presses, 1.6 s apart, move from level 1 to level 6.
		for(int i = 0; i < 5; i++) Game.Do("btnNext", "wait:1.6");
		Assert.Equal(11, GameObject.Find("flash").transform.localPosition.z);
		Assert.Equal(20, GameObject.Find("btnNext").transform.position.y);
		Game.Do("btnFlash");
		// The hint count shows 0 after the press, and the marker starts on cell 62, at (4, 0.5,
		// -12).
		Assert.Equal("0", Game.Text("flashCount"));
		Assert.Equal(new Vector3(4, 0.5f, -12), Game.Position("showWay(Clone)"));
		Game.Do("wait:2.5");
		// 2.5 s after the hint the tutorial is on its dash step, the flash and dash controls have
		// swapped z between 11 and -11, and a further flash press brings no marker.
		Assert.True(PlayerToturial.isDash);
		Assert.Equal(11, GameObject.Find("dash").transform.localPosition.z);
		Assert.Equal(-11, GameObject.Find("flash").transform.localPosition.z);
		Game.Do("btnFlash");
		Assert.Null(GameObject.Find("showWay(Clone)"));
	}

	[Fact]
	public void TutorialEndGoesOnToTheModeItWasOpenedFor()
	{
		// From the help button the tutorial ends back on the main menu and stores toturial as 1;
		// opened from Survival or from World 1's level list it ends in that scene.
		Game.Launch("MainMenu", "wait:0.1", "btnHelp", "wait:0.2", "btnLetgo", "wait:0.2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("toturial"));
		Game.Launch("MainMenu", "wait:0.1", "BtnSurvival", "wait:0.2", "btnLetgo", "wait:0.2");
		Assert.Equal("Survival", Application.loadedLevelName);
		Game.Launch("LevelList", "wait:0.1", "lv1", "wait:0.2", "Skip", "wait:0.2");
		Assert.Equal("toturial", Application.loadedLevelName);
		Game.Do("btnLetgo", "wait:0.2");
		Assert.Equal("World1", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialEndLeadsEndlessFromAFreshStartAndLaterEndlessSkipsIt()
	{
		Game.Launch("MainMenu", "wait:0.1", "BtnEndless", "wait:0.2");
		Assert.Equal("toturial", Application.loadedLevelName);
		// A first endless start with no stored toturial flag goes through the tutorial, whose end
		// loads EndlessMode through the Loading scene.
		Assert.Contains("scene: Loading", Game.Do("btnLetgo", "wait:0.2"));
		Assert.Equal("EndlessMode", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("toturial"));
		// The relaunch relies on the flag written by that run still being set, so the second
		// endless start's output names no toturial scene.
		Assert.DoesNotContain("toturial", Game.Launch(true, "MainMenu", "wait:0.1", "BtnEndless", "wait:0.2"));
		Assert.Equal("EndlessMode", Application.loadedLevelName);
	}
}
