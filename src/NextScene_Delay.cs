/*
 * Splash-style loader. Start saves the theme to prefs, where LoadSceneManager reads it. After
 * delay_time seconds it logs the screen and theme to Analytics and loads level_name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class NextScene_Delay : MonoBehaviour {

	public string level_name, theme;
	public float delay_time = 3.0f;
	private bool loading = false;
	// Use this for initialization
	void Start () {
        PlayerPrefs.SetString("theme", theme);
	}
	
	// Update is called once per frame
	void Update () {
	// The loading flag limits this to one coroutine. Without it, every frame would start another
	// delayed load.
	if (!loading) {
		loading = true;
		StartCoroutine (DelayLoad ());
	}
	
	}

	IEnumerator DelayLoad()
	{
		yield return new WaitForSeconds(delay_time);
		string customEvent = "Telas e Temas";
		var hash = new Dictionary<string, object>();
		hash.Add("Tela", level_name);
		hash.Add("Tema", theme);
		Analytics.CustomEvent(customEvent, hash);
        Application.LoadLevel(level_name);
	}
}
