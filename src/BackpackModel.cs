/*
 * Keeps one process-wide map from item id to count. InitData fills it from a warehouse list, and
 * the add and remove calls adjust it. One add variant also sends a UI event carrying the id, the
 * amount, a start position and a size.
 */
using System.Collections.Generic;
using RALREREL;
using UnityEngine;

public static class BackpackModel
{
    private static Dictionary<int, int> itemDataDict = new Dictionary<int, int>();
    public static Dictionary<int, int> ItemDataDict { get { return itemDataDict; } }

    public static void InitData(List<Warehouse_info> _backpack)
    {
        ItemDataDict.Clear();
        foreach (Warehouse_info item in _backpack )
        {
            // Dictionary.Add throws if the list repeats a product id. Both fields are cast to int.
            ItemDataDict.Add((int)item.product_id, (int)item.product_count);
        }
    }

    public static int GetItemCount(int itemID)
    {
        // An id that was never stored reads as 0 rather than throwing.
        if (ItemDataDict.ContainsKey(itemID))
        {
            return ItemDataDict[itemID];
        }
        return 0;
    }

    public static void AddItem(int itemID, int itemCount)
    {
        if (ItemDataDict.ContainsKey(itemID))
        {
            ItemDataDict[itemID] += itemCount;
        }
        else
        {
            ItemDataDict.Add(itemID, itemCount);
        }
    }

    public static void AddItemWithFlyAnimation(int itemID, int itemCount, Vector3 flyStartPosition, Vector2 size = default(Vector2))
    {
        // The count is updated before the event is sent, so a handler that reads GetItemCount
        // during the event already sees the new total.
        AddItem(itemID, itemCount);
        
        TipFlyMessage message = new TipFlyMessage();
        // The id travels as text, for example 1001 becomes "1001".
        message.name = itemID.ToString();
        message.mount = itemCount;
        message.startPosition = flyStartPosition;
        message.imageSize = size;

        UIEventManger.Instance.SendEvent((int)EventConst.BACK_ACHIEVE_ICON, message, null);
    }


    public static void RemoveItem(int itemID, int itemCount)
    {
        // An unknown id is ignored and no entry is created.
        if (ItemDataDict.ContainsKey(itemID))
        {
            ItemDataDict[itemID] -= itemCount;
        }
    }
}
