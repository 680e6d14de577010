/*
 * Checks buying in the shop and in in-game buy panels: items bought with watermelons and their
 * caps, the Empty buttons that add past the cap, melon packs through AppStore answered paid or
 * unpaid, and endless lives. Tests write the melon count and item stocks as PlayerPrefs, press
 * buttons through Game.Do, then read the prefs, the labels and the current panel name from the
 * UIPanelManager.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	static UIPanel Panel { get { return GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().CurrentPanel; } }

	[Fact]
	public void ShopSellsUndoInFivesDashAndFlashForWatermelonsThenBtnMainMenuGoesHome()
	{
		Game.Launch("Shop");
		PlayerPrefs.SetInt("Watermelone", 100);
		// Undo comes in fives; the three buys spend 75 of 100 melons, which the later tests split
		// as undo 20, dash 25 and flash 30.
		Game.Do("wait:0.1", "BtnBuyUndo", "BtnBuyDash", "BtnBuyFlash");
		Assert.Equal(5, PlayerPrefs.GetInt("ReversSpell"));
		Assert.Equal(1, PlayerPrefs.GetInt("LeadTheWay"));
		Assert.Equal(1, PlayerPrefs.GetInt("ShowTheWay"));
		Assert.Equal(25, PlayerPrefs.GetInt("Watermelone"));
		Assert.Equal(new[] { "5", "1", "1", "25" }, new[] { Game.Text("undoAmount"), Game.Text("dashAmount"), Game.Text("flashAmount"), Game.Text("melonAmount") });
		Assert.True(GameObject.Find("flashAmount").animation.IsPlaying("Amount"));
		string output = Game.Do("BtnMainMenu", "wait:0.2");
		Assert.Contains("scene: Loading", output);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ItemBuysStopAtTheirCapsAndPricesWhileTheEmptyItemBuysSkipTheCapAndReturnToTheShopPanel()
	{
		Game.Launch("Shop");
		PlayerPrefs.SetInt("Watermelone", 200);
		// Stocks sit near the cap of 99: undo 94 takes one buy of 5, dash 98 takes one and flash
		// 99 none, so 200 - 20 - 25 leaves 155.
		PlayerPrefs.SetInt("ReversSpell", 94);
		PlayerPrefs.SetInt("LeadTheWay", 98);
		PlayerPrefs.SetInt("ShowTheWay", 99);
		Game.Do("wait:0.1", "BtnBuyUndo", "BtnBuyUndo", "BtnBuyDash", "BtnBuyDash", "BtnBuyFlash");
		Assert.Equal(99, PlayerPrefs.GetInt("ReversSpell"));
		Assert.Equal(99, PlayerPrefs.GetInt("LeadTheWay"));
		Assert.Equal(99, PlayerPrefs.GetInt("ShowTheWay"));
		Assert.Equal(155, PlayerPrefs.GetInt("Watermelone"));
		// The Empty sequence raises dash and flash to 100 past the cap and returns to ShopPanel;
		// with 24 melons, one short of a dash, nothing is bought and AddPanel is left showing.
		Game.Do("EmptyMelon", "EmptyDash", "EmptyMelon", "EmptyFlash");
		Assert.Equal(100, PlayerPrefs.GetInt("LeadTheWay"));
		Assert.Equal(100, PlayerPrefs.GetInt("ShowTheWay"));
		Assert.Equal("ShopPanel", Panel.name);
		PlayerPrefs.SetInt("Watermelone", 24);
		Game.Do("EmptyMelon", "EmptyDash", "BtnBuyDash", "EmptyFlash");
		Assert.Equal(100, PlayerPrefs.GetInt("LeadTheWay"));
		Assert.Equal(24, PlayerPrefs.GetInt("Watermelone"));
		Assert.Equal("AddPanel", Panel.name);
	}

	[Fact]
	public void BuyPanelsInGameScenesRefreshTheInGameCounters()
	{
		Game.Launch("World1");
		PlayerPrefs.SetInt("Watermelone", 60);
		// 60 - 25 for the dash leaves 35, shown on the in-game LemonCount label.
		Game.Do("wait:0.1", "BtnBuyDash");
		Assert.Equal("1", Game.Text("dashCount"));
		Assert.Equal("35", Game.Text("LemonCount"));
		PlayerPrefs.SetInt("Watermelone", 60);
		Game.Launch(true, "EndlessMode", "wait:0.1");
		Assert.Equal("60", Game.Text("LemonCount"));
		Game.Launch("Survival");
		PlayerPrefs.SetInt("Watermelone", 60);
		Game.Do("wait:0.1", "BtnBuyUndo");
		Assert.Equal("5", Game.Text("undoCount"));
		// Survival shows the undo count while its dash label stays empty.
		Assert.Equal("", Game.Text("dashCount"));
	}

	[Fact]
	public void MelonPackAnsweredUnpaidKeepsTheStockAndBringsTheEarlierPanelBackWithTheFailure()
	{
		Game.Launch("Shop");
		PlayerPrefs.SetInt("Watermelone", 40);
		// An unpaid answer shows Purchase failed. on ThirdPanel, then 1.6 s later brings back
		// AddPanel with the melon count unchanged.
		string output = Game.Do("wait:0.1", "EmptyMelon", "BtnMelon1");
		Assert.Contains("store request: watermelon100 (unpaid)", output);
		Assert.Equal("ThirdPanel", Panel.name);
		Assert.Equal("Purchase failed.", Game.Text("Text"));
		Game.Do("wait:1.6");
		Assert.Equal("AddPanel", Panel.name);
		Assert.Equal(40, PlayerPrefs.GetInt("Watermelone"));
		Assert.Equal("40", Game.Text("melonAmount"));
	}

	[Fact]
	public void MelonPackAnsweredInAPausedLevelBringsBackItsPanelAndPausesAgain()
	{
		// Opened from a paused World1 level, the panel comes back after the failed answer with the
		// time scale still 0.
		Game.Launch("World1", "wait:1", "btnFlash", "wait:1", "EmptyMelon", "BtnMelon1", "wait:1.6");
		Assert.Equal("AddPanel", Panel.name);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void MelonPacksAnsweredPaidAdd100_250And500AndRefreshTheLabels()
	{
		Game.Launch("Shop");
		PlayerPrefs.SetInt("Watermelone", 40);
		// Packs add 100, 250 and 500, so 40 becomes 140, then 390, then 890.
		AppStore.AnswerPaid(true);
		string output = Game.Do("wait:0.1", "EmptyMelon", "BtnMelon1");
		Assert.Contains("store request: watermelon100 (paid)", output);
		Assert.Equal(140, PlayerPrefs.GetInt("Watermelone"));
		Assert.Equal("140", Game.Text("melonAmount"));
		Assert.Equal("Thank you for your purchase!", Game.Text("Text"));
		Game.Do("BtnMelon2");
		Assert.Equal(390, PlayerPrefs.GetInt("Watermelone"));
		Game.Do("BtnMelon3");
		Assert.Equal(890, PlayerPrefs.GetInt("Watermelone"));
		Assert.Equal("890", Game.Text("melonAmount"));
	}

	[Fact]
	public void EndlessLifeCanBeBoughtWithExactly30WatermelonsButNotWith29()
	{
		Game.Launch("EndlessMode");
		PlayerPrefs.SetInt("EndlessLife", -1);
		Game.Do("wait:3");
		// With life forced to 0 after the level loads, the next restart opens the buy-life panel;
		// a life purchase needs 30 melons, so 29 is refused and 30 is spent in full.
		CreateTileEndlessMode.life = 0;
		Game.Do("btnRestart");
		Assert.Equal("BuyLifeResumePanel", Panel.name);
		PlayerPrefs.SetInt("Watermelone", 29);
		Game.Do("BtnBuyLife");
		Assert.Equal(29, PlayerPrefs.GetInt("Watermelone"));
		Assert.Equal("BuyLifeResumePanel", Panel.name);
		PlayerPrefs.SetInt("Watermelone", 30);
		Game.Do("BtnBuyLife");
		Assert.Equal(0, PlayerPrefs.GetInt("Watermelone"));
		// the bought 5 lives less the one the restart spends
		Assert.Equal(4, PlayerPrefs.GetInt("EndlessLife"));
		Assert.Equal("GameplayButton", Panel.name);
	}
}
