/*
 * Steers the hero toward the pointer while the mouse button is held. Update tracks the pointer in
 * world space and whether it is held. FixedUpdate acts every cps+1 ticks, pushing the hero toward
 * the pointer and recording its velocity and elapsed time in writer 0. Awake sets the hero's
 * blockUpdate flag and GameScr mode 1, so HeroScr.instance must exist first.
 */
using UnityEngine;
using System.Collections.Generic;

public class TouchModeScr : MonoBehaviour {

	public static TouchModeScr instance;

	private Vector3 vec3 = Vector3.zero;
	
	private Vector2 mp;
	private Vector2 speed;
	
	private float stTime;
	private float maxSpeed = 10;
	private float angle;
	private float dist;
	
	private List<float>masOfTime;
	private List<Vector2>masOfPos;
	private int cadr; 
	public int cps = 3; 
	
	private bool isDrag;
	
	void Awake () {
		speed = Vector2.zero;
		instance = this;
		masOfTime = new List<float> ();
		masOfPos = new List<Vector2> ();
		stTime = Time.time;
		HeroScr.instance.blockUpdate = true;
		GameScr.instance.mode = 1;
	}
	
	void Update () {
		
		if (HeroScr.instance == null) {
			return;
		}
		
		if (HeroScr.instance.getState () == 2) {
			return;
		}
		
		mp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0)){
			isDrag = true;

			// A press also clears a pending stop by restoring time scale 1.
			if(GameScr.instance.isStop){
				Time.timeScale = 1;
				GameScr.instance.isStop = false;
			}
		}
		
		if(Input.GetMouseButtonUp(0)){
			isDrag = false;
		}
	}
	
	void FixedUpdate(){
		if (HeroScr.instance == null) {
			return;
		}
		
		if (HeroScr.instance.getState () == 2) {
			return;
		}
		
		
		cadr++;
		if (cadr > cps) {
			if(isDrag){
				vec3 = HeroScr.instance.getXY();
				dist = MyConst.dist(vec3, mp);
				
				// Push speed grows linearly with distance up to 3 units and then caps at 13, so a
				// pointer 1.5 units away gives 6.5.
				if(dist > 3){
					maxSpeed = 13;
				}else{
					maxSpeed = 13 * dist/3;
				}
				
				// The angle points from the pointer to the hero, so the negated cosine and sine
				// aim the push from the hero toward the pointer.
				angle = Mathf.Atan2(vec3.y-mp.y, vec3.x-mp.x);
				
				// An axis within 0.3 units of the pointer gets zero speed on that axis.
				if(Mathf.Abs(vec3.x-mp.x) > 0.3f){
					speed.x = -Mathf.Cos(angle)*maxSpeed;
				}else{
					speed.x = 0;
				}
				if(Mathf.Abs(vec3.y-mp.y)> 0.3f){
					speed.y = -Mathf.Sin(angle)*maxSpeed;
				}else{
					speed.y = 0;
				}
				
				HeroScr.instance.addSpeed(speed);
			}
			// Velocity is recorded every cps+1 ticks whether or not a drag is active, always into
			// writer 0.
			cadr = 0;
			GameScr.instance.getHMW (0).addStep1 (HeroScr.instance.getRB().velocity, Time.time - stTime);
		}
	}

	void OnDestroy(){
	}
}
