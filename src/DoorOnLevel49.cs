/*
 * Slides a door between two limits: doThis makes FixedUpdate shrink its y scale while raising it,
 * and undoThis grows it back while lowering it.
 */
using UnityEngine;

public class DoorOnLevel49 : DoSmthOnScr {

	private Transform tr;
	private int state;
	private Vector3 vec;
	private Vector3 vec2;
	private float spd = 0.08f;
	private float y1=5.6f;
	private float y2=4.1f;
	// Use this for initialization
	void Start () {
		tr = transform;
		vec=tr.localScale;
		vec2 = tr.position;
	}
	
	void FixedUpdate(){
		if (state == 1) {
			vec.y -= spd;
			vec2.y += spd;
			// Passing either limit ends the motion and snaps both values to the open end, scale y
			// 0 and position y 5.6.
			if (vec.y < 0f || vec2.y > y1 ) {
				state = 0;
				vec.y = 0f;
				vec2.y = y1;
			}
			tr.position=vec2;
				tr.localScale = vec;
		}
		if (state == 2) {
			vec.y += spd;
			vec2.y -= spd;
			// The closed end is scale y 1.47 at position y 4.1.
			if (vec.y > 1.47f || vec2.y < y2) {
				state = 0;
				vec.y = 1.47f;
				vec2.y = y2;
			}
			tr.position=vec2;
				tr.localScale = vec;
		}
	}
	public override void doThis(){
		state = 1;
	}
	public override void undoThis(){
		state = 2;
	}
}
