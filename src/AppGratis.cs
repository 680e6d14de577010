/*
 * Shows a downloaded announcement image on every other game launch, keeping the launch count in
 * PlayerPrefs under playerPP. Start chooses the case, LoadImage fetches the image and its link
 * text, and the two button handlers move the panel off screen.
 */
using UnityEngine;
using System.Collections;

	public class AppGratis : MonoBehaviour {
	
	public Transform appGratis;
	string urlImg;
	string urlTxt;
	string getUrl;
	int getAppCount;
	public static bool isGameluanch = true;
	private string playerPP="AppGratis"; 
	
	// Use this for initialization
	void Start () {
		urlImg="http://studio.example/images/announce2.jpg";
		urlTxt="http://studio.example/images/announce2.txt";
		getAppCount=PlayerPrefs.GetInt(playerPP);
		// Only even counts below 100 show the panel. For example, count 0 shows and becomes 1, the
		// next launch only bumps 1 to 2, and the one after that shows again.
		if(AppGratis.isGameluanch && getAppCount%2==0 && getAppCount<100){
			StartCoroutine(LoadImage());
		}else if(AppGratis.isGameluanch && getAppCount<100){
			PlayerPrefs.SetInt(playerPP,getAppCount+1);
			AppGratis.isGameluanch=false;
		}
	}
	
	IEnumerator LoadImage(){
		WWW img = new WWW(urlImg);
		WWW txt = new WWW(urlTxt);
		
		yield return (img);
		// The link is read from txt below, so it must have arrived too.
		yield return (txt);
		print (img.error);
		
		// After a failed download the count and flag stay unchanged.
		if(img.error==null){
			transform.position=new Vector3(0.0f,0.0f,2.0f);
			AppGratis.isGameluanch=false;
			PlayerPrefs.SetInt(playerPP,getAppCount+1);
			appGratis.renderer.material.mainTexture=img.texture;
			getUrl=txt.text;
		}	
	}
	
	
	void BtnAppGratis()	{
		transform.position=new Vector3(100.0f,100.0f,0.0f);
		Application.OpenURL(getUrl);
		// 100 fails the count<100 test in Start, so after this click the panel is never shown
		// again.
		PlayerPrefs.SetInt(playerPP,100);
	}
	
	void BtnBack(){
		transform.position=new Vector3(100.0f,100.0f,0.0f);
	}
	
	}
