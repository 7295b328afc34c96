/*
 * Starts this scene's music, then stops it at once when MyConst.isMusic is false.
 */
using UnityEngine;

public class MusicLevel49 : MonoBehaviour {
	public AudioClip musicTLA;
	// Use this for initialization
	void Start () {
		MusicScr.instance.playThis (musicTLA);
		if (!MyConst.isMusic) {
			MusicScr.instance.stop ();
		}
	}
}
