using UnityEngine;
using System.Collections;

public class TileAppearing : MonoBehaviour {
	
	float a = 0.0f;
	float y = -0.3f;
	float time;
	float random;
	bool isEnable = false;
	// Use this for initialization
	void Start () {
		// The flag is read from PlayerEndlessMode in the "EndlessMode" scene and from PlayerStory
		// elsewhere; when it is off the tile is left in place and never animated.
		if((PlayerStory.isTileScriptEnable == true && Application.loadedLevelName != "EndlessMode") || 
		   (PlayerEndlessMode.isTileScriptEnable == true && Application.loadedLevelName == "EndlessMode"))
		{
			time = Time.time;
			random = Random.Range(0.05f,0.5f);
			transform.GetComponent<exSprite>().color = new Color(255,255,255,a);
			transform.localPosition = new Vector3(0.0f,y,0.3f);
			isEnable = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time > (time + random) && isEnable == true)
		{
			// The alpha is a 0-1 float, so this check never fails; a keeps growing by 0.1 per
			// frame and the fade stops only when the script is disabled.
			if(transform.GetComponent<exSprite>().color.a <= 253)
			{
				transform.GetComponent<exSprite>().color = new Color(255,255,255,a);
				a = a + 0.1f;
			}
			if(transform.position.y < 0.0f)
			{
				y = y + 0.05f;
				transform.localPosition = new Vector3(0.0f,y,0.3f);
			}
		}
		// A new coroutine starts every frame; the script turns itself off 3 s after the first one.
		StartCoroutine(DisableScript());
	}

	IEnumerator DisableScript(){
		yield return new WaitForSeconds(3.0f);
		transform.GetComponent<TileAppearing>().enabled = false;
	}
}
