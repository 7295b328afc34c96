/*
 * Counts clicks on a background image: each click plays AnimOfBG and, if sound is on, a click
 * sound. The fourteenth click switches to AnimOfBG2, resets the count and ignores further clicks
 * for 2 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsBGScr : MonoBehaviour {

    Image img;
    int i = 0;
    int state = 0;
    Animator anim;
    bool block = false;

    private void Awake()
    {
        img = GetComponent<Image>();
        anim = GetComponent<Animator>();
    }

    private void FixedUpdate()
    {
    }

    public void onClick()
    {
        if (block)
            return;
        anim.Play("AnimOfBG");
        i++;
        
        // i reaches 14 on the fourteenth click, and that click plays no sound.
        if(i > 13)
        {
            i = 0;
            anim.Play("AnimOfBG2");
            block = true;
            Invoke("unblock",2f);
        }
        else
        {
            if (MyConst.isSound)
            {
                GetComponent<AudioSource>().Play();
            }
            state = 1;
        }
    }

    public void unblock()
    {
        block = false;
    }
}
