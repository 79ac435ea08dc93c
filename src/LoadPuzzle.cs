/*
 * Sets up the puzzle scene. Awake reads "IndexPuzzle", spawns the matching prefab under the object
 * tagged PanelView at a fixed local position and scale, and starts that puzzle's music. Start logs
 * the item to Analytics and plays the drawing clip. SetNextDraw moves to the next puzzle with
 * wrap-around, and Reload restarts the same one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class LoadPuzzle : MonoBehaviour {

	public string[] drawName;
    public AudioClip[] mClips;
    public AudioClip[] drawClips; 
    private string item;
	/// <summary>
	/// The index is kept from Awake so Start can pick the matching entry in drawClips.
	/// </summary>
	private int index;
	public GameObject endPanel;

	// Use this for initialization
	void Awake () {

		index = PlayerPrefs.GetInt ("IndexPuzzle", 0);
		item = drawName [index];
		
		GameObject aux = Instantiate(Resources.Load("Quebra Cabeca/"+item, typeof(GameObject))) as GameObject;
		GameObject obj = GameObject.FindWithTag("PanelView");
		aux.transform.SetParent (obj.transform);
		// The position and scale are fixed local values relative to the PanelView parent.
		aux.transform.localPosition = new Vector3 (494.8403f, 253.6388f, -20f);
		aux.transform.localScale = new Vector3 (553.121f, 52.84385f, 1f);
		AudioSource audio = GameObject.Find ("AudioSource").GetComponent<AudioSource> ();
		audio.clip = mClips [index];
		audio.Play ();
	}

	void Start(){
		string customEvent = "Quebra Cabeca";
					var hash = new Dictionary<string, object>();
					hash.Add("Item", item);
                    hash.Add("Quebra Cabeca", "Quebra Cabeca");
					Analytics.CustomEvent(customEvent, hash);
        AudioSource.PlayClipAtPoint(drawClips[index], Camera.main.transform.position);
    }
	
	public void SetNextDraw(){
		// This reads a fresh local copy from prefs, then increments it and wraps it like in
		// LoadLineManager.
		int index = PlayerPrefs.GetInt ("IndexPuzzle", 0);
		index++;
		if(index >= drawName.Length){
			index = 0;
		}
		PlayerPrefs.SetInt ("IndexPuzzle", index);
		
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void Reload(){
		Application.LoadLevel (Application.loadedLevel);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
