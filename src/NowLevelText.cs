using UnityEngine;

public class NowLevelText : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Shows the current level; hard mode tints the number reddish.
		GetComponent<TextMesh>().text=MyConst.nowLevel.ToString();
		if (MyConst.isHard) {
			GetComponent<TextMesh>().color =new Color(0.8235294f, 0.74509805f, 0.74509805f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
