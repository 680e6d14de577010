/*
 * Replaces its own object once the static isLastTile flag is raised, spawning the explore effect
 * at once and a random tileLast prefab 0.1 s later, then destroying itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LastTile : MonoBehaviour {
    public static bool isLastTile = false;
    
    public Transform[] tileLast;
    public Transform explore;
	void Start () {
        isLastTile = false;
	}
	
	void Update () {
        // The flag is static and cleared by the first instance whose Update sees it, so only one
        // instance reacts to each raise.
        if (isLastTile)
        {
            Instantiate(explore, this.transform.position, Quaternion.identity);
            isLastTile = false;
            StartCoroutine(CreateTile());            
        }
	}
    IEnumerator CreateTile()
    {
        yield return new WaitForSeconds(.1f);
        int randomT = UnityEngine.Random.Range(0, tileLast.Length);
        Instantiate(tileLast[randomT], this.transform.position, Quaternion.identity);
        GameObject.Destroy(this.gameObject);
    }
}
