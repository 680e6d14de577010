/*
 * Runs the world-five zoom on the world selection screen. A click sets isClick, and Update then
 * moves this panel into view. isMove then smooths it to x = -7 while scaling world5 to 1.4.
 * isAnimate then reveals buttons 1 to 15, one every 0.07 s, with stars for levels 61 to 75.
 * ClickedBack undoes the layout.
 */
using UnityEngine;
using System.Collections;

public class LvFive : MonoBehaviour {
	
	public static bool isClick=false;
	public static bool isMove;
	public static bool isAnimate;
	public static bool isActive;
	
	private float time;
	private float velx;
	private float scx,scy;
	private int lv;
	
	public Transform buttonLevel;
	FixedScores fxScore=new FixedScores();
	
	void Start(){
		StartCoroutine(DisableScript());
	}
	
	IEnumerator DisableScript(){
		yield return new WaitForSeconds(0.1f);

		// Waits 0.1 s, then disables this component while FingerTap.currentLv is below 61.
		if(FingerTap.currentLv<61){
			transform.GetComponent<LvFive>().enabled=false;
		}
	}
	
	void Update(){
		if(isClick && FingerTap.currentLv>=61){
			GameObject.Find("Title").transform.localPosition=new Vector3(0,100,0);
			GameObject.Find("WorldSelection").transform.position=new Vector3(0,30,35);
            buttonLevel.transform.position = new Vector3(0, 0, 20);
			transform.position=new Vector3(transform.position.x,0,25);
			isClick=false;
			isMove=true;
			isActive=true;
		}
	
		
		if(isMove){
			//map5
			float posX=Mathf.SmoothDamp(transform.position.x,-7.0f,ref velx,0.15f);
			transform.position=new Vector3(posX,transform.position.y,transform.position.z);
			
			Transform world5=GameObject.Find("world5").transform;
			
			float sx=Mathf.SmoothDamp(world5.localScale.x,1.4f,ref scx,0.15f);
			float sy=Mathf.SmoothDamp(world5.localScale.y,1.4f,ref scy,0.15f);

			world5.localScale=new Vector3(sx,sy,world5.localScale.z);
			
			GameObject.Find("btnBack1").transform.position=LvOne.backPosition;
			
			
			// SmoothDamp only approaches its target, so these thresholds end the move once x and
			// the scale are close enough.
			if(transform.position.x <= -6.975){
				
				if(world5.localScale.y>=1.375f){
					isAnimate=true;
					time=Time.time;
					isMove=false;
				}
			}
		}
			
		if(isAnimate && Time.time> time+0.07){

			// lv counts from 1 to 15. Level number = lv + 60.
			lv+=1;
			
			// Star children 1 to 3 appear for 1, 2 and 3 high stars. For example, a level with 2
			// stars shows children 0 to 2.
			if(fxScore.Get_FixedHightStarByLevel(lv+60)>=1){
				GameObject.Find(""+lv).transform.GetChild(0).localScale=new Vector3(1,1,1);
				GameObject.Find(""+lv).transform.GetChild(1).localScale=new Vector3(1,1,1);
			}
			
			if(fxScore.Get_FixedHightStarByLevel(lv+60)>=2){
				GameObject.Find(""+lv).transform.GetChild(2).localScale=new Vector3(1,1,1);
			}
			
			if(fxScore.Get_FixedHightStarByLevel(lv+60)==3){
				GameObject.Find(""+lv).transform.GetChild(3).localScale=new Vector3(1,1,1);
			}	
			
			if(lv+60<=FingerTap.currentLv){
				GameObject.Find(""+lv).transform.animation.Play("lvAnimate");
			}else{
				GameObject.Find(""+lv).transform.animation.Play("lvAnimate");
				GameObject.Find("l"+lv).transform.animation.Play("lvAnimate");
			}
			
			time=Time.time;
			if(lv==15){
				isAnimate=false;
			}
		}
			
		// While inactive, the panel follows Mover at an offset of 37.84 on x.
		if(isActive==false){
			transform.position=new Vector3(GameObject.Find("Mover").transform.position.x+37.84f,transform.position.y,transform.position.z);
			lv=0;
		}
	}
	
	void ClickedWorld(){
		isClick=true;
		WorldAnimate.isClicked=true;
	}
	
	void ClickedBack(){
		GameObject.Find("Title").transform.localPosition=new Vector3(0,0,0);
		GameObject.Find("world5").transform.localScale=new Vector3(1,1,1);
		isActive=false;
		isAnimate=false;
		isMove=false;
		transform.position=new Vector3(transform.position.x,30,35);
		GameObject.Find("WorldSelection").transform.position=new Vector3(0,0,25);
		
		// Buttons 1 to 15 (levels 61 to 75), hiding buttons and, for locked ones, their lock objects.
		for(int i=1 ; i<16 ; i++){
			if(i+60<=FingerTap.currentLv){
				GameObject.Find(""+i).animation.Stop("lvAnimate");
				GameObject.Find(""+i).transform.localScale=new Vector3(0,0,1);
			}else{
				GameObject.Find("l"+i).animation.Stop("lvAnimate");
				GameObject.Find("l"+i).transform.localScale=new Vector3(0,0,1);
				GameObject.Find(""+i).animation.Stop("lvAnimate");
				GameObject.Find(""+i).transform.localScale=new Vector3(0,0,1);
			}
		}
		lv=60;
		
		WorldAnimate.isClicked=false;
	}
	
}
