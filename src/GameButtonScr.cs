/*
 * A pressure button that checks each frame whether its collider touches layerMask. When it starts
 * touching, child 1 drops by 0.1, the sound plays and doThis is called on each target in dson.
 * When it stops touching, the position is restored and undoThis is called. revert swaps which call
 * goes with pressing and which with releasing.
 */
using UnityEngine;

public class GameButtonScr : MonoBehaviour {
    private GameObject go1;
    private GameObject go2;
    private BoxCollider2D bc;
    public LayerMask layerMask;
    public DoSmthOnScr[] dson;
    private Transform tr;
    private Vector3 v1;
    private Vector3 v2;
    private bool isPressed;
    private AudioSource aus;
    public bool revert;
	// Use this for initialization
	void Awake () {
        go1 = transform.GetChild(0).gameObject;
        go2 = transform.GetChild(1).gameObject;
        tr = go2.transform;
        bc = GetComponent<BoxCollider2D>();
        v1 = tr.localPosition;
        v2 = tr.localPosition;
        v2.y -= 0.1f;
        // Anything already on the button at load counts as a press without triggering the targets.
        // A later release will still call undoThis, or doThis when revert is set.
        if(bc.IsTouchingLayers(layerMask) == true) {
            isPressed = true;
        }
        aus = GetComponent<AudioSource>();
    }

	void Start () {
		
	}

    private void Update() {
        if (isPressed == false) {
            if(bc.IsTouchingLayers(layerMask) == true) {
                tr.localPosition = v2;
                isPressed = true;
                if (MyConst.isSound) {
                    aus.Play();
                }
                if (dson != null) {
                    if (revert == false) {
                        foreach (DoSmthOnScr d in dson) {
                            d.doThis();
                        }
                    }else {
                        foreach (DoSmthOnScr d in dson) {
                            d.undoThis();
                        }
                    }
                }
            }
        } else {
            if(bc.IsTouchingLayers(layerMask) == false) {
                tr.localPosition = v1;
                isPressed = false;
                if (dson != null) {
                    if (revert == false) {
                        foreach (DoSmthOnScr d in dson) {
                            d.undoThis();
                        }
                    } else {
                        foreach (DoSmthOnScr d in dson) {
                            d.doThis();
                        }
                    }
                }
            }
        }
    }
}
