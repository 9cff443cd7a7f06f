/*
 * Each frame, copies the parent's Image sprite onto this object's Image whenever the two sprite
 * names differ.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteRenderChange : MonoBehaviour
{
    public Image panterSprite;
    public Image thisSprite;
    void Awake()
    {
        panterSprite = this.transform.parent.GetComponent<Image>();
        thisSprite = this.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update ()
    {
        if (thisSprite.sprite.name.Equals(panterSprite.sprite.name)) return;

        thisSprite.sprite = panterSprite.sprite;
    }
}
