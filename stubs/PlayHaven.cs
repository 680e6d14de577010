// Stand-in for the PlayHaven ad service (not rebuilt): no ads; each request is written to Host.log.
using UnityEngine;

namespace PlayHaven
{
	public class PlayHavenManager
	{
		public static readonly PlayHavenManager instance = new PlayHavenManager();

		public void OpenNotification() { }
	}

	public class PlayHavenContentRequester : MonoBehaviour
	{
		public string placement = string.Empty;
		public float requestDelay;

		public void Request() { Host.Log("ad request: " + placement); }
	}
}
