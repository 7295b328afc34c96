/*
 * A finish zone that counts the characters reaching it. Each Player-tagged arrival is marked
 * finished once and reported to GameScr.instance.PlayerCome. It also pulses child 1 and raises the
 * sound's pitch. Fill progress is drawn by startAnim through the _Cutoff value of child 2's
 * material. setLoad animates the fill toward a target, while setLoad2 drives it directly. Types 2
 * and 3 refuse arrivals until canFinish is set: type 2 unlocks through setLoad2, type 3 through
 * openSkull. After unlocking, the keyhole or skull sprite fades out.
 */
using UnityEngine;

public class FinishGOScr : MonoBehaviour {

    public int needForWin = 3;
    protected Transform tr;
    protected Transform trOfEnter;
    protected SpriteRenderer sr;
    protected Vector3 vec3 = new Vector3(1f, 1f, 1f);
    protected float spdOfClk = 0.01f;
    protected float spd2 = 0.5f;
    protected AudioSource aus;
    protected float myp = 0.3f;
    public int type;
    protected float startY;
    protected MeshRenderer mr;
    protected bool flagZag = true;
    public float distForT2;
    public float distForHard;

    protected SpriteRenderer zaglushka;
    protected float state;
    protected float goP;
    protected bool anim;

    protected GameObject keyhole;
    protected GameObject skull;

    protected bool canFinish;
    protected float keyholeAlp;

    protected bool firstCome;
    protected int animOfEnter;

    protected SpriteRenderer srKeyhole;
    protected Color clrsrKeyhole;

    public int id;

    // Use this for initialization
    protected void Awake() {
        tr = transform;
        sr = tr.GetChild(0).GetComponent<SpriteRenderer>();
        aus = GetComponent<AudioSource>();
        zaglushka = tr.GetChild(3).GetComponent<SpriteRenderer>();
        trOfEnter = tr.GetChild(1);
        mr = transform.GetChild(2).GetComponent<MeshRenderer>();

        keyhole = tr.GetChild(4).gameObject;
        srKeyhole = keyhole.GetComponent<SpriteRenderer>();
        clrsrKeyhole = srKeyhole.color;

        // Type 2 starts with flagZag false. Its first full fill in startAnim therefore leaves
        // zaglushka's color unchanged.
        if (type == 2) {
            flagZag = false;
            sr.color = MyConst.place_type_2;
            keyhole.SetActive(true);
        }

        if(type == 3) {
            skull = tr.GetChild(5).gameObject;
            srKeyhole = skull.GetComponent<SpriteRenderer>();
            clrsrKeyhole = srKeyhole.color;
            skull.SetActive(true);
            // GameScr.instance must already be set when this Awake runs.
            GameScr.instance.waitForDeath = true;
        }

        zaglushka.color = sr.color;

        // In hard mode, a nonzero distForHard replaces distForT2, the divisor used by setLoad2.
        if(MyConst.isHard == true) {
            if(distForHard != 0) {
                distForT2 = distForHard;
            }
        }

        doOnAwake();
        
    }

    public virtual void doOnAwake() {

    }

    public virtual void doOnStart() {

    }

    // Use this for initialization
    void Start() {
        doOnStart();
    }

    // Update is called once per frame
    void Update() {
        // goP climbs by 0.025 each frame and is clamped exactly at state. Going from 0 to 1/3
        // takes 14 frames. A target below goP, such as setLoad(0), is reached on the next frame.
        if (anim) {
            goP += 0.025f;
            if (goP >= state) {
                goP = state;
                startAnim(goP);
                anim = false;
            } else {
                startAnim(goP);
            }
        }

        // The enter pulse grows the scale by spdOfClk each frame up to 1.1, then shrinks it back
        // to 1. At 0.01, that is about 10 frames each way.
        if (animOfEnter != 0) {
            if (animOfEnter == 1) {
                vec3.x += spdOfClk;
                vec3.y += spdOfClk;
                if (vec3.x >= 1.1f) {
                    animOfEnter = 2;
                    vec3.x = 1.1f;
                    vec3.y = 1.1f;
                }
            }
            if (animOfEnter == 2) {
                vec3.x -= spdOfClk;
                vec3.y -= spdOfClk;
                if (vec3.x <= 1f) {
                    animOfEnter = 0;
                    vec3.x = 1f;
                    vec3.y = 1f;
                }
            }

            trOfEnter.localScale = vec3;
        }
        // After unlocking, keyholeAlp starts at 1 and the sprite's alpha falls by 0.05 each frame,
        // reaching 0 in about 20 frames.
        if (type == 2) {
            if (keyholeAlp > 0) {
                keyholeAlp -= 0.05f;
                if (keyholeAlp <= 0) {
                    keyholeAlp = 0;
                }

                clrsrKeyhole.a = keyholeAlp;
                srKeyhole.color = clrsrKeyhole;
            }
        }
        if (type == 3) {
            if (keyholeAlp > 0) {
                keyholeAlp -= 0.05f;
                if (keyholeAlp <= 0) {
                    keyholeAlp = 0;
                }

                clrsrKeyhole.a = keyholeAlp;
                srKeyhole.color = clrsrKeyhole;
            }
        }

    }

    void OnTriggerStay2D(Collider2D other) {
        if (other.gameObject.tag == "Player") {
            if (firstCome == false) {
                if (type != 2) {
                    firstCome = true;
                }
            }
            // This trigger fires on every frame a character stays inside it. isFinish makes each
            // character count only once.
            if (other.gameObject.GetComponent<MeFinishedScr>().isFinish == false) {
                if (type == 2 || type == 3) {
                    if (canFinish == false) { return; }
                }
                animOfEnter = 1;
                other.gameObject.GetComponent<MeFinishedScr>().isFinish = true;
                if (other.gameObject.name == "hero") {
                    GameScr.instance.PlayerCome(true, transform.position);
                } else {
                    GameScr.instance.PlayerCome(false, transform.position);
                    other.gameObject.GetComponent<HeroCopyScr>().goToFinish(transform.position);
                }
                // Pitch starts at 0.3 and rises by 0.1 per arrival while it is below 0.85. It goes
                // 0.4, 0.5 and so on, then stays at 0.9.
                if(myp < 0.85f) {
                    myp += 0.1f;
                }
                
                aus.pitch = myp;
                if (MyConst.isSound) {
                    aus.Play();
                }

            }
        }
    }

    /// <summary>
    /// Clamps load to the range 0 to 1 and sets _Cutoff to 1 − load + 0.001. Load 0 gives 1.001 and
    /// load 1 gives 0.001.
    /// </summary>
    public void startAnim(float load) {
        if(load < 0) {
            load = 0;
        }
        if (load >= 1) {
            load = 1;
            if (flagZag) {
                zaglushka.color = Color.white;
            }
            flagZag = true;
        }
        mr.material.SetFloat("_Cutoff", 1 - load + 0.001f);
    }

    public void setLoad(float load) {
        anim = true;
        state = load;
    }

    public void setLoad2(float load) {
        if(canFinish == true) {
            return;
        }
        // Draws load / distForT2 directly; with distForT2 at 10, a load of 5 fills half. Once the
        // ratio passes 1, the finish unlocks, plays the keyhole sound, starts the fade and
        // animates the fill back to 0.
        startAnim(load / distForT2);
        if (((load / distForT2) > (1f)) && canFinish == false) {
            canFinish = true;
            if (MyConst.isSound) {
                keyhole.GetComponent<AudioSource>().Play();
            }
            keyholeAlp = 1;
            setLoad(0);
        }
    }

    /// <summary>
    /// Only a type 3 finish has skull assigned in Awake.
    /// </summary>
    public void openSkull() {
        if(canFinish == true) {
            return;
        }
        if (MyConst.isSound) {
            skull.GetComponent<AudioSource>().Play();
        }
        canFinish = true;
        keyholeAlp = 1f;
    }
}
