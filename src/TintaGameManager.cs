/*
 * Runs the colour mix game. The paint buttons drop a drop of their colour; Balde_Tinta accepts the
 * active colour, and once the bucket is full this shows that colour's drawing and moves on to the
 * next colour, until none remain.
 */
using UnityEngine;

public class TintaGameManager : MonoBehaviour {

	public static TintaGameManager instance;

	public bool game_active = true;
	public Color active_color;
	public Color[] colors;
	public GameObject[] drawings;	//one drawing per colour, shown when that colour is filled
	public GameObject drop_prefab;
	public Transform drop_point;
	private int color_index;

	void Awake () {
		instance = this;
		active_color = colors[0];
	}

	public void DropPaint (int index) {
		GameObject drop = Instantiate (drop_prefab, drop_point.position, Quaternion.identity);
		drop.transform.SetParent (drop_point);
		drop.GetComponent<Drop_Tinta>().SetColor (colors[index]);
	}

	public void ActivateDrawings () {
		drawings[color_index].SetActive (true);
	}

	public void GetNextColor () {
		color_index++;
		if (color_index >= colors.Length) {
			game_active = false;
		} else {
			active_color = colors[color_index];
		}
	}

	public void PlaySoundClip (AudioClip clip) {
		AudioSource.PlayClipAtPoint (clip, Camera.main.transform.position);
	}
}
