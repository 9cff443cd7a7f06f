/*
 * Slot that shows a product icon on its first child's Image, activating itself when a sprite is
 * set and deactivating when cleared, and forwards OnEnterItem to the attached listener with
 * itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class WaitHarvestItem : MonoBehaviour
{
    public Action<WaitHarvestItem> Event_EnterItem;

    private Image proIcon;
    private GameObject cacheGameobject;
    private void Awake()
    {
        cacheGameobject = gameObject;
        // Cached in Awake, so SetSprite and ClearSprite rely on Awake having run.
        proIcon = transform.GetChild(0).GetComponent<Image>();
    }

    public void OnEnterItem()
    {
        if (Event_EnterItem != null)
        {
            Event_EnterItem(this);
        }
    }

    public void SetSprite(int proId)
    {
        cacheGameobject.SetActive(true);
        proIcon.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(proId.ToString());
        proIcon.SetNativeSize();
    }

    public void ClearSprite()
    {
        proIcon.sprite = null;
        cacheGameobject.SetActive(false);
    }
}
