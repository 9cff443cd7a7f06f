using UnityEngine;
using UnityEngine.UI;

public class PropIconTip : MonoBehaviour
{
    /// <summary>
    /// The prop icon image.
    /// </summary>
    public Image propIconImage;

    /// <summary>
    /// The type.
    /// </summary>
    MiningGameType type;

    /// <summary>
    /// Gets or sets the type.
    /// </summary>
    /// <value>The type.</value>
    public MiningGameType Type
    {
        get
        {
            return type;
        }
        set
        {
            type = value;
            // Shovel and explosive bucket use the same sprite here; None leaves the previous
            // sprite in place.
            if (Type == MiningGameType.Shovel)
            {
                propIconImage.sprite = ComUtil.GetPyramidSprite("Archaeology_explosive_icon");
            }
            else if (Type == MiningGameType.ExplosiveBucket)
            {
                propIconImage.sprite = ComUtil.GetPyramidSprite("Archaeology_explosive_icon");
            }
            else if (Type == MiningGameType.RemoteBomb)
            {
                propIconImage.sprite = ComUtil.GetPyramidSprite("Archaeology_tnt_icon");
            }
        }
    }
}
