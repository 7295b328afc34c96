/*
 * Base class for the hero and its copies. It holds the movement settings, physics references and
 * finish state they share. The input handlers are empty virtuals for subclasses to override, and
 * the position helpers read and write the Transform through a cached vector.
 */
using UnityEngine;

public class W3HeroMainScr : MonoBehaviour {
    public float speed, jumpPower, minYspeed;
    public LayerMask m_WhatIsGround;
    protected bool isRight = true, onGround;
    protected BoxCollider2D GroundChecker;
    protected Transform m_GroundCheck;
    public int id;
    [HideInInspector]
    public float mySpeed, myYspeed;
    protected Rigidbody2D rb;
    protected Transform tr;
    protected Vector2 vec;
    protected Vector3 vec3;
    protected int idOfMove, step;
    [HideInInspector]
    public float timeOfMove, startTime;
    protected Transform animTr;
    protected SpriteRenderer sr;
    protected AnimationOfHero aoh;
    protected Vector3 posFinish;
    protected int state;
    public bool isHero;
    protected AudioSource audioSource;

	void Awake() {
		
	}

	void Start () {
		
	}

    /// <summary>
    /// These five hooks do nothing here, so a subclass that does not override one ignores that
    /// input.
    /// </summary>
    public virtual void downLeft()  { }
    public virtual void downRight() { }
    public virtual void upLeft()    { }
    public virtual void upRight()   { }
    public virtual void downUp()    { }

    public virtual void setX(float newX) {
        // Transform.position returns a copy, so the vector is read, changed and written back as a
        // whole.
        vec3 = tr.position;
        vec3.x = newX;
        tr.position = vec3;
    }

    public virtual void setY(float newY) {
        vec3 = tr.position;
        vec3.y = newY;
        tr.position = vec3;
    }

    public virtual void setXY(float newX, float newY) {
        vec3 = tr.position;
        vec3.x = newX;
        vec3.y = newY;
        tr.position = vec3;
    }

    public virtual float getX() {
        return tr.position.x;
    }

    public virtual float getY() {
        return tr.position.y;
    }

    public virtual Vector3 getXY() { 
        return tr.position;
    }

    /// <summary>
    /// Zeroes both axes of velocity, including any fall speed.
    /// </summary>
    public virtual void resetSpeed() {
        rb.velocity = Vector2.zero;
    }

    /// <summary>
    /// Does nothing unless a subclass overrides it.
    /// </summary>
    public virtual void destroyMePls() { }
}
