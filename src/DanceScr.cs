using UnityEngine;
using UnityEngine.UI;

public class DanceScr : MonoBehaviour
{

    public AudioSource ausJump;

    /// <summary>
    /// Jump sound, played only when sound is on, for calls from the dance animation.
    /// </summary>
    public void playJumpSound()
    {
        if(MyConst.isSound)
        {
            ausJump.Play();
        }
    }
	// Use this for initialization
	void Start ()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
}
