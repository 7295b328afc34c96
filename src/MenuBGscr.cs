using UnityEngine;

/// <summary>
/// The menu background: writes a run of random moves while the menu is open and releases copies
/// that replay it, one every startCopyTime.
/// </summary>
public class MenuBGscr : MonoBehaviour {
    public static MenuBGscr instance;
    public GameObject heroCopy;
    public float startCopyTime = 5f;
    public int maxCopy = 5;
    [HideInInspector]
    public int countOfCopy;
    HeroMoveWriter hmw;
    float startTime;
    float nextMoveTime;
    float timer;

    void Awake() {
        instance = this;
        hmw = new HeroMoveWriter();
        startTime = Time.time;
    }

    void FixedUpdate() {
        float now = Time.time - startTime;
        if (now >= nextMoveTime) {
            hmw.addStep(Random.Range(1, 6), now);
            nextMoveTime = now + Random.Range(0.3f, 1.5f);
        }
    }

    void Update() {
        timer += Time.deltaTime;
        MenuStartPlaceScr.instance.setLoad(timer / startCopyTime);
        if (timer >= startCopyTime) {
            timer = 0f;
            if (countOfCopy < maxCopy) {
                countOfCopy++;
                Instantiate(heroCopy, MenuStartPlaceScr.instance.transform.position, Quaternion.identity);
            }
        }
    }

    public HeroMoveWriter getHMW() {
        return hmw;
    }
}
