using UnityEngine;

/// <summary>
/// On a hero's picture child: plays its states on the Animator.
/// </summary>
public class AnimationOfHero : MonoBehaviour {
    static string[] states = { "stand", "run", "finish" };

    // 0 stand, 1 run, 2 into a gate.
    public void setAnim(int anim_id) {
        GetComponent<Animator>().Play(states[anim_id]);
    }

    public void killAnim() {
        GetComponent<Animator>().Play("die");
    }
}
