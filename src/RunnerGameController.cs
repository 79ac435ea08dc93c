/*
 * Runs the lane runner. Every spawn_time seconds it sends a coin, an obstacle or, when no letter is
 * out, the word's next letter along a random lane; it keeps the coin count, moves the player
 * between linked lanes and shows each caught letter on the word at the top of the screen.
 */
using UnityEngine;
using System.Collections;

public class RunnerGameController : MonoBehaviour {

	public static RunnerGameController instance;

	public Lane[] lanes;
	public GameObject coin, obstacle, letter;
	public GameObject player;
	public Lane player_lane;
	public string word;
	public GameObject[] word_letters;	//one inactive object per letter of the word, shown in order
	public float spawn_time = 1.5f;
	public float speed = 5f;
	public int coins;
	private int letters_caught;

	void Awake () {
		instance = this;
	}

	void Start () {
		StartCoroutine (Spawn ());
	}

	IEnumerator Spawn () {
		while (true) {
			yield return new WaitForSeconds (spawn_time);
			Lane lane = lanes[Random.Range(0, lanes.Length)];
			int kind = Random.Range(0, 3);
			if (kind == 2 && letters_caught < word.Length && FindObjectOfType<Letter>() == null) {
				Instantiate (letter).GetComponent<Letter>().Setup (lane, speed, word[letters_caught]);
			} else if (kind == 1) {
				Instantiate (obstacle).GetComponent<Obstacle_Behaviour>().Setup (lane, speed);
			} else {
				Instantiate (coin).GetComponent<Coin_Behaviour>().Setup (lane, speed);
			}
		}
	}

	public void MoveUp () {
		MoveTo (player_lane.Up_lane);
	}

	public void MoveDown () {
		MoveTo (player_lane.Down_lane);
	}

	void MoveTo (Lane lane) {
		if (lane != null) {
			player_lane = lane;
			player.transform.position = new Vector3 (player.transform.position.x, lane.transform.position.y, 0);
		}
	}

	public void IncreaseCoins (int amount) {
		coins += amount;
	}

	public void DecreaseCoins (int amount) {
		coins -= amount;
	}

	public void ActivateLetters () {
		word_letters[letters_caught].SetActive (true);
		letters_caught++;
	}
}
