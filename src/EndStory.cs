/*
 * Plays the two-panel ending, moves to the second panel when End1 stops, then plays the credit
 * clip once and returns to the main menu through the Loading scene. The shared time field holds
 * the last moment a clip was seen playing, so each wait counts from when that clip ends. First and
 * Second jump ahead inside the clips.
 */
using UnityEngine;

public class EndStory : MonoBehaviour {

	public Transform panelManager;
	public Transform firstPanel;
	public Transform secondPanel;
	private float time;
	private bool isCredit = true;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetFloat("WorldSelection",0);
	}
	
	// Update is called once per frame
	void Update () {

		// Compares against Unity's Object.ToString form, the object name followed by its type in
		// brackets.
		string panel = panelManager.GetComponent<UIPanelManager>().CurrentPanel.ToString();

		if(panel == "FirstPanel (UIPanel)")
		{
			if(firstPanel.animation.IsPlaying("End1"))
			{
				time = Time.time;
			}
			else if(Time.time > time+3)
			{
				panelManager.GetComponent<UIPanelManager>().BringIn("SecondPanel");
				GameObject.Find("SecondPanel").animation.Play("End2");
			}

		}
		else if(panel == "SecondPanel (UIPanel)")
		{
			if(secondPanel.animation.IsPlaying("End2"))
			{
				time = Time.time;
			}
			else if(Time.time > time+0.2f && isCredit)
			{
				isCredit = false;
				GameObject.Find("Plateform").animation.Play("credit");
				time = Time.time;
			}
			else if(!GameObject.Find("Plateform").animation.IsPlaying("credit") && Time.time > time+27.5f)
			{
				LoadingScene.loadingScene = "MainMenu";
				Application.LoadLevel("Loading");
			}
		}
	}

	void First()
	{
		if(firstPanel.animation["End1"].time < 4.25f)
		{
			firstPanel.animation["End1"].time = 4.3f;
		}
		else
		{
			panelManager.GetComponent<UIPanelManager>().BringIn("SecondPanel");
			GameObject.Find("SecondPanel").animation.Play("End2");
		}
	}
	void Second()
	{
		if(secondPanel.animation["End2"].time < 5.5f)
		{
			secondPanel.animation["End2"].time = 5.5f;
		}
		else if(secondPanel.animation["End2"].time < 16.5f)
		{
			secondPanel.animation["End2"].time = 17;
		}
		else
		{
			LoadingScene.loadingScene = "MainMenu";
			Application.LoadLevel("Loading");
		}
	}
}
