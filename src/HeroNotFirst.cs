/*
 * In hard mode, sets GameScr's hero number to heroN when it is 0 or 2. Failure plays a sound if
 * sound is on and swaps dis for enab.
 */
using UnityEngine;

public class HeroNotFirst : HardScr {

	public int heroN = 1;

	public AudioSource aus;

	public GameObject enab;
	public GameObject dis;
	
	public override void DoHard (){
		if (heroN == 0) {
			GameScr.instance.heroN = 0;
		}
		if (heroN == 2) {
			GameScr.instance.heroN = 2;
		}
	}

	public void Failure(){
		if (MyConst.isSound) {
			aus.Play ();
		}
		dis.SetActive(false);
		enab.SetActive (true);
	}
}
