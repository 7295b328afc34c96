/*
 * Recolours a menu button's border images and optional text with MyConst.boardClr when the
 * difficulty changes. Each instance registers with menuScr in Awake, and menuScr.clkSwitch calls
 * doSwitch on every registered button.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchButtonScr : MonoBehaviour
{

    public Image[] bord;
    public Text text;

    bool isAdd = false;
    RectTransform rtr;

    bool isBlue = true;
    int state = 0;

    float spd = 1;
    float ang;
    public bool isAnim;

    private void Awake()
    {
        if (!isAdd)
        {
            isAdd = true;
            // Needs menuScr.instance and its list to exist already, so menuScr's Awake has to run
            // before this one.
            menuScr.instance.addToSBS(this);
        }
        rtr = GetComponent<RectTransform>();        
        doSwitchInAnim();
    }

    private void FixedUpdate()
    {
        if (state == 0)
        {
            return;
        }
        if (state == 1)
        {
            print("S");
        }
    }

    public void doSwitch()
    {
        if (isAnim)
        {
            // Animated buttons only start the AnimOfB state here; doSwitchInAnim does the same
            // recolour without the isAnim check and also runs from Awake.
            GetComponent<Animator>().Play("AnimOfB");
        }
        else
        {            
            for(int i = 0; i < bord.Length;i++)
            {
                bord[i].color = MyConst.boardClr;
            }
            if (text != null)
            {
                text.color = MyConst.boardClr;
            }            
        }
    }

    public void doSwitchInAnim()
    {
        for (int i = 0; i < bord.Length; i++)
        {
            bord[i].color = MyConst.boardClr;
        }
        if (text != null)
        {
            text.color = MyConst.boardClr;
        }
    }

    public void doZero()
    {        
        rtr.Rotate(0, 0, 100);        
    }
}
