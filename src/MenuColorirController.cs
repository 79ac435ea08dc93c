using UnityEngine;

public class MenuColorirController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

	public void OpenDraw(int index){
		PlayerPrefs.SetInt ("IndexDraw", index);
	}
}
