/*
 * Starts the attached audio two seconds after Start, then each frame raises its volume by 0.025
 * toward 1 while the static isAudio flag is set, and otherwise holds it at 0.07.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BackgroundSound : MonoBehaviour {
    public static bool isAudio;
    float volume;
    
	void Start () {
        StartCoroutine(PlaySoundOnAwake());
	}

    IEnumerator PlaySoundOnAwake()
    {
        yield return new WaitForSeconds(2f);
        audio.Play();
    }
	
	void Update () {
        if (isAudio)
        {
            if (volume < 1.0f){ volume += 0.025f; }
            audio.volume = volume;
        }   
        else{
            audio.volume = 0.07f;
            volume = audio.volume;
        }
	}
}
