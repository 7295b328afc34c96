/*
 * Chooses the UI language at launch, from the saved "lang" preference or else the system language,
 * applies it and opens the menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StarterScr : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // "false" marks that no choice is saved; clkOpen writes it so the system language is used
        // again.
        if (PlayerPrefs.GetString("lang", "false") != "false")
        {
            MyConst.language = PlayerPrefs.GetString("lang");            
        }
        else
        {
            MyConst.language = Application.systemLanguage.ToString();            
        }
        LangScr.setLang(MyConst.language);        
        SceneManager.LoadScene(1);
    }
}
