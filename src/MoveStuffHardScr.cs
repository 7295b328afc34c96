/*
 * In hard mode, rotates target around Z by angleSpeed degrees on every physics tick.
 */
using UnityEngine;

public class MoveStuffHardScr : HardScr {

	public Transform target;
	public float angleSpeed = 1;

	private bool goHard;

	Vector3 vec = Vector3.zero;

	public override void DoHard (){
		vec.z = angleSpeed;
		goHard = true;
	}

	void FixedUpdate(){
		if (goHard) {
			target.eulerAngles += vec;
		}
	}

}
