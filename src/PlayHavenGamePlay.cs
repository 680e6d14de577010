/*
 * Subscribes to PlayHavenEvent while alive, and on each raise opens a notification and requests
 * content from the next entry in playhavenPlacement, setting its request delay to 3 s.
 */
using UnityEngine;

public class PlayHavenGamePlay : MonoBehaviour {
    public Transform[] playhavenPlacement;
    int playHavenIndex;

    void Start()
    {
        PlayHavenEvent.PlayHaveEventDelegate += PlayHavenCalled;
       
    }
    // The event is static, so a destroyed scene's script leaves it.
    void OnDestroy()
    {
        PlayHavenEvent.PlayHaveEventDelegate -= PlayHavenCalled;
    }
    void PlayHavenCalled()
    {
        PlayHaven.PlayHavenManager.instance.OpenNotification();
        playhavenPlacement[playHavenIndex].GetComponent<PlayHaven.PlayHavenContentRequester>().Request();
        playhavenPlacement[playHavenIndex].GetComponent<PlayHaven.PlayHavenContentRequester>().requestDelay = 3.0f;
        playHavenIndex++;
        // The index stops at 14, so the 15th and later raises reuse entry 14; the array needs at
        // least 15 entries.
        if (playHavenIndex > 14)
        {
            playHavenIndex = 14;
        }
    }
}
