/*
 * A pickup whose child 0 pulses in scale between 0.85 and 1.05. When a Player-tagged object whose
 * UnitScr state is not 1 touches it, it plays a sound and calls SetShine with its blocks.
 */
using UnityEngine;

public class GemScr : MonoBehaviour {
    public int type;
    private Transform trCh;
    private Vector3 vec;
    private float speed = 0.003f;
    private float per = 1f;
    private float max = 1.05f;
    private float min = 0.85f;
    private AudioSource aus;
    public Collider2D[] blocks;

	// Use this for initialization
	void Awake () {
        trCh = transform.GetChild(0);
        aus = GetComponent<AudioSource>();
	}

	void Start () {
	}

    void Update() {
        // The step reverses at each bound. At 0.003 per frame, a swing from 1.05 down to 0.85
        // takes about 67 frames.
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

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Player") {
            if (other.GetComponent<UnitScr>().state != 1) {
                if (MyConst.isSound) {
                    aus.Play();
                }
                other.GetComponent<UnitScr>().SetShine(true, blocks, true);
            }
        }
    }
}
