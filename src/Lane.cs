using UnityEngine;

public class Lane : MonoBehaviour {

	public Lane Up_lane;
	public Lane Down_lane;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
