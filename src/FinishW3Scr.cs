/*
 * Ends the level in one of two ways: checkWin polls once a second and calls winer when every
 * object in blocks is active, and the player touching this trigger calls winer2. Both paths set
 * the shared isWin flag, so later polls and trigger contacts return early. Each path disables
 * toDis, enables toEnab, switches the music and, 3.5 seconds later, enables its own animation
 * object. winer2 also starts a rain of spawned prefabs.
 */
using UnityEngine;

public class FinishW3Scr : MonoBehaviour
{
    public GameObject ferverk;
    public GameObject toEnab;
    public GameObject anim1;
    public GameObject anim2;
    public GameObject[] blocks;
    public GameObject[] toDis;
    public GameObject[] rain;
    bool isWin;

    public AudioClip musicTLA;
    public AudioClip endMusic;

    // Use this for initialization
    void Start()
    {
        Invoke("checkWin", 1f);
    }

    public void checkWin()
    {
        if (isWin)
        {
            return;
        }

        // A win is assumed first, and any inactive block clears it; an empty blocks array wins on
        // the first poll.
        isWin = true;
        for (int i = 0; i < blocks.Length; i++)
        {
            if (!blocks[i].activeSelf)
            {
                isWin = false;
            }
        }
        if (isWin)
        {
            winer();
        }
        else
        {
            Invoke("checkWin", 1f);
        }
    }

    public void winer()
    {
        ferverk.SetActive(true);
        for (int i = 0; i < toDis.Length; i++)
        {
            toDis[i].SetActive(false);
        }
        toEnab.SetActive(true);
        // The end track is set first and then stopped straight away when the music setting is off.
        MusicScr.instance.playThis(endMusic);
        if (!MyConst.isMusic)
        {
            MusicScr.instance.stop();
        }
        Invoke("anim1en", 3.5f);
    }

    public void winer2()
    {
        isWin = true;
        for (int i = 0; i < toDis.Length; i++)
        {
            toDis[i].SetActive(false);
        }
        toEnab.SetActive(true);
        createRain();
        MusicScr.instance.playThis(musicTLA);
        if (!MyConst.isMusic)
        {
            MusicScr.instance.stop();
        }
        Invoke("anim2en", 3.5f);
    }

    public void anim1en()
    {
        anim1.SetActive(true);
    }

    public void anim2en()
    {
        anim2.SetActive(true);
    }

    public void changeColor()
    {
        for (int i = 0; i < blocks.Length; i++)
        {
            // Reschedules itself every 2 seconds. Colors use a random hue, saturation 0.2 to 0.8
            // and brightness 0.8 to 1, and are fully opaque.
            blocks[i].GetComponent<SpriteRenderer>().color = Random.ColorHSV(0f, 1f, 0.2f, 0.8f, 0.8f, 1f, 1f, 1f);
        }
        Invoke("changeColor", 2f);
    }

    // Update is called once per frame
    void Update ()
    {

	}

    private void OnTriggerStay2D(Collider2D other)
    {
        if (isWin)
        {
            return;
        }
        if (other.tag == "Player")
        {
            winer2();
            isWin = true;
        }
    }

    int rainCount;
    void createRain()
    {
        // Spawning stops after 161 drops; at one every 0.2 seconds that is about 32 seconds of
        // rain.
        if (rainCount > 160)
        {
            return;
        }
        rainCount++;
        // The integer RandomRange(0, 2) returns 0 or 1, so only the first two rain prefabs are
        // used. Drops start at a random x between -13 and 13 at height 16.
        Instantiate(rain[Random.RandomRange(0, 2)], new Vector3(Random.Range(-13f, 13f), 16f, 0f), Quaternion.identity);
        Invoke("createRain", 0.2f);
    }
}
