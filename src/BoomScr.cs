/*
 * Animates a burst of eight child objects. Awake caches each child and its starting local
 * position. OnEnable resets them and schedules the object to switch itself off after tim seconds.
 * While state is 1, FixedUpdate moves every child outward along its own z rotation.
 */
using UnityEngine;

public class BoomScr : MonoBehaviour {
    private int state;
    private Vector3 vec;
    private Transform[] trs = new Transform[8];
    private Vector3[] starts = new Vector3[8];
    private float spd = 0.018f;
    private float tim = 0.4f;

    private void Awake() {
        for(int i = 0; i < 8; i++) {
            trs[i] = transform.GetChild(i);
            starts[i] = trs[i].localPosition;
        }
    }
    // Use this for initialization
    void Start () {
		
	}

    void OnEnable() {
        state = 1;
        // Each burst starts again from the children's first places.
        for(int i = 0; i < 8; i++) {
            trs[i].localPosition = starts[i];
        }
        Invoke("disabl", tim);
    }

	void FixedUpdate () {
		if(state == 1) {
            for(int i = 0; i < 8; i++) {
                vec = trs[i].localPosition;
                // Each child moves by spd along the direction it faces. At z = 90 degrees, cos is
                // 0 and sin is 1, so x stays the same and y rises by 0.018 each physics step.
                vec.x += spd * Mathf.Cos(trs[i].localEulerAngles.z * Mathf.Deg2Rad);
                vec.y += spd * Mathf.Sin(trs[i].localEulerAngles.z * Mathf.Deg2Rad);
                trs[i].localPosition = vec;
            }
        }
	}

    void disabl() {
        gameObject.SetActive(false);
    }
}
