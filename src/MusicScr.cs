/*
 * Keeps a single music player across scene loads: the first instance becomes the static instance
 * and persists, and later copies destroy their own object. state records which track was last
 * started, so playGame can leave the game track running, while playMenu and playThis always
 * restart playback.
 */
using UnityEngine;

//Назначаем как объект DontDestroyOnload
public class MusicScr : MonoBehaviour
{
    public static MusicScr instance;
    public AudioClip gameMusic;
    public AudioClip menuMusic;
    AudioSource aus;

    //запоминаем что сыграно для не перезагрузки музыки
    int state = 0; //0 menu, 1 game, 2 a level's own track

    private void Awake()
    {
        //singletone
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        aus = GetComponent<AudioSource>();        
        DontDestroyOnLoad(gameObject);
    }

    public void playMenu()
    {
        state = 0;
        aus.clip = menuMusic;
        aus.Play();
    }

    public void playGame()
    {
        // Returns early only when the game track is both chosen and still playing; otherwise the
        // clip is reassigned and played.
        if(state == 1 && aus.isPlaying)
        {
            return;
        }
        state = 1;
        aus.clip = gameMusic;
        aus.Play();
    }

    public void pause()
    {
        aus.Pause();
    }

    public void stop()
    {
        aus.Stop();
    }

    public void playThis(AudioClip new_music)
    {
        state = 2;
        aus.clip = new_music;
        aus.Play();
    }

    public void continuePlay()
    {
        aus.Play();
    }
}
