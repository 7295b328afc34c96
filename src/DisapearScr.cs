/*
 * Fades a UI Image and the Text on its first child in, holds them, then fades both out and
 * deactivates the object, all through a small state machine in Update. Awake saves the image's
 * designed alpha and hides both, and each OnEnable restarts the cycle at state 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisapearScr : MonoBehaviour
{
    float alp;
    float spd = 0.02f;
    float fa;
    int state;
    int counter;
    Image img;
    Text txt;
    Color clr;
    Color clrt;

    void Awake()
    {
        img = GetComponent<Image>();
        clr = img.color;
        // fa keeps the designed image alpha so the fades scale to it; for example alp 0.5 with fa
        // 0.8 gives an image alpha of 0.4.
        fa = clr.a;
        txt = transform.GetChild(0).GetComponent<Text>();
        clrt = txt.color;
        clrt.a = 0f;
        clr.a = 0f;
        txt.color = clrt;
        img.color = clr;
    }

	// Use this for initialization
	void OnEnable ()
    {
        state = 1;
        counter = 0;
    }

    void doflag()
    {
        state = 2;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (state == 1)
        {
            // At 0.05 per frame the image fade-in takes 20 frames, while the text is set to full
            // alpha at once.
            alp += 0.05f;
            if (alp >= 1f)
            {
                state = 2;
                alp = 1f;
            }
            clr.a = alp * fa;
            clrt.a = 1f;
            img.color = clr;
            txt.color = clrt;
        }
        if (state == 2)
        {
            counter++;
            // The hold lasts 91 frames after the fade-in completes.
            if (counter > 90)
            {
                state = 3;
            }
        }
        if (state == 3)
        {
            // At 0.02 per frame the fade-out takes 50 frames.
            alp -= spd;
            if (alp <= 0f)
            {
                clr.a = alp;
                clrt.a = alp;
                alp = 0f;
                state = 0;
                gameObject.SetActive(false);
            }
            clr.a = alp * fa;
            clrt.a = alp;
            img.color = clr;
            txt.color = clrt;
        }
    }
}
