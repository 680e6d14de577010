/*
 * Runs the third world's level screen, where buttons "1" to "15" stand for levels 31 to 45. The
 * static isClick flag set by ClickedWorld is read on the next Update, which swaps the menus,
 * glides this object to x = -7 and grows world3 to 1.4. When both are near their targets, one
 * button per 0.07 s plays its animation and shows its stars. ClickedBack restores the world list.
 */
using UnityEngine;
using System.Collections;

public class LvThree : MonoBehaviour {
	public static bool	isMove = false;
	public static bool	isAnimate = false;
	public static bool	isActive = false;
	private float 		time = 0;
	/// <summary>
	/// Velocity state that SmoothDamp updates on each call; it has to survive between frames.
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
	/// If the current level is below 31 after a 0.1 s wait, this disables the component, so Update
	/// no longer opens the world or follows Mover.
	/// </summary>
	private IEnumerator DisableScript() {
		yield return new WaitForSeconds(0.1f);
		if(FingerTap.currentLv < 31)
		GetComponent<LvThree>().enabled = false;
	}

	// Update is called once per frame
	void Update () {
		
		if(isClick && FingerTap.currentLv >= 31) {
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
			Transform myWorld = GameObject.Find("world3").transform; 
			myWorld.localScale = new Vector3(Mathf.SmoothDamp(myWorld.localScale.x, 1.4f, ref scx, 0.15f), Mathf.SmoothDamp(myWorld.localScale.y, 1.4f, ref scy, 0.15f), myWorld.localScale.z);
			GameObject.Find("btnBack1").transform.position = LvOne.backPosition;
			// The targets are -7 and 1.4, and the thresholds stop 0.025 short so the glide can
			// end. Storing Time.time starts the first 0.07 s gap.
			if(transform.position.x <= -6.975f)
				if(myWorld.localScale.y >= 1.375f) {
					isAnimate = true;
					time = Time.time;
					isMove = false;
				}
		}
		if(isAnimate  && Time.time > time + 0.07f) {
			lv++;
			// Star count for level lv + 30: 1 shows children 0 and 1, 2 adds child 2, and 3 adds
			// child 3.
			if(fxScore.Get_FixedHightStarByLevel(lv + 30) >= 1 ) {
				GameObject.Find("" + lv).transform.GetChild(0).localScale = new Vector3(1, 1, 1);
				GameObject.Find("" + lv).transform.GetChild(1).localScale = new Vector3(1, 1, 1);
			}
			if(fxScore.Get_FixedHightStarByLevel(lv + 30) >= 2) {
				GameObject.Find("" + lv).transform.GetChild(2).localScale = new Vector3(1, 1, 1);
			}
			if(fxScore.Get_FixedHightStarByLevel(lv + 30) == 3) {
				GameObject.Find("" + lv).transform.GetChild(3).localScale = new Vector3(1, 1, 1);
			}
			// With currentLv 35, buttons 1 to 5 play only their own animation; from button 6
			// (level 36) on, the "l" overlay also plays.
			if(lv + 30 <= FingerTap.currentLv)
				GameObject.Find("" + lv).transform.animation.Play("lvAnimate");
			else {
				GameObject.Find("" + lv).transform.animation.Play("lvAnimate");
				GameObject.Find("l" + lv).transform.animation.Play("lvAnimate");
			}
			time = Time.time;
			// 15 steps at just over 0.07 s each take a little more than one second.
			if(lv == 15)
				isAnimate = false;			
		}
		if(!isActive) {
			// While inactive, this keeps x at Mover's x + 18.02 and lv at 0.
			transform.position = new Vector3(GameObject.Find("Mover").transform.position.x + 18.02f, transform.position.y, transform.position.z);
			lv = 0;
		}
	}

	void ClickedWorld() {
		isClick = true;
		WorldAnimate.isClicked = true;
	}

	void ClickedBack() {
		GameObject.Find("Title").transform.localPosition = new Vector3 (0, 0, 0);	
		GameObject.Find("world3").transform.localScale = new Vector3 (1, 1, 1);
		isActive = false;
		isAnimate = false;
		isMove = false;
		transform.position = new Vector3 (transform.position.x, 30, 35);
		GameObject.Find("WorldSelection").transform.position = new Vector3 (0, 0, 25);
		// Loops over the buttons "1" to "15", which stand for levels 31 to 45.
		for(int i = 1; i < 16; i++) {
			if(i + 30 <= FingerTap.currentLv) {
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
		lv = 30;
		WorldAnimate.isClicked = false;
	}
}
