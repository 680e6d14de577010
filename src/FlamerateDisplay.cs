/*
 * Counts frames in roughly one-second windows and draws the last total. The object survives scene
 * loads.
 */
using UnityEngine;

public class FlamerateDisplay : MonoBehaviour {
    private float timeA;
    public int fps;
    public int lastFPS;
    public GUIStyle textStyle;
 
    private void Start() {
        timeA = Time.realtimeSinceStartup;
		DontDestroyOnLoad(this);
    }
 
    private void Update() {
        if (Time.realtimeSinceStartup - timeA <= 1) {
            fps++;
        } else {
            // The +1 counts the frame that closed the window.
            lastFPS = fps + 1;
            timeA = Time.realtimeSinceStartup;
            fps = 0;
        }
    }
 
    private void OnGUI() {
        GUI.Label(new Rect(450, 5, 30, 30), "" + lastFPS,textStyle);
    }
}
