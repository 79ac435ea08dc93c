/*
 * A runner-game obstacle that slides left along a lane after Setup, using the same placement as
 * coins and letters. It is destroyed by "Killbox" and removes coins it overlaps. Hitting the
 * Player plays a sound, fires the "Obstacle" animation, takes away some coins and destroys the
 * obstacle.
 */
using UnityEngine;

public class Obstacle_Behaviour : MonoBehaviour {

	public Lane active_lane;
	public Vector3 target;
	public float speed;
    public AudioClip clip;
	private bool active = false;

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
	public void Setup(Lane new_lane, float move_speed)
	{
		active_lane = new_lane;
		speed = move_speed;
		
		transform.position = new Vector3 (11.0f, active_lane.transform.position.y, 0.0f);
		target = new Vector3 (transform.position.x - 30f, transform.position.y, transform.position.z);
		active = true;
	}
    private void OnTriggerEnter2D(Collider2D collider)
    {
		if (collider.gameObject.name == "Killbox") 
			Destroy (this.gameObject);  

		// Coins that overlap an obstacle are removed, so a coin is never left sitting on it.
		if (collider.CompareTag ("Coin")) {
			Destroy (collider.gameObject);
			}
        if (collider.CompareTag("Player"))
        {
             SoundManager.instance.PlaySingle(clip);
            collider.gameObject.GetComponentInChildren<Animator>().SetTrigger("Obstacle");
            // The int overload of Random.Range excludes the upper bound, so the player loses 1, 2
            // or 3 coins.
            RunnerGameController.instance.DecreaseCoins(Random.Range(1, 4));
            Destroy(this.gameObject);
        }
    }
}
