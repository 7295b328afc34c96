/*
 * Switches between two child objects. doThis shows the second child and hides the first, undoThis
 * does the reverse, and revert swaps which child each call shows.
 */
using UnityEngine;

public class PlatformScr : DoSmthOnScr {

	private GameObject go;
	private GameObject go2;

	public bool revert;

	// Use this for initialization
	void Start () {
		// The object needs at least two children, and both calls depend on Start having cached
		// them.
		go = transform.GetChild (0).gameObject;
		go2 = transform.GetChild (1).gameObject;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public override void doThis (){
		if (revert == true) {
			go.SetActive(true);
			go2.SetActive(false);
		} else {
			go.SetActive(false);
			go2.SetActive(true);
		}
	}
	public override void undoThis (){
		if (revert == true) {
			go.SetActive(false);
			go2.SetActive(true);
		} else {
			go.SetActive(true);
			go2.SetActive(false);
		}
	}
}
