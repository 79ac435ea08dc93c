/*
 * A puzzle slot with an id. A dragged piece with the same id snaps into place here, stops dragging
 * and scores a point on the PuzzleGameManager found on "Board".
 */
using UnityEngine;

public class Piece_Point : MonoBehaviour {
	
	private Transform my_transform;
	public int piece_ID;
	// Use this for initialization
	void Start () {
		my_transform = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
	
	void OnTriggerEnter2D(Collider2D piece)
	{
		// The tag is checked first, so DragObject is only looked up on objects tagged Player.
		if (piece.gameObject.tag == "Player" && piece.GetComponent<DragObject>().piece_ID == piece_ID)
		{
			piece.GetComponent<DragObject>().drag_enabled = false;
			piece.GetComponent<Transform>().position = my_transform.position;
			GameObject.Find("Board").GetComponent<PuzzleGameManager> ().addPoint();
		}
		
	}
}
