using UnityEngine;

public class RateMeTryScr : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void clickRateMe(){
		gameUIscr.instance.clkSound ();
		// Both choices store rateMe=1 so the prompt is treated as answered.
		PlayerPrefs.SetInt ("rateMe", 1);
		// Opens the store page for rating; the prompt stays on screen.
		Application.OpenURL("market://details?id=com.example.looper");
	}
	public void clickNot(){
		PlayerPrefs.SetInt ("rateMe", 1);
		gameUIscr.instance.clkSound ();
		Destroy (gameObject);
	}
}
