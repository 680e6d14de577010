using UnityEngine;
using System.Collections;

public class SoundAddOn : MonoBehaviour {

	bool isPlayed = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// isPlayed blocks a second coroutine from starting while one is still waiting, because
		// Update sees isPlaying false every frame during the delay.
		if(audio.isPlaying == false && isPlayed == true)
		{
			StartCoroutine(RandomTime());
			isPlayed = false;
		}
	}

	IEnumerator RandomTime(){
		// Float Range includes both ends, so the gap is 10-40 seconds.
		float time = Random.Range(10.0f,40.0f);
		yield return new WaitForSeconds(time);
		audio.Play();
		isPlayed = true;
	}
}
