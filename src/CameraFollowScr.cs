using UnityEngine;

/// <summary>
/// On the camera: follows the hero, shifted, each axis kept within its range.
/// </summary>
public class CameraFollowScr : MonoBehaviour {
    public Vector2 shift;
    public Vector2 minMaxX;
    public Vector2 minMaxY;

    void Update() {
        if (HeroScr.instance == null) {
            return;
        }
        Vector3 pos = transform.position;
        pos.x = Mathf.Clamp(HeroScr.instance.getX() + shift.x, minMaxX.x, minMaxX.y);
        pos.y = Mathf.Clamp(HeroScr.instance.getY() + shift.y, minMaxY.x, minMaxY.y);
        transform.position = pos;
    }
}
