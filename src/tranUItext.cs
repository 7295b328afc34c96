using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A UI text with its words in each language, in LangScr's order.
/// </summary>
public class tranUItext : MonoBehaviour {
    public string[] words;

    void Awake() {
        refresh();
    }

    public void refresh() {
        GetComponent<Text>().text = words[LangScr.now];
    }
}
