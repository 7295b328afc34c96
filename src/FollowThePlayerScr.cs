/*
 * Copies the target's X, Y or both into this object's position each frame. Once the target is
 * gone, it fades every sprite by 0.02 alpha per frame and then stops at state 2.
 */
using UnityEngine;

public class FollowThePlayerScr : MonoBehaviour {
	
	private Transform tr;
	public Transform target;
	public bool toX;
	public bool toY;
	private Vector3 vec;

	public SpriteRenderer[] srs;
	private Color clr;

	private int state;

	private float alp = 1;

	void Awake(){
		tr = transform;
		vec = tr.position;
		// Every sprite later gets this first sprite's color with only alpha changed, so srs needs
		// at least one element.
		clr = srs [0].color;
	}

	// Update is called once per frame
	void Update () {
		if (state == 2) {
			return;
		}
		if (state == 1) {
			alp -= 0.02f;
			if (alp < 0) {
				alp = 0;
				state = 2;
			}
			clr.a = alp;
			foreach(SpriteRenderer sr in srs){
				sr.color = clr;
			}
		}
		if (target == null) {
			state = 1;
			return;
		}
		if (toX) {
			vec.x = target.position.x;
		}
		if (toY) {
			vec.y = target.position.y;
		}

		tr.position = vec;
	}
}
