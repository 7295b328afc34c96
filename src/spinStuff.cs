/*
 * Rocks the object's world z rotation between min and max by speed each physics step, reversing
 * speed instead of rotating on any step that finds the angle outside the range.
 */
using UnityEngine;

public class spinStuff : MonoBehaviour
{
    public float min;
    public float max;
    public float speed;
    Vector3 vec;
    Transform tr;
    // Use this for initialization
    void Start()
    {
        tr = transform;
    }
    private void FixedUpdate()
    {
        if (speed < 0)
        {
            // eulerAngles.z is read in the range 0 to 360, so min and max must lie in that range.
            if (tr.rotation.eulerAngles.z > min)
            {
                tr.rotation = Quaternion.Euler(0,0, tr.rotation.eulerAngles.z+ speed);
            }
            else
            {
                speed = -speed;
            }
        }
        else
        {
            if (tr.rotation.eulerAngles.z < max)
            {
                tr.rotation = Quaternion.Euler(0, 0, tr.rotation.eulerAngles.z + speed);
            }
            else
            {
                speed = -speed;
            }
        }
    }
}
