/*
 * Plays the runner's sound effects on this object's AudioSource.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance;
	private AudioSource source;

	void Awake () {
		instance = this;
		source = GetComponent<AudioSource>();
	}

	public void PlaySingle (AudioClip clip) {
		source.clip = clip;
		source.Play ();
	}
}
