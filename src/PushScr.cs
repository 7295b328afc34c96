/*
 * Slingshot control. Pressing the mouse marks a start point, and dragging aims and stretches an
 * arrow drawn at the hero. Releasing pushes the hero along the drag direction with a strength set
 * by the drag length, then logs the resulting velocity and elapsed time in the hero's writer.
 */
using UnityEngine;

public class PushScr : MonoBehaviour {

	public GameObject arrow;
	private Vector3 angle = Vector3.zero;
	private Vector3 scale = new Vector3(1, 1, 1);
	
	private Transform tr;
	private Vector3 vec;
	private Vector3 startP;
	
	private bool isMouse;
	private Vector2 size = new Vector2(1, 0.5f);
	
	private SpriteRenderer sr;
	private float dist;

	private Vector2 speed = Vector2.zero;
	private float stTime;

	public float maxPushSpeed = 14;

	void Awake(){
		tr = arrow.transform;
		sr = arrow.GetComponent<SpriteRenderer> ();
		GameScr.instance.mode = 1;
		stTime = Time.time;
	}
	
	void Update () {
		
		if (HeroScr.instance == null) {
			return;
		}
		
		if(HeroScr.instance.getState () == 2){
			return;
		}
		
		vec = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		vec.z = -3;
		
		if(Input.GetMouseButtonDown(0)){
			arrow.SetActive(true);
			startP = vec;
			isMouse = true;
		}
		if(Input.GetMouseButtonUp(0)){
			if(Time.timeScale == 0){
				Time.timeScale = 1;
			}
			arrow.SetActive(false);
			
			isMouse = false;
			// A drag shorter than 0.69 world units leaves dist at 0, so the release gives no push.
			if(dist != 0){
				
				// With dist at its cap of 2, X reaches at most 14 × 1 × 1.3 = 18.2 and Y reaches
				// 14 × 1 × 2 = 28, so vertical pushes are stronger.
				speed.x = Mathf.Cos(angle.z * Mathf.Deg2Rad) * maxPushSpeed * (dist/2)*1.3f;
				speed.y = Mathf.Sin(angle.z * Mathf.Deg2Rad) * maxPushSpeed * (dist/2)*2;
				
				HeroScr.instance.addSpeed(speed);
				GameScr.instance.getHMW(HeroScr.instance.id).addStep1 (HeroScr.instance.getRB().velocity, Time.time - stTime);
				
			}
			
		}
		
		if(isMouse){
			
			angle.z = Mathf.Atan2(-startP.y+vec.y, -startP.x + vec.x)*Mathf.Rad2Deg;
			tr.eulerAngles = angle;
			
			// Drag length is divided by 3, capped at 2 and cut to 0 below 0.23. The result also
			// sets the arrow sprite's width.
			dist = MyConst.dist(startP, vec)/3;
			
			if(dist > 2){
				dist = 2;
			}
			if(dist < 0.23f){
				dist = 0;
			}
			
			size.x = dist;
			sr.size = size;
			
			// The arrow is drawn at the hero's position, not at the press point.
			vec.x = HeroScr.instance.getX();
			vec.y = HeroScr.instance.getY();
			tr.position = vec;
		}
	}
}
