using UnityEngine;

public class LaserDoorScr : MonoBehaviour {
    public int type;
	// Use this for initialization
	void Start () {
        // Layer 4 is forced at run time, which overrides the layer set in the editor.
        gameObject.layer = 4;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
