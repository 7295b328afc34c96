/*
 * Runs the level's UI and input. It turns on-screen buttons and the A, D and W keys into press and
 * release calls on W3HeroScr, and unfreezes time on the first press. It handles pause, resume,
 * restart, next and menu, which reload scenes and clear or keep the recorded hero moves. It also
 * shows the win screen, saves level progress and star flags, and decides when to show a video ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class W3GameUIScr : MonoBehaviour {
	public static W3GameUIScr instance;
    GameObject pause, finish, rateMeAsk;
    Animator anim;
    AudioSource aus;
    /// <summary>
    /// Cleared in hard mode, which stops eventOnTime from writing a star flag.
    /// </summary>
    bool isStar = true;
    bool isPause;
    bool blockControll;
    public int freezState;
    public GameObject bNewHero;
    bool isWin;
    int wdel = 49;
    int pressedButton;
    void Awake() {
        instance = this;
        anim = GetComponent<Animator>();
        aus = GetComponent<AudioSource>();
        rateMeAsk = transform.Find("RateMeAsk").gameObject;
        pause = transform.Find("pause_block").gameObject;
        finish = transform.Find("finish").gameObject;
        clkSound();
        MyConst.nowLevel = SceneManager.GetActiveScene().buildIndex - 1;
        if (MyConst.isHard) {
            isStar = false;
        }
    }

    void Start() {
        // An ad needs more than 300 seconds since the last one and enough accumulated points. The
        // points reset even if no video is ready, but the timer only restarts when one is shown.
        if (!MyConst.isUnlim && Time.time - MyConst.adsTimer > 300f && MyConst.adsPoints >= MyConst.pointForAds) {
            MyConst.adsPoints = 0f;
            if (Advertisement.IsReady("video")) {
                Advertisement.Show("video");
                MyConst.adsTimer = Time.time;
            }
        }
    }

    void Update() {
        // Escape leaves to the menu from the win screen or while paused. Otherwise it pauses.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (isWin) {
                clkMenu();
            }
            else {
                if (!isPause) {
                    clkPause();
                }
                else {
                    clkMenu();
                }
            }
        }
        keyboardControl();
    }

    public void clkSound() {
        if (MyConst.isSound) {
            aus.Play();
        }
    }
	public void disableBackButton() {
		bNewHero.SetActive(false);
	}

    public void eventOnTime() {
        if (isStar) {
            if (MyConst.isHard) {
                // Hard-mode stars use the key "h" plus the level number, and normal ones use the
                // bare number. showWin reads these same keys to pick its animation.
                PlayerPrefs.SetInt("h" + MyConst.nowLevel, 1);
            } else {
                PlayerPrefs.SetInt("" + MyConst.nowLevel, 1);
            }
        }
    }

    public void ventOnTime2() {
        finish.GetComponent<AudioSource>().Play();
    }


    public void ventOnTime3() {
    }

    public void dLeft() {
        if (W3HeroScr.instance == null)
        {
            return;
        }
        // pressedButton remembers a held direction (1 for left, 2 for right, 0 for none) so that
        // checkPress can press it again later.
        pressedButton = 1;
        // The first press after the level loads starts time, even when control is blocked.
        if (W3GameScr.instance.isStop) {
            Time.timeScale = 1f;
            W3GameScr.instance.isStop = false;
        }
        if (blockControll || W3GameScr.instance.heroNotActive) {
            return;
        }
        W3HeroScr.instance.downLeft();
    }
    public void uLeft() {
        if (W3HeroScr.instance == null) {
            return;
        }
        pressedButton = 0;
        if (blockControll || W3GameScr.instance.heroNotActive) {
            return;
        }
        W3HeroScr.instance.upLeft();
    }
    public void dRight()
    {
        if (W3HeroScr.instance == null)
        {
            return;
        }
        pressedButton = 2;
        if (W3GameScr.instance.isStop) {
            Time.timeScale = 1f;
            W3GameScr.instance.isStop = false;
        }
        if (blockControll || W3GameScr.instance.heroNotActive) {
            return;
        }
        W3HeroScr.instance.downRight();
    }
    public void uRight() {
        if (W3HeroScr.instance == null) {
            return;
        }
        pressedButton = 0;
        if (blockControll || W3GameScr.instance.heroNotActive) {
            return;
        }
        W3HeroScr.instance.upRight();
    }
    public void dUp() {
        if (W3HeroScr.instance == null) {
            return;
        }
        if (W3GameScr.instance.isStop) {
            Time.timeScale = 1f;
            W3GameScr.instance.isStop = false;
        }
        if (blockControll || W3GameScr.instance.heroNotActive) {
            return;
        }
        W3HeroScr.instance.downUp();
    }
    /// <summary>
    /// Releasing up only runs the guards and sends nothing to the hero.
    /// </summary>
    public void uUp() {
        if (W3HeroScr.instance == null) {
            return;
        }
        if (blockControll || W3GameScr.instance.heroNotActive) {
            return;
        }
    }
    public void dStarButton() {
        clkSound();
        // Flips between normal and hard mode and reloads the level in the new mode.
        if (!MyConst.isHard) {
            MyConst.isHard = true;
        } else {
            MyConst.isHard = false;
        }
        clkRestart();
    }

    public void showGameOver() {

    }
    public void clkPause() {
        clkSound();
        if (MusicScr.instance != null) {
            MusicScr.instance.pause();
        }
        isPause = true;
        pause.SetActive(true);
        Time.timeScale = 0f;
    }
    public void clkResume() {
        clkSound();
        if (MyConst.isMusic) {
            if (MusicScr.instance != null) {
                MusicScr.instance.continuePlay();
            }
        }
        isPause = false;
        pause.SetActive(false);
        Time.timeScale = 1f;
    }

    public void clkMenu() {
        clkSound();
        // Clearing the recorded moves means no copies appear when a level next loads.
        W3StartPlaceScr.clearAll();
        Time.timeScale = 1f;
        SceneManager.LoadScene(1);
    }

    public void clkRestart() {
        // Each restart adds 0.4 toward the next ad, while each win adds 1.
        MyConst.adsPoints += 0.4f;
        clkSound();
        W3StartPlaceScr.clearAll();
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void clkNext() {
		clkSound ();
        W3StartPlaceScr.clearAll();
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        pause.SetActive(false);
    }
    /// <summary>
    /// Reloads the level without clearing the recorded moves, so the new scene spawns a copy that
    /// replays this run. Step 2 marks where the run ended, and step 11 is added first when
    /// freezState is 1.
    /// </summary>
    public void clkGoBack() {
        if (freezState == 1 && W3HeroScr.instance != null)
            W3StartPlaceScr.getHMW().addStep(11, Time.time - W3HeroScr.instance.startTime);
        clkSound();
        Time.timeScale = 1f;
        W3StartPlaceScr.getHMW().addStep(2, Time.time - W3HeroScr.instance.startTime);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void checkPress() {
        if (pressedButton == 1) {
            dLeft();
        }
        if (pressedButton == 2) {
            dRight();
        }
    }
    public void showWin() {
        isWin = true;
        if (PlayerPrefs.GetInt("rateMe", 0) == 0) {
            MyConst.levelsForAsk++;
        }
        
        MyConst.adsPoints++;
        
        if (!MyConst.isHard) {
            // Progress moves on only when this level is the furthest one unlocked, counted with
            // the wdel offset: at nowLevel 52 with 3 stored, 4 is saved.
            if (PlayerPrefs.GetInt("w2lastLevel", 1) == MyConst.nowLevel - wdel) {
                PlayerPrefs.SetInt("w2lastLevel" , MyConst.nowLevel + 1 - wdel);
            }
        } else {
            if (PlayerPrefs.GetInt("w2lastHardLevel", 1) == MyConst.nowLevel - wdel) {
                PlayerPrefs.SetInt("w2lastHardLevel", MyConst.nowLevel + 1 - wdel);
            }
        }
        // The win sound is delayed by 0.3 seconds.
        Invoke("playwin", 0.3f);
        if (!MyConst.isHard) {
            // "winScreenShow 1" plays when this level's star flag is already set, and
            // "winScreenShow" plays when it is not.
            if (PlayerPrefs.GetInt("" + MyConst.nowLevel, 0) == 1) {
                anim.Play("winScreenShow 1");
            } else {
                anim.Play("winScreenShow");
            }
        } else {
            if (PlayerPrefs.GetInt("h" + MyConst.nowLevel, 0) == 1) {
                anim.Play("winScreenShow 1");
            } else {
                anim.Play("winScreenShow");
            }
        }
        
    }

    public void playwin() {
        if (MyConst.isSound)
            W3GameScr.instance.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// A, D and W act like pressing the left, right and up buttons, and releasing A or D acts like
    /// releasing them.
    /// </summary>
    public void keyboardControl() {
        if (Input.GetKeyDown(KeyCode.A)) {
            if (W3GameScr.instance.isStop) {
                Time.timeScale = 1f;
                W3GameScr.instance.isStop = false;
            }
            dLeft();
        }
        if (Input.GetKeyDown(KeyCode.D)) {
            if (W3GameScr.instance.isStop) {
                Time.timeScale = 1f;
                W3GameScr.instance.isStop = false;
            }
            dRight();
        }
        if (Input.GetKeyDown(KeyCode.W)) {
            if (W3GameScr.instance.isStop) {
                Time.timeScale = 1f;
                W3GameScr.instance.isStop = false;
            }
            dUp();
        }
        if (Input.GetKeyUp(KeyCode.A)) {
            uLeft();
        }
        if (Input.GetKeyUp(KeyCode.D)) {
            uRight();
        }

    }
}
