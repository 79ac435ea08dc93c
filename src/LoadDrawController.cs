/*
 * Opens the colouring picture chosen in the menu. Awake reads the saved "IndexDraw" value and uses
 * it as a shared index into drawName, mClips and acesinhoClips, so the three arrays must line up.
 * It logs the picture name to Analytics and spawns the matching prefab under "local". It then
 * starts the background clip and plays the one-shot clip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
public class LoadDrawController : MonoBehaviour {

	public string[] drawName;
	public AudioClip[] mClips;
    public AudioClip[] acesinhoClips;
    
    // Use this for initialization
    void Start () {
	    
	}
	
	void Awake(){
		// MenuColorirController.OpenDraw saves this index. A value of 0 is used when nothing is
		// saved.
		int index = PlayerPrefs.GetInt ("IndexDraw", 0);
        string customEvent = "Desenhos";
        var hash = new Dictionary<string, object>();
        hash.Add("desenho", drawName[index]);
        Analytics.CustomEvent(customEvent, hash);
        GameObject aux = Instantiate(Resources.Load("Desenhos/"+drawName[index], typeof(GameObject))) as GameObject;
		GameObject obj = GameObject.Find("local");
		aux.transform.position = obj.transform.position;
		aux.transform.SetParent (obj.transform);
		aux.transform.localScale = new Vector3 (1, 1, 1);
		AudioSource audio = GameObject.Find ("AudioSource").GetComponent<AudioSource> ();
		audio.clip = mClips [index];
		audio.Play ();
		AudioSource.PlayClipAtPoint(acesinhoClips[index], Camera.main.transform.position);
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
