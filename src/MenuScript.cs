/*
 * Sets up the main menu: on start it removes a duplicate store object, resets the mode flags,
 * seeds first-run preferences and schedules the Christmas button animations. Update handles the
 * back key and slides the settings panel out of view. The Btn methods either toggle panels and
 * credits or set LoadingScene.loadingScene and load the Loading scene, which then opens the chosen
 * scene. The static flags isMainMenu, isSurvival and isEndless carry the chosen mode into the next
 * scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuScript : MonoBehaviour {

	public static bool isMute = true;
	public AudioClip soundBG;
	public static bool isMainMenu;
	public static bool isSurvival;
	public static bool isEndless;
	public Transform christmasExplose;
	public Transform firstStart;
	public Transform btnChristmas;
	public GameObject prefabTest;
	/// <summary>
	/// Helper objects used only for preference defaults in Start.
	/// </summary>
	FixedScores fxScore = new FixedScores();
	GameManageItems mgItems = new GameManageItems();
	SurvivalScores svScore = new SurvivalScores();
	DynamicScores dyScore = new DynamicScores();
	DynamicLevel dyLv = new DynamicLevel();
	private string preFixedName = string.Empty;

	// Use this for initialization
	void Start () {
		// Destroys only the second object found with the AmazonIAP tag, so with two copies one
		// remains.
		DestroyPrefab();

		if(PlayerPrefs.GetString("KiipFunction") == string.Empty)
		{
			PlayerPrefs.SetString("KiipFunction","00000000000000000000000000000");
		}

		isMainMenu 		= false;
		isSurvival		= false;
		isEndless		= false;
		ChristmasSelection.isChristmas = false;
		Resources.UnloadUnusedAssets();

		audio.PlayOneShot(soundBG);
		Time.timeScale = 1;

		preFixedName = fxScore.GetFixedScore_PP();

		if(PlayerPrefs.GetString(preFixedName) == string.Empty)
		{
			fxScore.Set_FixedScoreDefault();
		}

		// Guarantees a stored level of at least 1; a missing key reads as 0 and is raised.
		if(PlayerPrefs.GetInt("level") < 1)
		{
			PlayerPrefs.SetInt("level", 1);
		}

		// A result below 1 from SetDefaultToItems triggers seeding of the item, score and resume
		// defaults and the rating flag.
		if(mgItems.SetDefaultToItems() < 1)
		{				
			mgItems.Set_WatermeloneDefault();
			mgItems.Set_ReversSpellDefault();
			mgItems.Set_ShowTheWayDefault();
			mgItems.Set_LeadTheWayDefault();
			mgItems.Set_EndlessLifeDefault();

			dyScore.Set_DynamicScoreDefault();
			svScore.Set_SurvivalScoreDefault();

			dyLv.SetDefaulfResumePlayerpref();

			PlayerPrefs.SetInt("Etcetera_Rating", 1);
		}
		
		// The explosion and the MenuChristmas clip both start after 1.5 s, and menuRotation after
		// 3 s.
		StartCoroutine_Auto(InstatiateChristmasExplose(1.5f));
		StartCoroutine_Auto(StartBtnChristmasAnimate(1.5f));
		StartCoroutine_Auto(PlayChristmasAnimate(3f));

	}
	
	IEnumerator InstantiateExplose(float waitTime) 
	{
		yield return new WaitForSeconds(waitTime);
		Instantiate(christmasExplose, new Vector3(0,0,1), Quaternion.identity);
	}
	IEnumerator StartBtnChristmasAnimate(float waitTime) 
	{
		yield return new WaitForSeconds(waitTime);
		btnChristmas.animation.Play("MenuChristmas");
	}
	IEnumerator InstatiateChristmasExplose(float waitTime) 
	{
		yield return new WaitForSeconds(waitTime);
		GameObject.Find("IsNotClickedChristmas").transform.localPosition = new Vector3(0,100,0);
		Instantiate(christmasExplose, GameObject.Find("btnChristmas").transform.position, Quaternion.identity);
	}
	IEnumerator PlayChristmasAnimate(float waitTime) 
	{
		yield return new WaitForSeconds(waitTime);
		btnChristmas.animation.Play("menuRotation");
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		// Once BtnSetting clears setting, the panel moves down 0.3 units per frame until its y is
		// at or below -6.5, so the slide speed follows the frame rate.
		if(!setting)
		{
			if(GameObject.Find("SettingPanel").transform.position.y > -6.5f)
			{
				GameObject.Find("SettingPanel").transform.Translate(0,-0.3f,0);
			}
		}
		if(Input.GetKeyDown("up"))
		{
			MonoBehaviour.Destroy(prefabTest);
		}
	}

	void DestroyPrefab()
	{
		GameObject[] prefabug = GameObject.FindGameObjectsWithTag("AmazonIAP");
		if (prefabug.Length > 1) {
			MonoBehaviour.Destroy (prefabug [1]);
		}
	}

	/// <summary>
	/// True while the settings panel is shown; it starts true, so the first BtnSetting call hides
	/// it.
	/// </summary>
	bool setting = true;
	void BtnSetting()
	{
		if(setting)
		{
			GameObject.Find("SettingPanel").animation.Stop("settingActive");
			setting = false;
		}
		else
		{
			GameObject.Find("SettingPanel").animation.Play("settingActive");
			setting = true;
		}
	}
	
	void BtnStory()
	{
		LoadingScene.loadingScene = "WorldSelection";
		Application.LoadLevel("Loading");
	}

	void btnHelp()
	{
		Application.LoadLevel("Loading");
		LoadingScene.loadingScene = "toturial";
		isMainMenu = true;
	}
	
	void BtnItem()
	{
		Application.LoadLevel("Loading");
		LoadingScene.loadingScene = "Shop";
		
	}
	
	void BtnCredit()
	{
		GameObject.Find("creditBg").animation.Play("creditBringin");
		// Started by name because StopCoroutine with a string only stops coroutines started
		// through the string overload.
		StartCoroutine ("CreditName");
		
	}
	
	void BtnDismissCredit()
	{
		GameObject.Find("creditBg").animation.Play("creditDismiss");
		GameObject.Find("CreditName").animation.Stop("creditName");
		// Puts the credit names back at their start position so the next roll begins from there.
		GameObject.Find("CreditName").transform.position = new Vector3(0,-13.23916f,-1);
		// Stops the pending CreditName coroutine, so a quick dismiss within 0.7 s does not restart
		// the scroll; the Christmas button's coroutines go on.
		StopCoroutine("CreditName");
	}

	IEnumerator CreditName() 
	{
		yield return new WaitForSeconds(0.7f);
		GameObject.Find("CreditName").animation.Play("creditName");
	}

	void BtnEndless()
	{
		isEndless = true;
		// A stored toturial value of 0 routes the first Endless or Survival start through the
		// tutorial scene; isEndless stays set for the scene that follows.
		if(PlayerPrefs.GetInt("toturial") == 0)
		{
			Application.LoadLevel("Loading");
			LoadingScene.loadingScene = "toturial";
		}
		else
		{
			Application.LoadLevel("Loading");
			LoadingScene.loadingScene = "EndlessMode";
		}
	}

	void BtnSurvival()
	{
		isSurvival = true;
		if(PlayerPrefs.GetInt("toturial") == 0)
		{
			Application.LoadLevel("Loading");
			LoadingScene.loadingScene = "toturial";
		}
		else
		{
			Application.LoadLevel("Loading");
			LoadingScene.loadingScene = "Survival";
		}
	}
	void BtnChristmas()
	{
		LoadingScene.loadingScene = "ChristmasWorldSeletion";
		Application.LoadLevel("Loading");
	}
	
	void BtnRateUs()
	{
		Application.OpenURL("http://play.google.com/store/apps/details?id=com.osjastudio.asvathemonkeyhd");
	}
}
