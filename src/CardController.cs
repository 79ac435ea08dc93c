/*
 * Handles one memory card. A click opens it and hands it to the GameManager, which decides whether
 * it stays open, closes again or is matched. A matched card plays its activate and disappear
 * animations and a random cheer from the Acesinho character.
 */
using UnityEngine;

public class CardController : MonoBehaviour {
	public bool active = false;
	public bool open = false;
	public int card_id;
	public GameManager game_manager;

	private Animator anim;
	private Animator acesinhoAnim;
	public AudioClip clipName;
	//pause manager
	private PauseManager pauseManager;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		game_manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		acesinhoAnim = GameObject.Find("Acesinho").GetComponent<Animator>();
		//pause manager
		pauseManager = GameObject.Find("Pause_Canvas").GetComponent<PauseManager>();
	}

	// Update is called once per frame
	void Update () {

	}

	void OnMouseDown () {
		//pause manager
		if (!active && !pauseManager.isPaused) {
			open = true;
			// The manager's answer becomes active: true keeps the card locked open, and false
			// leaves it clickable again.
			active = game_manager.Activate_Card(this);
			anim.SetTrigger("Open");
		}
	}

	public bool Close () {
		active = false;
		anim.SetTrigger("Close");
		return true;
	}

	public bool Activate () {
		anim.SetTrigger("Activate");
		anim.SetTrigger ("Disappear");
		animCorrectAnswerAcesinho ();
		return true;
	}

	void animCorrectAnswerAcesinho ()
	{
		// The int overload of Random.Range excludes its upper bound, so this yields 1, 2 or 3, and
		// one of the cases always runs.
		int randomNumber = Random.Range(1, 4);
		switch (randomNumber)
		{
		case 1:
			acesinhoAnim.SetTrigger ("Correct1");
			break;
		case 2:
			acesinhoAnim.SetTrigger ("Correct2");
			break;
		case 3:
			acesinhoAnim.SetTrigger ("Correct3");
			break;
		}
	}

}
