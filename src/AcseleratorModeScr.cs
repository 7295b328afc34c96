/*
 * Drives the hero from device tilt: each physics tick reads the accelerometer and scales it by a
 * top speed, then at intervals pushes the hero and logs its velocity and the elapsed time in the
 * writer GameScr returns for the hero's id. Awake sets GameScr's mode and heroesMode to 1 before
 * calling doOnEnable, so HeroScr.instance must already exist.
 */
using UnityEngine;
using System.Collections.Generic;

public class AcseleratorModeScr : MonoBehaviour {

	public static AcseleratorModeScr instance;

	public bool invesrse;

	private Vector2 vec;

	private float maxSpeed = 15;
	float stTime;


	private List<float>masOfTime;
	private List<Vector2>masOfPos;
	private int cadr; 
	public int cps = 5; 

	void Awake () {
		instance = this;
		masOfTime = new List<float> ();
		masOfPos = new List<Vector2> ();
		stTime = Time.time;
		HeroScr.instance.blockUpdate = true;
		GameScr.instance.mode = 1;
		GameScr.instance.heroesMode = 1;
		HeroScr.instance.doOnEnable ();
	}

	void FixedUpdate(){

		if(GameScr.instance.isStop){
			Time.timeScale = 1;
			GameScr.instance.isStop = false;
		}

		if (HeroScr.instance == null) {
			return;
		}

		if (HeroScr.instance.getState () == 2) {
			return;
		}

		vec = Input.acceleration;
		if (invesrse) {
			vec.x *= -1;
			vec.y *= -1;
		}
		// Scaling by maxSpeed maps a full tilt of 1 to 15 units, so an x tilt of 0.2 gives 3.
		vec.x = maxSpeed * vec.x;
		vec.y = maxSpeed * vec.y;
		cadr++;
		// Acts once per cps+1 ticks, every sixth with cps 5, and records the resulting velocity, as
		// the copies replay it.
		if (cadr > cps) {
			cadr = 0;
			HeroScr.instance.addSpeed(vec);
			GameScr.instance.getHMW (HeroScr.instance.id).addStep1 (HeroScr.instance.getRB().velocity, Time.time - stTime);
		}
	}

	void OnDestroy(){
	}
}
