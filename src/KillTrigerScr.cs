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

    void OnTriggerEnter2D(Collider2D go)
    {
        if (go.tag == "Player")
        {
            if (go.name == "hero")
            {
                go.GetComponent<W2HeroMainScr>().destroyMePls();
            }
            else
            {
                go.GetComponent<W2HeroMainScr>().destroyMePls();
            }
        }
    }
}
