using UnityEngine;

public class KillByTime : MonoBehaviour {
	private float LiveTime=5f;
	void Start () {
		// Launch speed 10–39 along the object's z rotation; integer Range excludes 40.
		float s =Random.Range(10,40);
		float sx = 0f;
		Vector3 v = transform.eulerAngles;
		// Multiplying by 0.017453292 converts degrees to radians.
		sx = Mathf.Cos (v.z*0.017453292f )*s;
		float sy = Mathf.Sin (transform.eulerAngles.z*0.017453292f )*s;
		GetComponent<Rigidbody2D>().velocity = new Vector2 (sx,sy);
		// Object lives 5 seconds.
		Invoke("killMe",LiveTime);
		GetComponent<ParticleSystem>().startColor = Random.ColorHSV (0.0f, 1.0f, 0.2f, 0.8f, 0.8f, 1.0f, 1.0f, 1.0f);
	}
	public void killMe(){
		Destroy (gameObject);
	}
	void Update () {
		
	}
}
