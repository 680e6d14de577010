// Stand-in for the FingerGestures plug-in: its static finger events, raised by the host through
// RaiseFingerDown and RaiseFingerUp.
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
	public delegate void FingerDownEventHandler(int fingerIndex, Vector2 fingerPos);
	public delegate void FingerMoveEventHandler(int fingerIndex, Vector2 fingerPos);
	public delegate void FingerUpEventHandler(int fingerIndex, Vector2 fingerPos, float timeHeldDown);

	public static event FingerDownEventHandler OnFingerDown;
	public static event FingerMoveEventHandler OnFingerMove;
	public static event FingerUpEventHandler OnFingerUp;

	public static void RaiseFingerDown(Vector2 fingerPos) { if(OnFingerDown != null) OnFingerDown(0, fingerPos); }
	public static void RaiseFingerUp(Vector2 fingerPos, float timeHeldDown) { if(OnFingerUp != null) OnFingerUp(0, fingerPos, timeHeldDown); }
}
