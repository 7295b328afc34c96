/*
 * A bounce pad. A Player-tagged object entering it has its vertical velocity replaced by speedY
 * and keeps its horizontal velocity.
 */
using UnityEngine;

public class JumperScr : MonoBehaviour {
    public float speedY;
    private AudioSource aus;

    private void Awake() {
        aus = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Player") {
            if (MyConst.isSound) {
                aus.Play();
            }
            other.GetComponent<Rigidbody2D>().velocity = new Vector2(other.GetComponent<Rigidbody2D>().velocity.x, speedY);
        }
    }
}
