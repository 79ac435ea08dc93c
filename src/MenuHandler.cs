/*
 * Main-menu buttons: quit on Escape or ExitGame, and load one of three scenes whose names are set
 * in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;


public class MenuHandler : MonoBehaviour {


	public string middle_level_name, left_level_name, right_level_name;

	
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
		if (Input.GetKeyDown(KeyCode.Escape))
		{
		Application.Quit();
		}


	
	}

	public void ExitGame()
	{
	Application.Quit();

	}

	public void LoadPlay()
	{
		
		// Time.timeScale is global and survives scene loads, so it is reset here. A scene opened
		// after PauseManager set it to 0 would otherwise start frozen.
		Time.timeScale = 1;
		Application.LoadLevel(middle_level_name);
	}

	public void LoadCustom()
	{
		
		Time.timeScale = 1;
		Application.LoadLevel(left_level_name);
	}

	public void LoadOptions()
	{
		Time.timeScale = 1;
		Application.LoadLevel(right_level_name);
	}




}
