using UnityEngine;

/// <summary>
/// Hard mode hides one list of objects and then shows the other, so an object in both ends up
/// shown.
/// </summary>
public class SwitcherInHardScr : HardScr {

	public GameObject[] toDisable;
	public GameObject[] toEnable;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public override void DoHard (){
		foreach (GameObject go in toDisable) {
			go.SetActive (false);
		}
		foreach (GameObject go in toEnable) {
			go.SetActive (true);
		}
	}
}
