/*
 * Moves any overlapping collider to newPlace, but skips colliders named GroundCheck.
 */
using UnityEngine;

public class TeleportScr : MonoBehaviour {
	public Vector3 newPlace;
	void OnTriggerStay2D(Collider2D other){
		if (other.name == "GroundCheck") {
			return;
		}
		other.transform.position = newPlace;
	}
}
