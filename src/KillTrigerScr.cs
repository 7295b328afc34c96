/*
 * Kills any object tagged Player that enters this trigger by calling destroyMePls on its
 * W2HeroMainScr; the object named hero and every other Player object are handled the same way.
 */
using UnityEngine;

public class KillTrigerScr : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            if (other.name == "hero")
            {
                other.GetComponent<W2HeroMainScr>().destroyMePls();
            }
            else
            {
                other.GetComponent<W2HeroMainScr>().destroyMePls();
            }
        }
    }
}
