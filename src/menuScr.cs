/*
 * Controls the main menu. Awake loads the sound and music settings and the star totals from
 * PlayerPrefs into MyConst, and creates the lists that switch and level buttons register into. The
 * click handlers show and hide the menu, options, shop and level panels or load scenes. clkSwitch
 * reapplies the normal or hard look to everything after MyConst.isHard flips. The class also
 * resets or unlocks saved progress, cycles the language and handles the unlimited unlock.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class menuScr : MonoBehaviour {

    public static menuScr instance;

    public GameObject menuGO;
    public GameObject optionsGO;
    public GameObject menuUI;
    public GameObject shopGO;
    public GameObject starsCounter;
    public GameObject bonusClicker;
    public GameObject bUnlim;

    public GameObject[] normStaf;
    public GameObject[] hardStuff;

    public GameObject world2;

    public GameObject[] levelsGOs;

    List<SwitchButtonScr> masOfSBS;
    List<LevelButtonScr> masOfLBS;
        
    HeroesCounterScr hcs;

    public tranUItext[] trui; //для смены языка

    [HideInInspector]
    public AudioSource aus;
    public AudioSource ausDie;

    private void Awake()
    {
        instance = this;
        GameStats.state = 1; //пихаем звук нажатия кнопки        
        aus = GetComponent<AudioSource>();

        //прочитаем настройки
        if (PlayerPrefs.GetInt("music",1) == 1)
        {
            // A missing key counts as on, so a first launch starts with music and sound enabled.
            MyConst.isMusic = true;
        }
        else
        {
            MyConst.isMusic = false;
        }
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            MyConst.isSound = true;
        }
        else
        {
            MyConst.isSound = false;
        }

        // A level counts as starred only when its key holds exactly 1: keys "0"=1, "1"=1 and "2"=0
        // give a starCount of 2. Hard levels use the same keys with an h prefix.
        int count = 0;       
        //посмотрим покрытие уровней
        for(int i = 0; i < MyConst.maxLevel;i++)
        {
            if (PlayerPrefs.GetInt(i.ToString(), 0) == 1)
            {
                count++;
            }
        }
        MyConst.starCount = count;

        count = 0;
        for (int i = 0; i < MyConst.maxLevel; i++)
        {
            if (PlayerPrefs.GetInt("h" + i.ToString(), 0) == 1)
            {
                count++;
            }
        }
        MyConst.hardStarCount = count;

        hcs = FindObjectOfType<HeroesCounterScr>();
        // These lists must exist before addToSBS or addToLBS is called.
        masOfSBS = new List<SwitchButtonScr>();
        masOfLBS = new List<LevelButtonScr>();

        if(MyConst.isHard)
        {
            MyConst.boardClr = MyConst.myRed;
            MyConst.boardClr = MyConst.myRedText;
        }

        // A saved unlimited unlock swaps the buy button for the bonus clicker on every menu load.
        if(PlayerPrefs.GetInt("unlim",0) == 1)
        {
            checkUnlim();
        }

        if(MyConst.isMusic)
        {
            MusicScr.instance.playMenu();
        }
    }

    // Use this for initialization
    void Start () {

        //при новой загрузке запомним что подгружал, потому что словарь будет сброшен с верхнего уровня
        if (!GameStats.isLoad)
        {
            // GameStats is accessed through its type, so this flag persists for the session and
            // the block runs only on the first menu load.
            GameStats.isLoad = true;
            GameStats.lastLast = 1;
        }
    }

    // Update is called once per frame
    void Update () {



        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape on the main panel quits; on any other panel it returns to the main one.
            if(menuGO.activeSelf)
            {
                Application.Quit();
            }
            else
            {
                clkBack();
            }            
        }
    }


    public void checkUnlim()
    {
        // Changes only the visible buttons and the flag; nothing is saved here.
        bUnlim.SetActive(false);
        bonusClicker.SetActive(true);
        MyConst.isUnlim = true;
    }

    /// <summary>
    /// Expects MyConst.isHard to already hold the new mode, as TrueSwitchButtonScr flips it before
    /// calling; all menu heroes are killed before the colours and object sets change.
    /// </summary>
    public void clkSwitch()
    {
        foreach (MenuHeroScr hero in FindObjectsOfType<MenuHeroScr>())
        {
            hero.killMe();
        }
        // The killed copies no longer count against the background's cap.
        MenuBGscr.instance.countOfCopy = 0;

        if (!MyConst.isHard)
        {
            MyConst.boardClr = MyConst.myBlue;
            MyConst.starClr = MyConst.star_onLevelButton_1;

            for(int i = 0; i < hardStuff.Length;i++)
            {
                hardStuff[i].SetActive(false);
            }
            for (int i = 0; i < normStaf.Length; i++)
            {
                normStaf[i].SetActive(true);
            }
        }
        else
        {
            MyConst.boardClr = MyConst.myRed;
            MyConst.starClr = MyConst.star_onLevelButton_3;

            for (int i = 0; i < hardStuff.Length; i++)
            {
                hardStuff[i].SetActive(true);
            }
            for (int i = 0; i < normStaf.Length; i++)
            {
                normStaf[i].SetActive(false);
            }
        }
        foreach (SwitchButtonScr button in masOfSBS)
        {
            button.doSwitch();
        }

        foreach (LevelButtonScr levelButton in masOfLBS)
        {
            levelButton.refresh();
        }

        // The world2 panel is shown only in normal mode.
        world2.SetActive(!MyConst.isHard);

    }

    public void addToSBS(SwitchButtonScr new_sbs)
    {
        masOfSBS.Add(new_sbs);
    }

    public void addToLBS(LevelButtonScr new_lbs)
    {
        masOfLBS.Add(new_lbs);
    }

    public void clkShop()
    {
        if (MyConst.isSound)
        {
            aus.Play();
        }
        shopGO.SetActive(true);
        menuGO.SetActive(false);
        starsCounter.SetActive(false);
    }

    public void clkStart()
    {
        int level = 0;
        if(MyConst.isHard)
        {
            level = PlayerPrefs.GetInt("playedlastLevelHard", 0);
        }
        else
        {
            level = PlayerPrefs.GetInt("playedlastLevel", 0);
        }
        // No saved level means level 1, and the scene index is the level plus one: level 5 loads
        // scene 6, and a fresh save loads scene 2.
        if(level == 0)
        {
            level = 1;//start examle
        }
        SceneManager.LoadScene(level+1);
    }

    public void clkLevels()
    {
        if (MyConst.isSound)
        {
            aus.Play();
        }
        levelsGOs[0].SetActive(true);
        menuGO.SetActive(false);
    }

    public void clkOptions()
    {
        if (MyConst.isSound)
        {
            aus.Play();
        }
        optionsGO.SetActive(true);
        menuGO.SetActive(false);
        starsCounter.SetActive(false);
    }

    public void playSoundDie()
    {
        ausDie.Play();
    }

    public void clkBack()
    {
        if (MyConst.isSound)
        {
            aus.Play();
        }
        menuGO.SetActive(true);        
        // Back closes every level panel, the options and the shop together, whichever was open.
        for (int i = 0; i < levelsGOs.Length; i++)
        {
            levelsGOs[i].SetActive(false);
        }
        optionsGO.SetActive(false);
        shopGO.SetActive(false);
        starsCounter.SetActive(true);
    }

    public void clkLevel2()
    {
        if (MyConst.isSound)
        {
            aus.Play();
        }
        levelsGOs[1].SetActive(true);
        menuGO.SetActive(false);
    }

    public void clkErase()
    {
        PlayerPrefs.SetInt("lastLevel", 1);
        PlayerPrefs.SetInt("lastHardLevel", 1);
        PlayerPrefs.SetInt("hw", 0); //heroes window
        PlayerPrefs.SetInt("playedlastLevelHard", 0);
        PlayerPrefs.SetInt("playedlastLevel", 0);
        // Normal level keys get 6 and hard keys get 0, neither of which the star count in Awake
        // treats as starred; loading scene 0 then reruns startup and rereads everything.
        for(int i = 0; i < 100; i++)
        {
            PlayerPrefs.SetInt(i.ToString(), 6);
        }
        for (int i = 0; i < 100; i++)
        {
            PlayerPrefs.SetInt("h" + i.ToString(), 0);
        }
        PlayerPrefs.SetInt("heroes", 0);
        PlayerPrefs.SetInt("w2lastLevel", 1);
        PlayerPrefs.SetInt("w2lastHardLevel", 1);
        SceneManager.LoadScene(0);
    }

    public void clkOpen()
    {
        PlayerPrefs.SetInt("lastLevel", 48);
        PlayerPrefs.SetInt("lastHardLevel", 48);
        // Resetting lang to "false" makes StarterScr, loaded next, pick the system language again.
        PlayerPrefs.SetString("lang", "false");
        PlayerPrefs.SetInt("playedlastLevelHard", 0);
        PlayerPrefs.SetInt("playedlastLevel", 0);
        // Stars levels 0 to 39 in both modes and sets the last-level keys to 48.
        for (int i = 0; i < 40; i++)
        {
            PlayerPrefs.SetInt(i.ToString(), 1);
        }
        for (int i = 0; i < 40; i++)
        {
            PlayerPrefs.SetInt("h" + i.ToString(), 1);
        }
        PlayerPrefs.SetInt("w2lastLevel", 48);
        PlayerPrefs.SetInt("w2lastHardLevel", 48);
        SceneManager.LoadScene(0);
    }

    public void changeHard()
    {
        MyConst.isHard = !MyConst.isHard;        
    }

    public void clkChangeLang()
    {
        if (MyConst.isSound)
        {
            aus.Play();
        }
        // Translated texts are refreshed after the change, and the language name is saved so
        // StarterScr restores it at launch.
        LangScr.nextLang();
        for (int i = 0; i < trui.Length;i++)
        {
            trui[i].refresh();
        }
        PlayerPrefs.SetString("lang",LangScr.getLang());
    }

    public void clkByeUnlim()
    {
        if (MyConst.isSound)
        {
            aus.Play();
        }        
        // The unlock is saved only when Billing.Store.Buy returns true.
        if (Billing.Store.Buy("unlim"))
        {
            byeUnlim();
        }
    }

    public void clkRateMe()
    {
        if (MyConst.isSound)
        {
            aus.Play();
        }
        // The rateMe flag is stored before the store page opens.
        PlayerPrefs.SetInt("rateMe", 1);
        Application.OpenURL("market://details?id=ru.mivonor.looper");
    }

    public void clkMusicLevel()
    {
        if (MyConst.isSound)
        {
            aus.Play();
        }
        // Scene 50 is the one where SoundButtonScr resumes the current music instead of starting
        // the game track.
        SceneManager.LoadScene(50);
    }

    public void byeUnlim()
    {
        // The "unlim" key is what Awake checks on every later menu load.
        PlayerPrefs.SetInt("unlim", 1);
        MyConst.isUnlim = true;
        checkUnlim();
    }

    public void showAds()
    {
        AdsScr.instance.showAds();
    }


}
