/*
 * Builds and runs the tutorial's levels on an 80-cell grid. Start lays out the cell positions,
 * selects level 1 and sets the restart flag. Each Update that sees restart set builds the current
 * level once, through a Toturial object, the Restart coroutine and button placement, then clears
 * the flag. btnNext and btnBack tear down the tiles and crystal, change setlv and set restart
 * again, so the rebuild happens on the following Update. On level 6, btnFlash starts a marker that
 * ShowWay moves along the level's steps in order, after which dash is enabled.
 */
using UnityEngine;
using System.Collections;

public class CreateTileToturial : MonoBehaviour {
	
	public Transform tile;
	public Transform lastTile;
	public static int lsItem;
	public Transform crystal;
	/// <summary>
	/// Positions of the 80 cells, filled by Start and read by Restart and GetPosForShowWay.
	/// </summary>
	public static Vector3[] cubepos;
	private Toturial toturial;
	public static int setlv;
	/// <summary>
	/// Set to ask Update to build the level in setlv; cleared once that build is done.
	/// </summary>
	public static bool restart = true;

	public Transform crystalCreate;
	public Transform X;

	/// <summary>
	/// Blocks repeat presses of Next and Back until AssignAvaible sets it back 1.5 seconds later.
	/// </summary>
	private bool isAviable = true;
	
	// Use this for initialization
	void Start () {
		
		setlv = 1;
		
		restart = true;

		float x = 0;
		float z = 0;

		int xy = 10;
		
		cubepos = new Vector3[80];

		// Fills 10 cells per row, 2 units apart, with each row 2 units further toward negative z.
		// When k reaches xy, the else branch starts the next row and decrements k so the same k is
		// filled on the next pass; for example k 10 becomes (0,0,-2) and k 23 becomes (6,0,-4).
		for(int k = 0; k < 80; k++)
		{
			if(k < xy)
			{
				cubepos[k] = new Vector3(x,0,z);
				x += 2;
			}
			else
			{
				xy += 10;
				z -= 2;
				x = 0;
				k --;
			}
		}
	}

	/// <summary>
	/// Smoothing time for the SmoothDamp calls in ShowWay.
	/// </summary>
	private float moveSpeed = .15f;
	
	// Update is called once per frame
	void Update () {
		if(restart)
		{

			// Brings the current level's caption to z 1; the Next and Back handlers push it back
			// to z -10 before changing level.
			Text();
			if(setlv <= 6)
			{

				toturial = new Toturial();
				toturial.setLevel(setlv);
				// Step count of the level; the cell holding this number is the last one, where the
				// crystal goes.
				lsItem  = toturial.GetCrossCount();
				
				StartCoroutine(Restart());

				
				if(setlv == 2)
				{
					Instantiate(X, new Vector3(4, .5f, -8), Quaternion.identity);
					Instantiate(X, new Vector3(6, .5f, -8), Quaternion.identity);
					Instantiate(X, new Vector3(12, .5f, -6), Quaternion.identity);
					Instantiate(X, new Vector3(12,.5f, -10), Quaternion.identity);
				}

				if(setlv == 1)
				{
					GameObject.Find("btnBack").transform.localPosition = new Vector3(-7.5f,20,10);
				}
				else
				{
					GameObject.Find("btnBack").transform.localPosition = new Vector3(-7.5f,-6,10);
					GameObject.Find("btnNext").transform.localPosition = new Vector3(7.5f,-6,10);
				}
				
				// Only level 6 shows the flash button and precomputes the step positions for
				// ShowWay; other levels move the flash, dash, undo and Let go buttons to z -11.
				if(setlv == 6)
				{
					GameObject.Find("flash").transform.localPosition = new Vector3(0,1.75f,11);
					isFlash = true;
					GameObject.Find("btnFlash").animation.Play("Item");
					showPos = new Vector3[lsItem];
					GetPosForShowWay();
				}
				else
				{
					GameObject.Find("flash").transform.localPosition = new Vector3(0,1.75f,-11);
					GameObject.Find("dash").transform.localPosition = new Vector3(0,1.75f,-11);
					GameObject.Find("undo").transform.localPosition = new Vector3(0,1.75f,-11);
					GameObject.Find("btnLetgo").transform.localPosition = new Vector3(0,-6f,-11);
				}
			}


			// Levels 6 and higher move Next and Back to y 20, the spot level 1 uses for Back.
			if(setlv > 5)
			{
				GameObject.Find("btnNext").transform.position = new Vector3(7.5f,20,10);
				GameObject.Find("btnBack").transform.localPosition = new Vector3(-7.5f,20,10);
			}

			restart = false;
		}

		ShowWay();
	}

	void Text()
	{
		GameObject.Find("txt"+setlv).transform.localPosition = new Vector3(GameObject.Find("txt"+setlv).transform.localPosition.x,GameObject.Find("txt"+setlv).transform.localPosition.y,1);
	}

	IEnumerator Restart()
	{
		// Waits 0.01 seconds, so the tiles are built in a later frame than the restart request.
		yield return new WaitForSeconds(.01f);

		PlayerToturial.isTileScriptEnable = true;
		PlayerToturial.playerRestart = true;
		
		for(int i = 0; i < 80; i++)
		{
			Vector3 pos = new Vector3(cubepos[i].x,cubepos[i].y+.75f,cubepos[i].z);

			// Cell codes: 0 leaves the cell empty, 1 gets a tile and becomes the player's start
			// position, lsItem gets the last tile with the crystal and its effect, and any other
			// value gets a plain tile.
			if(toturial.getCrossArray(i)!= 1 && toturial.getCrossArray(i) != lsItem && toturial.getCrossArray(i) != 0)
			{
				Instantiate(tile, cubepos[i], Quaternion.identity);
			}
			else if(toturial.getCrossArray(i) == 1)
			{
				Instantiate(tile, cubepos[i], Quaternion.identity);
				PlayerToturial.startPosition = cubepos[i];
			}
			else if(toturial.getCrossArray(i) == lsItem)
			{
				Instantiate(lastTile, cubepos[i], Quaternion.identity);
				Instantiate(crystal, cubepos[i], Quaternion.identity);

				// pos is 0.75 above the cell, so the effect lands 0.15 above it, shifted 0.1 in x
				// and z.
				Instantiate(crystalCreate, new Vector3(pos.x+.1f,pos.y-.6f,pos.z+.1f), Quaternion.identity);
			}
		}
	}
	
	/// <summary>
	/// Removes every object tagged cube and the crystal, lifts the player 40 units above this
	/// object and sleeps its rigidbody, then raises setlv and sets restart so Update builds the
	/// next level.
	/// </summary>
	void btnNext()
	{
		if(isAviable)
		{

			isAviable = false;
			StartCoroutine(AssignAvaible());
			
			GameObject.Find("txt"+setlv).transform.localPosition = new Vector3(GameObject.Find("txt"+setlv).transform.localPosition.x,GameObject.Find("txt"+setlv).transform.localPosition.y,-10);
			
			Time.timeScale = 1;
			GameObject.Find("btnNext").animation.Stop("ItemAnimate");
			setlv++;
			
			GameObject[] cube = GameObject.FindGameObjectsWithTag("cube");
			foreach(GameObject c in cube)
			{
				Destroy(c);
			}
			Destroy (GameObject.Find("crystal(Clone)"));
			
			GameObject.Find("Player").transform.position = new Vector3(transform.position.x ,transform.position.y +40, transform.position.z);
			GameObject.Find("Player").rigidbody.Sleep();
			
			restart = true;

		}
    }
    
    /// <summary>
    /// Same teardown as btnNext, but lowers setlv.
    /// </summary>
    void btnBack()
    {
		if(isAviable)
		{
			isAviable = false;
			StartCoroutine(AssignAvaible());

			GameObject.Find("txt"+setlv).transform.localPosition = new Vector3(GameObject.Find("txt"+setlv).transform.localPosition.x,GameObject.Find("txt"+setlv).transform.localPosition.y,-10);

			Time.timeScale = 1;
			GameObject.Find("btnNext").animation.Stop("ItemAnimate");
			setlv--;

			GameObject[] cube = GameObject.FindGameObjectsWithTag("cube");
			foreach(GameObject c in cube)
			{
				Destroy(c);
			}

			GameObject.Find("Player").rigidbody.Sleep();
			
			Destroy (GameObject.Find("crystal(Clone)"));
			
			GameObject.Find("Player").transform.position = new Vector3(transform.position.x ,transform.position.y +40, transform.position.z);

			restart = true;
	    }
    }

	/// <summary>
	/// Ends the tutorial for good and goes on to the mode it was opened for.
	/// </summary>
	void btnLetgo()
	{
		// StoryScene routes to the tutorial only while this key is 0.
		PlayerPrefs.SetInt("toturial", 1);
		Application.LoadLevel("Loading");
		if(MenuScript.isMainMenu)
			LoadingScene.loadingScene = "MainMenu";
		else if(MenuScript.isEndless)
			LoadingScene.loadingScene = "EndlessMode";
		else if(MenuScript.isSurvival)
			LoadingScene.loadingScene = "Survival";
		else if(ChristmasSelection.isChristmas)
			LoadingScene.loadingScene = "WorldChristmas";
		else
			LoadingScene.loadingScene = string.Empty;
	}

	IEnumerator AssignAvaible()
	{
		yield return new WaitForSeconds(1.5f);
		isAviable = true;
	}

	/// <summary>
	/// Finds the first cells marked 1 and 2 in PlayerToturial.tempCrossArray and names the
	/// direction between them. With rows of 10, a forward gap under 10 is right and a larger one is
	/// down; a backward gap over 9 is up and a smaller one is left. For example, 12 to 13 gives
	/// right, 12 to 22 gives down and 22 to 12 gives up.
	/// </summary>
	string startDirection()
	{
		int start=0,last=0;
		
		for(int i = 0; i < 80; i++)
		{
			if(PlayerToturial.tempCrossArray[i] == 1)
			{
				start = i;
				break;
			}
			
		}
		
		for(int i = 0; i < 80; i++)
		{
			if(PlayerToturial.tempCrossArray[i] == 2)
			{
				last = i;
				break;
			}
			
		}
		
		if(start < last)
		{
			if((last - start) < 10)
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
			if((start - last)> 9)
			{
				return "up";
			}
			else
			{
				return "left";
			}
		}
	}

	private Vector3[] showPos;
	
	/// <summary>
	/// Stores the positions of steps 1 to lsItem in order, rescanning the grid until all are found;
	/// one scan can collect several steps when their cells come in index order. ind is borrowed as
	/// the step counter and reset to 0, so ShowWay starts at the first step.
	/// </summary>
	void GetPosForShowWay()
	{
		while(ind < lsItem)
		{
			for(int i = 0; i < 80; i++)
			{
				if(toturial.getCrossArray(i) == (ind+1))
				{
					showPos[ind] = new Vector3(cubepos[i].x,cubepos[i].y,cubepos[i].z);
					ind++; 
				}
			}
		}
		
		ind = 0;
    }
	
	/// <summary>
	/// Shared index into showPos, used by GetPosForShowWay and ShowWay.
	/// </summary>
	private int ind = 0;
    
	private bool showWayOneRun = false;
    private float showSpeed = 0;
    
    /// <summary>
    /// Runs every frame once btnFlash sets showWayOneRun. The marker eases toward showPos[ind] at
    /// height 0.5 while ind advances every 0.25 seconds, so it heads for one step after another.
    /// After the last step it is destroyed half a second later, dash is enabled and the dash icon
    /// replaces the flash icon.
    /// </summary>
    void ShowWay()
    {
		if(showWayOneRun && ind < lsItem)
		{
			float x = Mathf.SmoothDamp(particleClone.position.x, showPos[ind].x, ref velx, moveSpeed);
			float z = Mathf.SmoothDamp(particleClone.position.z, showPos[ind].z, ref velz, moveSpeed);
			
			particleClone.position = new Vector3(x,.5f,z);
			
			if(Time.time > showSpeed+ .25)
			{
				showSpeed = Time.time;
				ind++;
			}
			
			if(ind == lsItem)
			{
				Destroy(particleClone.gameObject,.5f);
				showWayOneRun = false;
				PlayerToturial.isDash = true;
				GameObject.Find("btnDash").animation.Play("Item");
				GameObject.Find("flash").transform.localPosition = new Vector3(0,1.75f,-11);
				GameObject.Find("dash").transform.localPosition = new Vector3(0,1.75f,11);
			}
		}
    }
    
    /// <summary>
    /// SmoothDamp velocities carried between frames, one per axis.
    /// </summary>
    private float velx = 0, velz = 0;
    

    /// <summary>
    /// Works once per level-6 build, since isFlash is cleared here and set again only by Update on
    /// level 6. It places the marker on the first step and sets the flash count text to 0.
    /// </summary>
    void btnFlash()
    {
		if(isFlash)
		{
			showWayOneRun = true;
			
			particleClone = (Transform)Instantiate(showWay, showPos[0],Quaternion.identity);
			
			GameObject.Find("flashCount").GetComponent<exSpriteFont>().text =string.Empty + 0;
			
			isFlash = false;
			
			GameObject.Find("btnFlash").transform.localScale = new Vector3(1,1,1);
			GameObject.Find("btnFlash").animation.Stop("Item");
		}
    }
    
    public Transform showWay;
    Transform particleClone;
    
    private bool isFlash = false;
}
