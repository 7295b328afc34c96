/*
 * Replays a recorded sequence of moves on a copy of the hero. Start fetches the first move id and
 * its time from W3StartPlaceScr.getHMW(id). FixedUpdate accumulates time and, once that time is
 * reached, nextMove2 runs the move and fetches the next one, stopping when getStep returns false.
 * Moves drive the inherited fields: mySpeed sets the horizontal velocity every physics step, and
 * downUp jumps only on the ground. goToFinish flies the copy to a point and destroys it there, and
 * destroyMePls freezes the copy and destroys it after 2.1 seconds.
 */
using UnityEngine;

public class W3CopyScr : W2HeroMainScr
{
    Vector2 spdMode1 = new Vector2(0f, 0f);
    bool isOk = true;
    float timeC; // прошедшее время
    bool stopNextMove;
    float tm;
    GameObject topHead;
    bool iDie;

    void Awake()
    {
        step = 0;
        tr = transform;
        rb = GetComponent<Rigidbody2D>();
        GroundChecker = transform.Find("GroundCheck").GetComponent<BoxCollider2D>();
        vec3 = transform.position;
        // Each copy adds itself to the game's copy count when it is created.
        W3GameScr.instance.countOfCopy++;
        animTr = transform.GetChild(2);
        sr = animTr.GetComponent<SpriteRenderer>();
        aoh = animTr.GetComponent<AnimationOfHero>();
        audioSource = GetComponent<AudioSource>();
        topHead = transform.Find("topHead").gameObject;
    }

    // при старте запрашиваем первый ход
    void Start()
    {
        // id must already be set through setId before Start runs, because it selects which
        // recording is replayed.
        W3StartPlaceScr.getHMW(id).getStep(step, ref idOfMove, ref timeOfMove);
    }

    // Различные действия
    public void doMove(int moveID)
    {
        // Codes 1 to 5 map to the button presses and releases. Code 11 freezes the copy in place
        // with the idle animation and no gravity. Other codes do nothing.
        switch (moveID)
        {
            case 1:
                downLeft();
                break;
            case 2:
                upLeft();
                break;
            case 3:
                downRight();
                break;
            case 4:
                upRight();
                break;
            case 5:
                downUp();
                break;
            case 11:
                rb.gravityScale = 0f;
                aoh.setAnim(0);
                mySpeed = 0f;
                rb.constraints = RigidbodyConstraints2D.FreezeAll;
                break;
        }
    }

    // Запрашиваем время очередного хода
    public void nextMove2()
    {
        if (stopNextMove)
        {
            return;
        }
        doMove(idOfMove);
        step++;
        if (!W3StartPlaceScr.getHMW(id).getStep(step, ref idOfMove, ref timeOfMove))
        {
            stopNextMove = true;
        }
    }

    void FixedUpdate()
    {
        timeC += Time.fixedDeltaTime;
        // timeC is never reset, so move times are measured from the copy's first physics step. The
        // 0.001 tolerance absorbs float rounding; for example, 50 steps of 0.02 can sum to just
        // under 1.0. Only one move runs per step, so two moves due together run on consecutive
        // steps.
        if ((timeC + 0.001f) >= timeOfMove)
        {
            nextMove2();
        }
        if (state == 2)
        {
            // Each step covers MyConst.ghost_speed units, not scaled by time; exact equality works
            // because MoveTowards returns the target itself once it is within reach.
            tr.position = Vector3.MoveTowards(tr.position, posFinish, MyConst.ghost_speed);
            if (tr.position == posFinish)
            {
                Destroy(gameObject);
            }
            return;
        }

        onGround = false;
        if (GroundChecker.IsTouchingLayers(m_WhatIsGround))
        {
            onGround = true;
        }

        myYspeed = rb.velocity.y;
        // Falling speed is capped: any velocity more negative than minYspeed is clamped to it.
        if (myYspeed < minYspeed)
        {
            myYspeed = minYspeed;
        }
        rb.velocity = new Vector2(mySpeed, myYspeed);
        // topHead is hidden on a jump and reappears once the copy stops rising.
        if (!topHead.activeSelf)
        {
            if (myYspeed <= 0f)
            {
                topHead.SetActive(true);
            }
        }
    }

    public void setId(int new_id)
    {
        id = new_id;
    }

    // налево
    public override void downLeft()
    {
        aoh.setAnim(1);
        mySpeed = -speed;
        if (isRight == true)
        {
            isRight = false;
            animTr.localScale = new Vector3(-1f, 1f, 1f);
        }
    }

    // направо
    public override void downRight()
    {
        aoh.setAnim(1);
        mySpeed = speed;
        if (isRight == false)
        {
            isRight = true;
            animTr.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    // прыжок
    public override void downUp()
    {
        if (onGround)
        {
            rb.velocity = new Vector2(rb.velocity.x, jumpPower);
            onGround = false;
            if (MyConst.isSound)
            {
                audioSource.Play();
            }
        }
        topHead.SetActive(false);
    }

    public override void upLeft()
    {
        aoh.setAnim(0);
        mySpeed = 0f;
    }

    public override void upRight()
    {
        aoh.setAnim(0);
        mySpeed = 0f;
    }

    // Переносим в состояние летим на финиш
    public void goToFinish(Vector3 pos_Finish)
    {
        // Further replayed moves stop here, and the collider and gravity are disabled so nothing
        // disturbs the flight.
        stopNextMove = true;
        CancelInvoke();
        state = 2;
        mySpeed = 0f;
        aoh.setAnim(2);
        posFinish = pos_Finish;
        rb.velocity = Vector2.zero;
        GetComponent<BoxCollider2D>().enabled = false;
        rb.gravityScale = 0f;
    }

    public override void destroyMePls()
    {
        // Repeated kill triggers run killMe only once.
        if (iDie)
        {
            return;
        }
        iDie = true;
        killMe();
    }

    public void killMe()
    {
        transform.GetChild(0).gameObject.SetActive(false);
        GetComponent<UnitScr>().SetShine(false);
        aoh.killAnim();
        GetComponent<BoxCollider2D>().enabled = false;
        rb.constraints = RigidbodyConstraints2D.FreezeAll;
        // The frozen body stays in place for 2.1 seconds before it is destroyed.
        Invoke("destroyBody", 2.1f);
    }

    public void destroyBody()
    {
        Destroy(gameObject);
    }
}
