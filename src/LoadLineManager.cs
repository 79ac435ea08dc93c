/*
 * Sets up the connect-the-dots scene. Awake reads "IndexDotted", spawns the matching prefab under
 * "Desenho", scales it and starts the matching music. The chosen name is kept in item for the
 * Start analytics event. SetNextDraw and Reload both restart the scene, so Awake runs again with
 * the index stored in prefs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class LoadLineManager : MonoBehaviour {

	public string[] drawName;
    public AudioClip[] mClips;
	private string item;
    public GameObject endPanel;


	// Use this for initialization
	void Awake () {

		int index = PlayerPrefs.GetInt ("IndexDotted", 0);
		item = drawName [index];
		
		GameObject aux = Instantiate(Resources.Load("Ligar Pontos/"+item, typeof(GameObject))) as GameObject;
		GameObject obj = GameObject.Find("Desenho");
		aux.transform.position = obj.transform.position;
		aux.transform.SetParent (obj.transform);
		if (item.Equals ("Tucano")) {
			aux.transform.localScale = new Vector3 (0.8369286f, 0.8369286f, 1f);	
					}
					else{
						aux.transform.localScale = new Vector3 (1f, 1f, 1f);
					}
		AudioSource audio = GameObject.Find ("AudioSource").GetComponent<AudioSource> ();
		audio.clip = mClips [index];
		audio.Play ();
	}

	/// <summary>
	/// Unity calls Awake before Start, so item is already set when the event is logged here.
	/// </summary>
	void Start(){
		string customEvent = "Ligar Pontos";
					var hash = new Dictionary<string, object>();
					hash.Add("Item", item);
                    hash.Add("ligar ponto", "ligar pontos");
					Analytics.CustomEvent(customEvent, hash);

	}
	
	public void SetNextDraw(){
		int index = PlayerPrefs.GetInt ("IndexDotted", 0);
		index++;
		// The index wraps around. With four names, index 3 goes up to 4 and resets to 0.
		if(index >= drawName.Length){
			index = 0;
		}
		PlayerPrefs.SetInt ("IndexDotted", index);

		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void Reload(){
		Application.LoadLevel (Application.loadedLevel);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
