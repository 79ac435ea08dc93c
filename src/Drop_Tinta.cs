/*
 * A falling paint drop. Its colour is set through SetColor, and the bucket destroys it on contact
 * and has it play its splash sound through the game manager. A drop that is not caught is removed
 * after two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Drop_Tinta : MonoBehaviour
{
    public Color my_color;
    private Image my_image;
    public AudioClip splash_sound;

    /// <summary>
    /// The image is cached in Awake so that SetColor works right after the drop is created, before
    /// Start runs.
    /// </summary>
    void Awake()
    {
        my_image = GetComponent<Image>();
    }

    void Start()
    {
        StartCoroutine(LifeTime());
    }

    void Update()
    {

    }

    public void SetColor(Color color)
    {
        my_color = color;
        my_image.color = color;
    }

    public void DestroyMe()
    {
        Destroy(this.gameObject);
    }

    public void InkSplash()
    {
        TintaGameManager.instance.PlaySoundClip(splash_sound);
    }

    IEnumerator LifeTime()      //all drops will probably fall in the bucket, if not, they are destroyed automatically
    {
        yield return new WaitForSeconds(2);
        DestroyMe();
    }
}
