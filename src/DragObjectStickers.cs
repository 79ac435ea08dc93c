/*
 * Turns palette stickers into copies placed on a board. On the first drag frame, a sticker still
 * in the palette leaves a fresh copy in its slot. The dragged sticker then moves under Board,
 * takes its drag scale and follows the mouse, with a z set from the count of stickers on screen.
 * Releasing it over the scroll view deletes it and, if it was counted, lowers LoadStickerController's
 * count, while its first release anywhere else plays its name and raises that count.
 */
using UnityEngine;
using UnityEngine.UI;

public class DragObjectStickers : MonoBehaviour
{
    private Transform my_transform;
    private Vector2 initialPosition;
    private Vector2 initialPanelPos;
    private Vector3 mouse_p;    //etc click in a object is 1,0,0 and etc, this script will transfrom this position in a vector2 that i can use to modify the sprite position when draggin
	private Camera camera;      //reference to the objects camera
    public int piece_ID;        //1,2,3,4,5
    private Vector2 initialScale;   //original scale of the object at the scenario
    public Vector2 onDragScale; //scale of the children (30% now) when dragging
    private bool isDelete;
    private Transform board;
    

    public AudioClip clip;
    private bool alreadyPlayName = false;
    private int numObj;

    // Use this for initialization
    void Start()
    {
        initialPanelPos = GameObject.FindWithTag("PanelView").transform.position;   //movie game view and prefab positions
        my_transform =GetComponent<Transform>();
        initialPosition = my_transform.position;
        initialScale = my_transform.localScale;
        board = GameObject.Find("Board").transform;
        camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseDrag()
    {
        // Only a sticker still outside Board is copied, so moving a sticker already on the board
        // makes no new copy.
        if(this.transform.parent != board){
            GameObject newObject = Instantiate(this.gameObject, initialPosition,Quaternion.identity);
            
            // The copy becomes the palette's new item; its own Start runs and records its own
            // start position.
            moveToStart(newObject);            
        }
        
        this.transform.SetParent(board);
        GameObject.FindWithTag("ScrollView").GetComponent<ScrollRect>().enabled = false;
        this.transform.localScale = onDragScale;

        mouse_p = Input.mousePosition;      //get the current mouse position in a vector3 (clicking point), video says 1,2, 0
        my_transform.position = camera.ScreenToWorldPoint(new Vector3(mouse_p.x, mouse_p.y, 10));       //take the mouse position, translate it to a vector2 and set the object position to this

        
        //Making superposition
        my_transform.position= new Vector3(my_transform.position.x,my_transform.position.y,numObj*-1);
        
    }
    
    void OnMouseUp()        //OnMouseUp its an embedded function, execude when you leave the object
    {
		GameObject.FindWithTag("ScrollView").GetComponent<ScrollRect>().enabled = true;
        
        // The trigger callbacks below keep isDelete true while the sticker overlaps the ScrollView
        // collider.
        if(isDelete == true)
        {
            Destroy(this.gameObject);
            if(alreadyPlayName == true)
                GameObject.Find("LoadSceneController").GetComponent<LoadStickerController>().numObjAtScreen--;
        } 
        else
        {

            // The name plays and the count rises only on a sticker's first release, not on later
            // moves.
            if(alreadyPlayName == false )
            {
                alreadyPlayName = true;
                AudioSource.PlayClipAtPoint (clip, Camera.main.transform.position, 0.3f);
                GameObject.Find("LoadSceneController").GetComponent<LoadStickerController>().numObjAtScreen++;

            }
        
        
        }

    }

    void OnTriggerEnter2D (Collider2D collision)
    {
        if(collision.gameObject.tag == "ScrollView"){
            isDelete = true;
            
        }
        
    }

    void moveToStart(GameObject obj){
        
        obj.transform.SetParent(GameObject.FindGameObjectWithTag("PuzzleObject").transform);

        //when i move the game objects, he is translated by the mainCamera, a offset is needed to get the right position
        float offsetY = GameObject.FindWithTag("PanelView").transform.position.y - initialPanelPos.y;

        obj.transform.position = new Vector2(initialPosition.x, initialPosition.y + offsetY);
        obj.transform.localScale = initialScale;
        // This sets the dragged sticker's numObj, not the copy's, from a count that does not yet
        // include the dragged sticker.
        numObj =  GameObject.Find("LoadSceneController").GetComponent<LoadStickerController>().numObjAtScreen;
    }
    
    void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "ScrollView"){
            isDelete = false;
            
        }
    }
}
