using UnityEngine;

/// <summary>
/// Lowers the global jump power in hard mode.
/// </summary>
public class MiniJumps : HardScr {
	
	public float newPower = 8;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public override void DoHard (){
		MyConst.jumpPower = newPower;
	}

	void OnDestroy(){
		// Restores the normal value, so leaving the scene does not carry the lower jump over.
		MyConst.jumpPower = 10.7f;
	}
}
