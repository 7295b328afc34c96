/*
 * Turns the second child into a hold-to-press button: pressing the mouse near it pushes it down,
 * plays a sound and calls doThis on each linked DoSmthOnScr, and releasing moves it back and calls
 * undoThis; revert swaps the two calls.
 */
using UnityEngine;

public class ButtonLevel49 : MonoBehaviour {
	private GameObject go1;
	private GameObject go2;
	private BoxCollider2D bc;
	public DoSmthOnScr[] dson;
	private Transform tr;
	private Vector3 v1;
	private Vector3 v2;

	private bool isPressed;

	private AudioSource aus;
	public bool revert;

	void Awake(){
		go1 = transform.GetChild (0).gameObject;
		go2 = transform.GetChild (1).gameObject;
		tr = go2.transform;
		bc = GetComponent<BoxCollider2D> ();
		v1 = tr.localPosition;
		v2 = tr.localPosition;
		// The pressed position is 0.1 units below rest, so a rest y of 1.0 becomes 0.9.
		v2.y-=0.1f;
		aus=GetComponent<AudioSource>();
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame

	private Vector3 mp;
	bool pres;
	void Update () {
		mp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		if (Input.GetMouseButtonDown (0)) {
			if (MyConst.dist(tr.position, mp) < 2f) {
					pres = true;
			}
		}
		if (Input.GetMouseButtonUp (0)) {
			pres = false;
		}
		// isPressed holds the state already applied, so the linked actions fire once per press and
		// once per release rather than every frame.
		if (!isPressed) {
			if (pres) {
				tr.localPosition = v2;
				isPressed = true;
				aus.Play ();
				if (dson != null) {
					if (!revert) {
						foreach (DoSmthOnScr i in dson) {
							i.doThis ();
						}
					} else {
						foreach (DoSmthOnScr i in dson) {
							i.undoThis ();
						}
					}
				}
			}
		} else {
			if (!pres) {
				tr.localPosition = v1;
				isPressed = false;
				if (dson != null) {
					if (revert) {
						foreach (DoSmthOnScr i in dson) {
							i.doThis ();
						}
					} else {
						foreach (DoSmthOnScr i in dson) {
							i.undoThis ();
						}
					}
				}
			}
		}
	}
}
