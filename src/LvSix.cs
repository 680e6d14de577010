/*
 * Runs the sixth world's level screen for levels 76 to 90, with the same stages as the other world
 * classes: a click moves the menus, a glide to x = -7 scales world6 to 1.4, and then the buttons
 * animate in every 0.07 s. It differs in that the fifteenth level uses button "16". Its static
 * flags can be cleared by LvOne.AssignFalse.
 */
using UnityEngine;
using System.Collections;

public class LvSix : MonoBehaviour {
	public static bool	isMove = false;
	public static bool	isAnimate = false;
	public static bool	isActive = false;
	private float 		time = 0;
	/// <summary>
	/// SmoothDamp velocity state, kept between frames for the position and the two scale axes.
	/// </summary>
	private float		velx = 0.0f;
	private float		scx = 0.0f;
	private float		scy = 0.0f;
	public static bool	isClick = false;
	private int			lv = 0;
	public Transform	buttonLevel;	
	private FixedScores fxScore = new FixedScores();

	void Start () {
		StartCoroutine(DisableScript());
	}

	/// <summary>
	/// If the current level is below 76 after 0.1 s, Update is switched off and this world can't
	/// open.
	/// </summary>
	private IEnumerator DisableScript() {
		yield return new WaitForSeconds(0.1f);
		if(FingerTap.currentLv < 76)
		GetComponent<LvSix>().enabled = false;
	}

	// Update is called once per frame
	void Update () {
		
		if(isClick && FingerTap.currentLv >= 76) {
			GameObject.Find("Title").transform.localPosition = new Vector3 (0, 100, 0);
			GameObject.Find("WorldSelection").transform.position = new Vector3 (0, 30, 35);
			buttonLevel.transform.position = new Vector3 (0, 0, 20);
			transform.position = new Vector3 (transform.position.x, 0, 25);
			isClick = false;
			isMove = true;
			isActive = true;
		}
		if(isMove) {
			transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, -7f, ref velx, 0.15f), transform.position.y, transform.position.z);
			Transform myWorld = GameObject.Find("world6").transform; 
			myWorld.localScale = new Vector3(Mathf.SmoothDamp(myWorld.localScale.x, 1.4f, ref scx, 0.15f), Mathf.SmoothDamp(myWorld.localScale.y, 1.4f, ref scy, 0.15f), myWorld.localScale.z);
			GameObject.Find("btnBack1").transform.position = LvOne.backPosition;
			if(transform.position.x <= -6.975f)
				if(myWorld.localScale.y >= 1.375f) {
					isAnimate = true;
					time = Time.time;
					isMove = false;
				}
		}
		if(isAnimate  && Time.time > time + 0.07f) {
			lv++;
			// Button lv stands for level lv + 75; for example, button 1 is level 76. Level 90's stars
			// go on button 16, which is shown in place of button 15.
			string button = "" + (lv == 15 ? 16 : lv);
			// One or more stars shows children 0 and 1, two adds child 2, and exactly three adds
			// child 3.
			if(fxScore.Get_FixedHightStarByLevel(lv + 75) >= 1 ) {
				GameObject.Find(button).transform.GetChild(0).localScale = new Vector3(1, 1, 1);
				GameObject.Find(button).transform.GetChild(1).localScale = new Vector3(1, 1, 1);
			}
			if(fxScore.Get_FixedHightStarByLevel(lv + 75) >= 2) {
				GameObject.Find(button).transform.GetChild(2).localScale = new Vector3(1, 1, 1);
			}
			if(fxScore.Get_FixedHightStarByLevel(lv + 75) == 3) {
				GameObject.Find(button).transform.GetChild(3).localScale = new Vector3(1, 1, 1);
			}
			// At lv 15 both branches switch lv to 16 before playing "16". For example, if level 90
			// is above currentLv, the locked branch plays "l15" first and then "16".
			if(lv + 75 <= FingerTap.currentLv) {
				if(lv == 15)
					lv = 16;
				GameObject.Find("" + lv).transform.animation.Play("lvAnimate");
			}
			else {
				GameObject.Find("l" + lv).transform.animation.Play("lvAnimate");
				if(lv == 15)
					lv = 16;
				GameObject.Find("" + lv).transform.animation.Play("lvAnimate");
			}
			time = Time.time;
			// After the last button lv is 16, so this test uses >= to stop the animation.
			if(lv >= 15)
				isAnimate = false;
		}
		if(!isActive) {
			// While inactive, this trails Mover at x + 47.83 and resets lv to 0 every frame.
			transform.position = new Vector3(GameObject.Find("Mover").transform.position.x + 47.83f, transform.position.y, transform.position.z);
			lv = 0;
		}
	}

	void ClickedWorld() {
		isClick = true;
		WorldAnimate.isClicked = true;
	}

	void ClickedBack() {	
		GameObject.Find("Title").transform.localPosition = new Vector3 (0, 0, 0);	
		GameObject.Find("world6").transform.localScale = new Vector3 (1, 1, 1);
		isActive = false;
		isAnimate = false;
		isMove = false;
		transform.position = new Vector3 (transform.position.x, 30, 35);
		GameObject.Find("WorldSelection").transform.position = new Vector3 (0, 0, 25);
		// Loops over the buttons "1" to "16", which stand for levels 76 to 90; button 16 is shown
		// in place of button 15.
		for(int i = 1; i < 17; i++) {
			if(i + 75 <= FingerTap.currentLv) {
				GameObject.Find("" + i).animation.Stop("lvAnimate");
				GameObject.Find("" + i).transform.localScale = new Vector3(0, 0, 1);
			}
			else {
				GameObject.Find("l" + i).animation.Stop("lvAnimate");
				GameObject.Find("l" + i).transform.localScale = new Vector3(0, 0, 1);
				GameObject.Find("" + i).animation.Stop("lvAnimate");
				GameObject.Find("" + i).transform.localScale = new Vector3(0, 0, 1);
			}
		}
		// While inactive, Update sets this back to 0 on the next frame.
		lv = 75;
		WorldAnimate.isClicked = false;
	}
}
