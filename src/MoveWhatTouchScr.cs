/*
 * Lets the mouse drag any 2D collider it presses. On press it raycasts at the pointer and stores
 * the hit transform together with the offset between pointer and object. While the button is held
 * it moves the object so that offset stays fixed, and release drops the grip.
 */
using UnityEngine;

public class MoveWhatTouchScr : MonoBehaviour
{
    Vector3 pos2;
    float dx;
    float dy;
    RaycastHit2D hitInfo;
    Transform tr;
    // Use this for initialization
    void Start()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
        Vector2 touchPos = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y));

        if (Input.GetMouseButtonDown(0))
        {
            hitInfo = Physics2D.Raycast(touchPos, Vector2.zero);
            if (hitInfo)
            {
                pos2 = hitInfo.transform.position;
                // Keeping the grab offset stops the object's centre from snapping to the pointer.
                dx = touchPos.x - pos2.x;
                dy = touchPos.y - pos2.y;
                tr = hitInfo.transform;
            }
        }

        if ((Input.GetMouseButton(0)) && (tr != null))
        {
            // z stays as read at press time.
            pos2.x = touchPos.x - dx;
            pos2.y = touchPos.y - dy;
            tr.position = pos2;
        }

        if (Input.GetMouseButtonUp(0))
        {
            tr = null;
        }
    }
}
