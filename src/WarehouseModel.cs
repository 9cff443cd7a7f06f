/*
 * Static store of the player's warehouse. A zero-count WarehouseItemData is created up front for
 * each storable product in the table, and the methods here change only those instances' counts.
 * InitData loads a server snapshot, while AddItem and RemoveItem adjust one count and then run
 * ChangeItemCount, which keeps the total, the held-item list and the events in step. The level
 * sets capacity, and WarehouseLevelUpFun pays the upgrade cost before it raises the level.
 */
using System;
using System.Collections.Generic;
using RALREREL;
using UnityEngine;
using DG.Tweening;

public static class WarehouseModel
{
    /// <summary>
    /// 物品添加事件
    /// </summary>
    public static Action<WarehouseItemData> Event_AddItem;
    /// <summary>
    /// 物品移除事件
    /// </summary>
    public static Action<WarehouseItemData> Event_RemoveItem;
    /// <summary>
    /// 仓库升级事件
    /// </summary>
    public static Action<int> Event_LevelUp;
    /// <summary>
    /// 物品数量改变事件
    /// </summary>
    public static Action<int, int> Event_ItemCountChanged;

    /// <summary>
    /// Keyed by product ID, with an entry for every storable product, including ones the player has
    /// none of.
    /// </summary>
    static private Dictionary<int, WarehouseItemData> itemDataDict;
    static public Dictionary<int, WarehouseItemData> ItemDataDict
    {
        get { return itemDataDict; }
    }


    static private List<WarehouseItemData> playerItemList;
    static public List<WarehouseItemData> PlayerItemList
    {
        get { return playerItemList; }
    }

    static private int capacity = 0;
    /// <summary>
    /// 仓库的总容量
    /// </summary>
    static public int Capacity
    {
        get { return capacity; }
    }

    static private int warehouseLevel;
    /// <summary>
    /// 仓库的等级
    /// </summary>
    static public int Level
    {
        get { return warehouseLevel; }
        // Setting the level also reloads capacity from the level table and raises Event_LevelUp
        // with that row's animalName value, so InitData fires it too.
        private set {
            warehouseLevel = value;
            WarehouseLevelUp levelUpInfo = TableMgr.Instance.GetWarehouseLevelUpInfoByLevel(value);
            capacity = levelUpInfo.capacity;

            if (Event_LevelUp != null)
            {
                Event_LevelUp(levelUpInfo.animalName);
            }
        }
    }

    static private int playerItemCount = 0;
    /// <summary>
    /// 仓库中物品的总数
    /// </summary>
    static public int PlayerItemCount
    {
        get { return playerItemCount; }
    }

    static WarehouseModel()
    {
        itemDataDict = new Dictionary<int, WarehouseItemData>();
        playerItemList = new List<WarehouseItemData>();

        playerItemCount = 0;
        capacity = 0;
        //初始化本地物品数据
        itemDataDict.Clear();
        foreach (var itemInfo in TableMgr.Instance.productinInfo.mproductinfos)
        {
            //仓库不允许存放玩家数据类型的道具
            if(GameData.IsPlayerDataReward(itemInfo.productId))
            {
                continue;
            }
            WarehouseItemData itemData = new WarehouseItemData(itemInfo.productId, 0);
            itemDataDict.Add(itemData.ID, itemData);
        }
    }

    static public void InitData(Warehouse_data warehouseData)
    {
        //初始化物品数据
        foreach (var itemData in itemDataDict.Values)
        {
            // Counts are reset first so items missing from the snapshot end at zero instead of
            // keeping old values.
            itemData.Count = 0;
        }

        PlayerItemList.Clear();
        playerItemCount = 0;
        foreach (var itemInfo in warehouseData.pro_list)
        {
            int productId = (int)itemInfo.product_id;
            if (itemDataDict.ContainsKey(productId))
            {
                itemDataDict[productId].Count = (int)itemInfo.product_count;
                // Entries listed with a count of zero are stored but kept out of the held list.
                if (itemDataDict[productId].Count > 0)
                {
                    PlayerItemList.Add(itemDataDict[productId]);
                    playerItemCount += itemDataDict[productId].Count;
                }
            }
            else
            {
                Debug.LogError(string.Format("玩家数据中出现了不可以存放在仓库的物品，ID：{0}", productId));
            }
        }

        // Level is set last, from the capacity the server reports, so Event_LevelUp listeners see
        // the rebuilt list.
        Level = TableMgr.Instance.GetWareHouseLevelUpInfoByMaxUp((int)warehouseData.capacity).level;
    }

    static public WarehouseItemData GetItemData(int itemID)
    {
        return itemDataDict[itemID];
    }

    static public int GetItemCount(int itemID)
    {
        return itemDataDict[itemID].Count;
    }

    static public void AddItem(int itemID, int itemCount)
    {
        // The count changes before ChangeItemCount runs, because that method decides list
        // membership from the new count.
        itemDataDict[itemID].Count += itemCount;
        ChangeItemCount(itemDataDict[itemID], itemCount);

        //资源统计--仓库
        TownHallModel.CollectWareHouseItem(itemID, itemCount);
    }

    /// <summary>
    /// 添加道具，并驱动一个以位置为起点飞向仓库图标的道具飞行动画
    /// </summary>
    /// <param name="itemID"></param>
    /// <param name="itemCount"></param>
    /// <param name="flyStartPosition"></param>
    static public void AddItemWithFlyAnimation(int itemID, int itemCount, Vector3 flyStartPosition, Vector2 size = new Vector2())
    {
        AddItem(itemID, itemCount);

        TipFlyMessage tipFlyMsg = new TipFlyMessage();
        tipFlyMsg.name = itemID.ToString();
        tipFlyMsg.mount = itemCount;
        tipFlyMsg.startPosition = flyStartPosition;
        tipFlyMsg.imageSize = size;
        UIEventManger.Instance.SendEvent((int)Event_Tips.TipsActiveFly, tipFlyMsg);
    }

    static public void RemoveItem(int itemID, int itemCount)
    {
        // Example: a count of 3 minus 3 gives 0, so ChangeItemCount drops the item from the held
        // list and raises Event_RemoveItem.
        itemDataDict[itemID].Count -= itemCount;
        ChangeItemCount(itemDataDict[itemID], -itemCount);
    }

    static public void LevelUp()
    {
        //音效
        SoundMgr.Instance.PlayOneShot("Firework");

        Level  += 1;
    }

    static private void ChangeItemCount(WarehouseItemData itemData, int changeCount)
    {
        // The total moves by the signed delta, e.g. +5 on add and -5 on remove.
        playerItemCount += changeCount;

        if (itemData.Count > 0)
        {
            if (!playerItemList.Contains(itemData))
            {
                playerItemList.Add(itemData);
                if (Event_AddItem != null)
                {
                    Event_AddItem(itemData);
                }
            }
        }
        else
        {
            if (playerItemList.Contains(itemData))
            {
                playerItemList.Remove(itemData);
                if (Event_RemoveItem != null)
                {
                    Event_RemoveItem(itemData);
                }                
            }
        }

        if (Event_ItemCountChanged != null)
        {
            // Total and capacity are copied now, so the listener called 1.8 seconds later gets the
            // values from this change, not later ones.
            int currentMount = PlayerItemCount;
            int maxMount = capacity;
            Timer.AddDelayFunc(1.8f, () => Event_ItemCountChanged(currentMount, maxMount), true);
        }
    }    

    public static void WarehouseLevelUpFun()
    {
        //成就——赚的越多，花的越多
        TownHallModel.AddAchievement(AchievementType.Lookrichagain, 1);

        //升级扣除
        int[] items = TableMgr.Instance.GetWarehouseUpgradeRequireItems(Level);
        // The cost is read for the current Level, before it is raised, as flat pairs [id, count,
        // ...]; e.g. {7, 2, 9, 1} removes 2 of item 7 and 1 of item 9.
        for (int i = 0; i < items.Length; i += 2)
        {
            var itemID = items[i];
            var itemCount = items[i + 1];
            RemoveItem(itemID, itemCount);
        }
        if(GameData.curPlayerModel != PlayerModel.FirendModel)
        {
            //镜头自动回到大本营，并悬浮显示
            UIMgr.Instance.PopToHomePage();
            //仓库位置
            int warehouseGridId = PlayerDate.Instance.FarmingBuildingMode.GetGridIdByBuildingID(60002);
            Vector3 warehousePosition = MapBase.GetGridPosById(warehouseGridId);
            // Keeps x, lifts y by 2 and sets z to -10 for the camera target.
            warehousePosition = new Vector3(warehousePosition.x, warehousePosition.y + 2f, -10);
            //设置相机移动过程中屏蔽控制
            GameSystem.ScreenBlock(true);
            AppMgr.Instance.mainCamera.transform.DOMove(warehousePosition, 1f).OnComplete(() =>
            {
                GameSystem.ScreenBlock(false);
                //仓库升级
                LevelUp();
                GameObject go = UnityEngine.Object.Instantiate(ResMgr.Instance.Load("lihua", typeof(GameObject))) as GameObject;
                // The effect is placed 0.2 higher and 20 further along z than the camera target,
                // then destroyed after 4 seconds.
                go.transform.position = warehousePosition + new Vector3(0, 0.2f, 20);
                UnityEngine.Object.Destroy(go, 4f);
            });
        }
        else
        {
            //好友模式直接升级
            Level += 1;
        }
    }
}
