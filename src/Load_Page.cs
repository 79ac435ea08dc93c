using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class Load_Page : MonoBehaviour {
	
	public string load_url;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
	public void LoadPage(){
		 string customEvent = "LoadPage";
                    var hash = new Dictionary<string, object>();
                    hash.Add("Page", load_url);
					Analytics.CustomEvent(customEvent, hash);
		Application.OpenURL (load_url);
	
	}
}
