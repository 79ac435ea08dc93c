/*
 * Quits the application on the first frame the object is active.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    Application.Quit();
	}
}
