/*
 * Launches its object along its z rotation at a random speed, tints its particles a random color,
 * and destroys it after five seconds.
 */
using UnityEngine;

public class KillByTime : MonoBehaviour {
	private float LiveTime=5f;
	void Start () {
		// Random.Range with int arguments returns 10 to 39, with the upper bound excluded.
		float s =Random.Range(10,40);
		float sx = Mathf.Cos (transform.eulerAngles.z*Mathf.Deg2Rad )*s;
		float sy = Mathf.Sin (transform.eulerAngles.z*Mathf.Deg2Rad )*s;
		GetComponent<Rigidbody2D>().velocity = new Vector2 (sx,sy);
		Invoke("killMe",LiveTime);
		GetComponent<ParticleSystem>().startColor = Random.ColorHSV (0.0f, 1.0f, 0.2f, 0.8f, 0.8f, 1.0f, 1.0f, 1.0f);
	}
	public void killMe(){
		Destroy (gameObject);
	}
	void Update () {
		
	}
}
