/*
 * Drives one hero copy on the menu background. In normal mode it replays a recorded sequence of
 * moves, fetched step by step from MenuBGscr's move writer and scheduled with Invoke at the gaps
 * between recorded times. FixedUpdate turns the chosen horizontal speed into velocity and caps the
 * fall speed. In hard mode Awake instead sets the hero spinning at a fixed speed with no gravity
 * and no replay. A click or clkSwitch kills it, while goToFinish cancels the replay and glides it
 * to a point before destroying it.
 */
using UnityEngine;

public class MenuHeroScr : MonoBehaviour
{
    public float speed;
    public float jumpPower;
    public float minYspeed;
    public LayerMask m_WhatIsGround;
    bool onGround = false;
    const float k_GroundedRadius = .2f;
    BoxCollider2D GroundChecker;
    Transform m_GroundCheck;
    [HideInInspector]
    public float mySpeed;
    [HideInInspector]
    public float myYspeed;
    bool isRight = true;
    private Rigidbody2D rb;

    Transform tr;
    Vector2 vec;
    Vector3 vec3;

    HeroMoveWriter myHMW;
    int idOfMove;
    int step;
    float timeOfMove;
    float startTime;
    SpriteRenderer sr;
    AnimationOfHero aoh;
    Transform animTr;
    Animator anim;
    /// <summary>
    /// Counts checkForMove polls that found no step yet, so the time already spent waiting can be
    /// subtracted once the step arrives.
    /// </summary>
    float failedPolls;
    bool blocked = false;
    Vector3 posFinish;
    int state = 0;
    // Use this for initialization
    void Awake ()
    {        
        tr = transform;       
        rb = GetComponent<Rigidbody2D>();
        GroundChecker = transform.Find("GroundCheck").GetComponent<BoxCollider2D>();
        animTr = transform.GetChild(2);
        sr = animTr.GetComponent<SpriteRenderer>();
        aoh = animTr.GetComponent<AnimationOfHero>();
        // Hard mode gives a constant rightward speed of 7, no gravity, unfrozen rotation and a
        // clockwise spin; Start then schedules no moves.
        if (MyConst.isHard)
        {
            mySpeed = 7;
            rb.gravityScale = 0;
            rb.velocity = new Vector2(mySpeed, 0);
            rb.constraints = RigidbodyConstraints2D.None;
            rb.angularVelocity = -50;
        }
    }

    // Use this for initialization
    void Start ()
    {     
        vec3 = transform.position;
        myHMW = MenuBGscr.instance.getHMW();
        startTime = Time.time;
        if (MyConst.isHard)
        {

        }
        else
        {
            // The first step's time is measured from spawn, so it is used directly as the Invoke
            // delay.
            MenuBGscr.instance.getHMW().getStep(step, ref idOfMove, ref timeOfMove);
            Invoke("nextMove", timeOfMove);
        }
    }

    public void nextMove()
    {       
        // Performs the move fetched earlier, then remembers its time, so the next delay is the gap
        // between two recorded times: moves at 1.2 and 2.0 give a 0.8 s wait.
        doMove(idOfMove);
        step++;
        startTime = timeOfMove;
        if (!(MenuBGscr.instance.getHMW().getStep(step, ref idOfMove, ref timeOfMove)))
        {
            // When the writer has no step yet, this polls again every startCopyTime instead of
            // stopping the replay.
            Invoke("checkForMove", MenuBGscr.instance.startCopyTime);
        }
        else
        {
            Invoke("nextMove", timeOfMove - startTime);
        }
    }

    private void OnMouseDown()
    {
        // Lowers the background's copy count before the body is removed.
        MenuBGscr.instance.countOfCopy--;
        killMe();
    }

    public void checkForMove()
    {
        failedPolls++;        
        if (!MenuBGscr.instance.getHMW().getStep(step, ref idOfMove, ref timeOfMove))
        {
            Invoke("checkForMove", MenuBGscr.instance.startCopyTime);
        }
        else
        {
            // Subtracts the polling time, including this successful poll. With the previous move
            // at 2.0, the next at 3.5, startCopyTime 0.5 and two polls, the delay is 3.5 - 2.0 -
            // 1.0 = 0.5, which keeps the recorded 1.5 s gap.
            Invoke("nextMove", timeOfMove - startTime - failedPolls* MenuBGscr.instance.startCopyTime);
            failedPolls = 0;
        }
    }

    public void doMove(int moveID)
    {
        switch(moveID)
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
        }
    }

    // Update is called once per frame
    void Update ()
    {
    }

    private void FixedUpdate()
    {
        if(state == 2)
        {
            // Moves at most ghost_speed units per physics step and destroys the object once it is
            // exactly at the target.
            tr.position = Vector3.MoveTowards(tr.position,posFinish, MyConst.ghost_speed);
            if (tr.position == posFinish)
            {
                Destroy(gameObject);
            }
            return;
        }

        if(blocked)
        {
            // While blocked, horizontal motion is zeroed every step, but gravity still acts.
            rb.velocity = new Vector2(0, rb.velocity.y);
            return;
        }

        onGround = false;
        if (GroundChecker.IsTouchingLayers(m_WhatIsGround))
        {
            onGround = true;
        }
        // Limits the fall: with minYspeed at -10, a velocity of -14 becomes -10, and speeds at or
        // above minYspeed pass unchanged.
        myYspeed = rb.velocity.y;
        if (myYspeed < minYspeed)
        {
            myYspeed = minYspeed;
        }
        rb.velocity = new Vector2(mySpeed, myYspeed);
    }

    public void blockMe()
    {
        blocked = true;
        rb.velocity = new Vector2(0,myYspeed);
    }

    public void unblockMe()
    {
        blocked = false;
    }

    public bool checkJumpTrigerForEnemy(Collider2D enemy)
    {
        if (GroundChecker.IsTouching(enemy))
        {
            return true;
        }
        return false;
    }

    public void setX(float newX)
    {
        vec3 = tr.position;
        vec3.x = newX;
        tr.position = vec3;
    }

    public void setY(float newY)
    {
        vec3 = tr.position;
        vec3.y = newY;
        tr.position = vec3;
    }

    public void setXY(float newX, float newY)
    {
        vec3 = tr.position;
        vec3.x = newX;
        vec3.y = newY;
        tr.position = vec3;
    }

    public float getX()
    {
        return tr.position.x;
    }

    public float getY()
    {
        return tr.position.y;
    }

    public Vector3 getXY()
    {
        return tr.position;
    }

    public void resetSpeed()
    {
        rb.velocity = Vector2.zero;
    }

    public void downLeft()
    {
        aoh.setAnim(1);
        mySpeed = -speed;
        if (isRight)
        {
            isRight = false;
            // Mirrors only the animation child so the sprite faces left; the flag skips the
            // rescale when the sprite already faces that way.
            animTr.localScale = new Vector3(-1, 1, 1);
        }
    }

    public void downRight()
    {
        aoh.setAnim(1);
        mySpeed = speed;
        if (!isRight)
        {
            isRight = true;
            animTr.localScale = new Vector3(1, 1, 1);
        }
    }

    public void downUp()
    {
        // Jumps only if the ground check succeeded in the last FixedUpdate; clearing onGround
        // stops a second jump before the next check.
        if (onGround)
        {
            rb.velocity = new Vector2(rb.velocity.x, jumpPower);
            onGround = false;
        }        
    }

    public void upLeft()
    {
        aoh.setAnim(0);
        mySpeed = 0;
    }

    public void upRight()
    {
        aoh.setAnim(0);
        mySpeed = 0;
    }

    public void killMe()
    {        
        aoh.killAnim();
        GetComponent<BoxCollider2D>().enabled = false;
        rb.constraints = RigidbodyConstraints2D.FreezeAll;
        Invoke("destroyBody",2.1f);
    }

    public void destroyBody()
    {
        Destroy(gameObject);
    }

    public void destroyMe()
    {
        Invoke("destroyMe2", 1f);
    }
    public void destroyMe2()
    {
        Destroy(gameObject);
    }

    public void goToFinish(Vector3 pos_Finish)
    {
        // Cancels pending nextMove and checkForMove calls, so the replay cannot change speed or
        // animation during the glide.
        CancelInvoke();
        state = 2;
        mySpeed = 0;
        aoh.setAnim(2);
        posFinish = pos_Finish;
        rb.velocity = Vector2.zero;
        GetComponent<BoxCollider2D>().enabled = false;
        rb.gravityScale = 0;
    }
}
