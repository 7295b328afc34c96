/*
 * Runs one level and is reachable through GameScr.instance. Awake stops time and records the level
 * index. It collects the active StartPlaceScr and FinishGOScr objects and sorts them by id for
 * typeOfLevel 1. It also writes hero counts and the last played level to PlayerPrefs. Finish zones
 * report arrivals through PlayerCome, which counts them and calls winGame. FixedUpdate feeds the
 * hero's horizontal travel into a type 2 finish.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameScr : MonoBehaviour {
    public static GameScr instance;
    public int typeOfLevel;
    public GameObject copyOfHero;
    private GameObject hero;
    [HideInInspector] public int nowLevel;
    [HideInInspector] public int mode;
    private ttStuffScr[] ttObjs;
    private ttStuffScr ttObj;
    private Transform camTr;
    private Transform heroTr;
    private Rigidbody2D heroRb;
    public float timeForStar;
    private bool isRun;
    [HideInInspector] public float fillTimer;
    [HideInInspector] public float thisLevelStartTime;

    public float startCopyTime = 10;
    [HideInInspector] public float timeForCopy;
    private int timeOfGame;
    private float indent = 10.7f;
    private float minSecForCopy = 1f;

    private int stars = 1;

    private int countOfFinishHero;

    [HideInInspector] public bool cantWin;

    [HideInInspector] public float superTimer;
    [HideInInspector] public int heroN = 1;

    [HideInInspector] public int countOfCopy;
    [HideInInspector] public bool isStop = true;
    [HideInInspector] public AudioSource aus;

    [HideInInspector] public StartPlaceScr[] sps;
    public FinishGOScr[] fgs;
    [HideInInspector] public string str;

    [HideInInspector] public FinishGOScr[] fgss;

    public bool startFromPlace = true;

    public GameObject musicBox;
    private AudioSource ausDie;

    private bool isFgs2;
    private Vector3 lastHeroPos;
    private float newDist;
    private float startTime;

    [HideInInspector] public int heroesMode;
    [HideInInspector] public bool waitForDeath;
    public int startHeroes;
    public bool heroCome;

    private int counterOfCopy;

    public bool isPause;
    [HideInInspector] public bool isWin;

    // Use this for initialization
    void Awake() {
        isStop = true;
        // Time starts stopped. Within this class, only toPause(false) and winGame set timeScale
        // back to 1.
        Time.timeScale = 0;
        startTime = Time.time;
        GameStats.state = 2;
        str = string.Empty;
        Application.targetFrameRate = 60;
        instance = this;
        camTr = Camera.main.transform;
        // Level numbers are one less than the scene build index, so build index 3 gives nowLevel
        // 2.
        nowLevel = SceneManager.GetActiveScene().buildIndex - 1;
        MyConst.nowLevel = nowLevel;

        ttObjs = FindObjectsOfType<ttStuffScr>();

        countOfFinishHero = 0;

        aus = GetComponent<AudioSource>();

        sps = FindObjectsOfType<StartPlaceScr>();
        fgs = FindObjectsOfType<FinishGOScr>();

        if(MusicScr.instance == null) {
            Instantiate(musicBox);
        }

        if(MyConst.isMusic) {
            MusicScr.instance.playGame();
        }

        ausDie = transform.GetChild(0).GetComponent<AudioSource>();

        // Sorts by id, because sps and fgs are later indexed by id. For example, ids [2,0,1]
        // become [0,2,1] in the first step, then [0,1,2] when index 1 holds an id other than 1.
        // Ids [1,2,0] reach the same order.
        if (typeOfLevel == 1) {//IDs replacement
            if (sps.Length == 2 && sps[0].id != 0) {
                switchSps(sps, 0, 1);
            }
            if(sps.Length == 3) {
                if (sps[0].id != 0) {               
                    if(sps[1].id != 0) {
                        switchSps(sps, 0, 2);
                    }else {
                        switchSps(sps, 0, 1);
                    }                    
                }
                if(sps[1].id != 1) {
                    switchSps(sps, 1, 2);
                }
            }

            if (fgs.Length == 2 && fgs[0].id != 0) {
                switchFgs(fgs, 0, 1);
            }
            if (fgs.Length == 3) {
                if (fgs[0].id != 0) {
                    if (fgs[1].id != 0) {
                        switchFgs(fgs, 0, 2);
                    } else {
                        switchFgs(fgs, 0, 1);
                    }
                }
                if (fgs[1].id != 1) {
                    switchFgs(fgs, 1, 2);
                }
            }
        }


        //heroes timer
        startHeroes = PlayerPrefs.GetInt("heroes", MyConst.MaxHeroes);
        // After the free levels, if fewer than MaxHeroes are stored, a Unix timestamp in seconds
        // is saved under heroesTimer. This only happens while that key is still 0.
        if(instance.nowLevel > MyConst.freeLevel && startHeroes < MyConst.MaxHeroes) {
            if(PlayerPrefs.GetInt("heroesTimer", 0) == 0) {
                System.DateTime epoch = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
                int timestamp = (int)(System.DateTime.UtcNow - epoch).TotalSeconds;
                PlayerPrefs.SetInt("heroesTimer", timestamp);
            }
            
        }


        if(MyConst.isHard) {
            PlayerPrefs.SetInt("playedlastLevelHard", nowLevel);
        } else {
            PlayerPrefs.SetInt("playedlastLevel", nowLevel);
        }

    }
    public void switchSps(StartPlaceScr[] sps_mas, int s1, int s2) {
        StartPlaceScr a = sps_mas[s1];
        sps_mas[s1] = sps_mas[s2];
        sps_mas[s2] = a;
    }
    public void switchFgs(FinishGOScr[] fgs_mas, int s1, int s2) {
        FinishGOScr a = fgs_mas[s1];
        fgs_mas[s1] = fgs_mas[s2];
        fgs_mas[s2] = a;
    }

    /// <summary>
    /// A die sound that is already playing is not restarted.
    /// </summary>
    public void playSoundDie() {
        if (MyConst.isSound) {
            if (!ausDie.isPlaying) {
                ausDie.Play();
            }
        }
    }

    // Use this for initialization
    void Start() {
        hero = HeroScr.instance.gameObject;
        heroRb = hero.GetComponent<Rigidbody2D>();
        heroTr = hero.GetComponent<Transform>();
        thisLevelStartTime = Time.time;
        lastHeroPos = heroTr.position;

        // Only fgs[0] is checked, so distance tracking drives only the first finish.
        if(fgs[0].type == 2) {
            isFgs2 = true;
        }
    }


    public void playMus(int id_n) {
        if(id_n == 1) {
            aus.Play();
        }
    }

    /// <summary>
    /// heroN 2 becomes 1 when the hero arrives. The level fails if the hero arrives with heroN 0,
    /// or a copy arrives with heroN 2. Failure sets cantWin and sends "Failure" to this object's
    /// scripts. The fill of fgs[0] follows count/3, and the third arrival calls winGame.
    /// </summary>
    public void PlayerCome(bool isHero, Vector3 pos_Finish) {
        if (isHero) {
            gameUIscr.instance.changeButton();
            HeroScr.instance.goToFinish(pos_Finish);
            heroCome = true;
            if (heroN == 2) {
                heroN = 1;
            }
            if (heroN == 0) {
                cantWin = true;
                SendMessage("Failure");
            }
        } else {
            if (heroN == 2) {
                cantWin = true;
                SendMessage("Failure");
            }
        }

        countOfFinishHero++;
        if (countOfFinishHero < 4) {
            fgs[0].setLoad((float)countOfFinishHero / 3);
        }

        if (countOfFinishHero >= 3) {
            winGame();
        }
    }
    /// <summary>
    /// Counts only arrivals at the finish whose id matches the current hero's id. From three on, it
    /// wins if every finish, each of which must carry FinishGOwithIDscr, reports isFinished.
    /// Otherwise the hero's moves are stored, the UI moves to the next path and the hero count is
    /// saved, but not for the last id. With three start places, ids 0 and 1 advance and id 2 does
    /// not.
    /// </summary>
    public void PlayerCome(bool isHero, Vector3 pos_Finish, int finish_id) {
        if (typeOfLevel != 1) { return; }
        if (isHero) {
            gameUIscr.instance.changeButton();
            HeroScr.instance.goToFinish(pos_Finish);
            heroCome = true;
            if (heroN == 2) {
                heroN = 1;
            }
            if (heroN == 0) {
                cantWin = true;
                SendMessage("Failure");
            }
        } else {
            if (heroN == 2) {
                cantWin = true;
                SendMessage("Failure");
            }
        }

        if (finish_id == HeroScr.instance.id) {
            countOfFinishHero++;
        }

        if (countOfFinishHero >= 3) {

            bool isFinish3 = true;
            for (int i = 0; i < fgs.Length; i++) {
                if(fgs[i].GetComponent<FinishGOwithIDscr>().isFinished == false) {
                    isFinish3 = false;
                }
            }

            if (isFinish3) {
                winGame();
            } else {
                if(finish_id == HeroScr.instance.id) {
                    if(finish_id != sps.Length - 1) {
                        MemorieForFGS.hmw[finish_id] = sps[finish_id].getHMW();
                        gameUIscr.instance.goNextPath();
                        PlayerPrefs.SetInt("heroes", startHeroes);
                    }
                    
                }
            }

        }
    }

    public void saveNowHMW() {
        MemorieForFGS.hmw[HeroScr.instance.id] = sps[HeroScr.instance.id].getHMW();
    }

    void Update() {
        
        if(Input.GetKeyDown(KeyCode.Escape)) {
            if(isWin) {
                gameUIscr.instance.clkMenu();
            } else {
                if (gameUIscr.instance.isPause == false) {
                    gameUIscr.instance.clkPause();
                } else {
                    gameUIscr.instance.clkMenu();
                }
            }
            
        }

        
    }

    void FixedUpdate() {
        // Inside FixedUpdate, deltaTime is the fixed step, so this timer follows scaled game time.
        superTimer += Time.deltaTime;
        if (isFgs2 && heroTr != null) {
            // Movement in either direction adds to the distance. Moving 3 units right and then 3
            // left adds 6.
            newDist += Mathf.Abs(heroTr.position.x - lastHeroPos.x);
            fgs[0].setLoad2(newDist);
            lastHeroPos = heroTr.position;
        }
    }




    public void killHero() {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void hitHero() {
        killHero();
    }

    public void miniJumpHero() {
        heroRb.velocity = new Vector2(heroRb.velocity.x, MyConst.miniJumpHeroSpeed);
    }

    public void loadNextLevel() {
        SceneManager.LoadScene(nowLevel + 1);
    }

    public void loadLevel(int thisLevelToLoad) {
        SceneManager.LoadScene(thisLevelToLoad);
    }


    public HeroMoveWriter getHMW(int id_of_sps) {
        return sps[id_of_sps].getHMW();
    }

    public void toPause(bool pause_stat) {
        isPause = pause_stat;
        if (isPause == true) {
            Time.timeScale = 0;
        } else {
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// isWin and cantWin make a win happen at most once, and never after a failure.
    /// </summary>
    public void winGame() {
        if (cantWin == false && isWin == false) {
            isWin = true;
            Time.timeScale = 1;
            if (MyConst.isUnlim == false) {
                PlayerPrefs.SetInt("heroes", startHeroes);
            }

            gameUIscr.instance.showWin();
        }
    }

    public void GameOver() {
        gameUIscr.instance.blockControll = true;
        HeroScr.instance.killMe();
    }

    public void openFGS() {
        fgs[0].openSkull();
    }
}
