/*
 * Steps the hero through the points in poses, one point per correct button press in the order
 * left, right, up, repeating. Start turns off the hero's gravity so it stays where it is placed.
 */
using UnityEngine;

public class W2HardLvl2 : MonoBehaviour
{
    public Vector3[] poses;
    GameObject hero;
    int state;
    int id;
    // Use this for initialization
    void Start ()
    {
        hero = W3HeroScr.instance.gameObject;
        hero.GetComponent<Rigidbody2D>().gravityScale = 0f;
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void dLeft()
    {
        // A left press also resumes time when the game has been stopped with a time scale of 0.
        if (Time.timeScale == 0f)
        {
            Time.timeScale = 1f;
        }
        if (state == 0)
        {
            goNext();
        }
    }

    public void dRight()
    {
        if (state == 1)
        {
            goNext();
        }
    }

    public void dUp()
    {
        if (state == 2)
        {
            goNext();
            // Reset after goNext's increment so the left, right, up cycle starts again.
            state = 0;
        }
    }

    public void goNext()
    {
        state++;
        // Once the poses run out, id keeps rising but the hero no longer moves.
        if (id < poses.Length)
        {
            hero.transform.position = poses[id];
        }
        id++;
    }
}
