/*
 * A runner-game coin that slides left along one lane once Setup is called. It disappears when it
 * touches the object named "Killbox". When it touches the Player it plays its clip, adds one coin
 * through RunnerGameController and destroys itself.
 */
using UnityEngine;

public class Coin_Behaviour : MonoBehaviour {

	public Lane active_lane;
	public Vector3 target;
	public float speed;
	private bool active = false;
    public AudioClip clip;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(active)
		{
			transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
		}
	}
	public void Setup(Lane new_lane, float coin_speed)
	{
		active_lane = new_lane;
		speed = coin_speed;
		
		transform.position = new Vector3 (11.0f, active_lane.transform.position.y, 0.0f);
		// The start is x = 11 at the lane's height, so the target is x = -19 on the same row.
		// MoveTowards then glides the coin there at speed units per second.
		target = new Vector3 (transform.position.x - 30f, transform.position.y, transform.position.z);
		active = true;
	}

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.name == "Killbox")
            Destroy(this.gameObject);

        if (collider.CompareTag("Player"))
        {
            SoundManager.instance.PlaySingle(clip);
            RunnerGameController.instance.IncreaseCoins(1);
            Destroy(this.gameObject);
        }
    }
}
