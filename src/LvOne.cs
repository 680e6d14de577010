/*
 * Runs the first world's level screen for levels 1 to 15 and records the back-button position
 * shared by the other world classes. Update goes through the same stages as theirs: a click moves
 * the menus, a SmoothDamp glide to x = -7 scales world1 to 1.4, and then the buttons animate in
 * every 0.07 s. Unlike the other classes, it has no level gate and keeps its flags private.
 * ClickedBack resets the whole level menu, including the other classes' static flags.
 */
using UnityEngine;

public class LvOne : MonoBehaviour {
	private bool	isMove = false;
	private bool	isAnimate = false;
	private bool	isActive = false;
	private float 	time = 0;
	private float	velx = 0.0f;
	private float	scx = 0.0f;
	private float	scy = 0.0f;
	public static bool isClick = false;
	private int		lv = 0;
	/// <summary>
	/// Captured from btnBackMain in Start. The other world classes copy it onto btnBack1 on every
	/// frame of their glide.
	/// </summary>
	public static Vector3 backPosition;
	public Transform buttonLevel;
	public Transform[] levelWorld ;
	private FixedScores fxScore = new FixedScores();

	void Start () {
		backPosition = GameObject.Find("btnBackMain").transform.position;
	}

	// Update is called once per frame
	void Update () {

		if(isClick) {
			GameObject.Find("WorldSelection").transform.localPosition = new Vector3 (0, 30, 35);
			GameObject.Find("Title").transform.localPosition = new Vector3 (0, 100, 0);
			buttonLevel.transform.position = new Vector3 (0, 0, 20);
			transform.position = new Vector3 (transform.position.x, 0, 25);
			isClick = false;
			isMove = true;
			isActive = true;
		}
		if(isMove) {
			transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, -7f, ref velx, 0.15f), transform.position.y, transform.position.z);
			Transform myWorld = GameObject.Find("world1").transform; 
			myWorld.localScale = new Vector3(Mathf.SmoothDamp(myWorld.localScale.x, 1.4f, ref scx, 0.15f), Mathf.SmoothDamp(myWorld.localScale.y, 1.4f, ref scy, 0.15f), myWorld.localScale.z);
			GameObject.Find("btnBack1").transform.position = backPosition;
			// The glide ends once x is within 0.025 of -7 and the y scale is within 0.025 of 1.4.
			if(transform.position.x <= -6.975f)
				if(myWorld.localScale.y >= 1.375f) {
					isAnimate = true;
					time = Time.time;
					isMove = false;
				}
		}
		if(isAnimate  && Time.time > time + 0.07f) {
			lv++;
			if(fxScore.Get_FixedHightStarByLevel(lv) >= 1 ) {
				GameObject.Find("" + lv).transform.GetChild(0).localScale = new Vector3(1, 1, 1);
				GameObject.Find("" + lv).transform.GetChild(1).localScale = new Vector3(1, 1, 1);
			}
			if(fxScore.Get_FixedHightStarByLevel(lv) >= 2) {
				GameObject.Find("" + lv).transform.GetChild(2).localScale = new Vector3(1, 1, 1);
			}
			if(fxScore.Get_FixedHightStarByLevel(lv) == 3) {
				GameObject.Find("" + lv).transform.GetChild(3).localScale = new Vector3(1, 1, 1);
			}
			// Here lv is the level itself. Levels above currentLv also play their "l" overlay; for
			// example, with currentLv 3 this starts at button 4.
			if(lv <= FingerTap.currentLv)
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
			// While inactive, this keeps x 2 units left of Mover. lv is not reset here, only in
			// ClickedBack.
			transform.position = new Vector3(GameObject.Find("Mover").transform.position.x - 2f, transform.position.y, transform.position.z);
		}
	}

	void ClickedWorld() {
		WorldAnimate.isClicked = true;
		isClick = true;
	}

	void ClickedBack() {		
		// levelWorld needs at least six entries. Each is moved to y = 30, z = 35, and its first
		// child is set back to scale 1.
		for(int i = 0; i < 6; i++) {
			levelWorld[i].position = new Vector3(levelWorld[i].position.x, 30, 35);
			levelWorld[i].GetChild(0).localScale = new Vector3(1, 1,1);
		}
		buttonLevel.position = new Vector3 (0, 100,20);
		GameObject.Find("Title").transform.localPosition = new Vector3 (0, 0, 0);
		isActive = false;
		isAnimate = false;
		isMove = false;
		// Clears the static flags of LvTwo through LvSix, so none of them keeps gliding or
		// animating after this back press.
		AssignFalse();
		GameObject.Find("WorldSelection").transform.position = new Vector3 (0, 0, 25);
		// Hides buttons "1" to "16", their "l" overlays and all four star children.
		// GameObject.Find returns null for a missing name, so every one of these objects must
		// exist.
		for(int i = 1; i < 17; i++) {
			GameObject.Find("l" + i).animation.Stop("lvAnimate");
			GameObject.Find("l" + i).transform.localScale = new Vector3(0, 0, 1);
			GameObject.Find("" + i).animation.Stop("lvAnimate");
			GameObject.Find("" + i).transform.localScale = new Vector3(0, 0, 1);
			GameObject.Find("" + i).transform.GetChild(0).localScale = new Vector3(0, 0, 0);
			GameObject.Find("" + i).transform.GetChild(1).localScale = new Vector3(0, 0, 0);
			GameObject.Find("" + i).transform.GetChild(2).localScale = new Vector3(0, 0, 0);
			GameObject.Find("" + i).transform.GetChild(3).localScale = new Vector3(0, 0, 0);
		}
		lv = 0;
		WorldAnimate.isClicked = false;
	}
	void AssignFalse() {
		LvTwo.isActive = false;
		LvTwo.isAnimate = false;
		LvTwo.isMove = false;
		LvThree.isActive = false;
		LvThree.isAnimate = false;
		LvThree.isMove = false;
		LvFour.isActive = false;
		LvFour.isAnimate = false;
		LvFour.isMove = false;
		LvFive.isActive = false;
		LvFive.isAnimate = false;
		LvFive.isMove = false;
		LvSix.isActive = false;
		LvSix.isAnimate = false;
		LvSix.isMove = false;
	}
}
