/*
 * Runs the hero the player controls in first-world levels and records its inputs. The input
 * methods set mySpeed at once and raise a flag. The next FixedUpdate turns each flag into a step
 * in the HeroMoveWriter for this hero's id, and the jump itself is performed there, so the
 * recording and the physics share one step. State 1 means playing; goToFinish sets 2, where the
 * hero glides into the gate and is destroyed; killMe sets 3 until the level reloads. The static
 * instance lets other scripts, such as the camera, reach the hero.
 */
using UnityEngine;

/// <summary>
/// The first world's hero. Each input is recorded with its time since the hero woke into the run of
/// its start place, so the copies can replay it.
/// </summary>
public class HeroScr : W2HeroMainScr {
    public static HeroScr instance;
    [HideInInspector]
    public bool blockUpdate;
    bool isMove1, isMove2, isMove3, isMove5;

    void Awake() {
        instance = this;
        // The id picks both the start place the hero spawns at and the run it writes into.
        id = MemorieForFGS.heroId;
        tr = transform;
        rb = GetComponent<Rigidbody2D>();
        GroundChecker = transform.Find("GroundCheck").GetComponent<BoxCollider2D>();
        startTime = Time.time;
        state = 1;
        isHero = true;
        animTr = transform.GetChild(2);
        aoh = animTr.GetComponent<AnimationOfHero>();
        audioSource = GetComponent<AudioSource>();
        // This reads sps[id], so the controller's start places must already be registered when the
        // hero wakes.
        if (GameScr.instance.startFromPlace) {
            Vector3 place = GameScr.instance.sps[id].transform.position;
            setXY(place.x, place.y);
        }
    }

    void OnEnable() {
        doOnEnable();
    }

    /// <summary>heroesMode 1: no gravity; 2: gravity reversed.</summary>
    public void doOnEnable() {
        if (GameScr.instance.heroesMode == 1) {
            rb.gravityScale = 0f;
        }
        if (GameScr.instance.heroesMode == 2) {
            rb.gravityScale = -1f;
        }
    }

    void addNewStep(int new_step) {
        // The time counts from Awake; a press 2.35 s after waking is stored at 2.35 and replayed
        // that long after a copy's Start.
        GameScr.instance.getHMW(id).addStep(new_step, Time.time - startTime);
    }

    void FixedUpdate() {
        if (state == 2) {
            tr.position = Vector3.MoveTowards(tr.position, posFinish, MyConst.ghost_speed);
            if (tr.position == posFinish) {
                Destroy(gameObject);
            }
            return;
        }
        // A control script (blockUpdate, or a control mode) sets the velocity instead.
        if (blockUpdate || GameScr.instance.mode == 1 || state != 1) {
            return;
        }
        onGround = GroundChecker.IsTouchingLayers(m_WhatIsGround);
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
        if (isMove5) {
            isMove5 = false;
            // The jump happens only on ground, but step 5 is recorded either way, and a copy
            // checks its own ground when it replays it.
            if (onGround) {
                rb.velocity = new Vector2(rb.velocity.x, MyConst.jumpPower);
                if (MyConst.isSound) {
                    audioSource.Play();
                }
            }
            addNewStep(5);
        }
        myYspeed = rb.velocity.y;
        if (myYspeed < minYspeed) {
            myYspeed = minYspeed;
        }
        // mySpeed overrides the horizontal velocity every step, which undoes whatever addSpeed
        // added to x.
        rb.velocity = new Vector2(mySpeed, myYspeed);
    }

    public override void downLeft() {
        if (state != 1) {
            return;
        }
        isMove1 = true;
        aoh.setAnim(1);
        mySpeed = -speed;
        if (isRight) {
            isRight = false;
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

    /// <summary>
    /// Releasing right records the same stop code 2 as releasing left; code 4 is never written by
    /// this hero.
    /// </summary>
    public override void upRight() {
        upLeft();
    }

    public override void downUp() {
        if (state != 1) {
            return;
        }
        isMove5 = true;
    }

    /// <summary>
    /// Only the vertical part of the added velocity outlasts the next FixedUpdate, unless
    /// blockUpdate or mode 1 skips the overwrite.
    /// </summary>
    public void addSpeed(Vector2 add) {
        rb.velocity = rb.velocity + add;
    }

    public Rigidbody2D getRB() {
        return rb;
    }

    // 2 once heading into a gate.
    public int getState() {
        return state;
    }

    public void goToFinish(Vector3 pos_Finish) {
        state = 2;
        mySpeed = 0f;
        aoh.setAnim(2);
        posFinish = pos_Finish;
        rb.velocity = Vector2.zero;
        GetComponent<BoxCollider2D>().enabled = false;
        rb.gravityScale = 0f;
    }

    /// <summary>Plays the death, then reloads the level 2.1 s later.</summary>
    public void killMe() {
        state = 3;
        aoh.killAnim();
        GetComponent<BoxCollider2D>().enabled = false;
        // FreezeAll holds the body in place while the death animation plays.
        rb.constraints = RigidbodyConstraints2D.FreezeAll;
        GameScr.instance.playSoundDie();
        // The 2.1 s delay gives the death animation and sound time to play before the reload.
        Invoke("reloadLevel", 2.1f);
    }

    void reloadLevel() {
        GameScr.instance.killHero();
    }
}
