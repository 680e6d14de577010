/*
 * Sets audio volume from the menu's mute flag, then moves each button to a percentage of screen
 * width and height. Each button keeps its current screen depth, so its distance from the camera
 * stays the same.
 */
using UnityEngine;

public class CameraChristmas : MonoBehaviour {
	public Transform[] buttonPosition;
	public float[] percentPositionX;
	public float[] percentPositionY;
	
	void Start () {

		// Mute Sound
		if(MenuScript.isMute)
		{
			AudioListener.volume=1f;
		}
		else
		{
			AudioListener.volume=0f;
		}

		for(int i = 0;i<buttonPosition.Length;i++)
		{
			// Percentages run from 0 to 100; for example, 25 on an 800-pixel-wide screen gives x =
			// 200.
			float btnPosX = ((Screen.width)*(percentPositionX[i]))/(100);
			float btnPosY = ((Screen.height)*(percentPositionY[i]))/(100);
			Vector3 objectPos = camera.WorldToScreenPoint (buttonPosition[i].position);
			Vector3 btnPos = camera.ScreenToWorldPoint(new Vector3(btnPosX,btnPosY,objectPos.z));
			buttonPosition[i].position = btnPos;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
