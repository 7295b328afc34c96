/*
 * In hard mode, widens the main orthographic camera by 0.1 per frame from width 13 up to new_w,
 * turning that width into a size through the screen's aspect ratio.
 */
using UnityEngine;

public class CamNewSize : HardScr {

	public float new_w = 25;
	private float old_w = 13;
	private float spd = 0.1f;

	bool isWidening;
	
	public override void DoHard (){
		isWidening = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (isWidening) {
			old_w += spd;
			if(old_w > new_w){
				old_w = new_w;
				isWidening = false;
			}
			Camera.main.orthographicSize =  old_w / Screen.width * Screen.height;
		}
	}
}
