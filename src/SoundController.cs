/*
 * Acesinho's voice in the memory game: GameManager has it play one of its victory clips, picked at
 * random, when a round is won.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioClip[] victoryClips;

	public void PlayRandomVictoryClip () {
		AudioSource.PlayClipAtPoint (victoryClips[Random.Range(0, victoryClips.Length)], Camera.main.transform.position);
	}
}
