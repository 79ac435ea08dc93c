/*
 * Holds the colour palette. ChangeColor saves the picked index under the "color" preference that
 * ApplyColor reads later, getColor maps an index to a palette entry, and painting plays the splash
 * sound at the camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorController : MonoBehaviour {

	public Color[] colors;
	public GameObject[] BtnColors;
	public AudioClip splash;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ChangeColor (int index) {
		PlayerPrefs.SetInt("color", index);
		playSplash();
	}

	public Color getColor (int index) {
		// An index outside the colors array throws.
		return colors[index];
	}

	public void resetButtons () {
		for (int i = 0; i < BtnColors.Length; i++) {
			BtnColors[i].GetComponent<Button>().interactable = true;
		}
	}

	public void playSplash () {
		AudioSource.PlayClipAtPoint (splash, Camera.main.transform.position);
	}
}
