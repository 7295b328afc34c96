using UnityEngine;

/// <summary>
/// Gives the unit its gem effect right from the start of the level.
/// </summary>
public class GemFromStartScr : MonoBehaviour {
    public Collider2D[] blocks;
    // Use this for initialization
    void Start () {
        GetComponent<UnitScr>().SetShine(true, blocks, true);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
