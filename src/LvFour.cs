/*
 * Runs the fourth world's level screen, where buttons "1" to "15" stand for levels 46 to 60. A
 * click sets the static isClick flag. The next Update hides the title and world list and brings
 * this object and buttonLevel into view. It then glides this object to x = -7 while world4 grows
 * to 1.4, and after that the buttons animate in one per 0.07 s with their stars. ClickedBack hides
 * them again.
 */
using UnityEngine;
using System.Collections;

public class LvFour : MonoBehaviour {
	/// <summary>
	/// These flags are static so that LvOne.AssignFalse can clear them from outside.
	/// </summary>
	public static bool	isMove = false;
	public static bool	isAnimate = false;
	public static bool	isActive = false;
	private float 		time = 0;
	/// <summary>
	/// SmoothDamp velocity state for x and the two scale axes. Each call reads and updates it, so
	/// it has to persist between frames.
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
	/// After 0.1 s this disables the component if the current level is below 46. With the component
	/// disabled, Update stops, so the world neither opens nor follows Mover.
	/// </summary>
	private IEnumerator DisableScript() {
		yield return new WaitForSeconds(0.1f);
		if(FingerTap.currentLv < 46)
		GetComponent<LvFour>().enabled = false;
	}

	// Update is called once per frame
	void Update () {
		
		if(isClick && FingerTap.currentLv >= 46) {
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
			Transform myWorld = GameObject.Find("world4").transform; 
			myWorld.localScale = new Vector3(Mathf.SmoothDamp(myWorld.localScale.x, 1.4f, ref scx, 0.15f), Mathf.SmoothDamp(myWorld.localScale.y, 1.4f, ref scy, 0.15f), myWorld.localScale.z);
			GameObject.Find("btnBack1").transform.position = LvOne.backPosition;
			// Both tests sit 0.025 short of the targets -7 and 1.4, so the glide ends once both
			// values are close. The stored time starts the first 0.07 s wait.
			if(transform.position.x <= -6.975f)
				if(myWorld.localScale.y >= 1.375f) {
					isAnimate = true;
					time = Time.time;
					isMove = false;
				}
		}
		if(isAnimate  && Time.time > time + 0.07f) {
			lv++;
			// One or more stars shows children 0 and 1, two stars adds child 2, and exactly three
			// adds child 3. For example, 2 stars shows children 0 to 2.
			if(fxScore.Get_FixedHightStarByLevel(lv + 45) >= 1 ) {
				GameObject.Find("" + lv).transform.GetChild(0).localScale = new Vector3(1, 1, 1);
				GameObject.Find("" + lv).transform.GetChild(1).localScale = new Vector3(1, 1, 1);
			}
			if(fxScore.Get_FixedHightStarByLevel(lv + 45) >= 2) {
				GameObject.Find("" + lv).transform.GetChild(2).localScale = new Vector3(1, 1, 1);
			}
			if(fxScore.Get_FixedHightStarByLevel(lv + 45) == 3) {
				GameObject.Find("" + lv).transform.GetChild(3).localScale = new Vector3(1, 1, 1);
			}
			// Locked levels also play the "l" overlay. With currentLv 50, button 6 (level 51) is
			// the first to do so.
			if(lv + 45 <= FingerTap.currentLv)
				GameObject.Find("" + lv).transform.animation.Play("lvAnimate");
			else {
				GameObject.Find("" + lv).transform.animation.Play("lvAnimate");
				GameObject.Find("l" + lv).transform.animation.Play("lvAnimate");
			}
			time = Time.time;
			if(lv == 15)
				isAnimate = false;
		}
		if(!isActive) {
			// While inactive, this keeps x at Mover's x + 27.76 and resets lv to 0 every frame, so
			// the next opening counts from button 1.
			transform.position = new Vector3(GameObject.Find("Mover").transform.position.x + 27.76f, transform.position.y, transform.position.z);
			lv = 0;
		}
	}

	void ClickedWorld() {
		isClick = true;
		WorldAnimate.isClicked = true;
	}

	void ClickedBack() {
		GameObject.Find("Title").transform.localPosition = new Vector3 (0, 0, 0);	
		GameObject.Find("world4").transform.localScale = new Vector3 (1, 1, 1);
		isActive = false;
		isAnimate = false;
		isMove = false;
		transform.position = new Vector3 (transform.position.x, 30, 35);
		GameObject.Find("WorldSelection").transform.position = new Vector3 (0, 0, 25);
		// Loops over the buttons "1" to "15", which stand for levels 46 to 60.
		for(int i = 1; i < 16; i++) {
			if(i + 45 <= FingerTap.currentLv) {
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
		lv = 45;
		WorldAnimate.isClicked = false;
	}
}
