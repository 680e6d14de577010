/*
 * Plays a four-panel story screen by screen, then leaves for the Loading scene. Update polls the
 * panel manager's current panel by name; while that panel's animation plays it keeps refreshing
 * time, so the next panel is brought in 3 seconds after the animation ends, or the scene is left
 * 10 seconds after the fourth one ends. Third and Fourth jump their panel's animation to fixed
 * times before advancing.
 */
using UnityEngine;
using System.Collections;

public class StoryScene : MonoBehaviour {

	public Transform panelManager;
	public Transform firstPanel;
	public Transform secondPanel;
	public Transform thirdPanel;
	public Transform fourthPanel;

	/// <summary>
	/// Last time the current panel's animation was seen playing.
	/// </summary>
	private float time;

	public AudioClip first;
	public AudioClip second;
	public AudioClip third;
	/// <summary>
	/// Let the second and third clips start only once each, on first reaching the second and fourth
	/// panels.
	/// </summary>
	private bool isAudioOnce = true;
	private bool isAudioOnce4 = true;

	// Use this for initialization
	void Start () {
		audio.PlayOneShot(first);
	}
	
	// Update is called once per frame
	void Update () {

		string panel = panelManager.GetComponent<UIPanelManager>().CurrentPanel.ToString();

		
		if(panel == "FirstScreen (UIPanel)")
		{

			if(firstPanel.animation.IsPlaying("First"))
			{
				time = Time.time;
			}
			else if(Time.time > time + 3f)
			{
				panelManager.GetComponent<UIPanelManager>().BringIn("SecondScreen");
				GameObject.Find("SecondScreen").animation.Play("Second");
			}
		
		}
		else if(panel == "SecondScreen (UIPanel)")
		{

			if(isAudioOnce)
			{
				StartCoroutine(PlaySound(second));
				isAudioOnce = false;
			}

			if(secondPanel.animation.IsPlaying("Second"))
			{
				time = Time.time;
			}
			else if(Time.time > time + 3f)
			{
				panelManager.GetComponent<UIPanelManager>().BringIn("ThirdScreen");
				GameObject.Find("ThirdScreen").animation.Play("Thirt");
			}

		}
		else if(panel == "ThirdScreen (UIPanel)")
		{

			if(thirdPanel.animation.IsPlaying("Thirt"))
			{
				time = Time.time;
			}
			else if(Time.time > time + 3f)
			{
				panelManager.GetComponent<UIPanelManager>().BringIn("FourthScreen");
				GameObject.Find("FourthScreen").animation.Play("Fourth");
			}

		}
		else if(panel == "FourthScreen (UIPanel)")
		{

			if(fourthPanel.animation.IsPlaying("Fourth"))
			{
				time = Time.time;
			}
			else if(Time.time > time + 10f)
			{
				Skip();
			}

			if(isAudioOnce4)
			{
				StartCoroutine(PlaySound(third));
				isAudioOnce4 = false;
			}
		}
	
	}

	/// <summary>
	/// Delays each clip 1.5 seconds after its panel comes up.
	/// </summary>
	IEnumerator PlaySound(AudioClip sound)
	{
		yield return new WaitForSeconds(1.5f);

		audio.PlayOneShot(sound);
	}

	void First()
	{
		GameObject.Find("SecondScreen").animation.Play("Second");
	}

	void Second()
	{
		GameObject.Find("ThirdScreen").animation.Play("Thirt");
	}

	void Third()
	{
		// Each call moves to the next fixed point: a time of 3 jumps to 5.5, 7 jumps to 9.5, and
		// from 9.5 on the fourth panel is brought in.
		if(thirdPanel.animation["Thirt"].time <5.5f)
		{
			thirdPanel.animation["Thirt"].time = 5.5f;
		}
		else if(thirdPanel.animation["Thirt"].time <9.5f)
		{
			thirdPanel.animation["Thirt"].time = 9.5f;
		}
		else
		{
			panelManager.GetComponent<UIPanelManager>().BringIn("FourthScreen");
			fourthPanel.animation.Play("Fourth");
		}
	}

	void Fourth()
	{
		if(fourthPanel.animation["Fourth"].time <4.75f)
		{
			fourthPanel.animation["Fourth"].time = 4.75f;
		}
		else if(fourthPanel.animation["Fourth"].time <21)
		{
			fourthPanel.animation["Fourth"].time = 21;
		}
		else
		{
			if(PlayerPrefs.GetInt("toturial") == 0)
			{
				Application.LoadLevel("Loading");
				LoadingScene.loadingScene = "toturial";
			}
			else
			{
				Application.LoadLevel("Loading");
				LoadingScene.loadingScene = string.Empty;
			}
		}
	}

	void Skip()
	{

		// 0, which PlayerPrefs also returns for a key never set, routes to the tutorial; btnLetgo
		// in the tutorial sets it to 1, after which the destination is left empty.
		if(PlayerPrefs.GetInt("toturial") == 0)
		{
			Application.LoadLevel("Loading");
			LoadingScene.loadingScene = "toturial";
		}
		else
		{
			Application.LoadLevel("Loading");
			LoadingScene.loadingScene = string.Empty;
		}
	}
}
