/*
 * Counts shakes from the accelerometer and cycles through the states objects. Each axis counts one
 * every time it crosses from below -0.4 to above 0.4 or back. After more than 8 counts, it hides
 * the current state, shows the next one (wrapping to the first) and plays a sound if sound is on.
 */
using UnityEngine;

public class ShakeForDestroy : MonoBehaviour {
	
	public GameObject[] states;
	
	private AudioSource aus;
	
	private Vector3 vec;
	private int counter;
	private int state;
	
	private bool sX=true;
	private bool sY=true;
	private bool sZ=true;
	
	void Awake () {
		aus = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		vec = Input.acceleration;
		
		if (vec.x < -0.4f && sX) {
			sX = false;
			counter++;
		}
		if (vec.y < -0.4f && sY) {
			sY = false;
			counter++;
		}
		if (vec.z < -0.4f && sZ) {
			sZ = false;
			counter++;
		}
		
		
		if (vec.x > 0.4f && !sX) {
			sX = true;
			counter++;
		}
		if (vec.y > 0.4f && !sY) {
			sY = true;
			counter++;
		}
		if (vec.z > 0.4f && !sZ) {
			sZ = true;
			counter++;
		}
		
		// Nine crossings are needed, summed over all three axes. One axis dipping below -0.4 and
		// coming back above 0.4 counts two.
		if (counter > 8) {
			counter = 0;
			states [state].SetActive (false);
			state++;
			if (state >= states.Length) {
				state = 0;
			}
			if (MyConst.isSound) {
				aus.Play ();
			}
			states [state].SetActive (true);
		}
	}
}
