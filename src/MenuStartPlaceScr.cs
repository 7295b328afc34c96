/*
 * Shows loading progress for a start point. setLoad clamps the value to 0..1, fades the hero
 * pictures up to half opacity, and lowers the "_Cutoff" value of the child mesh's material as load
 * rises. Type 1 tints its own sprite with red_1 in Awake.
 */
using UnityEngine;

public class MenuStartPlaceScr : MonoBehaviour {

    public static MenuStartPlaceScr instance;
    public int type;    
    Transform tr;
    Transform trOfBlack;
    MeshRenderer mr;
    public SpriteRenderer[] heroPics;
    Color clr;
    Vector3 v1;
    Vector3 v2;

    float startY;

    private void Awake()
    {
        instance = this;
        tr = transform;
        if(type == 1)
        {
            GetComponent<SpriteRenderer>().color = MyConst.red_1;
        }
        trOfBlack = transform.GetChild(0);
        v1 = new Vector3(1,1,1);
        v2 = trOfBlack.localPosition;
        mr = transform.GetChild(2).GetComponent<MeshRenderer>();
        startY = v2.y;
    }

    // Use this for initialization
    void Start () {
	}

    private void FixedUpdate()
    {
        
    }

    public void setLoad(float load)
    {
        
        if(load < 0)
        {
            load = 0;
        }
        if(load > 1)
        {
            load = 1;
        }
        for(int i = 0; i < heroPics.Length;i++)
        {
            clr = heroPics[i].color;
            clr.a = load / 2;
            heroPics[i].color = clr;
        }
        // A load of 0.4 gives a hero alpha of 0.2 and a cutoff of 0.601; the added 0.001 keeps the
        // cutoff above zero at full load.
        mr.material.SetFloat("_Cutoff", 1-load + 0.001f);

    }
}
