/*
 * In hard mode, moves this object to hardPlace in local X and Y and keeps its local Z.
 */
using UnityEngine;

public class MoveThisInHard : HardScr {

	private Vector3 vec;
	public Vector2 hardPlace;

	public override void DoHard (){
		vec = transform.localPosition;

		vec.x = hardPlace.x;
		vec.y = hardPlace.y;

		transform.localPosition = vec;
	}

}
