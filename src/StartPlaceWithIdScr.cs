/*
 * Spawn point tied to a hero id. Awake picks up a stored writer for that id from MemorieForFGS,
 * and Start spawns at once when one exists. spawnHero tags each copy with the id.
 */
using UnityEngine;

public class StartPlaceWithIdScr : StartPlaceScr {

	bool dis=true;
	public override void doOnAwake (){
		base.doOnAwake ();
		if (MemorieForFGS.hmw [id] != null) {
			HMW = MemorieForFGS.hmw [id];
		}

		// Spawning stays off while the active hero's id is below this id.
		if (HeroScr.instance.id >= id) {
			dis = false;
		}
		// Id 1 gets its own hero color on the first picture and the second child.
		if (id == 1) {
			heroPics[0].color = MyConst.heroId2;
			transform.GetChild(1).GetComponent<SpriteRenderer>().color = MyConst.heroId2;
		}
	}

	public override void doOnStart (){
		base.doOnStart ();
		if(MemorieForFGS.hmw[id]!=null){
			spawnHero();
		}

		// Only the active hero's spawn point keeps its counter text.
		if (HeroScr.instance.id != id) {
			txtOfHeroes.text = string.Empty;
		}
	}

	public override void spawnHero(){

		if (dis) {
			return;
		}

		if (GameScr.instance.countOfCopy > 35) {
			return;
		}
		
		// Only the active hero's spawn point checks and spends the shared counter. The others
		// spawn without limit apart from the 35-copy cap.
		if (HeroScr.instance.id == id && nowUnlim == false) {
			if (counterOfHeroes <= 0) {
				return;
			}

			if (GameScr.instance.isWin == false) {
				counterOfHeroes--;
				PlayerPrefs.SetInt ("heroes", counterOfHeroes);
				txtOfHeroes.text = counterOfHeroes.ToString ();
			}
		}
		
		countOfCopy++;
		
		timeForCopy += countOfCopy* startCopyTime;
		
		/*** Sound ***/
		if (MyConst.isSound) {
			aus.Play ();
		}
		fillTimer = 0;
		
		GameObject go = Instantiate (GameScr.instance.copyOfHero, spawnPlace, Quaternion.identity);
		go.GetComponent<HeroCopyScr> ().setId (id);
	}

}
