/*
 * Builds each story level on an 80-cell grid of 8 rows by 10 columns spaced 2 units apart. When
 * the static restart flag is set, Update labels the level, loads its layout from FixedLevel, picks
 * five tile prefabs and runs Restart, which spawns the start, path and last tiles. It also stores
 * the path positions in order, and btnFlash later moves a particle along them in ShowWay. Other
 * scripts drive it through the static fields setlv, restart, isLevel90 and isLevel93. btnRestart
 * and btnNext clear the level's tagged objects and set restart again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CreateTileStory : MonoBehaviour {

    public Transform[] tile;
    public Transform lastTile;
    public static int lsItem;
    public Transform halfLemon;
    public Transform crystal;
    FixedLevel fixlevel;
    public static bool restart = false;
    public static int setlv;
    /// <summary>
    /// Five distinct 1-based indices into tile, filled by RandomArray; randomTile subtracts 1
    /// before indexing.
    /// </summary>
    int[] arrRandom = new int[5];
    Vector3[] showPos;
    int ind;
    bool showWayOneRun;
    float moveSpeed = 0.15f;
    float velx, velz;
    float showSpeed;
    public Transform showWay;
    Transform particleClone;
    public Transform crystalCreate;
    FixedScores fxScore;
    bool addnum;
    public static bool isLevel90 = false;
    public static bool isLevel93 = false;
    /// <summary>
    /// Holds the stored count of show-the-way uses that btnFlash reads, spends and displays.
    /// </summary>
    GameManageItems mgItem = new GameManageItems();

    void Start()
    {
        isLevel90 = false;
        isLevel93 = false;
        float posx = 0;
        float posz = 0;
        // i is the end index of the current row; reaching it moves one row down and j-- retries
        // the same index, so cell k sits at x = 2*(k%10), z = -2*(k/10), e.g. cell 23 at (6, 0,
        // -4).
        int i = 10;
        cubepos = new Vector3[80];
        for (int j = 0; j < 80; j++)
        {
            if (j < i)
            {
                cubepos[j] = new Vector3(posx, 0, posz);
                posx += 2;
            }
            else
            {
                i += 10;
                posz -= 2;
                posx = 0;
                j--;
            }
        }
        fxScore = new FixedScores();
        showSpeed = Time.time;
        // After two seconds the loading panel is moved away and restart is set, which triggers the
        // first build in Update.
        StartCoroutine(DismissLoading());
    }
    IEnumerator DismissLoading()
    {
        yield return new WaitForSeconds(2f);
        GameObject.Find("LoadingPanel").transform.localPosition = new Vector3(0f, 100f, 0f);
        restart = true;
    }
    /// <summary>
    /// Filled once in Start, then read by Restart and GetPosForShowWay as the world position of
    /// each grid cell.
    /// </summary>
    public static Vector3[] cubepos = null;
    void Update()
    {
        if (restart)
        {           
            BackgroundSound.isAudio = true;
            int setPage = 0;
            // The label counts levels within groups of 15, e.g. setlv 37 shows "7"; above 89 it
            // shows "15-n", so setlv 92 gives stlevel 17, setPage 3 and "15-3".
            int stlevel = setlv;
            if (stlevel > 75)
            {
                stlevel -= 75;
                if (stlevel > 14)
                {
                    setPage = stlevel - 14;
                }
            }
            else if (stlevel > 60)
            {
                stlevel -= 60;
            }
            else if (stlevel > 45)
            {
                stlevel -= 45;
            }
            else if (stlevel > 30)
            {
                stlevel -= 30;
            }
            else if (stlevel > 15)
            {
                stlevel -= 15;
            }
            if (setPage > 0)
            {
                GameObject.Find("setLevel").GetComponent<exSpriteFont>().text = "15-" + setPage;
            }
            else
            {
                GameObject.Find("setLevel").GetComponent<exSpriteFont>().text = "" + stlevel;
            }
            PlayerStory.isStopAllCorrentine = true;
            fixlevel = new FixedLevel();
            fixlevel.setLevel(setlv);
            // The cross array marks path cells with their order 1..lsItem and empty cells with 0,
            // so lsItem is the path length and the value of the last cell.
            lsItem = fixlevel.GetCrossCount();
            showPos = new Vector3[lsItem];
            // A fresh zeroed array lets RandomArray's duplicate check start over, since zero never
            // equals a drawn value of 1 or more.
            arrRandom = new int[5];
            RandomArray();

            StartCoroutine(Restart());

            // Cleared in the same frame, so this block runs once per request.
            restart = false;
            ind = 0;
            // GetPosForShowWay loops while ind < lsItem, so ind must be 0 first.
            GetPosForShowWay();
            GameObject.Find("dismissBtn").transform.localPosition = new Vector3(0, 30, 0);
            GameObject.Find("flashCount").GetComponent<exSpriteFont>().text = ""+mgItem.Get_ShowTheWayFromPlayerpref();
        }
        ShowWay();
        // Raised elsewhere, it advances exactly once through btnNext before the flag is cleared.
        if (isLevel90)
        {
            btnNext();
            isLevel90 = false;
        }
        if (isLevel93)
        {
            // (14, 0, -4) is the position of grid cell 27; the "cube" tag lets btnRestart and
            // btnNext destroy this crystal with the tiles.
            Vector3 pos = new Vector3(14, 0, -4);
            Transform cry = (Transform)Transform.Instantiate(crystal, pos, Quaternion.identity);
            cry.tag = "cube";
            cry.animation.Play("lastCrystal");
            isLevel93 = false;
        }
    }
    /// <summary>
    /// Waits 0.5 s, then walks all 80 cells: start cell 1 gets a tile and becomes the player's
    /// start, the last cell gets lastTile plus both crystals, other path cells get a tile and a
    /// delayed lemon roll, and empty cells get nothing.
    /// </summary>
    IEnumerator Restart()
    {
        yield return new WaitForSeconds(.5f);
        PlayerStory.isTileScriptEnable = true;
        PlayerStory.playerRestart = true;
        for (int i = 0; i < 80; i++)
        {
            Vector3 pos = new Vector3(cubepos[i].x, cubepos[i].y + .75f, cubepos[i].z);
            if (fixlevel.getCrossArray(i) != 1 && fixlevel.getCrossArray(i) != lsItem && fixlevel.getCrossArray(i) != 0)
            {
                randomTile(i);
                float timeC = UnityEngine.Random.Range(0.5f, 1.0f);
                StartCoroutine(CreateWaterLemon(pos, timeC));
            }
            else if (fixlevel.getCrossArray(i) == 1)
            {
                randomTile(i);
                PlayerStory.startPosition = cubepos[i];
            }
            else if (fixlevel.getCrossArray(i) == lsItem)
            {
                Transform.Instantiate(lastTile, cubepos[i], Quaternion.identity);
                Transform.Instantiate(crystal, cubepos[i], Quaternion.identity);
                // pos is already 0.75 above the cell, so the y offset places this prefab 0.15
                // above it.
                Transform.Instantiate(crystalCreate, new Vector3(pos.x+.1f, pos.y-.6f, pos.z+.1f), Quaternion.identity);
            }
        }
    }
    void btnRestart()
    {
        // BringIn may have paused the game with timeScale 0, so time is restored before
        // rebuilding.
        Time.timeScale = 1f;
        GameObject[] allUsedBoxs = GameObject.FindGameObjectsWithTag("cube");
        foreach (GameObject usedBox in allUsedBoxs)
        {
            Destroy(usedBox);
        }
        // Levels from 76 on use a different crystal clone name, so the destroy target depends on
        // setlv.
        if (setlv < 76)
        {
            Destroy(GameObject.Find("crystal(Clone)"));
        }
        else
        {
            Destroy(GameObject.Find("lastCrystal(Clone)"));
        }
        GameObject[] ls_lemon = GameObject.FindGameObjectsWithTag("lemon");
        foreach (GameObject lemon in ls_lemon)
        {
            Destroy(lemon);
        }
        restart = true;
        if (showWayOneRun)
        {
            Destroy(particleClone.gameObject);
        }
        showWayOneRun = false;        
        GameObject.Find("Player").transform.position = new Vector3(0, 40, 0);

        GameObject.Find("LosePanel").transform.localPosition = new Vector3(0, 30, 0);
        GameObject.Find("WinPanel").transform.localPosition = new Vector3(0, 30, 0);
        GameObject.Find("PausePanel").transform.localPosition = new Vector3(0, 30, 0);

        GameObject.Find("FadeScreen").transform.position = new Vector3(0, 0, 0);
        GameObject.Find("FadeScreen").transform.animation.Play("FadeInOut");
        PlayerStory.isStartAnimate = false;
        GameObject.Find("Player").rigidbody.Sleep();
        GameObject.Find("dismissBtn").animation.Stop("bringInAnimate");
        GameObject.Find("buttonRight").transform.localPosition = new Vector3(0, 10, 0);
        // Stops pending lemon and Restart coroutines of the old layout; the rebuild itself starts
        // from the restart flag in the next Update.
        StopAllCoroutines();
    }
    void btnNext()
    {
        Time.timeScale = 1f;
        PlayHavenEvent.PlayHavenEventCalled();
        CreateTileStory.setlv += 1;
        // Reads the world number from the last character of the loaded scene name, which must be a
        // digit or int.Parse throws.
        int atlasIndex = int.Parse(Application.loadedLevelName.Substring(Application.loadedLevelName.Length - 1, 1));

        // Each world holds 15 levels, e.g. in a scene ending in "2" setlv 31 exceeds 30, so
        // "Loading3" loads and Loading2 is told to open "World3" next.
        if (CreateTileStory.setlv > atlasIndex * 15 && CreateTileStory.setlv < 77)
        {
            atlasIndex += 1;
            Loading2.world_Index = atlasIndex;
            Application.LoadLevelAsync("Loading" + atlasIndex);
            Loading2.loaded = "World"+atlasIndex;
        }
        else if (setlv > 93)
        {
            Application.LoadLevel("StoryEnd");
            GameObject.Find("WhiteScreen").transform.position = new Vector3(0, 0, 0);
        }
        else
        {
            // Lifts the player 50 units above this object while the new layout is built.
            GameObject.Find("Player").transform.position = new Vector3(transform.position.x, transform.position.y + 50, transform.position.z);
            restart = true;
            GameObject[] allUsedBoxs = GameObject.FindGameObjectsWithTag("cube");
            foreach (GameObject usedBox in allUsedBoxs)
            {
                Destroy(usedBox);
            }
            GameObject[] ls_lemon = GameObject.FindGameObjectsWithTag("lemon");
            foreach (GameObject lemon in ls_lemon)
            {
                Destroy(lemon);
            }
            // Pending lemon coroutines of the old level must not spawn into the new one.
            StopAllCoroutines();

        }
        GameObject.Find("FadeScreen").transform.position = new Vector3(0, 0, 0);
        GameObject.Find("FadeScreen").transform.animation.Play("FadeInOut");
        GameObject.Find("WinPanel").transform.localPosition = new Vector3(0, 30, 0);        
        Destroy(GameObject.Find("crystalDestroy(Clone)"));
    }

    //==========================SHOW WAY=============================
    void GetPosForShowWay()
    {
        // Each pass over the 80 cells stores the position of the cell whose value is ind+1, so
        // showPos ends in path order; every value 1..lsItem must appear in the cross array or this
        // loop never ends.
        while (ind < lsItem)
        {
            for (int j = 0; j < 80; j++)
            {
                if (fixlevel.getCrossArray(j) == ind + 1)
                {
                    showPos[ind] = new Vector3(cubepos[j].x, cubepos[j].y, cubepos[j].z);
                    ind++;
                }
            }
        }
        ind = 0;
    }
    void ShowWay()
    {
        // Only runs after btnFlash started a particle; it is eased toward the current target with
        // a 0.15 s smoothing time at fixed height 0.5.
        if (showWayOneRun && ind < lsItem)
        {
            //-------------------------SmoothDamp-------------------------------
            float smoothX = Mathf.SmoothDamp(particleClone.position.x, showPos[ind].x, ref velx, moveSpeed);
            float smoothZ = Mathf.SmoothDamp(particleClone.position.z, showPos[ind].z, ref velz, moveSpeed);
            particleClone.position = new Vector3(smoothX, 0.50f, smoothZ);
            //-------------------------------------------------------------------
            if (Time.time > showSpeed + 0.25) { showSpeed = Time.time; ind++; }
            if (ind == lsItem) 
            { 
                Destroy(particleClone.gameObject, 0.5f); 
                showWayOneRun = false;
            }
        }
    }
    void btnFlash()
    {
        // With uses left, a particle starts at the path's first cell and one use is spent; with
        // none, the shop opens and the flash panel follows after 0.5 s.
        if ( mgItem.Get_ShowTheWayFromPlayerpref() > 0){
            showWayOneRun = true;
            ind = 0;
            particleClone = (Transform)Transform.Instantiate(showWay, showPos[0], Quaternion.identity);

            GameObject.Find("dismissBtn").animation.Play("disBtnAnimate");
            mgItem.Set_ShowTheWayToPlayerpref(mgItem.Get_ShowTheWayFromPlayerpref()-1);
            GameObject.Find("flashCount").GetComponent<exSpriteFont>().text = "" + mgItem.Get_ShowTheWayFromPlayerpref();
            PlayerStory.isDismiss = false;
        }else{
            GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().BringIn("ShopPanel");
            StartCoroutine(BringIn("FlashPanel"));
        }
    }
    string startDirection()
    {
        // Indexes of the first cells holding 1 and 2 in PlayerStory.tempCrossArray; both stay 0
        // when a value is missing.
        int st = 0, end = 0;
        for (int i = 0; i < 80; i++)
        {
            if (PlayerStory.tempCrossArray[i] == 1)
            {
                st = i;
                break;
            }
        }
        for (int j = 0; j < 80; j++)
        {
            if (PlayerStory.tempCrossArray[j] == 2)
            {
                end = j;
                break;
            }
        }
        // With 10 cells per row, a gap under 10 means the same row, e.g. 12 to 13 is "right", 12
        // to 22 "down", 22 to 12 "up" and 13 to 12 "left".
        if (st < end) 
        {
            if ((end - st) < 10){
                return "right";
            }
            else{
                return "down";
            }
        }
        else
        {
            if ((st - end) > 9)
            {
                return "up";
            }
            else
            {
                return "left";
            }
        }
    }
    void RandomArray()
    {
        // Random.Range with int bounds excludes the maximum, so draws fall in 1..tile.Length; tile
        // needs at least five entries or the retry loop never ends.
        int rd = 0, num = tile.Length + 1;
        for (int i = 0; i < 5; i++)
        {
            rd = UnityEngine.Random.Range(1, num);
            for (int j = 0; j < 5; j++)
            {
                if (rd == arrRandom[j]) { addnum = true; }
            }
            if (!addnum) 
            { 
                arrRandom[i] = rd;
            }
            else{
                // A duplicate repeats this slot, and the shared addnum flag is reset for the next
                // draw.
                i--;
                addnum = false;
            }
        }
    }
    void randomTile(int index)
    {
        int rdTile = UnityEngine.Random.Range(0, 5);
        Transform.Instantiate(tile[arrRandom[rdTile] - 1], cubepos[index], Quaternion.identity);
    }
    IEnumerator CreateWaterLemon(Vector3 createPos, float time)
    {
        yield return new WaitForSeconds(time);
        // The integer range gives 1..99, so with no stars a lemon appears for 66..99 (34 of 99
        // rolls), and otherwise for 86..99 (14 of 99).
        int percent = UnityEngine.Random.Range(1,100);
        int star = fxScore.Get_FixedHightStarByLevel(setlv);
        if (star < 1)
        {
            if (percent > 65)
            {
                Instantiate(halfLemon, createPos, Quaternion.identity);
            }
        }
        else
        {
            if (percent > 85)
            {
                Instantiate(halfLemon, createPos, Quaternion.identity);
            }
        }
    }
    IEnumerator BringIn(string PanelName)
    {
        yield return new WaitForSeconds(.5f);
        GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>().BringIn(PanelName);
        // The pause comes after the wait, because WaitForSeconds would not finish at timeScale 0.
        Time.timeScale = 0.0f;
    }
}
