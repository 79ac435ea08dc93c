/*
 * Plays this object's name clip at low volume, then two seconds later hides this object and shows
 * nextObject, so objects can be chained one after another; the splash methods only fire the
 * "splash" trigger on their own animators.
 */
using UnityEngine;
using System.Collections;

public class AnimationController : MonoBehaviour {

	public GameObject nextObject;
	public AudioClip clipName;
	public GameObject initialSplash;
	public GameObject finalSplash;

	public void playName () {
		AudioSource.PlayClipAtPoint (clipName, transform.position, 0.3f);
		StartCoroutine (AnimateNextObject ());
	}

	public void showInitialSplash () {
		initialSplash.GetComponent<Animator>().SetTrigger("splash");
	}

	public void showFinalSplash () {
		finalSplash.GetComponent<Animator>().SetTrigger("splash");
	}

	IEnumerator AnimateNextObject () {
		yield return new WaitForSeconds (2);
		gameObject.SetActive (false);
		if (nextObject != null) {
			nextObject.SetActive (true);
		}
	}

}
