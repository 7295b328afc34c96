/*
 * Handles clicks on a button in the heroes room. Every click plays the menu click sound. The
 * third, sixth and ninth clicks play one of three dances on unlimGO's Animator and lock the button
 * for 2.2 seconds, and all other clicks shake the button itself. The count wraps to zero after the
 * ninth click, so the cycle repeats.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HeroesCounterScr : MonoBehaviour
{

    public static HeroesCounterScr instance;
    public GameObject unlimGO;
    Animator anim;
    Animator anim2;
    AudioSource aus;
    bool blocked; // состояние комнаты с героями
    int countOfClick; // кол-во нажатий/ для активации анимации
    public AudioSource ausJump;

    private void Awake()
    {
        instance = this;
        aus = GetComponent<AudioSource>();
        anim2 = GetComponent<Animator>();
        anim = unlimGO.GetComponent<Animator>();
    }

    public void click()
    {
        // при блокировке по кнопке ничего не происходит
        if (blocked)
        {
            return;
        }
        if (MyConst.isSound)
        {
            menuScr.instance.aus.Play();
        }
        // увеличиваем кол-во кликов для активации анимации
        countOfClick++;
        // Clicks 1 and 2 shake, 3 plays dance1, 4 and 5 shake, 6 plays dance2, 7 and 8 shake, and
        // 9 plays dance3 and resets the count.
        if (countOfClick == 3)
        {
            // запускаем анимацию
            blocked = true;
            anim.Play("dance1");
            Invoke("unblocked", 2.2f);
        }
        else if (countOfClick == 6)
        {
            // запускаем анимацию
            blocked = true;
            anim.Play("dance2");
            Invoke("unblocked", 2.2f);
        }
        else if (countOfClick == 9)
        {
            // запускаем анимацию
            blocked = true;
            anim.Play("dance3");
            Invoke("unblocked", 2.2f);
            countOfClick = 0;
        }
        else
        {
            // анимация и звук одиночного клика
            anim2.Play("shakeButton");
            if (MyConst.isSound)
            {
                aus.Play();
            }
        }
    }

    void unblocked()
    {
        blocked = false;
    }

    public void playJumpSound()
    {
        if (MyConst.isSound)
        {
            ausJump.Play();
        }
    }
}
