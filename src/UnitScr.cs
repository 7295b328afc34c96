using UnityEngine;

/// <summary>
/// A unit's gem shine: while it shines the unit passes its blocks.
/// </summary>
public class UnitScr : MonoBehaviour {
    [HideInInspector]
    public int state;
    Collider2D[] blocks = new Collider2D[0];

    public void SetShine(bool on, Collider2D[] new_blocks, bool pass) {
        state = on ? 1 : 0;
        blocks = new_blocks;
        transform.Find("shine").gameObject.SetActive(on);
        foreach (Collider2D block in blocks) {
            Physics2D.IgnoreCollision(GetComponent<Collider2D>(), block, pass);
        }
    }

    public void SetShine(bool on) {
        SetShine(on, blocks, on);
    }
}
