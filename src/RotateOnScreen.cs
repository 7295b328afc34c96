/*
 * Swings a UI element back and forth around z by speed each physics step, reversing once its angle
 * passes max or min.
 */
using UnityEngine;

public class RotateOnScreen : MonoBehaviour {

    public float speed;
    public float min;
    public float max;
    Vector3 vec;
    RectTransform rt;
    // Use this for initialization
    void Start () {
        rt = GetComponent<RectTransform>();
        vec = rt.localRotation.eulerAngles;
    }
	
	void FixedUpdate () {

        vec.z += speed;
        if(speed > 0)
        {
            // The angle read back lies in 0 to 360 and is the one applied on the last step, so
            // each turn overshoots the limit by one step.
            if (rt.localRotation.eulerAngles.z > max)
            {
                speed = -speed;
            }
        }
        if (speed < 0)
        {
            if (rt.localRotation.eulerAngles.z < min)
            {
                speed = -speed;
            }
        }
        rt.localRotation = Quaternion.Euler(vec);
    }
}
