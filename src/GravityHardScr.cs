/*
 * In hard mode, sets the heroes' mode to 2 and runs the hero's enable setup again.
 */
using UnityEngine;

public class GravityHardScr : HardScr {

	public override void DoHard (){
		GameScr.instance.heroesMode = 2;
		HeroScr.instance.doOnEnable ();
	}

	void OnDestroy(){
	}
}
