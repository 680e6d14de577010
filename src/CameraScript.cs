/*
 * Sets the sound state and places menu buttons when a scene starts. It also switches sound on and
 * off from the audio button, using the shared flag MenuScript.isMute.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {
	public Transform[] buttonPosition;
	public float[] percentPositionX;
	public float[] percentPositionY;
	
	void Start(){
		if(MenuScript.isMute){
			// btnAudio is looked up only outside the five named scenes. When isMute is true, the
			// volume is 1 and the toggle shows "normal".
			if(Application.loadedLevelName!="WorldSelection" && Application.loadedLevelName!="Story" && Application.loadedLevelName!="toturial" && Application.loadedLevelName!="StoryEnd" && Application.loadedLevelName!="Shop"){
     				GameObject.Find("btnAudio").GetComponent<UIStateToggleBtn>().SetToggleState("normal");
			}
			AudioListener.volume=1f;
		}else{
			if(Application.loadedLevelName!="WorldSelection" && Application.loadedLevelName!="Story" && Application.loadedLevelName!="toturial" && Application.loadedLevelName!="StoryEnd" && Application.loadedLevelName!="Shop"){
      			GameObject.Find("btnAudio").GetComponent<UIStateToggleBtn>().SetToggleState("Active");
			}
			AudioListener.volume=0f;
		}
		
		// percentPositionX and percentPositionY must be at least as long as buttonPosition. For
		// example, width 800 and 25 percent gives x = 200 pixels.
		for(int i=0;i<buttonPosition.Length;i++){
			float newX=Screen.width*percentPositionX[i]/100f;
			float newY=Screen.height*percentPositionY[i]/100f;
			
			Vector3 bPos=camera.WorldToScreenPoint(buttonPosition[i].position);
			// Reusing the button's current depth keeps it at the same distance from the camera.
			Vector3 worldPos=camera.ScreenToWorldPoint(new Vector3(newX,newY,bPos.z));
			
			buttonPosition[i].position=worldPos;
		}
	}
	
	/// <summary>
	/// Flips the flag and sets the volume to match what Start would apply.
	/// </summary>
	void BtnAudio(){
		if(MenuScript.isMute){
			AudioListener.volume=0f;
			MenuScript.isMute=false;
		}else{
			AudioListener.volume=1f;
			MenuScript.isMute=true;
		}
	}
	
}
