using UnityEngine;

public class MenuLineController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

	public void OpenDraw(int index){
		PlayerPrefs.SetInt ("IndexDotted", index);
	}

	public void OpenPuzzleDraw(int index)
	{
		PlayerPrefs.SetInt ("IndexPuzzle", index);
	}

	public void OpenStickers(int index)
	{
		PlayerPrefs.SetInt ("IndexSticker", index);
	}
}
