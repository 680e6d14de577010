using UnityEngine;

/// <summary>
/// The script on the tutorial scene's "Player": it holds the flags that its scripts set and read. A
/// restart puts the Player back on the start tile.
/// </summary>
public class PlayerToturial : MonoBehaviour {
	public static bool isTileScriptEnable;
	public static bool playerRestart;
	public static Vector3 startPosition;
	public static int[] tempCrossArray;
	public static bool isDash;

	// Update is called once per frame
	void Update () {
		if(playerRestart)
		{
			transform.position = startPosition;
			playerRestart = false;
		}
	}
}
