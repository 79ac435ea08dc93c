/*
 * Runs the memory game's matching. Each clicked card fills one of two slots: a pair with equal
 * card_id is matched and counted down, and an unequal pair is closed again. When no matches
 * remain, it waits, plays a victory clip and shows either the final scene or the end panel.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {

	public int game_size = 3;
	public int maxPairs = 10;
	public int match_remaining;
	private CardController basic_card1;
	private CardController basic_card2;
	private CardController active_card1;
	private CardController active_card2;

	private LoadSceneManager loadManager;

	public GameObject end_game_panel;

	private AudioSource audio;

	public Animator char_anim;

	private SoundController soundController;
	public GameObject finalScene;



	// Use this for initialization
	void Start () {
		match_remaining = game_size;
		audio = GetComponent<AudioSource>();
		PlayerPrefs.SetInt("Game Size", game_size); 
		
		loadManager = GetComponent<LoadSceneManager>();

		// Two blank CardControllers act as empty-slot markers. Their card_id is 0, which
		// Activate_Card reads as a free slot, so real cards need a non-zero card_id.
		basic_card1 = gameObject.AddComponent<CardController>();
		basic_card2 = gameObject.AddComponent<CardController>();

		soundController = GameObject.Find("Acesinho").GetComponent<SoundController>();
		active_card1 = basic_card1;
		active_card2 = basic_card2;

		loadManager.LoadScene();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The return value becomes the clicked card's active flag: true for the first card of a pair
	/// and for a match, false when a pair is closed.
	/// </summary>
	public bool Activate_Card (CardController card) {
		if (active_card1.card_id == 0) {
			active_card1 = card;
			return true;
		} else if (active_card2.card_id == 0) {
			active_card2 = card;

			if (active_card1.card_id == active_card2.card_id) {
				active_card1.Activate();
				active_card2.Activate();
				active_card1 = basic_card1;
				active_card2 = basic_card2;
				match_remaining--;
				// Plays the clip of the card clicked second; both cards of a pair share a card_id.
				AudioSource.PlayClipAtPoint (card.clipName, Camera.main.transform.position, 0.3f);
				if (match_remaining == 0) {
					StartCoroutine(EndGame());
				}
				return true;
			} else {
				active_card1.Close();
				active_card2.Close();
				active_card1 = basic_card1;
				active_card2 = basic_card2;
				return false;
			}

		} else {
			active_card1.Close();
			active_card2.Close();
			active_card1 = basic_card1;
			active_card2 = basic_card2;
			return false;
		}
		
	}

	IEnumerator EndGame () {

		yield return new WaitForSeconds(3);

		// Start stored game_size under this key, so the count refills to the round size. With
		// game_size 3 and maxPairs 10, the else branch runs and shows the end panel.
		match_remaining = PlayerPrefs.GetInt("Game Size", 5); 
		soundController.PlayRandomVictoryClip();

		if (match_remaining == maxPairs) {
			finalScene.SetActive(true);
			GameObject txt = GameObject.Find("GameSizeText");
			if (txt != null) {
                txt.SetActive(false);
            }
		} else {
			char_anim.SetTrigger("Victory");
			end_game_panel.SetActive(true);
			Debug.Log ("Game Complete");
			match_remaining = PlayerPrefs.GetInt("Game Size", 5); 
		
			//Clear Cards
			loadManager.clearCards();
		}
	}

}
