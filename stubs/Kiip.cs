// Stand-in for the Kiip reward service (not rebuilt): the events the game handles, which the host
// raises to play the service's part.
using System;

public class Kiip
{
	public static event Action onShowPoptartEvent;
	public static event Action onShowModalEvent;
	public static event Action onDismissPoptartEvent;
	public static event Action onClickNotificationEvent;

	public static void ShowPoptart() { if(onShowPoptartEvent != null) onShowPoptartEvent(); }
	public static void ShowModal() { if(onShowModalEvent != null) onShowModalEvent(); }
	public static void DismissPoptart() { if(onDismissPoptartEvent != null) onDismissPoptartEvent(); }
}
