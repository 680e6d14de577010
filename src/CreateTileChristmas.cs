/*
 * Builds and runs a Christmas level on an 80-cell grid. Start precomputes the cell positions, then
 * sets the static restart flag after a 2-second loading delay. Update reacts to restart by loading
 * level setlv from FixedLevel, picking five distinct tile prefabs, spawning the board through the
 * Restart coroutine and caching the path for the show-the-way effect. The static restart, isNext
 * and setlv fields let other scripts request a rebuild, advance or level choice.
 */
using UnityEngine;
using System.Collections;

public class CreateTileChristmas : MonoBehaviour {
	
	public Transform[] tile;
	private float moveSpeed = 0.15f;
	public Transform lastTile;
	public static int lsItem ;
	public Transform crystal;
	private FixedLevel fixlevel ;
	public static bool restart;
	public static int setlv ;
	private Vector3[] showPos;
	private int ind ;
	private bool showWayOneRun;
	private float showSpeed;
	public Transform showWay;
	private Transform particleClone;
	public Transform crystalCreate;
	public static Vector3[] cubepos = null ;
	GameManageItems mgItem = new GameManageItems();
	private int[] arrRandom = new int[5];
	private bool addnum ;
	private float velx;
	private float velz;
	
	public static bool isNext ;
	// Use this for initialization
	void Start () {
		float cube_x = 0;
		float cube_z = 0;
		int tmp = 10;
		cubepos = new Vector3[80];

		#region Create cube's position
		
		// Fills the cells row by row, ten per row, with x stepping by 2 and each new row moving z
		// back by 2; index 23 is row 2, column 3, giving (6,0,-4). At a row break, i is
		// decremented so that index is filled on the next pass.
		for(int i=0;i<80;i++)
		{
			if(i<tmp)
			{
				cubepos[i] =new Vector3(cube_x,0,cube_z);
				cube_x +=2;
			}
			else
			{
				tmp += 10;
				cube_z -=2;
				cube_x = 0 ;
				i--;
			}
		}
		#endregion
		
		showSpeed = Time.time;
		StartCoroutine(DismissLoading());
	}
	
	IEnumerator DismissLoading()
	{
		yield return new WaitForSeconds(2);
		GameObject.Find("LoadingPanel").transform.localPosition= new Vector3 (0,100,0);
		restart = true;
	}
	
	void Update () {
		// restart is a one-shot request, cleared once the rebuild has started. lsItem must be
		// known before showPos is sized and filled.
		if(restart)
		{
			BackgroundSound.isAudio = true;
			PlayerChristmas.isStopAllCorrentine = true;
			fixlevel = new FixedLevel();
			fixlevel.setLevel(setlv);
			lsItem = fixlevel.GetCrossCount();
			showPos = new Vector3[lsItem];
			// The picks are reset to zeros so RandomArray's duplicate check does not see the
			// previous level's choices.
			arrRandom = new int[5];
			RandomArray();
			StartCoroutine(Restart());
			restart = false;
			ind = 0 ;
			GetPosForShowWay();
			GameObject.Find("dismissBtn").transform.localPosition= new Vector3 (0,30,0);
		}
		
		ShowWay();
		
		//Next When Finish Level
		if(isNext)
		{
			btnNext();
			isNext = false;
		}
	}
	
	#region Create Cube And Position
	IEnumerator Restart()
	{
		yield return new WaitForSeconds(0.5f);
		PlayerChristmas.isTileScriptEnable = true;
		PlayerChristmas.playerRestart = true;
		for(int i=0;i<80;i++)
		{
			Vector3 pos = new Vector3(cubepos[i].x,cubepos[i].y+0.75f,cubepos[i].z);
			// Step values: 0 is an empty cell, 1 is the start, lsItem is the goal with its
			// crystals, and any other number is an ordinary path tile.
			if(fixlevel.getCrossArray(i) !=1 && fixlevel.getCrossArray(i) != lsItem && fixlevel.getCrossArray(i) != 0)
			{
				 randomTile(i);
			}   
			else if(fixlevel.getCrossArray(i) == 1  )
			{
				 randomTile(i);
				 PlayerChristmas.startPosition = cubepos[i] ;
			}
			else if(fixlevel.getCrossArray(i) == lsItem)
			{
				Instantiate(lastTile,cubepos[i],Quaternion.identity);
				Instantiate(crystal, new Vector3(pos.x,pos.y-0.45f,pos.z-0.3f),Quaternion.identity);
				Instantiate(crystalCreate,new Vector3(pos.x + 0.1f, pos.y-0.6f,pos.z + 0.1f),Quaternion.identity);
				
			}
		}
	}
	#endregion
	
	#region Button
	/// <summary>
	/// Clears spawned tiles, the gift box and "lemon"-tagged objects, and sets restart so Update
	/// rebuilds the same setlv. StopAllCoroutines runs before that Update, so the new Restart
	/// coroutine is unaffected.
	/// </summary>
	private void btnRestart()
	{
		Time.timeScale = 1;
		GameObject[] cube = GameObject.FindGameObjectsWithTag("cube");
		foreach(GameObject cu in cube)
		{
			Destroy(cu);
		}
		Destroy(GameObject.Find("giftBoxGamePlay(Clone)"));
		
		GameObject[] snow = GameObject.FindGameObjectsWithTag("lemon");
		foreach(GameObject sn in snow)
		{
			Destroy(sn);
		}
		
		restart = true ;
		
		if(showWayOneRun)
		{
			// particleClone exists only while the show-the-way effect is running.
			Destroy(particleClone.gameObject);
		}
		showWayOneRun = false ;
		
		GameObject.Find("Player").transform.position = new Vector3(0,40,0);
		GameObject.Find("LosePanel").transform.localPosition = new Vector3 (0,30,0);
		GameObject.Find("PausePanel").transform.localPosition = new Vector3 (0,30,0);
		
		GameObject.Find("FadeScreen").transform.position = new Vector3 (0,0,0);
		GameObject.Find("FadeScreen").transform.animation.Play("FadeInOut");
		
		PlayerChristmas.isStartAnimate = false ;
		
		GameObject.Find("Player").rigidbody.Sleep();
		
		GameObject.Find("dismissBtn").animation.Stop("christmasAnimate");
		GameObject.Find("buttonRight").transform.localPosition = new Vector3 (0,10,0);
		StopAllCoroutines();
	}
	
	private void btnNext()
	{
		Time.timeScale = 1;
		// Moving past the last level (110 to 111) returns to the selection scene instead of
		// rebuilding.
		setlv = setlv+1;
		if(setlv > 110)
		{
			Application.LoadLevel("Loading");
			LoadingScene.loadingScene = "ChristmasWorldSeletion";
		}
		else
		{
			GameObject.Find("Player").transform.position = new Vector3(transform.position.x,transform.position.y+50,transform.position.z);
			restart = true ;
			GameObject[] cube = GameObject.FindGameObjectsWithTag("cube");
			foreach(GameObject cu in cube)
			{
				Destroy(cu);
			}
			
			GameObject.Find("FadeScreen").transform.position = new Vector3 (0,0,0);
			GameObject.Find("FadeScreen").transform.animation.Play("FadeInOut");
			GameObject.Find("textCongratulation1").transform.localPosition = new Vector3 (0,100,1);
			GameObject.Find("textPresent").transform.localPosition = new Vector3 (0,100,1);
			GameObject.Find("backgroundBlack").transform.localPosition = new Vector3 (0,100,10);
			
			Destroy(GameObject.FindWithTag ("christmasPresent"));
			Destroy(GameObject.Find("giftBoxGamePlay(Clone)"));
		}
	}
	#endregion
	
	
	
	private void GetPosForShowWay()
	{
		// Each grid scan looks for step ind+1; because ind advances inside the scan, later steps
		// in the same pass are also picked up. This relies on the nonzero cells being numbered 1
		// to lsItem without gaps.
		while(ind < lsItem)
		{
			for(int i=0;i<80;i++)
			{
				if(fixlevel.getCrossArray(i) == ind+1)
				{
					showPos[ind] = new Vector3(cubepos[i].x,cubepos[i].y,cubepos[i].z);
					ind++;
				}
			}
		}
		ind = 0;
	}
	
	//Create Effect to Show The Way;
	private void ShowWay()
	{
		if(showWayOneRun && ind< lsItem)
		{
			// The particle eases toward the current path cell on x and z at a fixed height, and
			// its target moves to the next cell every 0.25 seconds.
			float x = Mathf.SmoothDamp(particleClone.position.x, showPos[ind].x, ref velx, moveSpeed);
			float z = Mathf.SmoothDamp (particleClone.position.z, showPos[ind].z, ref velz, moveSpeed);
			particleClone.position =  new Vector3(x,0.5f,z);
			if(Time.time > showSpeed + 0.25f)
			{
				showSpeed = Time.time ;
				ind++;
			}
			
			if(ind == lsItem)
			{
				
				// After the final step the particle lingers 0.5 seconds before it is removed.
				Destroy (particleClone.gameObject,0.5f);
				showWayOneRun = false ;
			}
		}
	}
	
	//Button Flash
	private void btnFlash()
	{
		// A positive stored item count spends one item on the effect. With none left, the shop
		// opens and the flash panel follows half a second later.
		if(mgItem.Get_ShowTheWayFromPlayerpref() > 0)
		{
			showWayOneRun = true ;
			ind = 0;
			particleClone = (Transform)Instantiate(showWay,showPos[0],Quaternion.identity);
			GameObject.Find("dismissBtn").animation.Play("disBtnAnimate");
			
			//Reduce ShowWay Item
			mgItem.Set_ShowTheWayToPlayerpref( mgItem.Get_ShowTheWayFromPlayerpref() - 1);
			// Set Text

			GameObject.Find ("flashCount").GetComponent<exSpriteFont>().text = string.Empty + mgItem.Get_ShowTheWayFromPlayerpref();
			
			PlayerChristmas.isDismiss = false ;
		}
		else
		{
			GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().BringIn("ShopPanel");
			StartCoroutine(BringIn("FlashPanel"));
		}
	}
	
	//Check Start Position
	private string startDirection()
	{
		int  x=0;
		int  z=0;
		
		for(int i=0;i<80;i++)
		{
			// Finds the cells of steps 1 and 2; an index stays 0 when its step is missing.
			if(PlayerChristmas.tempCrossArray[i] == 1)
			{
				x = i;
				break;
			}
		}
		
		for(int p=0;p<80;p++)
		{
			if(PlayerChristmas.tempCrossArray[p] == 2)
			{
				z = p;
				break;
			}
		}
		
		
		// With step 1 at 42, step 2 at 43 gives "right", 52 gives "down", 32 gives "up" and 41
		// gives "left".
		if(x<z)
		{
			if(z-x<10)
			{
				return "right";
			}
			else
			{
				return "down";
			}
		}
		else
		{
			if(x-z>9)
			{
				return "up";
			}
			else
			{
				return "left";
			}
		} 
	}

	//Create Tile
	private void RandomArray()
	{
		// Random.Range excludes its upper bound, so the picks run from 1 to tile.Length. A
		// duplicate draw repeats the slot, so tile needs at least five prefabs.
		int numtile = tile.Length+1;
		int ran = 0;
		for(int i=0;i<5;i++)
		{
			ran = Random.Range(1,numtile);
			for(int j = 0;j<5;j++)
			{
				if(ran == arrRandom[j])
				{
					addnum = true ;
				}
			}
			
			if(!addnum)
			{
				arrRandom[i] = ran;
			}
			else
			{
				i--;
				addnum = false ;
			}
		}
		
	}
	#region Random cube
	private void randomTile(int index)
	{
		int ran = Random.Range(0,5);
		// Picks are 1-based, so 1 is subtracted to index tile.
		Instantiate(tile[arrRandom[ran]-1],cubepos[index],Quaternion.identity);
	}
	#endregion
	IEnumerator BringIn(string PanelName )
	{
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().BringIn(PanelName);
		// Time is paused only after the panel appears, because WaitForSeconds would not finish at
		// time scale 0.
		Time.timeScale = 0;
	}
}
