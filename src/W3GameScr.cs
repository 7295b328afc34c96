/*
 * Holds the level's match state as a static singleton. Awake freezes time until the UI's first
 * movement input, records the level as the last one played for the current difficulty, and makes
 * sure a music object exists. winGame ends the level at most once, restores the saved hero count,
 * and hands off to W3GameUIScr to show the win screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class W3GameScr : MonoBehaviour {
	public static W3GameScr instance;
    [HideInInspector]
    public bool heroNotActive;
    [HideInInspector]
    public bool waitForDeath;
    [HideInInspector]
    public int startHeroes;
    [HideInInspector]
	public int countOfCopy;
    public int mode;
    [HideInInspector]
    public bool isStop = true;
    AudioSource ausDie;
    public bool testHard;
    public GameObject musicBox;
    [HideInInspector]
    public bool heroCome;
    [HideInInspector]
    public bool cantWin;
    [HideInInspector]
    public bool isWin;

    void Awake() {
		instance = this;
        if (testHard) {
            MyConst.isHard = true;
        }
        isStop = true;
        // Time stays frozen while isStop is true, and W3GameUIScr clears it on the first movement
        // press.
        Time.timeScale = 0f;
        GameStats.state = 4;
        startHeroes = PlayerPrefs.GetInt("heroes", MyConst.MaxHeroes);
        ausDie = transform.GetChild(0).GetComponent<AudioSource>();
        if (MyConst.isHard) {
            // The level number stored is the build index minus 1, the same numbering W3GameUIScr
            // uses for nowLevel.
            PlayerPrefs.SetInt("playedlastLevelHard", SceneManager.GetActiveScene().buildIndex - 1);
        } else {
            PlayerPrefs.SetInt("playedlastLevel", SceneManager.GetActiveScene().buildIndex - 1);
        }
        
        if (MusicScr.instance == null) {
            Instantiate(musicBox);
        }
        if (MyConst.isMusic) {
            MusicScr.instance.playGame();
        }
    }

    public void PlayerCome(bool isHero, Vector3 pos_Finish) {
        // The hero flag and finish position are ignored here, so any arrival, including a copy's,
        // wins the level.
        winGame();
    }

    public void winGame() {
        // cantWin blocks winning entirely, and isWin makes later calls from finishes or win areas
        // do nothing.
        if (cantWin)
            return;
        if (isWin) {
            return;
        }
        isWin = true;
        Time.timeScale = 1f;
        if (!MyConst.isUnlim) {
            PlayerPrefs.SetInt("heroes", startHeroes);
        }
        W3GameUIScr.instance.showWin();
    }

    public void playSoundDie() {
        if (MyConst.isSound && !ausDie.isPlaying) {
            ausDie.Play();
        }
    }
}
