/*
 * Shows one warehouse item in a trade shelf slot: assigning a non-null SelfWareHouseItem stores it
 * and fills the icon, at the sprite's native size, and the count text.
 */
using UnityEngine;
using UnityEngine.UI;



public class TradeShelveBox : MonoBehaviour {
     public Image itemIcon;
     public Text ItemText;

    WarehouseItemData selfWareHouseItem;
    public WarehouseItemData SelfWareHouseItem
    {
        get
        {
            return selfWareHouseItem;
        }
        set
        {
            selfWareHouseItem = value;
            if(selfWareHouseItem!=null)
            {
                InitSelfUI();
            }
        }
    }
    void InitSelfUI()
    {
        itemIcon.sprite = selfWareHouseItem.Sprite;
        itemIcon.SetNativeSize();
        ItemText.text = selfWareHouseItem.Count.ToString();
    }
}
