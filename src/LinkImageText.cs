using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A Text whose &lt;quad&gt; slots show an inline image: mySprite, lifted by posY.
/// </summary>
public class LinkImageText : Text
{
    public Sprite mySprite;

    public float posY;
}
