/*
 * Catches falling paint drops in a UI bucket image. A matching drop raises the fill height and
 * tints the bucket, and a wrong one triggers the character's "Wrong" animation. Once three drops
 * are caught, the bucket empties and the game manager moves on to the next colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class Balde_Tinta : MonoBehaviour
{
    private Image my_image;
    private RectTransform my_transform;
    /// <summary>
    /// True while the bucket holds no ink; in that state drops are checked against the game's
    /// active colour instead of the bucket's own colour.
    /// </summary>
    public bool bucket_clean = true;

    private float ink;              //current ink level, used as the bucket's fill height
    private float amount;           //how many drops were caught so far

    public Animator player_anim;    //use this if you want the artist character to animate with the color

    void Start()
    {
        my_image = GetComponent<Image>();
        my_transform = GetComponent<RectTransform>();
    }

    void Update()
    {
        // Three caught drops fill the bucket: the height goes 22, 44, 66, and on the next frame it
        // is reset to empty.
        if (amount >= 3)
        {
            ClearBucket();
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (TintaGameManager.instance.game_active)
        {
            if (collider.CompareTag("Drop_Tinta"))
            {
                Drop_Tinta drop = collider.gameObject.GetComponent<Drop_Tinta>();

                // An empty bucket accepts only the game's current colour. Once it has ink, later
                // drops must match the bucket's image colour, which the first caught drop set.
                if (bucket_clean)
                {
                    if (TintaGameManager.instance.active_color == drop.my_color)
                        FillBucket(drop);
                    else
                        player_anim.SetTrigger("Wrong");
                }
                else
                {
                    if (drop.my_color == my_image.color)
                        FillBucket(drop);
                    else
                        player_anim.SetTrigger("Wrong");
                }

                // Every drop that touches the bucket is removed, whether it was caught or not.
                drop.DestroyMe();

            }
        }
    }

    void ClearBucket()
    {
        ink = 0;
        amount = 0;
        // The width stays fixed at 58.8; only the height follows the ink level.
        my_transform.sizeDelta = new Vector2(58.8f, ink);
        bucket_clean = true;
        TintaGameManager.instance.ActivateDrawings();
        TintaGameManager.instance.GetNextColor();

    }

    void FillBucket(Drop_Tinta drop)
    {
        ink += 22;
        amount++;
        my_image.color = drop.my_color;
        my_transform.sizeDelta = new Vector2(58.8f, ink);
        bucket_clean = false;

        drop.InkSplash();
    }

    void DecreaseBucket(Drop_Tinta drop)                //use this for a math no mistake effect
    {
        // Lowers the fill by one drop's worth; at zero or below, the bucket counts as empty again.
        ink -= 22;
        amount--;
        my_transform.sizeDelta = new Vector2(58.8f, ink);

        if (ink <= 0)                                   //if the ink reaches and goes negative, bucket is considered "empty"
        {
            bucket_clean = true;
        }
    }
}
