using UnityEngine;

public class LauncherFerv : MonoBehaviour {
	public float timeMin;
	public float timeMax;
	public GameObject ferv;
	// Use this for initialization
	void Start () {
		// Each spawn schedules the next after a random delay between timeMin and timeMax,
		// repeating until disabled.
		Invoke("createf",Random.Range(timeMin,timeMax));
	}
	public void createf(){
		Instantiate (ferv, transform.position, transform.rotation);
		Invoke("createf",Random.Range(timeMin,timeMax));
	}
	// Update is called once per frame
	void Update () {
		
	}
}
