/*
 * Scrolls a UI element horizontally by speed each physics step. Once it passes max while moving
 * right, or min while moving left, it jumps to the opposite end, so the motion loops.
 */
using UnityEngine;

public class moveOnScreen : MonoBehaviour
{
    public float speed;
    public float min;
    public float max;
    Vector3 vec;
    RectTransform rt;
    // Use this for initialization
    void Start()
    {
        rt = GetComponent<RectTransform>();
        vec = rt.localPosition;
    }

    private void FixedUpdate()
    {
        vec.x += speed;
        if (speed > 0)
        {
            if (rt.localPosition.x > max)
            {
                vec.x = min;
            }
        }
        else
        {
            if(rt.localPosition.x < min)
            {
                vec.x = max;
            }
        }
        rt.localPosition = vec;
    }
}
