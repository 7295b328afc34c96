/*
 * Wins the level once every collider listed in col is inside this trigger at the same time.
 */
using UnityEngine;

public class WinAreaScr : MonoBehaviour {
    public Collider2D[] col;
    int counter;
    public bool isWin;
    Collider2D mc;

    void Awake() {
        mc = GetComponent<Collider2D>();
    }

	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D other) {
        if (isWin) {
            return;
        }
        for (int i = 0; i < col.Length; i++) {
            if (other == col[i]) {
                // Entries and exits of listed colliders move counter up and down, so with two
                // listed, the second entry without an exit in between wins.
                counter++;
            }
        }
        if (counter >= col.Length) {
            W3GameScr.instance.winGame();
            // After a win, entries are ignored but exits still lower counter.
            isWin = true;
        }
    }
    void OnTriggerExit2D(Collider2D other) {
        for (int i = 0; i < col.Length; i++) {
            if (other == col[i]) {
                counter--;
            }
        }
    }
}
