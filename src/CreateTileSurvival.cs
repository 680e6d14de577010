/*
 * Builds and rebuilds the survival-mode grid. Start lays out 80 cell positions and the first
 * level. Update watches the static restart flag, which DismissLoading, btnNext, btnRestart and
 * RandomBackground set to ask for a fresh layout. Each rebuild copies the level's cross array into
 * PlayerSurvival and picks five tile prefabs for the current world, and then the Restart coroutine
 * places tiles, lemons and the crystal on the path cells. btnNext moves to the next level and on
 * every fifth level may switch the background scene, music and tile set. btnFlash spends a stored
 * item to send a particle along the path positions that GetPosForShowWay collected, and ShowWay
 * moves it each frame.
 */
using UnityEngine;
using System.Collections;

public class CreateTileSurvival : MonoBehaviour 
{
	/// <summary>
	/// Cell centres of the 10-wide, 8-deep grid, filled once in Start. Cell i sits at x = 2*(i %
	/// 10), z = -2*(i / 10).
	/// </summary>
	public static Vector3[] cubepos;
	public Transform[] tile;
	public Transform[] lastTile;
	DynamicLevel dyLevel = new DynamicLevel();
	/// <summary>
	/// Number of cells on the current path, which is also the step number of the last cell. The
	/// cross array marks steps 1 to lsItem, and Restart places nothing on cells marked 0.
	/// </summary>
	public static int lsItem = 0;
	public Transform halfLemon;
	public Transform crystal;
	public static bool restart = false; 
	SurvivalScores svScore = new SurvivalScores();
	public static int survivalLv = 0;
	/// <summary>
	/// Five distinct 1-based tile numbers for the current world, chosen by RandomArray and read by
	/// randomTile.
	/// </summary>
	int[] arrRandom = new int[5];

	float moveSpeed = 0.15f;
	/// <summary>
	/// Path cell positions in step order, filled by GetPosForShowWay. ind is the shared cursor into
	/// this array.
	/// </summary>
	Vector3[] showPos;
	int ind;
	bool showWayOneRun = false;
	float showSpeed;
	GameManageItems mgItem = new GameManageItems();
	public Transform showWay;
	Transform particleClone;
	public Transform crystalCreate;
	public Transform enterNewWorldText;

	public static bool isAudio;
	public AudioClip[] backgroundSound = new AudioClip[6];
	float volume;

	/// <summary>
	/// World number from 1 to 6. It selects the background scene, the music clip, the last-tile
	/// prefab and the range of tile numbers.
	/// </summary>
	public static int randomBackground = 1;
	public static bool isWinNext;

	AsyncOperation async;

	float velx = 0.0f;
	float velz = 0.0f;
	bool addnum = false;

	/// <summary>
	/// The world whose background scene is loaded. It is updated only after a new scene has
	/// finished loading.
	/// </summary>
	int comparePrevious;

	// Use this for initialization
	void Start () 
	{
		survivalLv = 1;

		//position
		float x = 0.0f;
		float z = 0.0f;
		// b is the first index of the next row. On reaching it the loop moves down a row and
		// repeats the same index (a--), so 80 cells come out as 8 rows of 10; for example, index
		// 23 lands at (6, 0, -4).
		int b = 10;
		cubepos = new Vector3[80];
		//down = minus
		for(int a = 0;a < 80;a++)
		{
			if(a < b)
			{
				cubepos[a] = new Vector3(x, 0, z);
				x = x + 2;
			}
			else
			{
				b = b + 10;
				z = z - 2;
				x = 0;
				a--;
			}
		}

		dyLevel.SetLevel(survivalLv);
		dyLevel.SetNextCross();
		showSpeed = Time.time;
		StartCoroutine(DismissLoading());
	}

	IEnumerator DismissLoading()
	{
		RandomBackgroundAtStart();
		// Waits for the background scene load started by RandomBackgroundAtStart, then pauses 1.5
		// s, before hiding the loading panel and asking for the first build.
		yield return async;
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("LoadingPanel").transform.localPosition = new Vector3(0,100.0f,0.0f);
		restart = true;

	}

	
	// Update is called once per frame
	void Update () 
	{
		// A restart request is handled at the top of Update, so a request raised later in the same
		// frame by btnNext is built on the next frame, after the destroyed objects are gone.
		if(restart == true)
		{
			isAudio = true;
			GameObject.Find("setLevel").GetComponent<exSpriteFont>().text = string.Empty + survivalLv;
			// startDirection and GetPosForShowWay read this copy of the cross values, so it must
			// be filled before they run.
			PlayerSurvival.tempCrossArray = new int[80];

			for(int a = 0;a < 80;a++)
			{
				PlayerSurvival.tempCrossArray[a] = dyLevel.getCrossArray(a);
			}
			
			PlayerSurvival.startDirection = startDirection();
			lsItem = dyLevel.GetCrossCount();
			PlayerSurvival.isStopAllCorrentine = true;
			showPos = new Vector3[lsItem];
			// Reset to zeros so RandomArray's duplicate check starts empty; tile numbers are at
			// least 1, so the zeros never match.
			arrRandom = new int[5];
			RandomArray();
			StartCoroutine(Restart());
			restart = false;

			//for showWay
			ind = 0;
			GetPosForShowWay ();
			GameObject.Find("dismissBtn").transform.localPosition = new Vector3(0,30,0);
		}

		if (isAudio == true) 
		{
			if(volume < 1.0f)
			{
				// Fades the music in by 0.025 per frame, e.g. from the 0.07 floor to full volume
				// in about 38 frames.
				volume = volume + 0.025f;
			}
			audio.volume = volume;
		} 
		else 
		{
			audio.volume = 0.07f;
			volume = audio.volume;
		}
		ShowWay ();
		if(isWinNext == true){
			btnNext();
			isWinNext = false;
		}

	}

	IEnumerator Restart()
	{
		yield return new WaitForSeconds(0.5f);
		PlayerSurvival.isTileScriptEnable = true;
		PlayerSurvival.playerRestart = true;
		for(int i = 0;i < 80;i++)
		{
			Vector3 pos = new Vector3(cubepos[i].x,cubepos[i].y + 0.75f, cubepos[i].z);
			// Middle path steps get a random tile plus a lemon chance after a 0.5 to 1 s delay.
			if(dyLevel.getCrossArray(i) != 1 && 
			   dyLevel.getCrossArray(i) != lsItem && 
			   dyLevel.getCrossArray(i) != 0)
			{
				randomTile(i);
				float time = Random.Range(0.5f,1.0f);
				StartCoroutine(CreateWaterLemon(pos,time));
			}
			else if(dyLevel.getCrossArray(i) == 1)
			{
				randomTile(i);
				// Step 1 also sets the player's start position.
				PlayerSurvival.startPosition = cubepos[i];
			}
			else if(dyLevel.getCrossArray(i) == lsItem)
			{
				Instantiate(lastTile[randomBackground-1],cubepos[i],Quaternion.identity);
				Instantiate(crystal,cubepos[i],Quaternion.identity);
				// The crystal effect sits 0.15 above the cell and is shifted 0.1 in x and z.
				Instantiate(crystalCreate, new Vector3(pos.x + 0.1f, pos.y - 0.6f, pos.z + 0.1f), Quaternion.identity);
			}
		}
	}

	/// <summary>
	/// Rebuilds the same level: dyLevel is left as it is, and only the tile choice and lemons are
	/// drawn again.
	/// </summary>
	void btnRestart()
	{
		// BringIn may have set the time scale to 0, so it is restored first.
		Time.timeScale = 1;

		GameObject[] arrCubeObj = GameObject.FindGameObjectsWithTag("cube");
		foreach (GameObject obj in arrCubeObj)
		{
			Destroy(obj);
		}
		Destroy(GameObject.Find("crystal(Clone)"));
		GameObject[] arrLemonObj = GameObject.FindGameObjectsWithTag("lemon");
		foreach (GameObject obj in arrLemonObj)
		{
			Destroy(obj);
		}

		restart = true;
		if (showWayOneRun == true) 
		{
			Destroy (particleClone.gameObject);
		}
		showWayOneRun = false;
		GameObject.Find("Player").transform.position = new Vector3(0, 40, 0);
		GameObject.Find("PausePanel").transform.localPosition = new Vector3(0.0f,30.0f,0.0f);
		GameObject.Find("FadeScreen").transform.position = new Vector3(0.0f,0.0f,0.0f);
		GameObject.Find("FadeScreen").transform.animation.Play("FadeInOut");
		PlayerSurvival.isStartAnimate = false;
		GameObject.Find("Player").rigidbody.Sleep();
		GameObject.Find("dismissBtn").animation.Stop("bringInAnimate");

		GameObject.Find("buttonRight").transform.localPosition = new Vector3(0,10,0);
		// Cancels this component's pending coroutines, such as lemon spawns still waiting from the
		// old layout, so they cannot add objects to the new one.
		StopAllCoroutines();
	}

	void btnNext()
	{

		Time.timeScale = 1;
		survivalLv++;

		dyLevel.SetLevel(survivalLv);
		dyLevel.SetNextCross();


		// True on levels 6, 11, 16 and so on, where a new world may be drawn.
		if(survivalLv % 5 == 1)
		{
			// StartCoroutine runs RandomBackground up to its first yield at once, so
			// randomBackground already holds the new draw when it is compared below.
			StartCoroutine(RandomBackground());
			// For a different world the fade stays in and the coroutine sets restart after
			// loading. For the same world the rebuild starts at once, as on other levels.
			if(comparePrevious != randomBackground)
			{
				GameObject.Find("FadeScreen").transform.position = new Vector3(0, 0, -1);
				GameObject.Find("FadeScreen").transform.animation.Play("FadeIn");
				enterNewWorldText.position = new Vector3(0.5f, 0.5f, 0.0f);
				enterNewWorldText.animation.Play("FadeIn");
			}
			else
			{
				GameObject.Find("FadeScreen").transform.position = new Vector3(0, 0, 1);
				GameObject.Find("FadeScreen").transform.animation.Play("FadeInOut");
				restart = true;
			}

		}
		else
		{
			restart = true;
			GameObject.Find("FadeScreen").transform.position = new Vector3(0, 0, 0);
			GameObject.Find("FadeScreen").transform.animation.Play("FadeInOut");
		}

		GameObject[] arrCubeObj = GameObject.FindGameObjectsWithTag("cube");
		foreach (GameObject obj in arrCubeObj)
		{
			Destroy(obj);
		}
		GameObject[] arrLemonObj = GameObject.FindGameObjectsWithTag("lemon");
		foreach (GameObject obj in arrLemonObj)
		{
			Destroy(obj);
		}
		GameObject.Find("Player").transform.position = new Vector3(50, 50, 0);
		Destroy(GameObject.Find("crystalDestroy(Clone)"));
	}

	/// <summary>
	/// Each pass over the 80 cells stores every cell whose number is the next step. Passes repeat
	/// until all lsItem steps are stored, so every step from 1 to lsItem must appear.
	/// </summary>
	void GetPosForShowWay()
	{
		while(ind < lsItem)
		{
			for(int i = 0;i < 80;i++)
			{
				if(PlayerSurvival.tempCrossArray[i] == (ind+1))
				{
					showPos[ind] = new Vector3(cubepos[i].x, cubepos[i].y, cubepos[i].z);
					ind++;
				}
			}
		}
		ind = 0;
	}

	void ShowWay(){
		if(showWayOneRun == true)
		{
			if(ind < lsItem)
			{
				// The particle eases toward the current target at height 0.5, and the target moves
				// on every 0.3 s, so a 12-step path takes about 3.6 s.
				particleClone.position = new Vector3(Mathf.SmoothDamp(particleClone.position.x, showPos[ind].x, ref velx, moveSpeed), 0.5f, 
				                                     Mathf.SmoothDamp(particleClone.position.z, showPos[ind].z, ref velz, moveSpeed));
				if(Time.time > showSpeed+0.3){
					showSpeed = Time.time;
					ind++;
				}

				if(ind == lsItem)
				{
					Destroy(particleClone.gameObject,0.5f);
					showWayOneRun = false;
				}
			}
		}
	}

	void btnFlash()
	{
		// With a stored item, one is spent and the particle starts at step 1. Without one, the
		// shop opens, and the flash panel follows after BringIn's delay.
		if(mgItem.Get_ShowTheWayFromPlayerpref() > 0)
		{
			showWayOneRun = true;
			ind = 0;
			particleClone = Instantiate(showWay,showPos[0],Quaternion.identity) as Transform;
			GameObject.Find("dismissBtn").animation.Play("disBtnAnimate");
			mgItem.Set_ShowTheWayToPlayerpref(mgItem.Get_ShowTheWayFromPlayerpref()-1);
			GameObject.Find("flashCount").GetComponent<exSpriteFont>().text =  string.Empty + mgItem.Get_ShowTheWayFromPlayerpref();
			PlayerSurvival.isDismiss = false;
		}
		else
		{
			GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().BringIn("ShopPanel");
			StartCoroutine(BringIn("FlashPanel"));
		}
	}

	/// <summary>
	/// Compares the cells of steps 1 and 2: a gap under 10 means a sideways neighbour, otherwise
	/// the cells are a row apart. For example, start 23 with next 33 gives down, and start 23 with
	/// next 22 gives left.
	/// </summary>
	string startDirection()
	{
		int start = 0;
		int next = 0;
		for(int i = 0;i < 80;i++){
			if(PlayerSurvival.tempCrossArray[i] == 1)
			{
				start = i;
				break;
			}
		}
		for(int i = 0;i < 80;i++){
			if(PlayerSurvival.tempCrossArray[i] == 2)
			{
				next = i;
				break;
			}
		}
		if(start < next)
		{
			if((next - start) < 10)
			{
				return "right";
			}
			return "down";
		}
		else
		{
			if((start - next) > 9)
			{
				return "up";
			}
			return "left";
		}
	}

	/// <summary>
	/// Draws five distinct tile numbers from the world's range [start, end) and draws again on any
	/// duplicate; for example, world 1 draws from 1 to 11.
	/// </summary>
	void RandomArray()
	{
		int num = 0;
		int start = 0;
		int end = 0;

		if(randomBackground == 1)
		{
			start = 1;
			end = 12;
		}
		else if(randomBackground == 2)
		{
			start = 12;
			end = 22;
		}
		else if(randomBackground == 3)
		{
			start = 22;
			end = 32;
		}
		else if(randomBackground == 4)
		{
			start = 32;
			end = 43;
		}
		else if(randomBackground == 5)
		{
			start = 43;
			end = 52;
		}
		else if(randomBackground == 6)
		{
			start = 52;
			end = 61;
		}

		for(int f = 0;f < 5;f++)
		{
			num = Random.Range(start,end);
			for(int i = 0;i < 5;i++)
			{
				if(num == arrRandom[i])
				{
					addnum = true;
				}
			}
			if(addnum == false)
			{
				arrRandom[f] = num;
			}
			else
			{
				f--;
				addnum = false;
			}
		}
	}

	void randomTile(int index)
	{
		int num = Random.Range(0,5);
		// Tile numbers are 1-based, so 1 is subtracted to index tile.
		Instantiate(tile[arrRandom[num]-1],cubepos[index],Quaternion.identity);
	}

	IEnumerator CreateWaterLemon(Vector3 createPos,float time)
	{
		yield return new WaitForSeconds(time);
		// Integer Random.Range excludes its upper bound, so percent runs from 1 to 99 and a lemon
		// appears on 76 to 99, 24 of 99 draws.
		int percent = Random.Range(1,100);
		if(percent > 75)
		{
			Instantiate(halfLemon,createPos,Quaternion.identity);
		}
	}

	IEnumerator BringIn(string PanelName)
	{
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().BringIn(PanelName);
		// WaitForSeconds uses scaled time, so the pause has to come after the wait.
		Time.timeScale = 0;
	}
	
	IEnumerator RandomBackground(){
		int unlockedLv = PlayerPrefs.GetInt("level");
		// One more world unlocks for every 15 levels stored in PlayerPrefs, capped at 6; for
		// example, level 40 gives 40/15 + 1 = 3.
		unlockedLv = (unlockedLv / 15) + 1;
		if(unlockedLv > 6){
			unlockedLv = 6;
		}

		int previous = randomBackground;
		randomBackground = Random.Range(1,(unlockedLv+1));
		if(comparePrevious != randomBackground)
		{
			yield return new WaitForSeconds(0.33f);
			// The loaded background is found by its world number as object name and destroyed
			// before the new scene loads.
			Destroy(GameObject.Find(string.Empty + previous));

			audio.clip = backgroundSound[randomBackground-1];
			audio.Play();

			async = Application.LoadLevelAdditiveAsync("Background"+randomBackground);
			yield return async;
			yield return new WaitForSeconds(0.5f);
		
			// The rebuild is requested only after the new scene is in.
			restart = true;
			GameObject.Find("FadeScreen").transform.animation.Play("FadeOut");
			enterNewWorldText.animation.Play("FadeOut");
			comparePrevious = randomBackground;
			yield return new WaitForSeconds(0.33f);
			enterNewWorldText.position = new Vector3(0.0f, 10.0f, 0.0f);
			GameObject.Find("FadeScreen").transform.position = new Vector3(0.0f, 10.0f, 0.0f);
		}
	}

	void RandomBackgroundAtStart(){
		int unlockedLv = PlayerPrefs.GetInt("level");
		unlockedLv = (unlockedLv / 15) + 1;
		if(unlockedLv > 6){
			unlockedLv = 6;
		}
		randomBackground = Random.Range(1, unlockedLv + 1);

		audio.clip = backgroundSound[randomBackground-1];
		audio.Play();
		// async is kept so DismissLoading can wait for this load.
		async = Application.LoadLevelAdditiveAsync("Background"+randomBackground);
		comparePrevious = randomBackground;
	}

	void NewGame()
	{
		// Resets the stored score and level, then reuses btnRestart's cleanup to start a rebuild
		// at level 1.
		svScore.Set_SurvivalScoreToPlayerpref(0);
		survivalLv = 1;
		dyLevel.SetLevel(survivalLv);
		dyLevel.SetNextCross();
		GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().BringIn("GameplayButton");
		btnRestart ();
	}
}
