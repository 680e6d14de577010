/*
 * Requests a PlayHaven placement each time the scene starts: the static playCount makes the first
 * start in a session ask for game_launch and every later one for main_menu. BtnMoreGame requests
 * the more-games content.
 */
using UnityEngine;
using PlayHaven;

public class PlayHavenScript : MonoBehaviour {

	public static int playCount = 1;
	public GameObject playhavenPlacement;
	public GameObject playHavenMoreGame;

	// Use this for initialization
	void Start () {
		if(playCount == 1)
		{
			PlayHaven.PlayHavenManager.instance.OpenNotification(); // Open Notification widget
			
			playhavenPlacement.GetComponent<PlayHaven.PlayHavenContentRequester>().placement = "game_launch";
			playhavenPlacement.GetComponent<PlayHaven.PlayHavenContentRequester>().Request();
			
			// Static, so the change survives scene reloads and is never set back to 1 here.
			playCount = 2;
		}
		else
		{
			PlayHaven.PlayHavenManager.instance.OpenNotification(); // Open Notification widget
			
			playhavenPlacement.GetComponent<PlayHaven.PlayHavenContentRequester>().placement = "main_menu";
			playhavenPlacement.GetComponent<PlayHaven.PlayHavenContentRequester>().Request();	
		}	
	}
	
	void BtnMoreGame()
	{
		PlayHaven.PlayHavenManager.instance.OpenNotification(); // Open Notification widget

		playHavenMoreGame.GetComponent<PlayHaven.PlayHavenContentRequester>().Request();
		
	}
}
