/*
 * Only stores an inspector-set list of colours and a list of audio clips; its callbacks are empty.
 */
using UnityEngine;

public class Drawing_Controller : MonoBehaviour {

	public Color[] color_list;
	public AudioClip[] audio_list;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
