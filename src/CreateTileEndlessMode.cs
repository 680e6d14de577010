/*
 * Runs the endless mode of a tile path puzzle on a grid of 8 rows by 10 cells. Start lays out the
 * grid, then either starts a fresh run or restores a saved one, and loads a random background
 * scene additively before setting the static restart flag. Update sees that flag and rebuilds the
 * board: it copies the level's cross array into PlayerEndlessMode, finds the start direction and
 * the path positions, and launches Restart, which spawns the tiles. The button handlers clear the
 * board and set restart again, so the board is always rebuilt by the next Update. Once btnFlash
 * starts it, ShowWay moves a particle along the path.
 */
using UnityEngine;
using System.Collections;

public class CreateTileEndlessMode : MonoBehaviour
{
    /// <summary>
    /// World positions of the 80 grid cells: cell i sits at column i % 10 and row i / 10, so cell
    /// 23 is at (6, 0, -4).
    /// </summary>
    public static Vector3[] cubepos;
	public Transform[] tile;
    public Transform[] lastTile;
	/// <summary>
	/// Length of the path, which is also the cross array value that marks the last cell.
	/// </summary>
	public static int lsItem;
    public Transform halfLemon;
    public Transform crystal;
    /// <summary>
    /// Shared flag: while it is true, the next Update rebuilds the whole board and then clears it.
    /// </summary>
    public static bool restart;
    public static int endlessLv;
    public static int life;
    private DynamicLevel dyLevel = new DynamicLevel();
    private DynamicScores dyScore = new DynamicScores();
    private GameManageItems mgItem = new GameManageItems();
    /// <summary>
    /// Positions of the path cells in visiting order, filled by GetPosForShowWay and sized to
    /// lsItem.
    /// </summary>
    private Vector3[] showPos;
    /// <summary>
    /// Index shared by GetPosForShowWay and ShowWay; each of them resets it to 0 before or after
    /// use.
    /// </summary>
    private int ind;
    private bool showWayOneRun;
    public AudioClip[] backgroundSound = new AudioClip[6];
    private float showSpeed = 0;
    public Transform showWay;
    private Transform particleClone;
    public Transform crystalCreate;
    public static bool isAudio;
    public Transform enterNewWorldText;
    private float volume;
    public static bool isLoseRestart;
    void Start()
    {
        Resources.UnloadUnusedAssets();
        float calX = 0;
        float calZ = 0;
        // Exclusive upper index of the row being filled, which grows by 10 for each new row.
        int calLenght = 10;
        cubepos = new Vector3[80];

        for (int i = 0; i < 80; i++)
        {

            if (i < calLenght)
            {
                cubepos[i] = new Vector3(calX , 0, calZ);
                calX = calX + 2;

            }
            else
            {
                calLenght = calLenght + 10;
                calZ = calZ - 2;
                calX = 0;
                // Repeats the same index after a row change so no cell is skipped; for example i =
                // 10 moves to z = -2 and is then written at x = 0.
                i--;
            }
        }

        // A negative stored life value means there is no run to resume, so a fresh run starts with
        // 4 lives at level 1 with a score of 0.
        if (mgItem.Get_EndlessLifeValue() < 0)
        {
            mgItem.Set_EndlessLifeValue(4);
            endlessLv = 1;

            dyLevel.SetLevel(endlessLv);
            dyLevel.SetNextCross();
            dyScore.Set_DynamicScoreToPlayerpref(0);
        }
        else
        {
            // Otherwise the saved cross layout and level are read back through DynamicLevel.
            dyLevel.GetResumeArrayFromPlayerpref();
            endlessLv = dyLevel.GetLevel();
        }
        life = mgItem.Get_EndlessLifeValue();
        showSpeed = Time.time;
        StartCoroutine(DismissLoading());
    }

    /// <summary>
    /// Must call RandomBackgroundAtStart before yielding, because that call assigns async. It then
    /// waits for the scene load plus half a second before hiding the loading panel and setting
    /// restart.
    /// </summary>
    IEnumerator DismissLoading()
    {
        RandomBackgroundAtStart();
        yield return async;
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("LoadingPanel").transform.localPosition = new Vector3(0, 100, 0);
        restart = true;
    }
    /// <summary>
    /// 1-based world number from 1 to 6; it selects the music, the last-tile prefab and the tile
    /// prefab range.
    /// </summary>
    public static int randomBackground = 1;
	// Update is called once per frame
	void Update () 
	{

        if(restart)
        {
            isAudio = true;
            GameObject.Find("lifeCount").GetComponent<exSpriteFont>().text = "" + life;
            GameObject.Find("setLevel").GetComponent<exSpriteFont>().text = "" + endlessLv;
            // Builds a fresh copy on every rebuild, so PlayerEndlessMode always reads the current
            // level's layout.
            PlayerEndlessMode.tempCrossArray = new int[80];

            for(int i = 0; i< 80; i++)
            {
                PlayerEndlessMode.tempCrossArray[i] = dyLevel.getCrossArray(i);
            }
            PlayerEndlessMode.startDirection = startDirection();

            lsItem = dyLevel.GetCrossCount();

            PlayerEndlessMode.isStopAllCorrentine = true;

            showPos = new Vector3[lsItem];
            // Resets the picks to zeros so RandomArray's duplicate check does not see the previous
            // level's choices; zero is never inside any range it draws from.
            arrRandom = new int[5];
            RandomArray();
            
            // RandomArray has already run by this point, so randomTile inside Restart finds
            // arrRandom filled.
            StartCoroutine(Restart());

            
            restart = false;
            
            ind = 0;
            // Needs tempCrossArray and showPos from the lines above.
            GetPosForShowWay();
            GameObject.Find("dismissBtn").transform.localPosition = new Vector3(0,30,0);
            GameObject.Find("flashCount").GetComponent<exSpriteFont>().text = "" + mgItem.Get_ShowTheWayFromPlayerpref();

            
        }
        ShowWay();
        if(isLoseRestart)
        {
            btnRestart();
            isLoseRestart = false;
        }

        // Raises the volume by 0.025 per frame until it reaches at least 1; starting from the 0.07
        // held while isAudio is off, that takes 38 frames.
        if(isAudio)
        {
            if(volume < 1)
            {
                volume = volume + 0.025f;
            }

            audio.volume = volume;
        }
        else
        {
            audio.volume = 0.07f;
            volume = audio.volume;
        }
    }
    /// <summary>
    /// After half a second, spawns the cells by their cross value: 0 stays empty, 1 gets a tile and
    /// becomes the start position, lsItem gets the last tile, crystal and crystal effect, and any
    /// other value gets a tile plus a delayed chance of a lemon.
    /// </summary>
    IEnumerator Restart()
    {
        yield return new WaitForSeconds(0.5f);
        PlayerEndlessMode.isTileScriptEnable = true;
        PlayerEndlessMode.playerRestart = true;
        for (int i = 0; i < 80; i++)
        {

            // Lemons spawn 0.75 above the cell.
            Vector3 pos = new Vector3(cubepos[i].x, (cubepos[i].y + .75f), cubepos[i].z);
            if (dyLevel.getCrossArray(i) != 1 && dyLevel.getCrossArray(i) != lsItem && dyLevel.getCrossArray(i) != 0)
            {
                randomTile(i);
                float time = Random.Range(0.5f, 1.0f);
                StartCoroutine(CreateWaterLemon(pos, time));

            }
            else if (dyLevel.getCrossArray(i) == 1)
            {
                randomTile(i);
                PlayerEndlessMode.startPosition = cubepos[i];

            }
            else if (dyLevel.getCrossArray(i) == lsItem)
            {
                Instantiate(lastTile[randomBackground - 1], cubepos[i], Quaternion.identity);
                Instantiate(crystal, cubepos[i], Quaternion.identity);
                Instantiate(crystalCreate, new Vector3(pos.x + 0.1f, pos.y - 0.6f, pos.z + 0.1f), Quaternion.identity);
            }
        }
        
    }


    /// <summary>
    /// Costs one life per retry; with no lives left it opens the buy-life panel instead.
    /// StopAllCoroutines also ends pending Restart and CreateWaterLemon runs from the old board,
    /// and the new board's coroutines only start on the next Update.
    /// </summary>
    void btnRestart()
    {
        if (life > 0)
        {
            life--;
            mgItem.Set_EndlessLifeValue(life);
            Time.timeScale = 1;
            GameObject[] deleteCube = GameObject.FindGameObjectsWithTag("cube");
            foreach (GameObject cube in deleteCube)
            {
                GameObject.Destroy(cube);
            }
            GameObject.Destroy(GameObject.Find("crystal(Clone)"));
            GameObject[] deleteLemon = GameObject.FindGameObjectsWithTag("lemon");
            foreach (GameObject lemon in deleteLemon)
            {
                GameObject.Destroy(lemon);
            }
            restart = true;
            // The particle exists only while a show-way run is active.
            if (showWayOneRun)
            {
                GameObject.Destroy(particleClone.gameObject);
            }
            showWayOneRun = false;

            GameObject.Find("Player").transform.position = new Vector3(0, 40, 0);
            GameObject.Find("LosePanel").transform.localPosition = new Vector3(0, 30, 0);
            GameObject.Find("WinPanel").transform.localPosition = new Vector3(0, 30, 0);
            GameObject.Find("PausePanel").transform.localPosition = new Vector3(0, 30, 0);
            GameObject.Find("FadeScreen").transform.position = new Vector3(0 , 0, 0);
            GameObject.Find("FadeScreen").transform.animation.Play("FadeInOut");
            PlayerEndlessMode.isStartAnimate = false;
            GameObject.Find("Player").rigidbody.Sleep();
            GameObject.Find("dismissBtn").animation.Stop("bringInAnimate");
            GameObject.Find("buttonRight").transform.localPosition = new Vector3(0, 10, 0);

            StopAllCoroutines();
        }
        else
        {
            GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().BringIn("BuyLifeResumePanel");
        }
    }

    /// <summary>
    /// Moves to the next level. Levels 6, 11, 16 and so on (level % 5 == 1) draw a new world.
    /// RandomBackground runs up to its first yield before the check below, so randomBackground
    /// already holds the new pick while comparePrevious still holds the old world.
    /// </summary>
    void btnNext()
    {
        Time.timeScale = 1;
        endlessLv++;
        dyLevel.SetLevel(endlessLv);
        dyLevel.SetNextCross();
        if (endlessLv % 5 == 1)
        {

            StartCoroutine(RandomBackground());
            // For a new world, restart is set later by RandomBackground once the scene has loaded;
            // for the same world it is set at once.
            if (comparePrevious != randomBackground)
            {
                GameObject.Find("FadeScreen").transform.position = new Vector3(0, 0, -1);
                GameObject.Find("FadeScreen").transform.animation.Play("FadeIn");
                enterNewWorldText.position = new Vector3(0.5f, 0.5f, 0);
                enterNewWorldText.animation.Play("FadeIn");
            }
            else
            {
                GameObject.Find("FadeScreen").transform.position = new Vector3(0, 0, -1);
                GameObject.Find("FadeScreen").transform.animation.Play("FadeInOut");
                restart = true;
            }
            
        }
        else
        {
            GameObject.Find("FadeScreen").transform.position = new Vector3(0, 0, 1);
            GameObject.Find("FadeScreen").transform.animation.Play("FadeInOut");
            restart = true;
        }
        GameObject[] deleteCube = GameObject.FindGameObjectsWithTag("cube");
        foreach (GameObject cube in deleteCube)
        {
            GameObject.Destroy(cube);
        }
        GameObject[] deleteLemon = GameObject.FindGameObjectsWithTag("lemon");
        foreach (GameObject lemon in deleteLemon)
        {
            GameObject.Destroy(lemon);
        }
        GameObject.Find("WinPanel").transform.localPosition = new Vector3(0, 30, 0);
        GameObject.Find("Player").transform.position = new Vector3(50, 50, 0);
        GameObject.Destroy(GameObject.Find("crystalDestroy(Clone)"));
    }
    /// <summary>
    /// Stores the lives, then advances and stores the level and its layout through DynamicLevel
    /// before loading the Loading scene.
    /// </summary>
    void btnMainMenu()
    {
        Time.timeScale = 1;
        mgItem.Set_EndlessLifeValue(life);
        LoadingScene.loadingScene = "MainMenu";
        endlessLv++;
        dyLevel.SetLevel(endlessLv);
        dyLevel.SetNextCross();
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// Scans all 80 cells again and again, adding the cell whose value is ind + 1. One pass can
    /// collect several cells when they appear in increasing index order: with 1 at cell 5, 2 at
    /// cell 6 and 3 at cell 4, the first pass gets cells 5 and 6 and the second pass gets cell 4.
    /// Each value from 1 to lsItem must be present, or the while loop does not end.
    /// </summary>
    void GetPosForShowWay()
    {
        while (ind < lsItem)
        {
            for (int i = 0; i < 80; i++)
            {
                if (PlayerEndlessMode.tempCrossArray[i] == ind + 1)
                {
                    showPos[ind] = new Vector3(cubepos[i].x, cubepos[i].y, cubepos[i].z);
                    ind++;
                }
            }
        }
        ind = 0;
    }
    /// <summary>
    /// SmoothDamp velocity state that is carried between frames.
    /// </summary>
    float velx;
    float velz;
    float moveSpeed = 0.15f;
    /// <summary>
    /// Glides the particle toward showPos[ind] with 0.15 s smoothing and moves to the next cell
    /// every 0.25 s, so a 12-cell path takes about 3 s; at the end the particle is destroyed after
    /// half a second.
    /// </summary>
    void ShowWay()
    {
        if (showWayOneRun)
        {
            if (ind < lsItem)
            {
                float x = Mathf.SmoothDamp(particleClone.position.x, showPos[ind].x, ref velx, moveSpeed);
                float z = Mathf.SmoothDamp(particleClone.position.z, showPos[ind].z, ref velz, moveSpeed);
                particleClone.position = new Vector3(x, 0.5F, z);
                if (Time.time > showSpeed + 0.25)
                {
                    showSpeed = Time.time;
                    ind++;
                }
                if (ind == lsItem)
                {
                    GameObject.Destroy(particleClone.gameObject, 0.5f);
                    showWayOneRun = false;
                }


            }


        }
    }

    /// <summary>
    /// Duplicate marker used inside RandomArray.
    /// </summary>
    bool addnum = false;

    /// <summary>
    /// Spends one show-way charge and starts the particle on the first path cell. With no charges
    /// left, it opens the shop and, half a second later, the flash panel, which pauses the game.
    /// </summary>
    void btnFlash()
    {
        if (mgItem.Get_ShowTheWayFromPlayerpref() > 0)
        {
            showWayOneRun = true;
            ind = 0;
            particleClone = (Transform)Instantiate(showWay, showPos[0], Quaternion.identity);
            GameObject.Find("dismissBtn").animation.Play("disBtnAnimate");
            mgItem.Set_ShowTheWayToPlayerpref(mgItem.Get_ShowTheWayFromPlayerpref() - 1);
            GameObject.Find("flashCount").GetComponent<exSpriteFont>().text = "" + mgItem.Get_ShowTheWayFromPlayerpref();
            PlayerEndlessMode.isDismiss = false;
        }

        else
        {
            GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().BringIn("ShopPanel");
            StartCoroutine(BringIn("FlashPanel"));
        }
    }

    /// <summary>
    /// Compares the indexes of the cells holding 1 and 2. A gap under 10 means the same row, giving
    /// right or left; otherwise the result is down or up. For example, start 23 and next 33 gives
    /// down, and start 23 and next 22 gives left.
    /// </summary>
    string startDirection()
    {
        int startPos = 0;
        int endPos = 0;
        for (int z = 0; z < 80; z++)
        {
            if (PlayerEndlessMode.tempCrossArray[z] == 1)
            {
                startPos = z;
                break;
            }
        }

        for (int z = 0; z < 80; z++)
        {
            if (PlayerEndlessMode.tempCrossArray[z] == 2)
            {
                endPos = z;
                break;
            }
        }

        if (startPos < endPos)
        {
            if (endPos - startPos < 10)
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
            if (startPos - endPos > 9)
            {
                return "up";
            }
            else
            {
                return "left";
            }
        }
    }
    int[] arrRandom = new int[5];// array random for 5 type of tile 
    /// <summary>
    /// Picks 5 distinct prefab numbers from the world's range [st, en), because Random.Range's
    /// integer upper bound is exclusive; world 1 draws from 1 to 11. A duplicate repeats the same
    /// slot through i--. Every range holds at least 9 numbers, so 5 distinct picks always exist.
    /// </summary>
    void RandomArray()
    {
        int r = 0;
        int st = 0;
        int en = 0;
        
        if (randomBackground == 1)
        {
            st = 1;
            en = 12;
        }
        else if (randomBackground == 2)
        {
            st = 12;
            en = 22;
        }
        else if (randomBackground == 3)
        {
            st = 22;
            en = 32;
        }
        else if (randomBackground == 4)
        {
            st = 32;
            en = 43;
        }
        else if (randomBackground == 5)
        {
            st = 43;
            en = 52;
        }
        else if (randomBackground == 6)
        {
            st = 52;
            en = 61;
        }

        for (int i = 0; i < 5; i++)
        {
            r = Random.Range(st, en);
            for (int j = 0; j < 5; j++)
            {
                if (r == arrRandom[j])
                {
                    addnum = true;
                }
            }
            if (!addnum)
            {
                arrRandom[i] = r;
            }
            else
            {
                i--;
                addnum = false;
            }
        }
    }
    void randomTile(int index)
    {
        // Picked numbers are 1-based, hence the - 1 when indexing tile.
        int arr = Random.Range(0, 5);
        Instantiate(tile[arrRandom[arr] - 1], cubepos[index], Quaternion.identity);

    }
    IEnumerator CreateWaterLemon(Vector3 createPos,float time)
    {
        yield return new WaitForSeconds(time);
        // Gives a value from 1 to 99, so above 75 covers 24 of the 99 values, about 24%.
        int percent = Random.Range(1, 100);
        if (percent > 75)
        {
            Instantiate(halfLemon, createPos, Quaternion.identity);
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so this waits before setting timeScale to 0 and pausing.
    /// </summary>
    IEnumerator BringIn(string PanelName)
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().BringIn(PanelName);
        Time.timeScale = 0;
    }


    /// <summary>
    /// The world whose scene was most recently loaded.
    /// </summary>
    int comparePrevious;
    AsyncOperation async;
    IEnumerator RandomBackground()
    {
        int unlockedLv = PlayerPrefs.GetInt("level");
        // Adds one world per 15 saved levels, capped at 6; a saved level of 40 unlocks 3 worlds,
        // and Random.Range(1, 4) then picks 1, 2 or 3.
        unlockedLv = (unlockedLv / 15) + 1;
        if (unlockedLv > 6)
        {
            unlockedLv = 6;
        }
        int previous = randomBackground;
        randomBackground = Random.Range(1, unlockedLv + 1);
        if (comparePrevious != randomBackground)
        {


            yield return new WaitForSeconds(0.33f);
            // The current background object is found by its world number as a name.
            Destroy(GameObject.Find("" + previous));
            audio.clip = backgroundSound[randomBackground - 1];

            audio.Play();
            async = Application.LoadLevelAdditiveAsync("Background" + randomBackground);
            yield return async;
            yield return new WaitForSeconds(0.5f);
            // Set only after the new scene has finished loading, so the board is rebuilt on top of
            // it.
            restart = true;
            GameObject.Find("FadeScreen").transform.animation.Play("FadeOut");
            enterNewWorldText.animation.Play("FadeOut");

            comparePrevious = randomBackground;
            yield return new WaitForSeconds(0.33f);
            enterNewWorldText.position = new Vector3(0, 10, 0);
            GameObject.Find("FadeScreen").transform.position = new Vector3(0, 10, 0);


        }
    }
    /// <summary>
    /// Uses the same world draw as RandomBackground but removes nothing; it stores async for
    /// DismissLoading to await.
    /// </summary>
    void RandomBackgroundAtStart()
    {
        int unlockedLv = PlayerPrefs.GetInt("level");

        unlockedLv = (unlockedLv / 15) + 1;
        if (unlockedLv > 6)
        {
            unlockedLv = 6;
        }
        randomBackground = Random.Range(1, unlockedLv + 1);
        audio.clip = backgroundSound[randomBackground - 1];

        audio.Play();
        async = Application.LoadLevelAdditiveAsync("Background" + randomBackground);
        comparePrevious = randomBackground;
        
        
    }

    /// <summary>
    /// Sets 5 lives because btnRestart then spends one, so a new game starts with 4 lives, the same
    /// as a fresh run in Start.
    /// </summary>
    void NewGame()
    {
        GameObject.Find("FadeScreen").transform.position = new Vector3(0, 0, 0);
        GameObject.Find("FadeScreen").transform.animation.Play("FadeInOut");
        dyScore.Set_DynamicScoreToPlayerpref(0);
        endlessLv = 1;
        dyLevel.SetLevel(endlessLv);
        dyLevel.SetNextCross();
        life = 5;
        mgItem.Set_EndlessLifeValue(life);
        GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().BringIn("GameplayButton");
        btnRestart();
    }
}
