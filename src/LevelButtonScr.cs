using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// A button of the levels screens: open or locked by the furthest level reached, with its star.
/// </summary>
public class LevelButtonScr : MonoBehaviour {
    public int level;
    public Image star;
    bool isOpen;

    void Awake() {
        menuScr.instance.addToLBS(this);
        refresh();
    }

    public void refresh() {
        string hard = MyConst.isHard ? "Hard" : "";
        // Second-world levels, above 49, count from 49.
        if (level > 49) {
            isOpen = level - 49 <= PlayerPrefs.GetInt("w2last" + hard + "Level", 1);
        } else {
            isOpen = level <= PlayerPrefs.GetInt("last" + hard + "Level", 1);
        }
        GetComponent<Button>().interactable = isOpen;
        star.gameObject.SetActive(PlayerPrefs.GetInt((MyConst.isHard ? "h" : "") + level, 0) == 1);
        star.color = MyConst.starClr;
    }

    public void clkLevel() {
        if (!isOpen) {
            return;
        }
        if (MyConst.isSound) {
            menuScr.instance.aus.Play();
        }
        SceneManager.LoadScene(level + 1);
    }
}
