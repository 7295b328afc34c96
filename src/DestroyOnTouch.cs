using UnityEngine;

public class DestroyOnTouch : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Destroyed as soon as the pointer enters its collider.
	/// </summary>
	void OnMouseEnter() {
		Destroy (gameObject);

	}
}
