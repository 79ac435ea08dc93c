/*
 * Slides the menu camera toward move_transform after World_Select, which also swaps the main menu
 * for the world selection panel.
 */
using UnityEngine;

public class MenuCamera : MonoBehaviour {



	public Transform move_transform;
	private Transform my_transform;
	public GameObject World_selection;
	public GameObject Main_Menu;
	

	public bool move;
	// Use this for initialization
	void Start () {
		my_transform = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
	
		if (move == true)
		{
		// Lerp by Time.deltaTime covers a share of the remaining distance each frame. The camera
		// eases in and slows as it gets close.
		my_transform.position = Vector3.Lerp(my_transform.position, move_transform.position, Time.deltaTime);
		}
	
	}

	public void World_Select()
	{

	move = true;
	Main_Menu.SetActive(false);
	World_selection.SetActive(true);

	}
}
