/*
 * A clickable UI cell that shows one WarehouseItemData's sprite and count. It keeps the count text
 * current through the data's count-change event and reports clicks to whoever set Event_OnClick.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WarehouseItem : MonoBehaviour
{
    public Action<WarehouseItem> Event_OnClick;

    public Button itemButton;
    public Image itemImage;
    public Text itemCountText;

    WarehouseItemData itemData;
    public WarehouseItemData ItemData
    {
        get { return itemData; }
        set
        {
            // The handler is removed from the previous data first, so that item's later count
            // changes cannot overwrite this cell's text.
            if (itemData != null)
            {
                itemData.Event_CountChanged -= ItemData_Event_CountChanged;
            }

            itemData = value;
            RefreshContent();

            if (itemData != null)
            {
                itemData.Event_CountChanged += ItemData_Event_CountChanged;
            }
        }
    }

    void Start()
    {
        itemButton.onClick.AddListener(OnItemButtonClick);
    }

    void OnDestroy()
    {
        // Drops the subscription so the data object stops calling into a destroyed component.
        if (itemData != null)
        {
            itemData.Event_CountChanged -= ItemData_Event_CountChanged;
        }
    }

    void OnItemButtonClick()
    {
        if (Event_OnClick != null)
        {
            Event_OnClick(this);
        }
    }

    void RefreshContent()
    {
        itemImage.sprite = itemData.Sprite;
        itemImage.SetNativeSize();
        itemCountText.text = itemData.Count.ToString();
    }

    void ItemData_Event_CountChanged(WarehouseItemData itemData, int changeCount)
    {
        itemCountText.text = itemData.Count.ToString();
    }
}
