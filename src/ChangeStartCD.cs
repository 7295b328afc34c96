using UnityEngine;

/// <summary>
/// Holds a start cooldown value for other code to read; it does nothing itself.
/// </summary>
public class ChangeStartCD : MonoBehaviour {

	public float newTime = 3;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
