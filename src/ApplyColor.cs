/*
 * When the sprite is clicked, tints it with the palette colour whose index ColorController last
 * saved under the "color" preference (0 if none), then plays the splash sound.
 */
using UnityEngine;

public class ApplyColor : MonoBehaviour {

	public ColorController controller;

	// Use this for initialization
	void Start () {
		controller = GameObject.Find("ColorController").GetComponent<ColorController>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown () {
		int index = PlayerPrefs.GetInt("color", 0);
		Debug.Log("index " + index);
		GetComponent<SpriteRenderer>().color = controller.getColor(index);
		controller.playSplash();
	}
}
