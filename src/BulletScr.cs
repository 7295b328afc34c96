/*
 * A projectile that flies at a fixed velocity and kills any player character, or the owner of any
 * ground check, that it touches. When GameScr.instance exists, touching "hero" ends the game and
 * touching a copy destroys that copy through HeroCopyScr. Otherwise the W2HeroMainScr route is
 * used. Touching anything not named "star" calls killMe, which hides the bullet, shows child 1 and
 * destroys the object 0.4 seconds later.
 */
using UnityEngine;

public class BulletScr : MonoBehaviour {
    public float direction;
    public float speed = 8;
    private Rigidbody2D rb;
    private Animation anim;

    private GameObject boom;
    
    private AudioSource aus;

    private void Awake() {
        aus = GetComponent<AudioSource>();
        rb = GetComponent<Rigidbody2D>();
        boom = transform.GetChild(1).gameObject;
        setSpeed(direction);
    }

    void Start() {
		
	}

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Player") {
            if(GameScr.instance != null) {
                if (other.name == "hero") {
                    GameScr.instance.GameOver();
                } else {
                    other.GetComponent<HeroCopyScr>().destroyMe2();
                }
            } else {
                other.GetComponent<W2HeroMainScr>().destroyMePls();
            }
            
        } else {
            if (other.name == "GroundCheck") {
                // A GroundCheck collider's parent is treated as the character it belongs to.
                Transform owner = other.transform.parent;
                if (GameScr.instance != null) {
                    if (owner.name == "hero") {
                        GameScr.instance.GameOver();
                    } else {
                        owner.GetComponent<HeroCopyScr>().destroyMe2();
                    }
                } else {
                    if(owner.GetComponent<W2HeroMainScr>() != null) {
                        owner.GetComponent<W2HeroMainScr>().destroyMePls();
                    }
                }
            }
        }
        if(other.name != "star") {
            killMe();
        }
        
    }

    public void setSpeed(Vector2 spd) {
        rb.velocity = spd;
    }

    public void setSpeed(float angle) {
        // Taking 90 minus the angle and swapping sin with cos gives (speed·cos a, speed·sin a).
        // With speed 8, direction 0 gives (8, 0) and direction 90 gives (0, 8).
        angle *= -1;
        angle += 90;
        angle *= Mathf.Deg2Rad;
        Vector2 vec = new Vector2(speed * Mathf.Sin(angle), speed * Mathf.Cos(angle));
        rb.velocity = vec;
    }

    public void killMe() {
        if (MyConst.isSound) {
            aus.Play();
        }
        // The object is stopped, hidden and given no collider, but it stays alive for 0.4 seconds.
        // During that time the sound and the burst child can run before dest removes it.
        rb.velocity = Vector2.zero;
        boom.SetActive(true);
        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<CircleCollider2D>().enabled = false;
        transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
        Invoke("dest", 0.4f);
    }

    public void dest() {
        Destroy(gameObject);
    }

    void Update() {
    }

}
