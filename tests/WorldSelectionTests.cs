/*
 * Checks the world-selection and level-list menus: which worlds open, how level buttons show stars
 * and locks, which level and scene each button starts, and how the scroll position is saved. The
 * tests set PlayerPrefs "level" and "FixedScore" after launching and before the first wait, then
 * tap by object name through the Game harness. Level numbers map to worlds in blocks of fifteen,
 * so World2 holds levels 16 to 30, and CreateTileStory.setlv records the level that was started.
 */
using UnityEngine;
using Xunit;

public class WorldSelectionTests
{
	[Fact]
	public void TappingAWorldRevealsItsLevelsWithStarsAndLocksAndALevelStartsIt()
	{
		Game.Launch("WorldSelection");
		PlayerPrefs.SetInt("level", 3);
		// The first three score digits are 3, 1 and 2; below, the child whose index equals that
		// digit is shown on buttons 1 to 3, and button 3's child 3 stays hidden.
		PlayerPrefs.SetString("FixedScore", "312" + new string('0', 90));
		Transform[] buttons = { GameObject.Find("1").transform, GameObject.Find("2").transform, GameObject.Find("3").transform };
		foreach(Transform button in buttons)
			for(int i = 0; i < 4; i++) button.GetChild(i).localScale = Vector3.zero;
		Game.Do("wait:0.1", "tap:WorldList1", "wait:2.5");
		Assert.InRange(Game.Position("LevelWorld1").x, -7.05f, -6.97f);
		Assert.Equal(Vector3.one, buttons[0].GetChild(3).localScale);
		Assert.Equal(Vector3.one, buttons[1].GetChild(1).localScale);
		Assert.Equal(Vector3.zero, buttons[1].GetChild(2).localScale);
		Assert.Equal(Vector3.one, buttons[2].GetChild(2).localScale);
		Assert.Equal(Vector3.zero, buttons[2].GetChild(3).localScale);
		// With progress at level 3, l3's animation stays at 0 while l4's has started.
		Assert.Equal(0, GameObject.Find("l3").animation["lvAnimate"].time);
		Assert.True(GameObject.Find("l4").animation["lvAnimate"].time > 0);
		Game.Do("lv2", "wait:0.1");
		Assert.Equal(2, CreateTileStory.setlv);
		Assert.Equal("World1", Application.loadedLevelName);
	}

	[Fact]
	public void LevelButtonsStartTheLevelOfTheTappedWorldAndOnlyLevelOneGoesThroughTheStory()
	{
		for(int button = 1; button <= 15; button++)
		{
			Game.Launch("WorldSelection");
			PlayerPrefs.SetInt("level", 30);
			Game.Do("wait:0.2", "tap:WorldList2", "wait:1", "lv" + button, "wait:0.1");
			// In World2, button n starts level 15 + n, so button 1 gives setlv 16 and button 15
			// gives 30.
			Assert.Equal(15 + button, CreateTileStory.setlv);
			Assert.Equal("World2", Application.loadedLevelName);
		}
		// Only World1's first button loads the Story scene.
		Game.Launch("WorldSelection", "wait:0.2", "tap:WorldList1", "wait:1", "lv1", "wait:0.1");
		Assert.Equal("Story", Application.loadedLevelName);
	}

	[Fact]
	public void OnlyWorldsReachedByProgressOpenWhenTapped()
	{
		Game.Launch("WorldSelection");
		// Progress 30 reaches the end of World2, so tapping World3 leaves the menu at the origin,
		// while tapping World2 moves it to (0, 30, 35).
		PlayerPrefs.SetInt("level", 30);
		Game.Do("wait:0.2", "tap:WorldList3", "wait:1");
		Assert.Equal(Vector3.zero, Game.Position("WorldSelection"));
		Game.Do("tap:WorldList2", "wait:1");
		Assert.Equal(new Vector3(0, 30, 35), Game.Position("WorldSelection"));
		Assert.InRange(Game.Position("LevelWorld2").x, -7.05f, -6.97f);
	}

	[Fact]
	public void ScrollIsRestoredAndBackToTheMenuSavesItCappedByProgress()
	{
		int[] levels = { 15, 16, 45, 46 };
		// The stored scroll of 0.5 is restored on load; Back saves 0, 0.177, 0.396 and 0.5 for
		// progress 15, 16, 45 and 46.
		float[] saved = { 0, 0.177f, 0.396f, 0.5f };
		for(int i = 0; i < levels.Length; i++)
		{
			Game.Launch("WorldSelection");
			PlayerPrefs.SetFloat("WorldSelection", 0.5f);
			PlayerPrefs.SetInt("level", levels[i]);
			Game.Do("wait:0.1");
			Assert.Equal(0.5f, GameObject.Find("ScrollLevel").GetComponent<UIScrollList>().ScrollPosition);
			Game.Do("BtnBack", "wait:0.1");
			Assert.Equal("MainMenu", Application.loadedLevelName);
			Assert.Equal(saved[i], PlayerPrefs.GetFloat("WorldSelection"));
		}
	}

	[Fact]
	public void WorldIconsUnlockByProgressAndBobUntilAWorldIsTapped()
	{
		Game.Launch("WorldSelection");
		// At progress 16 World2 is open: its first child is shrunk and its waterfall animation
		// plays, while World3 stays still with that child at full scale.
		PlayerPrefs.SetInt("level", 16);
		Game.Do("wait:3");
		Transform second = GameObject.Find("WorldList2").transform, third = GameObject.Find("WorldList3").transform;
		// World1 and World2 bob in opposite phase; after 9s more each is on the other side of
		// zero.
		Assert.InRange(Game.Position("WorldList1").y, 0.02f, 0.25f);
		Assert.InRange(second.position.y, -0.25f, -0.02f);
		Assert.Equal(Vector3.zero, second.GetChild(0).localScale);
		Assert.True(second.animation.IsPlaying("waterfall"));
		Assert.Equal(0, third.position.y);
		Assert.Equal(Vector3.one, third.GetChild(0).localScale);
		Game.Do("wait:9");
		Assert.InRange(Game.Position("WorldList1").y, -0.25f, -0.02f);
		Assert.InRange(second.position.y, 0.02f, 0.25f);
		// Tapping a world freezes both icons where they were at the tap.
		Game.Do("tap:WorldList1");
		Vector3 first = Game.Position("WorldList1"), secondAtTap = second.position;
		Game.Do("wait:0.5");
		Assert.Equal(first, Game.Position("WorldList1"));
		Assert.Equal(secondAtTap, second.position);
	}

	[Fact]
	public void LevelListFirstLevelGoesThroughTheStoryAndBackReturnsStraightToTheMenu()
	{
		Game.Launch("LevelList", "wait:0.1", "lv1", "wait:0.1");
		Assert.Equal(1, CreateTileStory.setlv);
		Assert.Equal("Story", Application.loadedLevelName);
		string output = Game.Launch("LevelList", "wait:0.1", "btnBack");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.DoesNotContain("scene: Loading", output);
	}

	[Fact]
	public void EveryLevelListButtonStartsItsLevelInItsWorld()
	{
		for(int level = 2; level <= 90; level++)
		{
			Game.Launch("LevelList", "wait:0.1", "lv" + level, "wait:0.03");
			Assert.Equal(level, CreateTileStory.setlv);
			// Integer division gives the world: level 15 is (15 + 14) / 15 = 1, and level 16 is 30
			// / 15 = 2.
			Assert.Equal("World" + (level + 14) / 15, Application.loadedLevelName);
		}
	}
}
