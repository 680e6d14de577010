/*
 * Runs the Christmas level select for levels 101 to 110. Start marks the levels already played.
 * Each lvN handler stores its level in CreateTileChristmas.setlv, then Toturial sets isChristmas
 * and sends the loading scene on to either the tutorial or the Christmas world.
 */
using UnityEngine;

public class ChristmasSelection : MonoBehaviour {
	ChristmasPlayed chP = new ChristmasPlayed();
	public static bool isChristmas;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1 ;
		isChristmas = false;
		// Each level's object is found by its number used as a name, such as "105"; a positive
		// played count shows its first child at full scale.
		for(int i=101;i<=110;i++)
		{
			if(chP.Get_ChristmasPlayedByLevel(i) > 0)
			{
				GameObject.Find(string.Empty+i).transform.GetChild(0).localScale = new Vector3(1,1,1);
			}
		}
	}
	
	void lv1()
	{
		CreateTileChristmas.setlv = 101 ;
		Toturial();
	}
	
	void lv2()
	{
		CreateTileChristmas.setlv = 102 ;
		Toturial();
	}
	
	void lv3()
	{
		CreateTileChristmas.setlv = 103 ;
		Toturial();
	}
	
	void lv4()
	{
		CreateTileChristmas.setlv = 104 ;
		Toturial();
	}
	
	void lv5()
	{
		CreateTileChristmas.setlv = 105 ;
		Toturial();
	}
	
	void lv6()
	{
		CreateTileChristmas.setlv = 106 ;
		Toturial();
	}
	
	void lv7()
	{
		CreateTileChristmas.setlv = 107 ;
		Toturial();
	}
	
	void lv8()
	{
		CreateTileChristmas.setlv = 108 ;
		Toturial();
	}
	
	void lv9()
	{
		CreateTileChristmas.setlv = 109 ;
		Toturial();
	}
	
	void lv10()
	{
		CreateTileChristmas.setlv = 110 ;
		Toturial();
	}
	
	void BtnBack()
	{
		Application.LoadLevel("Loading");
		LoadingScene.loadingScene = "MainMenu";
	}
	
	private void Toturial()
	{
		isChristmas = true;
		// GetInt returns 0 for a missing key, so a player without the stored flag sees the
		// tutorial first.
		if(PlayerPrefs.GetInt("toturial") == 0)
		{
			Application.LoadLevel("Loading");
			LoadingScene.loadingScene = "toturial";
		}
		else
		{
			Application.LoadLevel("Loading");
			LoadingScene.loadingScene = "WorldChristmas";
		}
	}
}
