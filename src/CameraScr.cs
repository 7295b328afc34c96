using UnityEngine;

/// <summary>
/// On the camera: fits the view to a width in world units.
/// </summary>
public class CameraScr : MonoBehaviour {
    public float needWidth;

    void Awake() {
        setSize(needWidth);
    }

    public void setSize(float new_width) {
        GetComponent<Camera>().orthographicSize = new_width / Screen.width * Screen.height;
    }
}
