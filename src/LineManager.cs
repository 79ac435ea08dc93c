/*
 * Counts the dot links finished by LineController. When the count reaches maxCount it swaps the
 * dotted picture for the full item, plays a sound, and 3.5 seconds later shows the end panel held
 * by LoadLineManager on the "GM" object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LineManager : MonoBehaviour {

	public GameObject itemObj;
	public GameObject itemDotted;
	public int dotCount;
	public int maxCount;
	public AudioClip sound;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void ShowItemObj(){
		itemObj.SetActive (true);
		itemDotted.SetActive (false);
		AudioSource.PlayClipAtPoint (sound, Camera.main.transform.position);
		StartCoroutine(LoadPanel());
	}
	
	
	IEnumerator LoadPanel(){
		yield return new WaitForSeconds(3.5f);
		GameObject.Find ("GM").GetComponent<LoadLineManager> ().endPanel.SetActive (true);
	}
	public void addDotCount(){
		dotCount++;
		// The check uses >=, so the reveal starts on the call that reaches maxCount. Reaching
		// maxCount is the only way to trigger it.
		if (dotCount >= maxCount) {
			ShowItemObj();
		}
	}
}
