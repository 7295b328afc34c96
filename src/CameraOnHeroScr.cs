/*
 * In hard mode, resizes the camera this script sits on to newSize, moves its follower's offset one
 * unit down and sets new X and Y limits.
 */
using UnityEngine;

public class CameraOnHeroScr : HardScr {

	public float newSize;

	public Vector2 vecX = new Vector2(-8, 8);
	public Vector2 vecY = new Vector2(0, 7);

	private Transform tr;
	private CameraFollowScr cfs;

	public override void DoHard (){
		tr = transform;
		cfs = GetComponent<CameraFollowScr> ();
		GetComponent<CameraScr> ().needWidth = newSize;
		GetComponent<CameraScr> ().setSize (newSize);
		cfs.shift = new Vector2 (0,-1);
		cfs.minMaxX = vecX;
		cfs.minMaxY = vecY;
	}
}
