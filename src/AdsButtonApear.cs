/*
 * Pops a UI element into view by scaling it up from zero to 0.9 at 0.04 per frame, then easing it
 * back down at 0.006 per frame until it rests at 0.8.
 */
using UnityEngine;

public class AdsButtonApear : MonoBehaviour  {
    RectTransform rt;
    Vector3 vec = new Vector3(0, 0, 1);
    float spd1 = 0.04f, spd2 = -0.006f;
    int state;

    void Awake() {
        rt = GetComponent<RectTransform>();
    }
	void Update () {
        if (state == 0) {
            vec.x += spd1;
            vec.y += spd1;
            if (vec.x >= 0.9f) {
                vec.x = 0.9f;
                vec.y = 0.9f;
                state = 1;
            }
            rt.localScale = vec;
        }
        // This is a separate check rather than an else, so on the frame that clamps to 0.9 this
        // branch also runs and the frame ends at 0.894.
        if (state == 1) {
            vec.x += spd2;
            vec.y += spd2;
            if (vec.x <= 0.8f) {
                vec.x = 0.8f;
                vec.y = 0.8f;
                state = 2;
            }
            rt.localScale = vec;
        }
    }
}
