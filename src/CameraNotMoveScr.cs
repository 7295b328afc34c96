/*
 * In hard mode, replaces the main camera follower's X and Y limits with vecX and vecY.
 */
using UnityEngine;

public class CameraNotMoveScr : HardScr {

	public Vector2 vecX;
	public Vector2 vecY;

	public override void DoHard (){
		Camera.main.GetComponent<CameraFollowScr> ().minMaxX = vecX;
		Camera.main.GetComponent<CameraFollowScr> ().minMaxY = vecY;
	
	}
}
