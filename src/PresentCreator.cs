/*
 * Runs a gift reward tied to Kiip events. A shown modal followed by a dismissed poptart turns on a
 * second camera and drops a gift box. One tap on that box is allowed per shown poptart, and it
 * draws a prize. RandomGift adds the prize to the stored counts, updates its label and queues the
 * message, and DisableCamera hides the scene again 2.5 s later. Handlers are attached in OnEnable
 * and removed in OnDisable.
 */
using UnityEngine;
using System.Collections;

public class PresentCreator : MonoBehaviour {

	public Transform giftBox;
	public Transform createGiftEffect;
	public Transform[] present;
	public Transform textPresent;
	public Transform createItemEffect;
	/// <summary>
	/// Set when a poptart is shown and cleared once the box is opened, so each showing allows one
	/// opening.
	/// </summary>
	bool isCheckedOpenGift = false;
	/// <summary>
	/// Set when a modal is shown; the next poptart dismissal spawns the gift box and clears it.
	/// </summary>
	bool isInstaintGift = false;
	GameManageItems mgItem = new GameManageItems(); 
	Transform presentInstantiate;

	public Transform camera;
	public Transform mainCamera;

	void OnEnable ()
	{
		Kiip.onDismissPoptartEvent += onDismissPoptartEvent;
		Kiip.onShowPoptartEvent += onShowPoptartEvent;
		Kiip.onClickNotificationEvent += onClickNotificationEvent;
		Kiip.onShowModalEvent += onShowModalEvent;
		FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
	}
	
	void OnDisable ()
	{
		Kiip.onDismissPoptartEvent -= onDismissPoptartEvent;
		Kiip.onShowPoptartEvent -= onShowPoptartEvent;
		Kiip.onClickNotificationEvent -= onClickNotificationEvent;
		Kiip.onShowModalEvent -= onShowModalEvent;
		FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
	}

	void onShowPoptartEvent()
	{
		isCheckedOpenGift = true;
	}

	void onShowModalEvent()
	{
		isInstaintGift = true;
	}

	void onDismissPoptartEvent()
	{

		if(isInstaintGift == true)
		{
			camera.GetComponent<Camera>().enabled = true;
			mainCamera.GetComponent<BoxCollider>().enabled = true;
			Instantiate(createGiftEffect,new Vector3(16.5f,108.5f,-16.5f),Quaternion.identity);
			Instantiate(giftBox,new Vector3(13.5f,107.5f,-14.5f),Quaternion.identity);
			isInstaintGift = false;
		}
	}

	void onClickNotificationEvent()
	{
		mainCamera.GetComponent<BoxCollider>().enabled = true;
	}

	void FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
	{
		GameObject hitObj = null;
		// Taps are tested only while the gift camera is on.
		if(camera.GetComponent<Camera>().enabled == true)
		{
			hitObj = PickObject(fingerPos);
		}
		if(hitObj != null)
		{
			if(hitObj.name == "giftBox(Clone)" && isCheckedOpenGift == true)
			{
				Vector3 rotation = new Vector3(28.0f,-35.0f,0.0f);
				// RandomGift's result indexes present: 0 for watermelons, 1 for undo, 2 for dash,
				// 3 for flash.
				presentInstantiate = Instantiate(present[RandomGift()],new Vector3(14.5f,106.5f,-14.5f),Quaternion.Euler(rotation)) as Transform;
				Instantiate(createItemEffect,new Vector3(16.5f,108.5f,-16.5f),Quaternion.Euler(rotation));
				StartCoroutine(DestroyGift(hitObj));
				isCheckedOpenGift = false;

			}
		}
	}

	int RandomGift()
	{
		int returnInt;
		string text = string.Empty;
		// persent runs from 1 to 99: 1-39 gives watermelons (39 of 99), 40-69 undo, 70-89 dash,
		// 90-99 flash.
		int persent = Random.Range(1,100);
		if(persent < 40)
		{
			returnInt = 0;
			int waterMelone;
			// Watermelon amount: 1-49 gives 5, 50-84 gives 10, 85-99 gives 15.
			int melonePersant = Random.Range(1,100);
			if(melonePersant < 50)
			{
				waterMelone = 5;
			}
			else if(melonePersant < 85)
			{
				waterMelone = 10;
			}
			else
			{
				waterMelone = 15;
			}

			text = " " + waterMelone + " Watermelons.";
			int count = mgItem.Get_WatermeloneFromPlayerpref();
			count = count + waterMelone;
			mgItem.Set_WatermeloneToPlayerpref(count);
			PlayerStory.lemon = mgItem.Get_WatermeloneFromPlayerpref();
			GameObject.Find("LemonCount").GetComponent<exSpriteFont>().text = string.Empty + PlayerStory.lemon;
		}
		else if(persent < 70)
		{
			returnInt = 1;
			text = " 1 Undo";
			mgItem.Set_ReversSpellToPlayerpref(mgItem.Get_ReversSpellFromPlayerpref() + 1);
			GameObject.Find("undoCount").GetComponent<exSpriteFont>().text =  string.Empty + mgItem.Get_ReversSpellFromPlayerpref();
		}
		else if(persent < 90)
		{
			returnInt = 2;
			mgItem.Set_LeadTheWayToPlayerpref(mgItem.Get_LeadTheWayFromPlayerpref() + 1);
			GameObject.Find("dashCount").GetComponent<exSpriteFont>().text =  string.Empty + mgItem.Get_LeadTheWayFromPlayerpref();
			text = " 1 Dash";
		}
		else
		{
			returnInt = 3;
			mgItem.Set_ShowTheWayToPlayerpref(mgItem.Get_ShowTheWayFromPlayerpref() + 1);
			GameObject.Find("flashCount").GetComponent<exSpriteFont>().text =  string.Empty + mgItem.Get_ShowTheWayFromPlayerpref();
			text = " 1 Flash";
		}
		StartCoroutine(FindText(text));
		// DisableCamera reads presentInstantiate only after its wait, and the caller assigns it
		// right after this returns.
		StartCoroutine(DisableCamera());
		return returnInt;
	}

	IEnumerator FindText(string text)
	{
		yield return new WaitForSeconds(0.5f);
		textPresent.GetComponent<exSpriteFont>().text = "You got"+ text;

	}

	IEnumerator DestroyGift(GameObject obj)
	{
		yield return new WaitForSeconds(0.2f);
		Destroy(obj);
	}

	IEnumerator DisableCamera()
	{
		yield return new WaitForSeconds(2.5f);
		camera.GetComponent<Camera>().enabled = false;
		mainCamera.GetComponent<BoxCollider>().enabled = false;
		textPresent.GetComponent<exSpriteFont>().text = string.Empty;
		Destroy(presentInstantiate.gameObject);
	}

	GameObject PickObject(Vector2 screenPos)
	{
		// Rays come from the second entry of Camera.allCameras, not from the camera field.
		Ray ray = Camera.allCameras[1].ScreenPointToRay(screenPos);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit))
		{
			return hit.collider.gameObject;
		}
		return null;
	}
}
