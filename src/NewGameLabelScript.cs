using UnityEngine;
using UnityEngine.UI;

public class NewGameLabelScript : MonoBehaviour {

    public GameObject labelNew;
    public string game;
	// Use this for initialization
	void Start () {
        int value = PlayerPrefs.GetInt(game, 0);
        if (value == 0)
        {
            labelNew.SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
