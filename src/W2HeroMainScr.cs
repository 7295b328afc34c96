using UnityEngine;

/// <summary>
/// Base for heroes and copies. The input hooks and destroyMePls do nothing here, and W3CopyScr
/// overrides them.
/// </summary>
public class W2HeroMainScr : MonoBehaviour
{
    public float speed; // скорость
    public float jumpPower; // сила прыжка
    /// <summary>
    /// Used as a floor for vertical velocity, so it is expected to be negative.
    /// </summary>
    public float minYspeed; // максимальная скорость вниз
    public LayerMask m_WhatIsGround; // слой с землёй
    protected bool onGround; // на земле ли хэро?
    protected BoxCollider2D GroundChecker; // BoxCollider2D for hero-feet
    protected Transform m_GroundCheck; // трансформ для hero-feet
    public int id;
    [HideInInspector]
    public float mySpeed;
    [HideInInspector]
    public float myYspeed;
    protected Rigidbody2D rb; // rigidbody2D
    protected Transform tr; // transform героя
    protected Vector2 vec; // временный Vector2
    protected Vector3 vec3; // временный Vector3
    /// <summary>
    /// idOfMove and step track the position in the move list that a subclass replays.
    /// </summary>
    protected int idOfMove; // id хода
    protected int step; // шаг
    [HideInInspector]
    public float timeOfMove; // время хода
    [HideInInspector]
    public float startTime; // время начала отсчета
    protected Transform animTr; // дочерний объект героя с анимацией
    protected SpriteRenderer sr; // SpriteRenderer
    protected AnimationOfHero aoh;
    protected Vector3 posFinish;
    protected int state; // состояние героя
    public bool isHero;
    protected bool isRight = true; // является ли герой направленным вправо
    protected AudioSource audioSource;
    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {

    }

    public virtual void downLeft()
    {

    }

    public virtual void downRight()
    {

    }

    public virtual void upLeft()
    {

    }

    public virtual void upRight()
    {

    }

    public virtual void downUp()
    {

    }

    /// <summary>
    /// tr (and rb for resetSpeed) must be assigned by the subclass before these are called. Only
    /// the named axes change, and z is kept.
    /// </summary>
    public virtual void setX(float newX)
    {
        vec3 = tr.position;
        vec3.x = newX;
        tr.position = vec3;
    }

    public virtual void setY(float newY)
    {
        vec3 = tr.position;
        vec3.y = newY;
        tr.position = vec3;
    }

    public virtual void setXY(float newX, float newY)
    {
        vec3 = tr.position;
        vec3.x = newX;
        vec3.y = newY;
        tr.position = vec3;
    }

    public virtual float getX()
    {
        return tr.position.x;
    }

    public virtual float getY()
    {
        return tr.position.y;
    }

    public virtual Vector3 getXY()
    {
        return tr.position;
    }

    public virtual void resetSpeed()
    {
        rb.velocity = Vector2.zero;
    }

    public virtual void destroyMePls()
    {

    }
}
