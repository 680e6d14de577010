/*
 * Stretches the GUITexture over the whole screen at start, then moves the object and sets GUI
 * depth.
 */
using UnityEngine;

public class FadeScreen : MonoBehaviour {

	private float screenx;
	private float screeny;

	// Use this for initialization
	void Start () {
		screenx = Screen.width;
		screeny = Screen.height;
		guiTexture.pixelInset=new Rect(0,0,screenx,screeny);
		transform.position = new Vector3 (20,20,0);	
		GUI.depth=1;
	}
}
