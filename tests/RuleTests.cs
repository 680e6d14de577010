/*
 * Checks the route builders and stored-value helpers, mostly without playing: SetCross for
 * generated routes, Toturial and FixedLevel for fixed ones, plus the compare-value encoding, the
 * endless resume prefs and the world selection stars. AssertGapFree is shared by the route tests:
 * it reads a route through a cell lookup over cells 0 to 79 and demands that the step numbers form
 * an unbroken run from 1, optionally with each step in a straight line. Generated routes are
 * checked over several levels and seeds set through UnityEngine.Random.seed, so each case builds
 * the same route on every run.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	static void AssertGapFree(Func<int, int> cell, string route, bool inLine)
	{
		// Cells 0 to 79 are eight rows of ten; a route with n steps must use each number 1 to n
		// exactly once and leave every other cell 0.
		int[] cells = Enumerable.Range(0, 80).Select(cell).ToArray();
		int n = cells.Count(v => v != 0);
		Assert.True(n >= 2, route);
		Assert.True(cells.Where(v => v != 0).OrderBy(v => v).SequenceEqual(Enumerable.Range(1, n)), route);
		// When inLine is set, consecutive steps must share a row (same index / 10) or a column
		// (same index % 10); cells 36 and 66, for example, share column 6 and pass.
		for(int step = 1; inLine && step < n; step++)
		{
			int a = Array.IndexOf(cells, step), b = Array.IndexOf(cells, step + 1);
			Assert.True(a / 10 == b / 10 || a % 10 == b % 10, route + " step " + step);
		}
	}

	[Fact]
	public void SetCrossBuildsGapFreeStraightStepRoutesOfAtLeastTheLevelsLengthEndingAtItsEndCell()
	{
		foreach(int level in new[] { 1, 6, 11, 16, 21, 31, 41, 51, 76, 101, 151, 201, 301, 501 })
		{
			for(int seed = 1; seed <= 10; seed++)
			{
				UnityEngine.Random.seed = seed;
				SetCross cross = new SetCross();
				cross.SetLevel(level);
				cross.SetNextCross();
				AssertGapFree(cross.getArray, "level " + level + " seed " + seed, true);
				// The cell GetEndInd names must hold the last step number, and levels below 6 must
				// reach at least 10 steps.
				Assert.Equal(cross.GetCrossCount(), cross.getArray(cross.GetEndInd()));
				if(level < 6) Assert.True(cross.GetCrossCount() >= 10);
			}
		}
		// this route only reaches its length through a single step into the bottom rows or the edge columns
		UnityEngine.Random.seed = 76;
		SetCross full = new SetCross();
		full.SetLevel(16);
		full.SetNextCross();
		Assert.Equal(full.GetMaxCross(), full.GetCrossCount());
	}

	[Fact]
	public void SetCrossTiersGrowWithTheLevelAndAreEmptyBelowLevelOne()
	{
		// Read by index: level 11 expects a maximum length of 18 and tier 5, while level 0 gives
		// length 0 and tier -1.
		int[] levels = { 0, 1, 5, 6, 10, 11, 16, 21, 31, 41, 51, 76, 101, 126, 151, 201, 251, 301, 401, 501 };
		int[] lengths = { 0, 10, 10, 16, 16, 18, 20, 22, 24, 26, 28, 30, 32, 34, 34, 36, 38, 42, 46, 50 };
		int[] tiers = { -1, 3, 3, 4, 4, 5, 6, 7, 8, 9, 10, 11, 12, 12, 13, 14, 14, 15, 15, 15 };
		for(int i = 0; i < levels.Length; i++)
		{
			SetCross cross = new SetCross();
			cross.SetLevel(levels[i]);
			Assert.Equal(lengths[i], cross.GetMaxCross());
			Assert.Equal(tiers[i], cross.LevelHaveCrossType());
		}
	}

	[Fact]
	public void SetCrossHelpersNumberAShapeOnFromTheRouteAndFindItsDirectionAndRoom()
	{
		SetCross cross = new SetCross();
		// Each comma-separated part moves that many cells in its direction and numbers the cell it
		// lands on: r from 33 makes 34 step 1, r2 makes 36 step 2 and d3, thirty cells on, makes
		// 66 step 3.
		cross.SetCrossType("r", 33);
		cross.SetCrossType("r2,d3", 34);
		Assert.Equal(new[] { 1, 2, 3 }, new[] { cross.getArray(34), cross.getArray(36), cross.getArray(66) });
		Assert.Equal(66, cross.GetEndInd());
		Assert.Equal("Down", cross.GetLastDirection());
		Assert.Equal("BlockLeft", cross.PosibleDirection(66, "Down"));
		Assert.Equal("BlockUp", cross.PosibleDirection(63, "Up"));
		// A direction name it does not know gives an empty string.
		Assert.Equal("", cross.PosibleDirection(66, "nowhere"));
	}

	[Fact]
	public void TutorialLevelsGiveTheirRoutesCountsAndStartDirection()
	{
		Toturial tutorial = new Toturial();
		tutorial.setLevel(1);
		// Level 1 puts steps 1, 2, 3 and 6 on cells 42, 43, 46 and 18; tutorial routes are checked
		// for unbroken numbering only, not for straight steps.
		Assert.Equal(new[] { 1, 2, 3, 6 }, new[] { 42, 43, 46, 18 }.Select(tutorial.getCrossArray));
		Assert.Equal(6, tutorial.GetCrossCount());
		Assert.Equal("right", tutorial.GetDirection());
		for(int level = 1; level <= 6; level++)
		{
			tutorial.setLevel(level);
			AssertGapFree(tutorial.getCrossArray, "tutorial " + level, false);
		}
		// Past level 6 there is no tutorial route, so the count is 0.
		tutorial.setLevel(7);
		Assert.Equal(0, tutorial.GetCrossCount());
	}

	[Fact]
	public void CompareValuesAreEncodedBehindAThreeDigitPrefixAndDecodedBack()
	{
		Toturial tutorial = new Toturial();
		string five = tutorial.EncryptCompare(5);
		// For 5 the encoded form is three digits with a non-zero first one followed by 507;
		// decoding must give each value back, from 0 up to 1000000.
		Assert.Matches("^[1-9][0-9]{2}507$", five);
		Assert.Equal("5", tutorial.DecryptCompare(five));
		foreach(int value in new[] { 0, 1, 93, 4000, 1000000 })
			Assert.Equal(value.ToString(), tutorial.DecryptCompare(tutorial.EncryptCompare(value)));
	}

	[Fact]
	public void EndlessResumePointSurvivesAReloadAndASurvivalRunLeavesItAlone()
	{
		Game.Launch("MainMenu", "wait:0.1");
		PlayerPrefs.SetInt("toturial", 1);
		// A restart and a return to the menu store the resume level and route, and the next
		// endless start rebuilds exactly that route with one life spent.
		Game.Do("BtnEndless", "wait:2", "btnRestart", "wait:1", "btnMainMenu", "wait:0.3");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("EndlessResumeLevel"));
		string route = PlayerPrefs.GetString("EndlessResumeArray");
		Game.Launch(true, "MainMenu", "wait:0.1", "BtnEndless", "wait:2");
		Assert.Equal("EndlessMode", Application.loadedLevelName);
		Assert.Equal("2", Game.Text("setLevel"));
		Assert.Equal("3", Game.Text("lifeCount"));
		Assert.Equal(route, string.Join(",", PlayerEndlessMode.tempCrossArray));
		Assert.Equal(route.Split(',').Count(c => c != "0"), GameObject.FindGameObjectsWithTag("cube").Length);
		// A survival run afterwards changes neither resume pref.
		Game.Launch(true, "MainMenu", "wait:0.1", "BtnSurvival", "wait:3", "btnNext", "wait:1");
		Assert.Equal("2", Game.Text("setLevel"));
		Assert.Equal(2, PlayerPrefs.GetInt("EndlessResumeLevel"));
		Assert.Equal(route, PlayerPrefs.GetString("EndlessResumeArray"));
	}

	[Fact]
	public void EveryStoryAndChristmasRouteIsGapFreeOnCells1To79()
	{
		FixedLevel level = new FixedLevel();
		// Story levels 1 to 93 and Christmas levels 101 to 110 must all be straight-step routes
		// that never use cell 0; level 94 has no route.
		foreach(int l in Enumerable.Range(1, 93).Concat(Enumerable.Range(101, 10)))
		{
			level.setLevel(l);
			AssertGapFree(level.getCrossArray, "level " + l, true);
			Assert.Equal(0, level.getCrossArray(0));
		}
		level.setLevel(94);
		Assert.Equal(0, level.GetCrossCount());
	}

	[Fact]
	public void WorldSelectionShowsEachLevelsOwnStarsFromItsDigit()
	{
		Game.Launch("MainMenu", "wait:0.1");
		PlayerPrefs.SetInt("level", 16);
		// FixedScore holds one star digit per level, so index 15 is level 16 and levels 16 to 19
		// get 3, 1, 2 and 0, shown on buttons 1 to 4 of world 2.
		PlayerPrefs.SetString("FixedScore", new string('0', 15) + "312" + new string('0', 75));
		Game.Do("BtnStory", "wait:0.5");
		foreach(int button in new[] { 1, 2, 3, 4 })
			for(int star = 0; star < 4; star++) GameObject.Find("" + button).transform.GetChild(star).localScale = Vector3.zero;
		Game.Do("tap:WorldList2", "wait:2");
		// Star children are zeroed first so only scales the scene sets count; shown counts
		// children 1 to 3 at full size.
		Func<int, int> shown = b => Enumerable.Range(1, 3).Count(s => GameObject.Find("" + b).transform.GetChild(s).localScale == Vector3.one);
		Assert.Equal(new[] { 3, 1, 2, 0 }, new[] { 1, 2, 3, 4 }.Select(shown));
		// world six shows level 90 on button 16, with its stars
		PlayerPrefs.SetInt("level", 90);
		// Index 89, level 90, holds 3, and level 94 reads 0 stars.
		PlayerPrefs.SetString("FixedScore", new string('0', 89) + "3000");
		Game.Launch(true, "WorldSelection");
		for(int star = 0; star < 4; star++) GameObject.Find("16").transform.GetChild(star).localScale = Vector3.zero;
		Game.Do("wait:0.1", "tap:WorldList6", "wait:3");
		Assert.Equal(3, shown(16));
		Assert.Equal(0, new FixedScores().Get_FixedHightStarByLevel(94));
	}
}
