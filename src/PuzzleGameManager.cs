/*
 * Counts placed puzzle pieces. Each point plays a correct-answer animation, and once enough points
 * are made the end panel appears after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PuzzleGameManager : MonoBehaviour {
	
	public LoadPuzzle loader;
	public int maxPoint;
	private int point;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
	
	public void addPoint(){
		point++;
		GameObject.Find ("Acesinho").GetComponent<Animator> ().SetTrigger ("Correct3");
		// The check uses >, so with maxPoint 5 the panel waits for the sixth point.
		if (point > maxPoint) {
			StartCoroutine (LoadPanel());
		}
	}
	
	IEnumerator LoadPanel(){
		
		
		
		yield return new WaitForSeconds (1f);
		
		loader.endPanel.SetActive (true);
		
		
		
	}
}
