/*
 * Shows one activity entry: an icon chosen by a numeric key, a count drawn as text, and a size
 * option that sets that text's font size.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivityItem : MonoBehaviour
{
    public Image keyImage;
    public Text mountText;

    private int key;
    private int mount;
    private int specification;

    public int Key
    {
        get
        {
            return key;
        }
        set
        {
            key = value;
            // The sprite is looked up by the key's decimal text, so key 1005 asks for the sprite
            // named "1005".
            keyImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(key.ToString());
        }
    }
    public int Mount
    {
        get
        {
            return mount;
        }
        set
        {
            mount = value;
            mountText.text = mount.ToString();
        }
    }

    public int Specification
    {
        get
        {
            return specification;
        }
        set
        {
            specification = value;
            // Only the values 1, 2 and 3 map to font sizes 30, 24 and 22; any other value is
            // stored but leaves the current font size unchanged.
            if (specification == 1)
            {
                mountText.fontSize = 30;
            }
            else if (specification == 2)
            {
                mountText.fontSize = 24;
            }
            else if (specification == 3)
            {
                mountText.fontSize = 22;
            }
        }
    }
}
