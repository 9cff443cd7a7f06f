using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one attached reward; assigning Data fills or hides the slot, so a pooled slot can be
/// reused for a shorter annex list.
/// </summary>
public class AnnexItem : MonoBehaviour
{
    public Image itemImage;
    public Text itemCount;
    private GameItemData data;

    public GameItemData Data
    {
        get { return data; }
        set
        {
            data = value;
            if (data != null)
            {
                RefreshAnnexItem();
            }
            else
            {
                HideAnnexItem();
            }
        }
    }

    public void RefreshAnnexItem()
    {
        itemImage.gameObject.SetActive(true);
        itemCount.gameObject.SetActive(true);

        // The sprite is looked up by the item ID as a string, so the atlas sprite names must match
        // item IDs.
        itemImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(data.ID.ToString());
        itemCount.text = "x" + data.Count;
    }
    public void HideAnnexItem()
    {
        itemImage.gameObject.SetActive(false);
        itemCount.gameObject.SetActive(false);
    }
}
