/*
 * Shows the help panels in gos one per click and hides itself after the last one. The level is
 * then added to MyConst.helps, so the help stays hidden on later visits, as it always is in hard
 * mode.
 */
using UnityEngine;

public class helpAppearScr : MonoBehaviour
{
    int i;
    public GameObject[] gos;
    // Use this for initialization
    void Awake()
    {
        if (MyConst.isHard)
        {
            gameObject.SetActive(false);
        }
        foreach(int id in MyConst.helps)
        {
            if (id == MyConst.nowLevel)
            {
                gameObject.SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void click()
    {
        i++;
        if (i >= gos.Length)
        {
            gameObject.SetActive(false);
            MyConst.helps.Add(MyConst.nowLevel);
            return;
        }
        // i starts at 0, so gos[0] must be visible first; each click hides the previous panel and
        // shows the next.
        gos[i - 1].SetActive(false);
        gos[i].SetActive(true);
        gameUIscr.instance.clkSound();
    }
}
