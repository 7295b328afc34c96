/*
 * Keeps a settings toggle in step with the MyConst sound or music flag. OnEnable redraws the icon
 * from the flag. click flips the flag, saves it to PlayerPrefs under "sound" or "music", and
 * starts or stops the music through MusicScr.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Toggle for either sound effects or music, chosen by isSound; state tracks the shown icon, 1 on
/// and 0 off.
/// </summary>
public class SoundButtonScr : MonoBehaviour {

    public Sprite On;
    public Sprite Off;
    public bool isSound;

    Image img;

    // 1 - on, 0 - off
    int state = 1;


    public AudioSource sClick;
    
    private void Awake()
    {
        img = transform.GetChild(1).GetComponent<Image>();
    }

    void OnEnable()
    {
        // The sprite is swapped only when it differs from state; because state starts at 1, a
        // first enable with the flag on leaves the sprite as it is.
        if (isSound)
        {
            if (MyConst.isSound && state != 1)
            {
                img.sprite = On;
                state = 1;
            }
            if (!MyConst.isSound && state != 0)
            {
                img.sprite = Off;
                state = 0;
            }
        }
        else
        {
            if (MyConst.isMusic && state != 1)
            {
                img.sprite = On;
                state = 1;
            }
            if (!MyConst.isMusic && state != 0)
            {
                img.sprite = Off;
                state = 0;
            }
        }
    }

    public void click()
    {
        if (state == 1)
        {
            // The click plays only while sound is on, so also when turning sound off.
            if (MyConst.isSound)
            {
                sClick.Play();
            }
            state = 0;
            if(isSound)
            {
                MyConst.isSound = false;
                // Stored as 0 or 1; menuScr reads these keys at startup with 1 as the default.
                PlayerPrefs.SetInt("sound", 0);
            }
            else
            {
                MyConst.isMusic = false;
                PlayerPrefs.SetInt("music", 0);
                MusicScr.instance.stop();
            }
            img.sprite = Off;
            
        }
        else
        {
            // Switching on plays no click sound in either mode.
            state = 1;
            img.sprite = On;
            if (isSound)
            {
                MyConst.isSound = true;
                PlayerPrefs.SetInt("sound", 1);
            }
            else
            {
                MyConst.isMusic= true;
                PlayerPrefs.SetInt("music", 1);
                //заведём музыку            
                if(SceneManager.GetActiveScene().buildIndex == 1)
                {
                    // Build index 1 is the menu scene that StarterScr loads, so the menu track
                    // plays there. Index 50 is the scene clkMusicLevel loads, where the current
                    // clip resumes. Any other scene gets the game track.
                    MusicScr.instance.playMenu();
                }
                else if(SceneManager.GetActiveScene().buildIndex == 50)
                {
                    MusicScr.instance.continuePlay();
                }
                else
                {
                    MusicScr.instance.playGame();
                }            
            }
            
        }
    }

}
