using UnityEngine;

/// <summary>
/// Holds a start position so the body can be sent back with its velocity cleared.
/// </summary>
public class ttStuffScr : MonoBehaviour {

	private Transform tr;
	private Vector3 vec;
	private Vector3 startVec;
	private Rigidbody2D rb;

	void Awake(){
		tr = transform;
		startVec = tr.position;
		rb = GetComponent<Rigidbody2D> ();
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void savePos(){
	}

	public void goTravel(){
		tr.position = startVec;
		rb.velocity = Vector2.zero;
	}
}
