/*
 * Drives the in-level UI. Left, right and jump handlers forward to HeroScr.instance unless
 * blockControll is set, and the press handlers first lift a GameScr stop by restoring the time
 * scale. Scene buttons restart, advance, return to the menu or switch hero, resetting the time
 * scale and clearing MemorieForFGS on type 1 levels. showWin saves progress in PlayerPrefs, adds
 * ad points and plays one of two win animations. Start shows a video ad once enough points and
 * time have built up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class gameUIscr : MonoBehaviour
{
    public static gameUIscr instance;
    public GameObject pause;
    public GameObject finish;
    Animator anim;
    public GameObject speedUpButton;
    public Color gold;
    [HideInInspector]
    public bool isStar = true;
    [HideInInspector]
    public bool blockControll;
    [HideInInspector]
    public bool isPause;
    public forStarScr fss;
    public GameObject starY;
    public GameObject backOfStar;
    public GameObject goNextId;
    int ind;
    AudioSource aus;
    private string app_id_ac = "YOUR_APP_ID";
    public bool isHardTimeScale;
    public GameObject rateMeAsk;
    public bool isShowCB;

    void Awake()
    {
        instance = this;
        ind = 0;
        anim = GetComponent<Animator>();
        aus = GetComponent<AudioSource>();
        clkSound();
        // The rating prompt appears when the win counter is 7, 8 or 9, except on level 9, and only
        // while rateMe is still 0. The counter is then reset to 0.
        if ((MyConst.levelsForAsk == 8) || (MyConst.levelsForAsk == 9) || (MyConst.levelsForAsk == 7))
        {
            if (GameScr.instance.nowLevel != 9)
            {
                if (PlayerPrefs.GetInt("rateMe", 0) == 0)
                {
                    MyConst.levelsForAsk = 0;
                    rateMeAsk.SetActive(true);
                }
            }
        }
        if (MyConst.isHard)
        {
            // Hard mode never awards the timed star.
            isStar = false;
        }
    }

    public void clkSound()
    {
        if (MyConst.isSound)
        {
            aus.Play();
        }
    }

    public void eventOnTime()
    {
        // The star is awarded only if the timer has not cleared isStar. It is saved under the
        // level number, or with an h prefix in hard mode, for example key h5 for hard level 5.
        if (isStar)
        {
            getStar();
            if (MyConst.isHard)
            {
                PlayerPrefs.SetInt("h" + GameScr.instance.nowLevel.ToString(), 1);
            }
            else
            {
                PlayerPrefs.SetInt(GameScr.instance.nowLevel.ToString(), 1);
            }
        }
    }

    public void ventOnTime2()
    {
        if (MyConst.isSound)
        {
            finish.GetComponent<AudioSource>().Play();
        }
        starY.SetActive(true);
        backOfStar.SetActive(true);
    }

    public void ventOnTime3()
    {
        backOfStar.SetActive(false);
    }

    public void switchHero()
    {
        Time.timeScale = 1f;
        // saveNowHMW runs before the hero index changes and the scene reloads.
        GameScr.instance.saveNowHMW();

        MemorieForFGS.heroId++;
        // Wraps the hero index; for example, with 3 entries in fgs it cycles 0, 1, 2, 0.
        if (MemorieForFGS.heroId > (GameScr.instance.fgs.Length - 1))
        {
            MemorieForFGS.heroId = 0;
        }
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    // Use this for initialization
    void Start()
    {
        // A video ad requires no unlimited flag, more than 300 seconds since the last ad and
        // adsPoints at or above pointForAds. The points are reset even when no video is ready.
        if ((!MyConst.isUnlim) && ((Time.time - MyConst.adsTimer) > 300f))
        {
            if (MyConst.adsPoints >= MyConst.pointForAds)
            {
                MyConst.adsPoints = 0f;
                if (Advertisement.IsReady("video"))
                {
                    Advertisement.Show("video");
                    MyConst.adsTimer = Time.time;
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void dLeft()
    {
        // Time resumes before the blockControll check, so a blocked press still restarts time, at
        // double speed when isHardTimeScale is set.
        if (GameScr.instance.isStop)
        {   
            Time.timeScale = 1f;
            if (isHardTimeScale)
            {
                Time.timeScale = 2f;
            }
            GameScr.instance.isStop = false;
        }
        if (blockControll)
        {
            return;
        }
        HeroScr.instance.downLeft();
    }

    public void uLeft()
    {
        if (blockControll)
        {
            return;
        }
        HeroScr.instance.upLeft();
    }

    public void dRight()
    {
        if (GameScr.instance.isStop)
        {
            Time.timeScale = 1f;
            if (isHardTimeScale)
            {
                Time.timeScale = 2f;
            }
            GameScr.instance.isStop = false;
        }
        if (blockControll)
        {
            return;
        }
        HeroScr.instance.downRight();
    }

    public void uRight()
    {
        if (blockControll)
        {
            return;
        }
        HeroScr.instance.upRight();
    }

    public void dUp()
    {
        if (GameScr.instance.isStop)
        {
            Time.timeScale = 1f;
            if (isHardTimeScale)
            {
                Time.timeScale = 2f;
            }
            GameScr.instance.isStop = false;
        }
        if (blockControll)
        {
            return;
        }
        HeroScr.instance.downUp();
    }

    /// <summary>
    /// There is no release action for jump beyond the block check.
    /// </summary>
    public void uUp()
    {
        if (blockControll)
        {
            return;
        }
    }
    

    public void dStarButton()
    {
        clkSound();
        // Toggles hard mode and reloads through clkRestart, which also adds its ad points.
        if (!MyConst.isHard)
        {
            MyConst.isHard = true;
        }
        else
        {
            MyConst.isHard = false;
        }
        clkRestart();
    }

    public void showGameOver()
    {
    }

    public void clkPause()
    {
        clkSound();
        MusicScr.instance.pause();
        isPause = true;
        pause.SetActive(true);
        GameScr.instance.toPause(true);
    }

    public void clkResume()
    {
        clkSound();
        if (MyConst.isMusic)
        {
            MusicScr.instance.continuePlay();
        }
        isPause = false;
        pause.SetActive(false);
        GameScr.instance.toPause(false);
    }


    public void clkMenu()
    {
        clkSound();
        if (GameScr.instance.typeOfLevel == 1)
        {
            MemorieForFGS.clearAll();
        }
        // The time scale is reset because it carries over across scene loads.
        Time.timeScale = 1f;
        SceneManager.LoadScene(1);
    }

    public void clkRestart()
    {
        // A restart on a level past adsFrom adds 0.4 ad points against 1 for a win, so restarts
        // build toward an ad more slowly.
        if (GameScr.instance.nowLevel > MyConst.adsFrom)
        {
            MyConst.adsPoints += 0.4f;
        }
        clkSound();
        Time.timeScale = 1f;
        if (GameScr.instance.typeOfLevel == 1)
        {
            MemorieForFGS.clearAll();
        }
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }

    public void clkNext()
    {
        clkSound();
        if (GameScr.instance.typeOfLevel == 1)
        {
            MemorieForFGS.clearAll();
        }
        Time.timeScale = 1f;
        // Loads the next scene in build order.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);
        pause.SetActive(false);
    }

    public void showWin()
    {
        // levelsForAsk counts wins only while rateMe is 0, and Awake reads it for the rating
        // prompt.
        if (PlayerPrefs.GetInt("rateMe", 0) == 0)
        {
            MyConst.levelsForAsk++;
        }
        if (GameScr.instance.nowLevel > MyConst.adsFrom)
        {
            MyConst.adsPoints++;
        }

        if (!MyConst.isHard)
        {
            // lastLevel advances only when the current level is the latest unlocked one, so
            // replaying an earlier level never changes it.
            if (PlayerPrefs.GetInt("lastLevel", 1) == GameScr.instance.nowLevel)
            {
                PlayerPrefs.SetInt ("lastLevel", (GameScr.instance.nowLevel + 1));
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("lastHardLevel", 1) == GameScr.instance.nowLevel)
            {
                PlayerPrefs.SetInt("lastHardLevel", (GameScr.instance.nowLevel + 1));
            }
        }
        Invoke("playwin", 0.3f);
        if (!MyConst.isHard)
        {
            // The second animation is chosen when this level's star is already saved, whether in
            // an earlier run or by eventOnTime in this one.
            if (PlayerPrefs.GetInt(GameScr.instance.nowLevel.ToString(), 0) == 1)
            {
                anim.Play("winScreenShow 1");
            }
            else
            {
                anim.Play("winScreenShow");
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("h" + GameScr.instance.nowLevel.ToString(), 0) == 1)
            {
                anim.Play("winScreenShow 1");
            }
            else
            {
                anim.Play("winScreenShow");
            }
        }
        // Halts the star timer so it cannot expire after the win.
        fss.winGame();
    }

    public void goNextPath()
    {
        Time.timeScale = 1f;
        anim.Play("AnimNextId");
    }

    public void switchPath()
    {
        Time.timeScale = 1f;
        // Unlike switchHero, this neither wraps the index nor calls saveNowHMW.
        MemorieForFGS.heroId++;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void playwin()
    {
        if (MyConst.isSound)
        {
            GameScr.instance.playMus(1);
        }
    }

    public void getStar()
    {
        anim.Play("getStar");
    }

    public void setTimerColor(int color_id)
    {
    }

    public void changeButton()
    {
        // The speed-up button is shown only once per scene.
        if (isShowCB)
        {
            return;
        }
        isShowCB = true;
        speedUpButton.SetActive(true);
    }

    public void speedDown()
    {
        Time.timeScale = 1f;
    }

    public void speedUp()
    {
        clkSound();
        // Disabling the button means double speed is requested only once; speedDown returns to
        // normal speed.
        speedUpButton.GetComponent<Button>().interactable = false;
        Time.timeScale = 2f;
    }
}
