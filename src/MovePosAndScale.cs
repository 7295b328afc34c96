/*
 * Adds spdPos to the local position and spdScale to the local scale on every physics step, with no
 * limit. At 50 steps a second, an x speed of 0.01 moves 0.5 units a second.
 */
using UnityEngine;

public class MovePosAndScale : MonoBehaviour {
    private Transform tr;
    public Vector3 spdPos;
    public Vector3 spdScale;
    private Vector3 vec;
    private Vector3 vec2;

	// Use this for initialization
	void Awake () {
        tr = transform;
	}

	void Start () {
		
	}

    void FixedUpdate() {
        vec = tr.localPosition;
        vec += spdPos;
        vec2 = tr.localScale;
        vec2 += spdScale;
        tr.localPosition = vec;
        tr.localScale = vec2;
    }
}
