/*
 * Button that raises the memory game size by one pair. It disables itself once the size reaches
 * maxPairs. Each press logs the old size, saves the new one, updates GameManager's remaining
 * matches and rebuilds the board.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class PlusNumber : MonoBehaviour {

	private int next_number;
	public LoadSceneManager loadManager;
    public GameManager gameManager;
	private Button my_button;
    public int maxPairs;

    // Use this for initialization
    void Start () {
        next_number = PlayerPrefs.GetInt("Game Size", 5);
		my_button = GetComponent<Button> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (next_number >= maxPairs) {
			my_button.interactable = false;
		}
	}
	
	public void PlusOne()
	{
		// The size is re-read from prefs because LoadScene reads the same key. For example, 5 is
		// logged, then 6 is saved and a 6-pair board is built.
		next_number = PlayerPrefs.GetInt("Game Size", 5);
		string customEvent = "levels";
		var hash = new Dictionary<string, object>();
		hash.Add("Pares", next_number);
		Analytics.CustomEvent(customEvent, hash);
        next_number++;
		PlayerPrefs.SetInt("Game Size", next_number);
        gameManager.match_remaining = next_number;
        loadManager.LoadScene();
	}

}
