/*
 * Cycles a SpriteRenderer through its sprites and wraps back to the first.
 */
using UnityEngine;

public class GoAnimScr : MonoBehaviour {
	public Sprite[] sprites;
	int count;
	public int fps=8;
	int cadr;
	int i;
	SpriteRenderer spr;
	
	void Awake(){
		count = sprites.Length;
		spr=GetComponent<SpriteRenderer> ();
	}
	
	void Update () {
		cadr++;
		// The strict comparison means a frame change every fps+1 Updates, so every 9th with fps 8.
		if (cadr > fps) {
			i++;
			cadr = 0;
			if (i >= count) {
				i = 0;
			}
			spr.sprite = sprites [i];
		}
	}
}
