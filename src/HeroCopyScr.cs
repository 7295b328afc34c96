/*
 * Replays one recorded hero run, the one GameScr.instance.getHMW returns for this copy's id. In
 * the move modes, Start reads the run and waitMove schedules each recorded move with Invoke at its
 * recorded offset from the copy's own start, polling again when the hero has not written the next
 * step yet. In control mode 1, FixedUpdate applies the recorded velocities as their times pass.
 * goToFinish stops the replay and switches to state 2, where the copy glides to the gate and
 * destroys itself. setId must be called right after Instantiate, before Start reads the run.
 */
using UnityEngine;

/// <summary>
/// A copy of the hero that replays the run of its start place on timers from its own start.
/// </summary>
public class HeroCopyScr : W2HeroMainScr {
    HeroMoveWriter myHMW;
    int step1;
    float timeC;

    void Awake() {
        tr = transform;
        rb = GetComponent<Rigidbody2D>();
        GroundChecker = transform.Find("GroundCheck").GetComponent<BoxCollider2D>();
        animTr = transform.GetChild(2);
        aoh = animTr.GetComponent<AnimationOfHero>();
        audioSource = GetComponent<AudioSource>();
        // Each copy counts itself on waking, so GameScr.instance must already exist.
        GameScr.instance.countOfCopy++;
        state = 1;
    }

    // Same heroesMode as the hero: 1 no gravity, 2 gravity reversed.
    void OnEnable() {
        if (GameScr.instance.heroesMode == 1) {
            rb.gravityScale = 0f;
        }
        if (GameScr.instance.heroesMode == 2) {
            rb.gravityScale = -1f;
        }
    }

    // Comes after Instantiate, so the run is read in Start.
    public void setId(int new_id) {
        id = new_id;
    }

    void Start() {
        myHMW = GameScr.instance.getHMW(id);
        startTime = Time.time;
        if (GameScr.instance.mode != 1) {
            waitMove();
        }
    }

    /// <summary>Schedules the next step, or polls again while the hero has not written it.</summary>
    void waitMove() {
        if (myHMW.getStep(step, ref idOfMove, ref timeOfMove)) {
            // The delay is the step's recorded time minus the time since this copy started: a step
            // at 3.0 s, with the copy started 1.2 s ago, fires 1.8 s from now.
            Invoke("nextMove", timeOfMove - (Time.time - startTime));
        } else {
            // The hero has not written this step yet, so the copy checks again after
            // startCopyTime.
            Invoke("waitMove", GameScr.instance.startCopyTime);
        }
    }

    void nextMove() {
        doMove(idOfMove);
        // step advances only after the move runs, so the next waitMove reads the following entry.
        step++;
        waitMove();
    }

    public void doMove(int moveID) {
        switch (moveID) {
            case 1:
                downLeft();
                break;
            // Codes 2 and 4 both stop the copy; code 11 and any other code fall through and do
            // nothing.
            case 2:
            case 4:
                upLeft();
                break;
            case 3:
                downRight();
                break;
            case 5:
                downUp();
                break;
        }
    }

    void FixedUpdate() {
        if (state == 2) {
            tr.position = Vector3.MoveTowards(tr.position, posFinish, MyConst.ghost_speed);
            // MoveTowards lands exactly on the target once within 0.1, so the equality test is
            // eventually met.
            if (tr.position == posFinish) {
                Destroy(gameObject);
            }
            return;
        }
        if (GameScr.instance.mode == 1) {
            // Control modes: each recorded velocity is taken at its time.
            timeC += Time.fixedDeltaTime;
            Vector2 speed = Vector2.zero;
            float time = 0f;
            // Every velocity whose time has passed is applied within a single physics step, so
            // when several are due, the last one wins.
            while (myHMW.getStep1(step1, ref speed, ref time) && time <= timeC) {
                rb.velocity = speed;
                step1++;
            }
            return;
        }
        onGround = GroundChecker.IsTouchingLayers(m_WhatIsGround);
        myYspeed = rb.velocity.y;
        // A fall of -18 is cut to -15; upward speed is kept.
        if (myYspeed < minYspeed) {
            myYspeed = minYspeed;
        }
        // The horizontal speed comes only from mySpeed, which the replayed moves set.
        rb.velocity = new Vector2(mySpeed, myYspeed);
    }

    public override void downLeft() {
        aoh.setAnim(1);
        mySpeed = -speed;
        if (isRight) {
            isRight = false;
            animTr.localScale = new Vector3(-1, 1, 1);
        }
    }

    public override void downRight() {
        aoh.setAnim(1);
        mySpeed = speed;
        if (!isRight) {
            isRight = true;
            animTr.localScale = new Vector3(1, 1, 1);
        }
    }

    public override void upLeft() {
        aoh.setAnim(0);
        mySpeed = 0f;
    }

    public override void downUp() {
        // A jump needs ground, found in the previous physics step; clearing onGround prevents a
        // second jump before the next check.
        if (onGround) {
            rb.velocity = new Vector2(rb.velocity.x, MyConst.jumpPower);
            onGround = false;
            if (MyConst.isSound) {
                audioSource.Play();
            }
        }
    }

    public void goToFinish(Vector3 pos_Finish) {
        // CancelInvoke drops any pending nextMove or waitMove, so no recorded move runs during the
        // glide.
        CancelInvoke();
        state = 2;
        mySpeed = 0f;
        aoh.setAnim(2);
        posFinish = pos_Finish;
        rb.velocity = Vector2.zero;
        GetComponent<BoxCollider2D>().enabled = false;
        // The collider is disabled and gravity is zero, so nothing pulls the copy off its straight
        // path to the gate.
        rb.gravityScale = 0f;
    }

    /// <summary>Killed by a bullet: a gate waiting for a death opens.</summary>
    public void destroyMe2() {
        GameScr.instance.playSoundDie();
        if (GameScr.instance.waitForDeath) {
            GameScr.instance.openFGS();
        }
        Destroy(gameObject);
    }
}
