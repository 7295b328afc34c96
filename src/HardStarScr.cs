using UnityEngine;

/// <summary>
/// Exists only in hard mode; touching the player marks the red star and removes it.
/// </summary>
public class HardStarScr : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		if (MyConst.isHard == false) {
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Player") {
			gameUIscr.instance.fss.setRedStar();
			gameUIscr.instance.isStar = true;
			Destroy(gameObject);
		}
	}
}
