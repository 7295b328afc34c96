/*
 * The player-controlled hero, which records its inputs for later replay. The input methods only
 * set flags and the horizontal speed, and FixedUpdate consumes the flags on the next physics step.
 * Each flag is logged with its step code and the time since Awake into the newest HeroMoveWriter,
 * which Awake registers through W3StartPlaceScr. On reaching a finish, goToFinish switches the
 * hero to state 2, in which it glides to the exit point and is destroyed there.
 */
using UnityEngine;

public class W3HeroScr : W2HeroMainScr {
    public static W3HeroScr instance;
    GameObject topHead;
    bool isMove1, isMove2, isMove3, isMove4, isMove5;

    void Awake() {
        instance = this;
		tr = transform;
		rb = GetComponent<Rigidbody2D>();
		GroundChecker = transform.Find("GroundCheck").GetComponent<BoxCollider2D>();
		vec3 = transform.position;
		startTime = Time.time;
		state = 1;
		animTr = transform.GetChild(3);
		sr = animTr.GetComponent<SpriteRenderer>();
		aoh = animTr.GetComponent<AnimationOfHero>();
        isHero = true;
        audioSource = GetComponent<AudioSource>();
        topHead = transform.Find("topHead").gameObject;
        // Reads W3StartPlaceScr.instance, so the start place's Awake must run first. The hero then
        // starts at the start place's position.
        setXY(W3StartPlaceScr.instance.myPos.x, W3StartPlaceScr.instance.myPos.y);
        W3StartPlaceScr.addHMW();
    }

	void Start () {
		
    }

    void addNewStep(int new_step) {
        // Times are measured from this hero's Awake, which is also the start time the copies are
        // given.
        W3StartPlaceScr.getHMW().addStep(new_step, Time.time - startTime);
    }

	void FixedUpdate () {
        if (state == 2) {
            // State 2 skips all physics handling: the hero moves up to MyConst.ghost_speed per
            // physics step until it lands exactly on the finish point.
            tr.position = Vector3.MoveTowards(tr.position, posFinish, MyConst.ghost_speed);
            if (tr.position == posFinish) {
                Destroy(gameObject);
            }
            return;
        }
        onGround = false;
        if (GroundChecker.IsTouchingLayers(m_WhatIsGround)) {
            onGround = true;
        }

        // Step codes: 1 press left, 2 release, 3 press right, 5 jump, each logged once per flagged
        // physics step.
        if (isMove1) {
            isMove1 = false;
            addNewStep(1);
        }
        if (isMove2) {
            isMove2 = false;
            addNewStep(2);
        }
        if (isMove3) {
            isMove3 = false;
            addNewStep(3);
        }
        if (isMove4) {
            isMove4 = false;
            addNewStep(4);
        }
        if (isMove5) {
            isMove5 = false;
            // A jump only launches when grounded, but step 5 is logged either way so a replay sees
            // the same input.
            if (onGround) {
                rb.velocity = new Vector2(rb.velocity.x, jumpPower);
                onGround = false;
                if (MyConst.isSound) {
                    audioSource.Play();
                }
            }
            addNewStep(5);
            // topHead is hidden while rising and comes back once vertical speed is zero or below.
            topHead.SetActive(false);
        }
        
        myYspeed = rb.velocity.y;
        if (!topHead.activeSelf && myYspeed <= 0f) {
            topHead.SetActive(true);
        }
        // Fall speed is clamped at minYspeed, which works as a terminal velocity if it is
        // negative.
        if (myYspeed < minYspeed) {
            myYspeed = minYspeed;
        }
        // Horizontal velocity is overwritten on every step with mySpeed, so only input sets
        // sideways motion.
        rb.velocity = new Vector2(mySpeed, myYspeed);
    }

    public override void downLeft() {
        // Input is ignored unless the hero is in its active state 1.
        if (state != 1) {
            return;
        }
        isMove1 = true;
        aoh.setAnim(1);
        mySpeed = -speed;
        if (isRight) {
            isRight = false;
            // Facing is flipped by mirroring the animation child on x.
            animTr.localScale = new Vector3(-1, 1, 1);
        }
    }
    public override void downRight() {
        if (state != 1) {
            return;
        }
        isMove3 = true;
        aoh.setAnim(1);
        mySpeed = speed;
        if (!isRight) {
            isRight = true;
            animTr.localScale = new Vector3(1, 1, 1);
        }
    }
    public override void upLeft() {
        if (state != 1) {
            return;
        }
        aoh.setAnim(0);
        isMove2 = true;
        mySpeed = 0f;
    }
    public override void upRight() {
        if (state != 1) {
            return;
        }
        aoh.setAnim(0);
        isMove2 = true;
        mySpeed = 0f;
    }
    public override void downUp() {
        if (state != 1) {
            return;
        }
        isMove5 = true;
    }

    /// <summary>
    /// Turning off the collider and gravity lets the scripted glide in FixedUpdate move the hero
    /// without collisions or falling.
    /// </summary>
    public void goToFinish(Vector3 pos_Finish) {
        state = 2;
        mySpeed = 0f;
        aoh.setAnim(2);
        posFinish = pos_Finish;
        rb.velocity = Vector2.zero;
        GetComponent<BoxCollider2D>().enabled = false;
        rb.gravityScale = 0f;
    }

    /// <summary>
    /// Hides children 0 and 2, stops the shine and the animation, freezes the body, and destroys
    /// the object 2.1 seconds later.
    /// </summary>
    public override void destroyMePls() {
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(0).gameObject.SetActive(false);
        GetComponent<UnitScr>().SetShine(false);
        aoh.killAnim();
        GetComponent<BoxCollider2D>().enabled = false;
        rb.constraints = RigidbodyConstraints2D.FreezeAll;
        Invoke("destroyBody", 2.1f);
    }
    public void destroyBody() {
        Destroy(gameObject);
    }
}
