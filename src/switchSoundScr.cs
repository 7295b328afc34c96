using UnityEngine;

public class switchSoundScr : MonoBehaviour {
	public float cd = 2f;
	public AudioClip[] sounds;
	AudioSource aus;
	float timer;

	int i;
	// Use this for initialization
	void Awake () {
		aus=GetComponent<AudioSource>();
		// Requires at least one clip.
		aus.clip=sounds[0];
	}
	// Update is called once per frame
	void Update () {
		timer+=Time.deltaTime;
		
			// Every cd seconds switches to the next clip, wrapping to the first, without starting
			// playback.
			if (timer >= cd) {
				i++;
				if(i>=sounds.Length){
					i=0;
				}
				aus.clip=sounds[i];
				timer=0f;
			}
		
	}
}
