/*
 * Runs in a loading scene: Start clears CreateTileStory.restart, unloads unused assets and sets
 * listener volume from MenuScript.isMute; after the worldLoading animation ends, Update loads the
 * scene named in loaded once.
 */
using UnityEngine;

public class Loading2 : MonoBehaviour {
    public static string loaded = string.Empty;
    public Transform loading;
    public Transform background;

    public static int world_Index = 0;
    private bool isLoading = false;

    void Start () {
        isLoading = true;
        CreateTileStory.restart = false;
        Resources.UnloadUnusedAssets();		
        if(MenuScript.isMute){ AudioListener.volume = 1f; }
        else{ AudioListener.volume = 0f; }
    }
    
    void Update () {
        if(!background.animation.IsPlaying("worldLoading") && isLoading){
            loading.animation.Play("loading...");
           
            Application.LoadLevelAsync(loaded);
            isLoading = false;
        }
	}
}
