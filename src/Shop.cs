/*
 * Runs the item shop, spending the watermelon balance stored through GameManageItems on Undo,
 * Dash, Flash and Endless lives, and buying watermelon packs through AppStore.Purchase. Each spend
 * writes the new balance back and copies it into the lemon statics of PlayerStory,
 * PlayerEndlessMode and PlayerSurvival so all modes agree. A pack purchase shows ThirdPanel and
 * finishes in a callback that raises isSetAmount for Update to refresh the labels, then returns to
 * the panel saved by BringInThirdPanel.
 */
using UnityEngine;
using System.Collections;

public class Shop : MonoBehaviour {
	public Transform undoAmount;
	public Transform dashAmount;
	public Transform flashAmount;
	public Transform melonAmount;
	private string bringInBackPanel;
	private string bringInLifePanel;
	GameManageItems mgItem = new GameManageItems();
	public static bool isBuying = false;
	private int priceDash;
	private int priceFlash;
	private int priceUndo;
	private string[] st;
	/// <summary>
	/// Raised by the purchase callback and consumed by Update, which clears it and runs SetShop
	/// once.
	/// </summary>
	public static bool isSetAmount;

	// Use this for initialization
	void Start () {

		// Watermelon cost of one buy of each item.
		priceUndo = 20;
		priceDash = 25;
		priceFlash = 30;

		GameObject.Find("Melon").GetComponent<exSpriteFont>().text = "" + mgItem.Get_WatermeloneFromPlayerpref();
		SetAmount();

	}
	
	// Update is called once per frame
	void Update () {
		if(isSetAmount)
		{
			isSetAmount = false;
			SetShop();
		}
	}

	/// <summary>
	/// Refreshes only the four shop labels; the undo label shows the ReversSpell count, dash
	/// LeadTheWay and flash ShowTheWay.
	/// </summary>
	void SetShop()
	{	
		undoAmount.GetComponent<exSpriteFont>().text = "" + mgItem.Get_ReversSpellFromPlayerpref();
		dashAmount.GetComponent<exSpriteFont>().text = "" + mgItem.Get_LeadTheWayFromPlayerpref();
		flashAmount.GetComponent<exSpriteFont>().text = "" + mgItem.Get_ShowTheWayFromPlayerpref();
		melonAmount.GetComponent<exSpriteFont>().text = "" + mgItem.Get_WatermeloneFromPlayerpref();
	}

	void SetAmount()
	{	
		undoAmount.GetComponent<exSpriteFont>().text = "" + mgItem.Get_ReversSpellFromPlayerpref();
		dashAmount.GetComponent<exSpriteFont>().text = "" + mgItem.Get_LeadTheWayFromPlayerpref();
		flashAmount.GetComponent<exSpriteFont>().text = "" + mgItem.Get_ShowTheWayFromPlayerpref();
		melonAmount.GetComponent<exSpriteFont>().text = "" + mgItem.Get_WatermeloneFromPlayerpref();


		// Also updates the in-game counters: every scene other than Shop and Survival gets all
		// four, Survival gets only undo and melons, and the Shop scene gets none.
		if(Application.loadedLevelName != "Shop" && Application.loadedLevelName != "Survival")
		{
			GameObject.Find("undoCount").GetComponent<exSpriteFont>().text = "" + mgItem.Get_ReversSpellFromPlayerpref();
			GameObject.Find("dashCount").GetComponent<exSpriteFont>().text = "" + mgItem.Get_LeadTheWayFromPlayerpref();
			GameObject.Find("flashCount").GetComponent<exSpriteFont>().text = "" + mgItem.Get_ShowTheWayFromPlayerpref();
			GameObject.Find("LemonCount").GetComponent<exSpriteFont>().text = "" + mgItem.Get_WatermeloneFromPlayerpref();
		}
		else if(Application.loadedLevelName != "Shop")
		{
			GameObject.Find("undoCount").GetComponent<exSpriteFont>().text = "" + mgItem.Get_ReversSpellFromPlayerpref();
			GameObject.Find("LemonCount").GetComponent<exSpriteFont>().text = "" + mgItem.Get_WatermeloneFromPlayerpref();
		}
	}

	void BtnMainMenu()
	{
		LoadingScene.loadingScene = "MainMenu";
		Application.LoadLevel("Loading");
	}

	void BringInThirdPanel()
	{
		// Remembers which panel to return to after the store answers; from any other panel
		// bringInBackPanel keeps its previous value.
		string backup = GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().CurrentPanel.ToString();

		if(backup == "AddLifePanel (UIPanel)")
		{
			bringInBackPanel = "AddLifePanel";
		}
		else if(backup == "AddPanel (UIPanel)")
		{
			bringInBackPanel = "AddPanel";
		}

		GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().BringIn("ThirdPanel");
		GameObject.Find("Text").GetComponent<exSpriteFont>().text = "Processing...";
	}

	void BtnMelon1()
	{
		BringInThirdPanel();
		isBuying = true;
		BuyMelon("watermelon100", 100);
	}

	void BtnMelon2()
	{
		BringInThirdPanel();
		isBuying = true;
		BuyMelon("watermelon250", 250);
	}

	void BtnMelon3()
	{
		BringInThirdPanel();
		isBuying = true;
		BuyMelon("watermelon500", 500);
	}

	/// <summary>
	/// Asks the store for a watermelon pack; ThirdPanel shows its answer.
	/// </summary>
	void BuyMelon(string pack, int melon)
	{
		AppStore.Purchase(pack, delegate(bool paid)
		{
			// Restores time scale first: WaitForSeconds in DismissThirdPanel counts scaled time
			// and would never finish at 0.
			Time.timeScale = 1;
			if(paid)
			{
				// Adds the pack to the stored balance, for example 40 + 250 = 290 for the second
				// pack.
				mgItem.Set_WatermeloneToPlayerpref(mgItem.Get_WatermeloneFromPlayerpref() + melon);
				PlayerStory.lemon = mgItem.Get_WatermeloneFromPlayerpref();
				PlayerEndlessMode.lemon = mgItem.Get_WatermeloneFromPlayerpref();
				PlayerSurvival.lemon = mgItem.Get_WatermeloneFromPlayerpref();
				isSetAmount = true;
				StartCoroutine(DismissThirdPanel(1.5f, "Thank you for your purchase!"));
			}
			else
			{
				StartCoroutine(DismissThirdPanel(1.5f, "Purchase failed."));
			}
		});
	}

	IEnumerator DismissThirdPanel(float time, string detail)
	{
		// Shows the result text right away; the panel switch waits for the given seconds.
		GameObject.Find("Text").GetComponent<exSpriteFont>().text = detail;
		yield return new WaitForSeconds(time);
		GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().BringIn(bringInBackPanel);
		// Returning to the previous panel also pauses the game again.
		Time.timeScale = 0;
	}
	
	void BtnBuyUndo()
	{
		// Undo sells in fives and is allowed only below 95, so the count tops out at 99: 94 buys
		// up to 99, while 95 is refused.
		if( mgItem.Get_ReversSpellFromPlayerpref()<95 &&  mgItem.Get_WatermeloneFromPlayerpref()>=priceUndo)
		{
			int lemonStory = mgItem.Get_WatermeloneFromPlayerpref();
			lemonStory -= priceUndo;
			mgItem.Set_WatermeloneToPlayerpref(lemonStory);
			PlayerStory.lemon = mgItem.Get_WatermeloneFromPlayerpref();
			PlayerEndlessMode.lemon = mgItem.Get_WatermeloneFromPlayerpref();
			PlayerSurvival.lemon = mgItem.Get_WatermeloneFromPlayerpref();
			
			mgItem.Set_ReversSpellToPlayerpref(mgItem.Get_ReversSpellFromPlayerpref()+5);
			SetAmount ();
			// Plays the Amount clip on the label that changed.
			undoAmount.animation.Play("Amount");
		}
	}
	
	void BtnBuyDash()
	{
		// Dash sells one at a time while below 99, so 99 is the most this button reaches.
		if( mgItem.Get_LeadTheWayFromPlayerpref()<99 &&  mgItem.Get_WatermeloneFromPlayerpref()>=priceDash)
		{
			int lemonStory = mgItem.Get_WatermeloneFromPlayerpref();
			lemonStory -= priceDash;
			mgItem.Set_WatermeloneToPlayerpref(lemonStory);
			PlayerStory.lemon = mgItem.Get_WatermeloneFromPlayerpref();
			PlayerEndlessMode.lemon = mgItem.Get_WatermeloneFromPlayerpref();
			PlayerSurvival.lemon = mgItem.Get_WatermeloneFromPlayerpref();
			
			mgItem.Set_LeadTheWayToPlayerpref(mgItem.Get_LeadTheWayFromPlayerpref()+1);
			SetAmount ();
			dashAmount.animation.Play("Amount");
		}
	}
	
	void BtnBuyFlash()
	{
		// Same rule as Dash: one at a time while below 99.
		if( mgItem.Get_ShowTheWayFromPlayerpref()<99 &&  mgItem.Get_WatermeloneFromPlayerpref()>=priceFlash)
		{
			int lemonStory = mgItem.Get_WatermeloneFromPlayerpref();
			lemonStory -= priceFlash;
			mgItem.Set_WatermeloneToPlayerpref(lemonStory);
			PlayerStory.lemon = mgItem.Get_WatermeloneFromPlayerpref();
			PlayerSurvival.lemon = mgItem.Get_WatermeloneFromPlayerpref();
			PlayerEndlessMode.lemon = mgItem.Get_WatermeloneFromPlayerpref();
			
			mgItem.Set_ShowTheWayToPlayerpref(mgItem.Get_ShowTheWayFromPlayerpref()+1);
			SetAmount();	
			flashAmount.animation.Play("Amount");
		}
	}

	/// <summary>
	/// Buys one Dash for 25 when the balance covers it, then brings ShopPanel back in; below 25
	/// nothing happens.
	/// </summary>
	void EmptyDash()
	{
		
		if( mgItem.Get_WatermeloneFromPlayerpref()>=priceDash)
		{
			int lemonStory = mgItem.Get_WatermeloneFromPlayerpref();
			lemonStory -= priceDash;
			mgItem.Set_WatermeloneToPlayerpref(lemonStory);
			PlayerStory.lemon = mgItem.Get_WatermeloneFromPlayerpref();
			PlayerEndlessMode.lemon = mgItem.Get_WatermeloneFromPlayerpref();
			PlayerSurvival.lemon = mgItem.Get_WatermeloneFromPlayerpref();
			
			mgItem.Set_LeadTheWayToPlayerpref(mgItem.Get_LeadTheWayFromPlayerpref()+1);
			SetAmount ();
			dashAmount.animation.Play("Amount");
			GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().BringIn("ShopPanel");
		}
	}
	
	
	void EmptyFlash()
	{
		if( mgItem.Get_WatermeloneFromPlayerpref()>=priceFlash)
		{
			int lemonStory = mgItem.Get_WatermeloneFromPlayerpref();
			lemonStory -= priceFlash;
			mgItem.Set_WatermeloneToPlayerpref(lemonStory);
			PlayerStory.lemon = mgItem.Get_WatermeloneFromPlayerpref();
			PlayerEndlessMode.lemon = mgItem.Get_WatermeloneFromPlayerpref();
			PlayerSurvival.lemon = mgItem.Get_WatermeloneFromPlayerpref();
			
			mgItem.Set_ShowTheWayToPlayerpref(mgItem.Get_ShowTheWayFromPlayerpref()+1);
			SetAmount ();
			flashAmount.animation.Play("Amount");
			GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().BringIn("ShopPanel");
		}
	}

	void EmptyMelon()
	{
		GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().BringIn("AddPanel");
	}

	void EmptyMelonBuyLife()
	{
		GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().BringIn("AddLifePanel");
	}

	void BtnBuyLife()
	{		
		// A life costs 30 watermelons; like every other buy, the price itself is enough.
		if(mgItem.Get_WatermeloneFromPlayerpref()>=30)
		{
			int lemon = mgItem.Get_WatermeloneFromPlayerpref();
			// Example: 45 watermelons leave 15.
			lemon-=30;
			mgItem.Set_WatermeloneToPlayerpref(lemon);
			
			PlayerStory.lemon = mgItem.Get_WatermeloneFromPlayerpref();
			PlayerEndlessMode.lemon = mgItem.Get_WatermeloneFromPlayerpref();
			PlayerSurvival.lemon = mgItem.Get_WatermeloneFromPlayerpref();

			// Refills Endless lives to 5 rather than adding one, then returns to the gameplay
			// buttons and asks CreateTileEndlessMode to restart.
			CreateTileEndlessMode.life=5;
			SetAmount();
			GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().BringIn("GameplayButton");
			CreateTileEndlessMode.isLoseRestart = true;
		}	
	}
	
	void BtnX()
	{
		// Cancels a pending DismissThirdPanel, so it neither switches panels nor sets time scale
		// back to 0 afterwards.
		StopAllCoroutines();
	}
}
