/*
 * A finish that only accepts Player-tagged objects whose W2HeroMainScr id matches its own id. It
 * keeps its own arrival count. Each new arrival raises countOfHero and animates the fill toward
 * count/3. At three arrivals it sets isFinished. Every arrival is reported to the three-argument
 * GameScr.PlayerCome along with this id.
 */
using UnityEngine;

public class FinishGOwithIDscr : FinishGOScr {
    public bool isFinished;

    protected int countOfHero;

    public override void doOnAwake() {
        // Finish id 1 recolors child 1 with MyConst.heroId2.
        if (id == 1) {
            transform.GetChild(1).GetComponent<SpriteRenderer>().color = MyConst.heroId2;
        }
    }

    public override void doOnStart() {
    }

    void OnTriggerStay2D(Collider2D other) {
        // Requires a W2HeroMainScr component on every Player-tagged object that enters.
        if (other.gameObject.tag == "Player" && other.gameObject.GetComponent<W2HeroMainScr>().id == id) {
            if (firstCome == false) {
                if (type != 2) {
                    firstCome = true;
                }
            }
            if (other.gameObject.GetComponent<MeFinishedScr>().isFinish == false) {
                if (type == 2 || type == 3) {
                    if (canFinish == false) { return; }
                }
                animOfEnter = 1;
                other.gameObject.GetComponent<MeFinishedScr>().isFinish = true;
                if (other.gameObject.name == "hero") {
                    countOfHero++;
                    // The fill target stops at the third arrival: counts 1, 2 and 3 give 1/3, 2/3
                    // and 1. Later arrivals leave the fill unchanged, and isFinished stays true.
                    if (countOfHero < 4) {
                        setLoad((float)countOfHero / 3);
                    }
                    if (countOfHero >= 3) {
                        isFinished = true;
                    }
                    GameScr.instance.PlayerCome(true, transform.position, id);
                } else {
                    countOfHero++;
                    if (countOfHero < 4) {
                        setLoad((float)countOfHero / 3);
                    }
                    if (countOfHero >= 3) {
                        isFinished = true;
                    }
                    GameScr.instance.PlayerCome(false, transform.position, id);
                    other.gameObject.GetComponent<HeroCopyScr>().goToFinish(transform.position);
                }
                if (myp < 0.85f) {
                    myp += 0.1f;
                }

                aus.pitch = myp;
                if (MyConst.isSound) {
                    aus.Play();
                }

            }
        }
    }
}
