using UnityEngine;
using UnityEngine.UI;

public class starImageScr : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Star colour follows difficulty: red for hard, yellow otherwise.
		if (MyConst.isHard) {
			GetComponent<Image> ().color = MyConst.redStar;
		} else {
			GetComponent<Image> ().color = MyConst.yelowStar;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
