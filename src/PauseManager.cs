/*
 * Toggles pause. Each Pause call flips Time.timeScale between 1 and 0, the mPaused flag shown by
 * isPaused, and the pause canvas visibility, so the three stay in step.
 */
using UnityEngine;

public class PauseManager : MonoBehaviour {
	
	private Canvas canvas;
	private bool mPaused = false;

	public bool isPaused {
		get { return mPaused; }
	}
	
	void Start () {
		canvas = GetComponent<Canvas>();
	}
	
	public void Pause(){
		Time.timeScale = (Time.timeScale == 0) ? 1 : 0;
		this.mPaused = !mPaused;
		canvas.enabled = !canvas.enabled;
	}
}
