/*
 * Bobs an unlocked world entry up and down with SmoothDamp and plays its unlock animation; locked
 * entries stay still, and the static isClicked freezes every entry.
 */
using UnityEngine;

public class WorldAnimate : MonoBehaviour {
	/// <summary>
	/// SmoothDamp velocity, shared by both directions so a reversal starts from the current speed.
	/// </summary>
	float vely;
	private bool isUp;
	private float speed = 7.5f;
	public static bool isClicked = false;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		if (transform.name =="WorldList1"||transform.name =="WorldList3"){
			isUp=true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Direction flips at ±0.15 while the targets are ±0.4, so with a 7.5 s smooth time the
		// entry turns back long before reaching either target.
		if(transform.position.y <=-0.15)
		{
			isUp = true;
		}else if(transform.position.y >=0.15)
		{
			isUp = false;
		}

		if(isUp && isUnlock(transform.name) && !isClicked){
			float posy = Mathf.SmoothDamp(transform.position.y,0.4f,ref vely,speed);
			transform.position = new Vector3(transform.position.x,posy,transform.position.z);
		}
		else if(isUnlock(transform.name) && !isClicked){
			float posy = Mathf.SmoothDamp(transform.position.y,-0.4f,ref vely,speed);
			transform.position = new Vector3(transform.position.x,posy,transform.position.z);

		}
	}

	/// <summary>
	/// Not a pure check: when unlocked it also scales child 0 to zero and plays the world clip, and
	/// Update calls it once or twice every frame. Worlds 2 to 6 open at levels 16, 31, 46, 61 and
	/// 76, 15 apart.
	/// </summary>
	bool isUnlock(string name)
	{

		if(name == "WorldList1")
		{
			return true;
		}else if(name == "WorldList2" && FingerTap.currentLv >= 16)
		{
			transform.GetChild(0).localScale = new Vector3(0, 0, 0);
			transform.animation.Play("waterfall");
			return true;
		}else if(name == "WorldList3" && FingerTap.currentLv >= 31)
		{
			transform.GetChild(0).localScale = new Vector3(0, 0, 0);
			transform.animation.Play("iceland");
			return true;
			
		}else if(name == "WorldList4" && FingerTap.currentLv >= 46)
		{
			transform.GetChild(0).localScale = new Vector3(0, 0, 0);
			transform.animation.Play("volcano");
			return true;
		}
		else if(name == "WorldList5" && FingerTap.currentLv >= 61)
		{
			transform.GetChild(0).localScale = new Vector3(0, 0, 0);
			transform.animation.Play("cloud");
			return true;
		}
		else if(name == "WorldList6" && FingerTap.currentLv >= 76)
		{
			transform.GetChild(0).localScale = new Vector3(0, 0, 0);
			transform.animation.Play("crystal");
			return true;
		}
		return false;
	}
}
