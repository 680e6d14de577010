using UnityEngine;

/// <summary>
/// The script on the Survival scene's "Player": it holds the flags that its scripts set and read. A
/// restart puts the Player back on the start tile.
/// </summary>
public class PlayerSurvival : MonoBehaviour {
	public static bool isTileScriptEnable;
	public static bool playerRestart;
	public static Vector3 startPosition;
	public static int[] tempCrossArray;
	public static string startDirection;
	public static bool isStopAllCorrentine;
	public static bool isStartAnimate;
	public static bool isDismiss;
	public static int lemon;
	GameManageItems mgItem = new GameManageItems();

	// The watermelon stock as saved when the scene starts.
	void Start () {
		lemon = mgItem.Get_WatermeloneFromPlayerpref();
	}

	// Update is called once per frame
	void Update () {
		if(isStopAllCorrentine)
		{
			StopAllCoroutines();
			isStopAllCorrentine = false;
		}
		if(playerRestart)
		{
			transform.position = startPosition;
			playerRestart = false;
		}
	}
}
