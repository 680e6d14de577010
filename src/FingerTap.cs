/*
 * Handles taps on a world-selection screen. On finger down, the code records the picked object's
 * name and position. Moving 10 pixels or more on either axis marks the press as a drag. On finger
 * up, the press counts as a tap only if there was no drag, the finger stayed within 10 pixels, and
 * it lifted over an object of the same name. A tap on one of six world objects raises that world's
 * static flag and stores its index, and AssignLevel combines that index with a level number to
 * pick a global level. Start restores the saved scroll position and level from PlayerPrefs, and
 * BtnBack saves the scroll position when leaving through the loading scene.
 */
using UnityEngine;

public class FingerTap : MonoBehaviour {
	
	/// <summary>
	/// Saved level number, at least 1 once Start has run; StoreScrollPostion reads it to choose the
	/// scroll cap.
	/// </summary>
	public static int currentLv = 0;
	
	private GameObject click;
	private string down;
	private string up;
	
	private Vector2 fingerDown;
	private bool isMove;
	
	public static float scrollPosition;
	/// <summary>
	/// World index 0 to 5; it keeps its default of 0 when no world flag is set.
	/// </summary>
	private int clickedWorld;
	
	// Use this for initialization
	void Start () {
		
		scrollPosition = PlayerPrefs.GetFloat("WorldSelection");
		Resources.UnloadUnusedAssets();
		LoadingScene.loadingScene = string.Empty;
		
		// A missing or zero saved level is raised to 1, so currentLv never starts below 1.
		if(PlayerPrefs.GetInt ("level")<1) {		
			PlayerPrefs.SetInt ("level", 1);
		}
		currentLv = PlayerPrefs.GetInt ("level");

		GameObject.Find("ScrollLevel").GetComponent<UIScrollList>().ScrollPosition = scrollPosition;
		// Flags are checked in order, so if several are set the lowest world wins.
		if (LvOne.isClick == true)    clickedWorld = 0;
		else if (LvTwo.isClick == true) clickedWorld = 1;
		else if (LvThree.isClick == true) clickedWorld = 2;
		else if (LvFour.isClick == true) clickedWorld = 3;
		else if (LvFive.isClick == true) clickedWorld = 4;
		else if (LvSix.isClick == true) clickedWorld = 5;
	}
	
	//Fingergesture subscribe event
	void OnEnable()
	{
		FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
		FingerGestures.OnFingerUp += FingerGestures_OnFingerUp;
		FingerGestures.OnFingerMove +=FingerGestures_OnFingerMove;
	}
	
	//Fingergesture unsubscribe event
	void OnDisable()
	{
		FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
		FingerGestures.OnFingerUp -= FingerGestures_OnFingerUp;
		FingerGestures.OnFingerMove -= FingerGestures_OnFingerMove;
	}
	
	void FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos) 
	{
		click = PickObject(fingerPos);
		if(click != null)
		{
			down = click.name;
		}
		
		fingerDown = fingerPos;
		
	}
	
	void FingerGestures_OnFingerMove(int fingerIndex, Vector2 fingerPos) 
	{
		// Bounds are inclusive, so with a down position of (100,200), a move to (110,200) already
		// sets isMove.
		if(fingerPos.x >= fingerDown.x + 10 || fingerPos.x <= fingerDown.x - 10 
			|| fingerPos.y >= fingerDown.y + 10 || fingerPos.y <= fingerDown.y - 10)
		{
			isMove = true;
		}
	}
	
	void FingerGestures_OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown) 
	{
			
		// A tap needs the release within 10 pixels on both axes and no drag at any point during
		// the press.
		if(fingerPos.x <= fingerDown.x + 10 && fingerPos.x >= fingerDown.x - 10 
							&& fingerPos.y <= fingerDown.y + 10 && fingerPos.y >= fingerDown.y - 10
							&& !isMove)
		{			
			click = PickObject(fingerPos);
			if(click != null)
			{
				up = click.name;
				// Matching names ensure that the press and the release hit the same object.
				if(up == down)
				{
					if(click.name == "WorldList1") 
					{
						LvOne.isClick = true;
						WorldAnimate.isClicked = true;
						clickedWorld = 0;
					}
					else if(click.name == "WorldList2")
					{
						LvTwo.isClick = true;
						WorldAnimate.isClicked = true;
						clickedWorld = 1;
					}
					else if(click.name == "WorldList3")
					{
						LvThree.isClick = true;
						WorldAnimate.isClicked = true;
						clickedWorld = 2;
					}
					else if(click.name == "WorldList4")
					{
						LvFour.isClick = true;
						WorldAnimate.isClicked = true;
						clickedWorld = 3;
					}
					else if(click.name == "WorldList5")
					{
						LvFive.isClick = true;
						WorldAnimate.isClicked = true;
						clickedWorld = 4;
					}
					else if(click.name == "WorldList6")
					{
						LvSix.isClick = true;
						WorldAnimate.isClicked = true;
						clickedWorld = 5;
					}
				}
			}
		}
		
		
			// Reset outside the tap check, so a drag or a missed tap does not carry over to the
			// next press.
			isMove = false;
	}
	
	public static GameObject PickObject(Vector2 screenPos)
	{
		// Casts from the main camera up to distance 100 and returns the first collider's object,
		// or null on a miss.
		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit, 100))
		{
			return hit.collider.gameObject;
		}
		
		return null;
	}
	
	void BtnBack()
	{
		Application.LoadLevel("Loading");
		LoadingScene.loadingScene = "MainMenu";
		scrollPosition = GameObject.Find("ScrollLevel").GetComponent<UIScrollList>().ScrollPosition;
		//world scroll position
		float positionScroll = StoreScrollPostion();
		// Caps the saved position at the band for the reached level; for example, currentLv 20
		// gives a cap of 0.177, so a position of 0.5 is saved as 0.177.
		if(scrollPosition > positionScroll) scrollPosition = positionScroll;
		PlayerPrefs.SetFloat("WorldSelection",scrollPosition);
		
	}
	
	float StoreScrollPostion()
	{
		// Levels fall into bands of 15: levels 1 to 15 give 0, levels 16 to 30 give 0.177, and so
		// on, and anything above 75 gives 1.0.
		if(currentLv <= 15)  return 0.0f;  
		else if(currentLv <= 30)  return 0.177f;
		else if(currentLv <= 45)  return 0.396f;
		else if(currentLv <= 60)  return 0.611f;
		else if(currentLv <= 75)  return 0.836f;
		return 1.0f;
	}

	void AssignLevel(int level) {
		// Global level is the world index times 15 plus the local level; for example, world index
		// 2 with lv4 gives 34. Only global level 1 sets the Story scene, and other levels leave
		// loadingScene unchanged.
		CreateTileStory.setlv = (clickedWorld*15)+level;
		Application.LoadLevel("Loading");
		if(CreateTileStory.setlv == 1) LoadingScene.loadingScene = "Story";
	}
	
	/// <summary>
	/// The lv1 to lv15 methods each pass a fixed local level and are not called within this class.
	/// </summary>
	void lv1() {
		AssignLevel(1);
	}
	
	void lv2() {
		AssignLevel(2);
	}
	
	void lv3() {
		AssignLevel(3);
	}
	
	void lv4() {
		AssignLevel(4);
	}
	void lv5() {
		AssignLevel(5);
	}
	void lv6() {
		AssignLevel(6);
	}
	void lv7() {
		AssignLevel(7);
	}
	void lv8() {
		AssignLevel(8);
	}
	void lv9() {
		AssignLevel(9);
	}
	void lv10() {
		AssignLevel(10);
	}
	void lv11() {
		AssignLevel(11);
	}
	void lv12() {
		AssignLevel(12);
	}
	void lv13() {
		AssignLevel(13);
	}
	void lv14() {
		AssignLevel(14);
	}
	void lv15() {
		AssignLevel(15);
	}
}
