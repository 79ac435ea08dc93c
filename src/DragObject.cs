/*
 * Lets a puzzle piece be dragged out of a scrolling panel onto the board, then snaps it back when
 * released. During the drag the scroll view is turned off, and the piece moves under Board, is
 * resized and follows the mouse. On release it returns under PuzzleObject to its start position,
 * shifted by however far PanelView has moved vertically since Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class DragObject : MonoBehaviour {
    private Transform my_transform;
    private Vector2 initialPosition;
    
    //position from the objects panel, used as a offset for the drop position object
    private Vector2 initialPanelPos;

    private Vector3 mouse_p;    //etc click in a object is 1,0,0 and etc, this script will transfrom this position in a vector2 that i can use to modify the sprite position when draggin
	private Camera camera;      //reference to the objects camera

    public int piece_ID;        //1,2,3,4,5
    private Vector2 initialScale;   //original scale of the object at the scenario
    public bool drag_enabled = true;  

	// Use this for initialization
	void Start () {

        // Recorded once, so that the release step can measure how far the panel has scrolled since
        // the piece was placed.
        initialPanelPos = GameObject.FindWithTag("PanelView").transform.position;   //movie game view and prefab positions
        my_transform = GetComponent<Transform>();
        initialPosition = my_transform.position;
        initialScale = my_transform.localScale;
		camera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () {
	    	
	}

    void OnMouseDrag()          //OnMouseDrag its an embedded unity function that allow us to drag objects
    {
        if (drag_enabled)
        {
            // This runs on every frame of the drag; turning the scroll view off keeps the drag
            // from also scrolling the panel.
            GameObject.FindWithTag("ScrollView").GetComponent<ScrollRect>().enabled = false;        //disable the scroll for while
            GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);    //can be anything you want, just to bring it above all other UI images
            this.transform.SetParent(GameObject.Find("Board").transform);       //set this object parent to a empty gameobject that you put in the scenario

            // Piece 5 gets its own dragging scale, and every other ID shares one.
            if(piece_ID != 5)
                this.transform.localScale = new Vector3(0.03565938f, 0.03134708f, 1);
            else
                this.transform.localScale = new Vector3(0.04287798f, 0.03844997f, 1);

            //my transforms are from the characters of the puzzle game, i send their scale when dragging

            mouse_p = Input.mousePosition;      //get the current mouse position in a vector3 (clicking point), video says 1,2, 0
            // The z of 10 is the distance from the camera at which the screen point is turned into
            // a world point.
            my_transform.position = camera.ScreenToWorldPoint(new Vector3(mouse_p.x, mouse_p.y, 10));       //take the mouse position, translate it to a vector2 and set the object position to this
        }
    }

    void OnMouseUp()        //OnMouseUp its an embedded function, execude when you leave the object
    {
		// The scroll view is re-enabled even when dragging is off, so a release always gives it
		// back.
		GameObject.FindWithTag("ScrollView").GetComponent<ScrollRect>().enabled = true;         //return the scroll to the scenario
        if (drag_enabled)
        {
            this.transform.SetParent(GameObject.FindGameObjectWithTag("PuzzleObject").transform);   //back to the position that you put this object

            //when i return the object to the position, he was at the start position AND a offset (how much i moved the cam to right)
			float offsetY = GameObject.FindWithTag("PanelView").transform.position.y - initialPanelPos.y;

			// For example, if the panel started at y 2 and is now at y 5, the piece returns to its
			// original x and its original y plus 3.
			this.transform.position = new Vector2(initialPosition.x, initialPosition.y + offsetY);
            GetComponent<RectTransform>().sizeDelta = new Vector2(160, 30);     //reset the scale of this gameobject, dont know why i did this, but its needed, he reset to another number tho
            this.transform.localScale = initialScale;                            //reset the scale of this gameobject
        }  
    }
}
