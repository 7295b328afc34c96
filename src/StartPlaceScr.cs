/*
 * Spawn point that keeps making hero copies. FixedUpdate counts time and calls spawnHero every
 * startCopyTime seconds, while Update fills a display from 0 to 1 over the same span through
 * heroPics alpha and a material cutoff. Awake sets colors from type, the interval, and a counter
 * kept in PlayerPrefs under "heroes". Spawning decrements that counter unless the level is
 * unlimited. Subclasses hook in through doOnAwake, doOnStart and spawnHero, and the static
 * instance holds the last spawn point to wake.
 */
using UnityEngine;

public class StartPlaceScr : MonoBehaviour {

	public static StartPlaceScr instance;

	public float startCopyTime;
	public float hardTime;

	[HideInInspector]
	public float timeForCopy;
	protected int countOfCopy;
	protected int counterOfHeroes = 50;

	public int type;

	public int hardType = -1;

	protected Transform tr;
	protected Transform trOfBlack;

	protected float fillTimer;

	protected MeshRenderer mr;

	protected AudioSource aus;

	public SpriteRenderer[] heroPics;
	protected Color clr;

	protected float myTimer;

	public bool isMove;
	protected HeroMoveWriter HMW;

	protected GameObject textGO;
	protected TextMesh txtOfHeroes;

	public int id;

	public bool nowUnlim;

	protected Vector3 v1, v2, spawnPlace;
	protected float startY;

	void Awake () {
		HMW = new HeroMoveWriter ();
		if (GameScr.instance.nowLevel <= MyConst.freeLevel || MyConst.isUnlim) {
			nowUnlim = true;
		}
		// doOnAwake runs before tr, trOfBlack, txtOfHeroes, aus and mr are set, so overrides must
		// not use them.
		doOnAwake ();
		instance = this;
		tr = transform;
		trOfBlack = transform.GetChild (0);
		// hardType replaces type only in hard mode and only when it is 0 or more, so the default
		// -1 keeps type.
		if (hardType >= 0 && MyConst.isHard) {
			type = hardType;
		}
		if (type == 1) {

			heroPics [1].color = MyConst.red_2;
			heroPics [2].color = MyConst.red_2;
			heroPics [3].color = MyConst.red_2;
			trOfBlack.GetComponent<SpriteRenderer> ().color = MyConst.place_type_1;
		}
		if (type == 2) {
			trOfBlack.GetComponent<SpriteRenderer> ().color = MyConst.place_type_2;
		}
		// A zero startCopyTime falls back to the game's value. In hard mode, a nonzero hardTime
		// then overrides both the local and the game's interval.
		if (startCopyTime == 0) {
			startCopyTime = GameScr.instance.startCopyTime;
		}
		if (hardTime != 0) {
			if (MyConst.isHard) {
				GameScr.instance.startCopyTime = hardTime;
				startCopyTime = hardTime;
			}
		}

		// Children are read by index: 0 is the black background, 2 is the fill mesh and 4 is the
		// counter text.
		textGO = transform.GetChild (4).gameObject;

		txtOfHeroes = textGO.GetComponent<TextMesh> ();
		// The counter defaults to MyConst.MaxHeroes when nothing is stored. Unlimited levels show
		// an empty label.
		counterOfHeroes = PlayerPrefs.GetInt ("heroes", MyConst.MaxHeroes);
		if (nowUnlim) {
			txtOfHeroes.text = string.Empty;
		} else {
			txtOfHeroes.text = counterOfHeroes.ToString ();
		}

		aus = GetComponent<AudioSource> ();

		v1 = new Vector3 (1, 1, 1);
		v2 = trOfBlack.localPosition;

		spawnPlace = tr.position;
		spawnPlace.z = 0;

		startY = v2.y;

		mr = transform.GetChild (2).GetComponent<MeshRenderer> ();
	}

	

	public virtual void doOnAwake(){}

	
	public virtual void doOnStart(){}

	public HeroMoveWriter getHMW(){
		return HMW;
	}

	void Start () {
		doOnStart ();
	}

	/// <summary>
	/// Clamps load to 0..1 and leaves the visuals alone once limited copies are used up. Hero
	/// picture alpha becomes load/1.5, at most about 0.67. The cutoff becomes 1 - load + 0.001, so
	/// a load of 0.25 gives 0.751 and a full load gives 0.001.
	/// </summary>
	public void setLoad(float load){
		if (load < 0) {
			load = 0;
		}
		if(load > 1){
			load = 1;
		}
		if (counterOfHeroes <= 0 && nowUnlim == false) {
			return;
		}

		for (int i = 0; i < heroPics.Length; i++) {
			clr = heroPics[i].color;
			clr.a = load/1.5f;
			heroPics[i].color = clr;
		}

		mr.material.SetFloat("_Cutoff",(1-load)+0.001f);
	}

	void FixedUpdate(){
		myTimer += Time.deltaTime;

		// myTimer resets even when spawnHero returns without spawning, so the next try comes a
		// full interval later.
		if (myTimer > startCopyTime) {
			spawnHero ();
			myTimer = 0;
		}

	}

	// Update is called once per frame
	void Update () {
		fillTimer += Time.deltaTime;
		// Dividing by the interval gives the fill fraction, so 1.5 s into a 3 s interval gives
		// 0.5.
		setLoad (fillTimer / startCopyTime);
	}

	public virtual void spawnHero(){

		// No copy spawns while the game counts more than 35 copies.
		if (GameScr.instance.countOfCopy>35) {
			return;
		}

		// The counter is read again from PlayerPrefs, so a count changed elsewhere is seen before
		// it is decremented.
		counterOfHeroes = PlayerPrefs.GetInt ("heroes", MyConst.MaxHeroes);
		if (counterOfHeroes <= 0 && nowUnlim == false) {
			return;
		}

		// Copies made after a win, or on unlimited levels, don't use up the counter.
		if (GameScr.instance.isWin == false && nowUnlim == false) {
			counterOfHeroes--;
			PlayerPrefs.SetInt("heroes", counterOfHeroes);
			txtOfHeroes.text = counterOfHeroes.ToString ();
		}

		countOfCopy++;

		// timeForCopy grows by countOfCopy times the interval. With a 3 s interval it reads 3, 9
		// and 18 after the first three spawns.
		timeForCopy += countOfCopy* startCopyTime;

		/*** Sound ***/
		if (MyConst.isSound) {
			aus.Play ();
		}
		fillTimer = 0;
		// A moving spawn point reads its position again at each spawn. Otherwise the Awake
		// position, flattened to z 0, is used.
		if (isMove) {
			spawnPlace = tr.position;
		}
		Instantiate (GameScr.instance.copyOfHero, spawnPlace, Quaternion.identity);

	}

	public Transform getTransform(){
		return tr;
	}

	public Vector3 getPos(){
		return tr.position;
	}

	public void clkSuperButton(){
	}

}
