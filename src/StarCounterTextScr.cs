/*
 * Shows the normal or hard star count once at Start, using the totals menuScr.Awake computes from
 * PlayerPrefs; the text is not updated afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarCounterTextScr : MonoBehaviour {
    public bool isHard;
    // Use this for initialization
    void Start () {
        if (!isHard)
        {
            GetComponent<Text>().text = MyConst.starCount.ToString();
        }
        else
        {
            GetComponent<Text>().text = MyConst.hardStarCount.ToString();
        }
    }

}
