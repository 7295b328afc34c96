/*
 * In hard mode, moves and rescales this object in X and Y while keeping its Z values.
 */
using UnityEngine;

public class NewPLaceScr : HardScr {

	public Vector2 newPlace;
	public Vector2 newScale;

	public override void DoHard (){
		transform.position = new Vector3 (newPlace.x, newPlace.y, transform.position.z);
		transform.localScale = new Vector3 (newScale.x, newScale.y, transform.localScale.z);
	}
}
