using UnityEngine;
using UnityEngine.UI;

public class animationhandling : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Plays the pre-charge clip at triple speed.
		animation ["BullPreCharge"].speed =3.0f;
	}
	
	// Update is called once per frame
	void Update () {
		// Replays the default clip whenever nothing is playing, so the animation loops.
		if (!animation.isPlaying) {
			animation.Play();
		}
	}
}
