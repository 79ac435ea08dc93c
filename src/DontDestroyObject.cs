/*
 * Does nothing at run time; both of its Unity callbacks are empty.
 */
using UnityEngine;

public class DontDestroyObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
