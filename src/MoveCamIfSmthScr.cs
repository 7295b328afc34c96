using UnityEngine;

/// <summary>
/// Once the hero goes past 13.3 units either way, widens the view from 13 to 19.5 once and never
/// shrinks it.
/// </summary>
public class MoveCamIfSmthScr : MonoBehaviour {

	private float new_w = 19.5f;
	private float old_w = 13;
	private float spd = 0.15f;

	bool flag;
	bool flag2;

	void Awake(){
	}

	// Update is called once per frame
	void Update () {
		if (flag2) {
			return;
		}

		if (HeroScr.instance == null) {
			return;
		}

		if (flag == false) {
			if(HeroScr.instance.getX() < -13.3f || HeroScr.instance.getX()>13.3f){
				flag = true;
			}
		}
		if (flag) {
			old_w += spd;
			if(old_w > new_w){
				old_w = new_w;
				flag2 = true;
			}
			// Width to half height by screen aspect, as in CamNewSize.
			Camera.main.orthographicSize =  old_w / Screen.width * Screen.height;
		}
	}
}
