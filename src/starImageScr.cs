using UnityEngine;

public class starImageScr : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Star colour follows difficulty: red for hard, yellow otherwise.
		if (MyConst.isHard) {
			GetComponent<UnityEngine.UI.Image> ().color = MyConst.redStar;
		} else {
			GetComponent<UnityEngine.UI.Image> ().color = MyConst.yelowStar;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
