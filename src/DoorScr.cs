/*
 * Slides a door between its start position and a point offset by delta along x or y. doThis sends
 * it forward and undoThis sends it back. Update moves it by speed each frame until it arrives,
 * then stops.
 */
using UnityEngine;

public class DoorScr : DoSmthOnScr {
    public bool isX;
    public float delta;
    public float delay;
    private int state;
    public float speed = 0.05f;
    private Transform tr;
    private Vector3 vec;
    private Vector3 vec2;

	// Use this for initialization
	void Start () {
        // Both endpoints are fixed here. With isX false and delta 2, a door at (0, 0) travels
        // between (0, 0) and (0, 2).
        tr = transform;
        vec = tr.position;
        vec2 = vec;
        if (isX) {
            vec2.x += delta;
        } else {
            vec2.y += delta;
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (state != 0) {//0 - stop, 1 - forvard, 2 - back
            if(state == 1) {
                tr.position = Vector3.MoveTowards(tr.position, vec2, speed);
                if(tr.position == vec2) {
                    state = 0;
                }
            }
            if (state == 2) {
                tr.position = Vector3.MoveTowards(tr.position, vec, speed);
                if (tr.position == vec) {
                    state = 0;
                }
            }
        }
	}

    public override void doThis() {
        state = 1;
    }

    public override void undoThis() {
        state = 2;
    }
}
