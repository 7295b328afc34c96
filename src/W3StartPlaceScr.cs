/*
 * Marks where the hero starts, and keeps the recorded runs in a static list that survives scene
 * reloads. Each hero adds one HeroMoveWriter when it spawns. When the level loads, this object
 * spawns one W3CopyScr for each writer already in the list, giving each copy its index and a
 * shared start time. clearAll empties the list when a level is left or restarted. setLoad draws a
 * fill on the start place and fades in its hero icons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class W3StartPlaceScr : MonoBehaviour {
    public static W3StartPlaceScr instance;
    public static List<HeroMoveWriter> hmws = new List<HeroMoveWriter>();
    public static int heroId = 0;
    public static bool isClear = true;
    protected int copyId;
    public GameObject heroCopy;
    [HideInInspector]
    public Vector3 myPos;
    [HideInInspector]
    public float timeForCopy;
    protected int countOfCopy;
    public int type;
    protected Transform tr;
    protected Transform trOfBlack;
    protected float fillTimer;
    protected MeshRenderer mr;
    protected AudioSource aus;
    public SpriteRenderer[] heroPics;
    protected Color clr;
    protected float myTimer, startTime;
    public bool nowUnlim, isMove;
    protected GameObject textGO;
    protected TextMesh txtOfHeroes;
    public int id;
    protected int countAtStart;
    protected int counterOfHeroes = 50;
    public int hardType = -1;
    public int maxHeroes = 100;

    void Awake() {
        if (MyConst.isUnlim) {
            nowUnlim = true;
        }

        instance = this;
        tr = transform;
        trOfBlack = transform.GetChild(0);
        if (hardType >= 0 && MyConst.isHard) {
            type = hardType;
        }
        txtOfHeroes = transform.Find("text").GetComponent<TextMesh>();

        aus = GetComponent<AudioSource>();
        mr = transform.GetChild(2).GetComponent<MeshRenderer>();
        myPos = transform.position;
        startTime = Time.time;
        // Counted here, before the hero's Awake adds its own writer, so only earlier runs get
        // copies.
        countAtStart = hmws.Count;
        InstatiateAll();
    }

    public void InstatiateAll() {
        while (copyId < countAtStart) {
            // Copies spawn at the start position with z set to 0 and ids 0 through countAtStart -
            // 1.
            GameObject go = Instantiate(heroCopy, new Vector3(myPos.x, myPos.y, 0), Quaternion.identity);
            go.GetComponent<W3CopyScr>().setId(copyId);
            go.GetComponent<W3CopyScr>().startTime = startTime;
            copyId++;
        }
    }

	void Start () {
        // A maxHeroes of 100 means no limit is shown. Otherwise the label shows the heroes left:
        // with a limit of 3 and 2 copies, it shows 0 and the back button is disabled.
        if (maxHeroes != 100) {
            txtOfHeroes.text = "" + (maxHeroes - copyId - 1);
            if (maxHeroes - copyId - 1 <= 0) {
                W3GameUIScr.instance.disableBackButton();
            }
        }
    }

    void FixedUpdate () {
		
	}

	public static void addHMW() {
		isClear = false;
		hmws.Add (new HeroMoveWriter());
	}

    /// <summary>
    /// Returns the newest writer, which belongs to the current hero. On an empty list the index is
    /// -1 and List throws.
    /// </summary>
    public static HeroMoveWriter getHMW() {
        return hmws[hmws.Count - 1];
    }
    public static HeroMoveWriter getHMW(int hmw_id) {
        return hmws[hmw_id];
    }

	public static void clearAll() {
        heroId = 0;
		isClear = true;
		while (hmws.Count != 0) {
			hmws.RemoveAt (0);
		}
	}

	public virtual void setLoad(float load) {
		if (load < 0f) load = 0f;
		if (load > 1f) load = 1f;
        if (counterOfHeroes <= 0 && !nowUnlim) return;
		for (int i = 0; i < heroPics.Length; i++) {
			clr = heroPics [i].color;
			// Icon alpha reaches at most 1/1.5, about 0.67, at full load.
			clr.a = load/1.5f;
			heroPics [i].color = clr;
		}
		// Uses the same alpha cutoff formula as the finish fill: load 0 gives 1.001 and load 1
		// gives 0.001.
		mr.material.SetFloat ("_Cutoff", 1f - load + 0.001f);
	}
}
