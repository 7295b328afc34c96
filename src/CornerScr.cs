using UnityEngine;

/// <summary>
/// Copies the material colour into its own material instance.
/// </summary>
public class CornerScr : MonoBehaviour {
    public Material mat;
	// Use this for initialization
	void Awake () {
        GetComponent<MeshRenderer>().material.color = mat.color;
	}

	// Update is called once per frame
	void Update () {
		
	}
}
