using UnityEngine;

public class TrainScr : MonoBehaviour {
	public GameObject go;
	public float tm1=4.2f;
	// Use this for initialization
	void Awake () {
		// Schedules part1 after tm1 seconds, 4.2 by default.
		Invoke ("part1",tm1);
	}
	
	private void part1(){
	}

	// Update is called once per frame
	void Update () {
	}
}
