/*
 * Spins this object around Z while a left or right control is held. downL and downR pick the
 * direction, the up methods stop it, and each physics tick adds 0.5 degrees.
 */
using UnityEngine;

public class RotateWorldScr : MonoBehaviour {
	
	private Transform tr;

	private Vector3 vec = new Vector3 (0, 0, 0);
	private float spd = 0.5f;

	private int state;

	private float ang;

	void Awake(){
		tr = transform;
	}
	void Start(){
		// In hard mode, Start also sets the time scale to 1.
		if (MyConst.isHard) {
			Time.timeScale = 1;
		}
	}

	void FixedUpdate () {

		if (state == 0) {
			return;
		}

		if (state == 1) {
			vec.z += spd;
		}
		if (state == 2) {
			vec.z += -spd;
		}

		tr.eulerAngles = vec;
	}

	public void downL(){
		state = 1;
	}

	public void downR(){
		state = 2;
	}

	public void upL(){
		state = 0;
	}

	public void upR(){
		state = 0;
	}
	
}
