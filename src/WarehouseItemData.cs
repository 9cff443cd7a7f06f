/*
 * Warehouse item record built on GameItemData. It exposes the recycle price from the item's table
 * info, converts to and from the protocol's Warehouse_info, and republishes count changes as an
 * event.
 */
using System;
using RALREREL;

public class WarehouseItemData : GameItemData
{
    /// <summary>
    /// 物品数量改变事件
    /// </summary>
    public event Action<WarehouseItemData, int> Event_CountChanged;

    public WarehouseItemData(int id, int count) : base(id, count)
    {
       
    }

    /// <summary>
    /// 物品的回收价格
    /// </summary>
    public int SellPrice
    {
        get
        {
            return itemInfo.recycleGold;
        }
    }

    #region 数据转换
    /// <summary>
    /// 以协议中的定义来创建物品数据
    /// </summary>
    /// <param name="itemInfo"></param>
    /// <returns></returns>
    static public WarehouseItemData ParseFromProtobuffData(Warehouse_info itemInfo)
    {
        // IDs and counts arrive as unsigned values and are cast to int.
        WarehouseItemData itemData = new WarehouseItemData((int)itemInfo.product_id, (int)itemInfo.product_count);
        return itemData;
    }

    /// <summary>
    /// 转换为协议中的物品格式
    /// </summary>
    /// <param name="itemData"></param>
    /// <returns></returns>
    static public Warehouse_info ConvertToProtobuffData(WarehouseItemData itemData)
    {
        Warehouse_info itemInfo = new Warehouse_info()
        {
            product_id = (uint)itemData.ID,
            product_count = (uint)itemData.Count
        };
        return itemInfo;
    }
    #endregion


    /// <summary>
    /// When the base class invokes this override, listeners receive this instance and the signed
    /// change, e.g. -3 after three are removed.
    /// </summary>
    protected override void TriggerCountChangedEvent(int changeCount)
    {
        if (Event_CountChanged != null)
        {
            Event_CountChanged(this, changeCount);
        }
    }
}
