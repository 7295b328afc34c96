/*
 * Once the hero's X leaves the band from -13.3 to 13.3, widens the main camera from width 13
 * toward 19.5 at 0.15 per frame. After that, isWide stops it for good.
 */
using UnityEngine;

public class MoveCamIfSmthScr : MonoBehaviour {

	private float new_w = 19.5f;
	private float old_w = 13;
	private float spd = 0.15f;

	bool isWidening;
	bool isWide;

	void Awake(){
	}

	// Update is called once per frame
	void Update () {
		if (isWide) {
			return;
		}

		if (HeroScr.instance == null) {
			return;
		}

		if (isWidening == false) {
			if(HeroScr.instance.getX() < -13.3f || HeroScr.instance.getX()>13.3f){
				isWidening = true;
			}
		}
		if (isWidening) {
			old_w += spd;
			if(old_w > new_w){
				old_w = new_w;
				isWide = true;
			}
			Camera.main.orthographicSize =  old_w / Screen.width * Screen.height;
		}
	}
}
