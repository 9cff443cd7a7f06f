/*
 * Tracks one item requirement against the warehouse. The constructor looks up the item's
 * WarehouseItemData, subscribes to its count changes and sets the initial enough flag. Each count
 * change recomputes the flag, and Event_IsEnoughChanged is raised only when the flag flips.
 */
using System;
using UnityEngine;

public class PrimaryTaskRequireData {
    public Action<PrimaryTaskRequireData> Event_IsEnoughChanged;

    private int itemID;
    public int ItemID {
        get {
            return itemID;
        }
    }
    private int requireCount;
    public int RequireCount {
        get {
            return requireCount;
        }
    }

    private bool isEnough;
    public bool IsEnough {
        get {
            return isEnough;
        }
    }

    /// <summary>
    /// Reads the warehouse entry's count on each access.
    /// </summary>
    public int CurrentCount {
        get {
            return requireItem.Count;
        }
    }

    private WarehouseItemData requireItem;
    public WarehouseItemData RequireItem {
        get {
            return requireItem;
        }
    }

    public PrimaryTaskRequireData(int itemID, int requireCount) {
        this.itemID = itemID;
        this.requireCount = requireCount;

        this.requireItem = WarehouseModel.GetItemData(itemID);
        requireItem.Event_CountChanged += RequireItem_Event_NumberChanged;

        this.isEnough = requireItem.Count >= requireCount;
    }

    /// <summary>
    /// Example: with 5 needed, a count going from 4 to 6 raises the event, but 6 to 7 does not.
    /// </summary>
    private void RequireItem_Event_NumberChanged(WarehouseItemData obj, int changeCount) {
        var previousIsEnough = isEnough;
        isEnough = requireItem.Count >= requireCount;

        if (previousIsEnough != isEnough && Event_IsEnoughChanged != null) {
            Event_IsEnoughChanged(this);
        }
    }

    /// <summary>
    /// Detaches from the warehouse entry for this requirement's own ItemID; IsEnough keeps its
    /// current value.
    /// </summary>
    public void RemoveRequireItem_Event_NumberChanged(int itemID) {
        var item = WarehouseModel.GetItemData(ItemID);

        item.Event_CountChanged -= RequireItem_Event_NumberChanged;
    }

    /// <summary>
    /// Reattaches to the same entry; IsEnough is not recomputed here and only updates on the next
    /// count change.
    /// </summary>
    public void AddRequireItem_Event_NumberChanged(int itemID) {
        var item = WarehouseModel.GetItemData(ItemID);
        item.Event_CountChanged += RequireItem_Event_NumberChanged;
    }

}
