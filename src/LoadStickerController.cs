/*
 * Opens the sticker activity chosen in the menu. Awake reads "IndexSticker" and spawns two prefabs
 * from the Stickers folder: the background under "Board", scaled by 66.91, and the sticker set
 * under "figurinhas", at scale 1. It then plays the matching clip. stickerBgName, stickerName and
 * mClips are all read at the same index.
 */
using UnityEngine;

public class LoadStickerController : MonoBehaviour {
	
	public int numObjAtScreen;
	public string[] stickerBgName;
	public string[] stickerName;
    public AudioClip[] mClips;
    
    // Use this for initialization
    void Awake () {
		// MenuLineController.OpenStickers saves this value. GetInt gives 0 if nothing is saved.
		int index = PlayerPrefs.GetInt("IndexSticker");
		Debug.Log (index);
		GameObject aux = Instantiate(Resources.Load("Stickers/"+stickerBgName[index], typeof(GameObject))) as GameObject;
		GameObject obj = GameObject.Find("Board");
		aux.transform.position = obj.transform.position;
		aux.transform.SetParent (obj.transform);
		aux.transform.localScale = new Vector3 (66.91f, 66.91f, 1);
		
		GameObject aux2 = Instantiate(Resources.Load("Stickers/"+stickerName[index], typeof(GameObject))) as GameObject;
		GameObject obj2 = GameObject.Find("figurinhas");
		aux2.transform.position = obj2.transform.position;
		aux2.transform.SetParent (obj2.transform);
		aux2.transform.localScale = new Vector3 (1, 1, 1);
        AudioSource.PlayClipAtPoint(mClips[index], Camera.main.transform.position);
    }
	
	void Start () {
	 
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
