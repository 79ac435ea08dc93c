using UnityEngine;

public class PlayMusicOnStart : MonoBehaviour {

	// Use this for initialization
	void Start () {

		GetComponent<AudioSource> ().Play ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
