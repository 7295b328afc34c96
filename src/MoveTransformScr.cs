/*
 * Moves the object by speed each physics tick and bounces it inside the minMaxX and minMaxY
 * ranges. At a limit it clamps the position and turns that axis's speed back inward. An axis with
 * zero speed is not clamped.
 */
using UnityEngine;

public class MoveTransformScr : MonoBehaviour {

	public Vector2 speed;
	public Vector2 minMaxX;
	public Vector2 minMaxY;
	private Vector3 vec;
	private Transform tr;

	void Awake(){
		tr = transform;
		vec = tr.position;
	}

	void FixedUpdate () {
		if (speed.x != 0) {
			vec.x = vec.x + speed.x;

			if (vec.x < minMaxX.x) {
				vec.x = minMaxX.x;
				speed.x = onlyMax(speed.x);
			}

			if (vec.x > minMaxX.y) {
				vec.x = minMaxX.y;
				speed.x = onlyMin(speed.x);
			}

		}
		if (speed.y != 0) {
			vec.y = vec.y + speed.y;

			
		
			if (vec.y < minMaxY.x) {
				vec.y = minMaxY.x;
				speed.y = onlyMax(speed.y);
			}
			
			if (vec.y > minMaxY.y) {
				vec.y = minMaxY.y;
				speed.y = onlyMin(speed.y);
			}
			
		}

		tr.position = vec;
	}

	/// <summary>
	/// onlyMin forces a value negative and onlyMax forces it positive, so a speed of 0.2 becomes
	/// -0.2 at the upper limit.
	/// </summary>
	float onlyMin(float xx){
		if (xx < 0) {
			return xx;
		} else {
			return xx*-1;
		}
	}

	float onlyMax(float xx){
		if (xx > 0) {
			return xx;
		} else {
			return xx*-1;
		}
	}

}
