/*
 * Controls a level exit that a hero or a copy enters to finish, with a lock step for some exit
 * types. Type 2 exits open when setLoad2 reports enough progress, and type 3 exits open when
 * openSkull is called. The first player object that touches an open exit is marked finished, sent
 * gliding into it, and reported to W3GameScr, which ends the level as won. Update drives three
 * frame-based effects: a fill animated through the mesh material's alpha cutoff, a short scale
 * pulse on entry, and a fade-out of the keyhole or skull icon once it unlocks.
 */
using UnityEngine;

public class W3FinishPlaceScr : MonoBehaviour {
    protected Transform tr;
    protected Transform trOfEnter;
    protected SpriteRenderer sr;
    protected GameObject keyhole;
    protected GameObject skull;
    protected AudioSource aus;
    public int type;
    protected MeshRenderer mr;
    public float distForT2;
    public float distForHard;
    protected SpriteRenderer zaglushka;
    protected bool canFinish;
    protected bool firstCome;
    protected int animOfEnter;
    protected SpriteRenderer srKeyhole;
    protected Color clrsrKeyhole;
    public int id;
    protected float startY;
    protected float state;
    protected float goP;
    protected float keyholeAlp;
    protected bool anim;
    protected Vector3 vec3 = new Vector3(1, 1, 1);
    protected float spdOfClk = 0.01f, spd2 = 0.5f, myp = 0.3f;
    protected bool flagZag = true;
    public int needForWin = 3;

    void Awake() {
        tr = transform;
        // Children are fixed by index: 0 base sprite, 1 part that pulses on entry, 2 fill mesh, 3
        // zaglushka, 4 keyhole, and 5 skull for type 3.
        sr = tr.GetChild(0).GetComponent<SpriteRenderer>();
        aus = GetComponent<AudioSource>();
        zaglushka = tr.GetChild(3).GetComponent<SpriteRenderer>();
        trOfEnter = tr.GetChild(1);
        mr = transform.GetChild(2).GetComponent<MeshRenderer>();
        keyhole = tr.GetChild(4).gameObject;
        srKeyhole = keyhole.GetComponent<SpriteRenderer>();
        clrsrKeyhole = srKeyhole.color;
        if (type == 2) {
            // A type 2 exit skips whitening zaglushka the first time the fill reaches full.
            flagZag = false;
            sr.color = MyConst.place_type_2;
            keyhole.SetActive(true);
        }
        if (type == 3) {
            skull = tr.GetChild(5).gameObject;
            // The skull's renderer replaces the keyhole's in these fields, so the shared fade in
            // Update works on the skull for type 3.
            srKeyhole = skull.GetComponent<SpriteRenderer>();
            clrsrKeyhole = srKeyhole.color;
            skull.SetActive(true);
        }
        zaglushka.color = sr.color;
        // In hard mode a nonzero distForHard replaces the progress needed to open a type 2 exit.
        if (MyConst.isHard && distForHard != 0) {
            distForT2 = distForHard;
        }
    }

    void Start() {
    }

    void Update() {
        if(anim) {
            // goP only climbs by 0.025 per frame, so a target below it is reached in one step:
            // with goP at 0.5, setLoad(0) makes goP 0.525, which is at least 0, so goP snaps to 0.
            goP += 0.025f;
            if (goP >= state) {
                goP = state;
                startAnim(goP);
                anim = false;
            }
            else {
                startAnim(goP);
            }
        }
        if (animOfEnter != 0)
        {
            // The entry pulse grows the scale by 0.01 per frame to 1.1 and then shrinks it back to
            // 1, taking about ten frames each way.
            if (animOfEnter == 1)
            {
                vec3.x += spdOfClk;
                vec3.y += spdOfClk;
                if (vec3.x >= 1.1f)
                {
                    animOfEnter = 2;
                    vec3.x = 1.1f;
                    vec3.y = 1.1f;
                }
            }
            if (animOfEnter == 2)
            {
                vec3.x -= spdOfClk;
                vec3.y -= spdOfClk;
                if (vec3.x <= 1f)
                {
                    animOfEnter = 0;
                    vec3.x = 1f;
                    vec3.y = 1f;
                }
            }
            trOfEnter.localScale = vec3; 
        }
        if (type == 2) {
            // An unlocked icon fades from alpha 1 to 0 at 0.05 per frame, about twenty frames.
            if (keyholeAlp > 0.0f) {
                keyholeAlp -= 0.05f;
                if (keyholeAlp <= 0f) {
                    keyholeAlp = 0f;
                }
                clrsrKeyhole.a = keyholeAlp;
                srKeyhole.color = clrsrKeyhole;
            }
        }
        if (type == 3) {
            if (keyholeAlp > 0.0f) {
                keyholeAlp -= 0.05f;
                if (keyholeAlp <= 0f) {
                    keyholeAlp = 0f;
                }
                clrsrKeyhole.a = keyholeAlp;
                srKeyhole.color = clrsrKeyhole;
            }
        }
    }

    void OnTriggerStay2D(Collider2D other) {
        if(other.gameObject.tag == "Player") {
			if (!firstCome && type != 2) {
                firstCome = true;
            }
            // isFinish on the player object makes sure each hero or copy finishes only once, even
            // though this trigger fires on every physics step while they overlap.
            if (!other.gameObject.GetComponent<MeFinishedScr>().isFinish) {
                if (type == 2 || type == 3) {
                    // Locked type 2 and 3 exits let players pass through without finishing.
                    if (!canFinish) return;
                }
                animOfEnter = 1;
                
                other.gameObject.GetComponent<MeFinishedScr>().isFinish = true;
                // The real hero is told apart from copies only by its object name.
                if (other.gameObject.name == "hero") {
                    W3GameScr.instance.PlayerCome(true, transform.position);
                    other.gameObject.GetComponent<W3HeroScr>().goToFinish(transform.position);
                }
                else {
                    W3GameScr.instance.PlayerCome(false, transform.position);
                    other.gameObject.GetComponent<W3CopyScr>().goToFinish(transform.position);
                }
                // The pitch rises by 0.1 with each arrival, from 0.4 up to a cap of about 0.9, so
                // later arrivals sound higher.
                if (myp < 0.85f) {
                    myp += 0.1f;
                }
                aus.pitch = myp;
                if (MyConst.isSound)
                    aus.Play();
            }
        }
    }

    public void startAnim(float load) {
        // The load is clamped to 0..1, and the cutoff is 1 - load + 0.001: load 0 gives 1.001,
        // load 0.5 gives 0.501, and load 1 gives 0.001.
        if (load < 0f) load = 0f;
        if (load >= 1f) {
            load = 1f;
            if (flagZag)
                zaglushka.color = Color.white;
            // After the first time the fill is full, flagZag stays true, so every later full fill
            // whitens zaglushka.
            flagZag = true;
        }
        mr.material.SetFloat("_Cutoff", 1f - load + 0.001f);
    }
	/// <summary>
	/// Sets a target for Update to animate goP toward, instead of drawing it right away.
	/// </summary>
	public void setLoad(float load) {
        anim = true;
        state = load;
    }
    public void setLoad2(float load) {
        if (canFinish) {
            return;
        }
        // Progress is shown as load divided by distForT2: with distForT2 at 4, a load of 2 draws
        // half the fill.
        startAnim(load / distForT2);
        // Once past 1 the exit unlocks for good, plays the keyhole sound, starts the icon fade,
        // and animates the fill back to 0.
        if (load/ distForT2 > 1f && !canFinish) {
            canFinish = true;
            if (MyConst.isSound) {
                keyhole.GetComponent<AudioSource>().Play();
            }
            keyholeAlp = 1;
            setLoad(0);
        }
    }
    /// <summary>
    /// Unlocks a type 3 exit at most once, playing the skull's sound and starting its fade.
    /// </summary>
    public void openSkull() {
        if (canFinish) {
            return;
        }
        if (MyConst.isSound) {
            skull.GetComponent<AudioSource>().Play();
        }
        canFinish = true;
        keyholeAlp = 1;
    }
}
