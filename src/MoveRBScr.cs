/*
 * Moves a rigidbody from button calls. The d methods start moving left or right or start a jump,
 * and the u methods stop horizontal motion.
 */
using UnityEngine;

public class MoveRBScr : MonoBehaviour {

	private Transform tr;
	public Transform child;
	private Rigidbody2D rb;

	private float myYspeed;
	private float mySpeed;
	private float spd = 9;
	private float hump = 15;
	private Vector2 vec = Vector2.zero;

	void Awake () {
		child.parent = transform;
		rb = GetComponent<Rigidbody2D> ();
	}

	// Update is called once per frame
	void Update () {
		
		// The chosen horizontal speed is applied again every frame, while vertical velocity is
		// left to physics.
		myYspeed = rb.velocity.y;
		rb.velocity = new Vector2 (mySpeed, myYspeed);
		
	}

	public void dLeft(){
		// Pressing left or right also resumes the game if time was paused at scale 0.
		if (Time.timeScale == 0) {
			Time.timeScale = 1;
		}
		mySpeed = -spd;
		rb.velocity = new Vector2 (mySpeed, rb.velocity.y);
	}
	public void dRight(){
		if (Time.timeScale == 0) {
			Time.timeScale = 1;
		}
		mySpeed = spd;
		rb.velocity = new Vector2 (mySpeed, rb.velocity.y);
	}
	public void dUp(){
		rb.velocity = new Vector2 (rb.velocity.x, hump);
	}
	
	public void uLeft(){
		mySpeed = 0;
		rb.velocity = new Vector2 (mySpeed, rb.velocity.y);
	}
	public void uRight(){
		mySpeed = 0;
		rb.velocity = new Vector2 (mySpeed, rb.velocity.y);
	}
}
