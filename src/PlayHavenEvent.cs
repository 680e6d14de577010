/*
 * Static event hub whose PlayHavenEventCalled invokes every subscriber and does nothing when none
 * exist.
 */
using UnityEngine;

public class PlayHavenEvent {

    public delegate void Playhave();
    public static event Playhave PlayHaveEventDelegate;
    public static void PlayHavenEventCalled()
    {

        if (PlayHaveEventDelegate != null)
        {
            PlayHaveEventDelegate();
        }

    }
}
