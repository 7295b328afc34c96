/*
 * Pulses this object's x and y scale between min and max. per changes by speed each frame, and the
 * direction reverses at either bound.
 */
using UnityEngine;

public class moveLocalScale : MonoBehaviour {
    private Transform trCh;
    private Vector3 vec;
    public float speed = 0.003f;
    public float per = 1f;
    public float max = 1.05f;
    public float min = 0.85f;

	// Use this for initialization
	void Awake () {
        trCh = transform;
	}

	void Start () {
	}

    void Update() {
        // With the defaults, per rises from 1 and reaches 1.05 after about 17 frames, then starts
        // falling.
        per += speed;
        if (per > max) {
            speed = -speed;
            per = max;
        }
        if (per < min) {
            speed = -speed;
            per = min;
        }
        vec.x = per;
        vec.y = per;
        trCh.localScale = vec;
    }
}
