/*
 * Toggle between normal and hard difficulty: children 1 and 2 are star images and child 3 is a
 * marker. setHard enlarges the star of the active mode to 2.05 and shrinks the other to 1.7, and
 * moves the marker to -105 for hard or 105 for normal.
 */
using UnityEngine;
using UnityEngine.UI;


public class TrueSwitchButtonScr : MonoBehaviour {

    Image marker;
    Image star1;
    Image star2;

    Vector3 scale1 = new Vector3(2.05f, 2.05f, 1);
    Vector3 scale2 = new Vector3(1.7f, 1.7f, 1);

    Vector3 pos1 = new Vector3(-105f, 0, 0);
    Vector3 pos2 = new Vector3(105f, 0, 0);

    private void Awake()
    {
        star1 = transform.GetChild(1).GetComponent<Image>();
        star2 = transform.GetChild(2).GetComponent<Image>();
        marker = transform.GetChild(3).GetComponent<Image>();
        setHard(MyConst.isHard);
    }

    void Update () {
		
	}

    public void clkSwitch()
    {        
        if (MyConst.isSound)
        {
            menuScr.instance.aus.Play();
        }
        // The flag must flip before setHard and menuScr.clkSwitch run, because both read the new
        // value.
        MyConst.isHard = !MyConst.isHard;        
        
        setHard(MyConst.isHard);
        menuScr.instance.clkSwitch();
    }

    public void setHard(bool isHard)
    {
        if (isHard)
        {
            star1.rectTransform.localScale = scale2;
            star2.rectTransform.localScale = scale1;
            marker.rectTransform.localPosition = pos1;
        }
        else
        {
            star1.rectTransform.localScale = scale1;
            star2.rectTransform.localScale = scale2;           
            marker.rectTransform.localPosition = pos2;
        }    
    }

}
