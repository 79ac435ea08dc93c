/*
 * Keeps its object, such as the music, alive across scene loads.
 */
using UnityEngine;

public class DontDestroyObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
