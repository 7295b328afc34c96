/*
 * Runs the star timer. In normal mode FixedUpdate fills a child image over GameScr's timeForStar
 * seconds. When the image is full, it clears gameUIscr.isStar, plays a sound, grows the object
 * past scale 1.23 and then shrinks it to zero and destroys it. In hard mode the timer never runs
 * and the star is gray. winGame switches to a third state that halts both the timer and the
 * animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class forStarScr : MonoBehaviour
{
    public static forStarScr instance;
    float timeForStar;
    float time;
    float dt;
    Image img; // визуальный счетчик
    Image starImg;
    int isStar;
    AudioSource aus;
    Transform tr;
    Vector3 vec;
    bool shag1;

    void Awake()
    {
        tr = transform;
        instance = this;
        img = transform.GetChild(1).GetComponent<Image>();
        starImg = transform.GetChild(3).GetComponent<Image>();
        // The time limit is read in Awake, so GameScr.instance must already be set.
        timeForStar = GameScr.instance.timeForStar;
        aus = GetComponent<AudioSource>();
        vec = tr.localScale;
        if (MyConst.isHard)
        {
            aus.pitch = 1.3f;
            starImg.color = MyConst.grayStar;
        }
        else
        {
            starImg.color = MyConst.yelowStar;
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (MyConst.isHard)
        {
            return;
        }
        if (isStar == 0)
        {
            time += Time.fixedDeltaTime;
            // For example, 15 seconds elapsed out of a 60 second limit fills the bar to 0.25.
            dt = time / timeForStar;
            if (dt >= 1f)
            {
                dt = 1f;
                isStar = 1;
                gameUIscr.instance.isStar = false;
                if (MyConst.isSound)
                {
                    aus.Play();
                }
            }
            img.fillAmount = dt;
        }
        if (isStar == 1)
        {
            // x grows by 0.04 per step until it passes 1.23, then shrinks by 0.1 per step. Both
            // branches can run in the same step, so from scale 1, step six reaches about 1.24 and
            // immediately drops to 1.14. About 12 more steps take it to zero or below, and the
            // object is then destroyed.
            if ((!shag1) && (vec.x < 1.23f))
            {
                vec.x += 0.04f;
                vec.y += 0.04f;
                if (vec.x > 1.23f)
                {
                    shag1 = true;
                }
            }
            if ((shag1) && (vec.x > 0f))
            {
                vec.x -= 0.1f;
                vec.y -= 0.1f;
            }
            if (vec.x <= 0f)
            {
                Destroy(gameObject);
                return;
            }
            tr.localScale = vec;
        }
    }

    public void setRedStar()
    {
        aus.Play();
        starImg.color = MyConst.redStar;
    }

    public void winGame()
    {
        isStar = 2;
    }
}
