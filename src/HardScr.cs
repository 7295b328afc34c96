using UnityEngine;

/// <summary>
/// Base for hard mode tweaks: DoHard runs once in Awake and only in hard mode.
/// </summary>
public class HardScr : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		if (MyConst.isHard) {
			DoHard();
		}
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public virtual void DoHard (){
	}
}
