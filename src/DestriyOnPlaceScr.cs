/*
 * Destroys its object once it moves left of world x -4.
 */
using UnityEngine;

public class DestriyOnPlaceScr : MonoBehaviour {
	private Transform tr;
	void Start () {
		tr = transform;
	}
		
	void Update () {
		if (tr.position.x < -4f) {
			Destroy (gameObject);
		}
	}
}
