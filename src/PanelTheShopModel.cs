/*
 * Keeps the shop's per-building records for factories, farming, decorations and special buildings,
 * built from table rows and then filled with counts of buildings placed in the scene and held in
 * storage. InitializeData clears everything, loads the tables, reads both counts, hides some
 * special decorations and evaluates unlock state. Unlock state depends on the player's level, or
 * on prosperity for one farming building, and on how many copies already exist. Each change ends
 * by rebuilding a per-type count dictionary whose assignment raises Event_OnTipCountChanged for
 * listeners.
 */
using System;
using System.Collections.Generic;
using RALREREL;
using UnityEngine;



/// <summary>
/// 货店数据管理中心:
/// 仓库数据
/// 建筑数量
/// 解锁数据
/// </summary>
public static class PanelTheShopModel
{
    /// <summary>
    /// The type values are passed to TableMgr.GetList to select table rows, and they are reused as
    /// keys of the tip count dictionary.
    /// </summary>
    public const int Factory_Type = 2;                                                            // 工厂
    public const int Farming_Type = 1;                                                            // 养殖养江 
    public const int Decorate_Type = 5;                                                           // 装饰
    public const int Special_Type = 6;                                                            // 特殊建筑

    //---->需要其他系统触发解锁
    public const int Extend_ID = 100001;                                                             // 扩建ID
    /// <summary>
    /// Matched against a row's uiType; items of this subtype add at most one to the farming tip
    /// count and are skipped by the jump index until clicked.
    /// </summary>
    public const int Farming_Subtype_Renewable = 2;                                                  // 可更新小类ID
    /// <summary>
    /// The one building whose unlock is checked against prosperity thresholds instead of level
    /// thresholds, and which is exempt from the unlimited-item click rules.
    /// </summary>
    public const int Farming_Planting = 10001;                                                       // 解锁种植周期需要的农场ID

    /// <summary>
    /// Only used by UpdateRepairPortInformation, which requires this id to exist in the table data.
    /// </summary>
    public const int Special_PortOfEntry = 60004;                                                    // 修理进口港可以解锁其他装饰
    public const int Special_Decorate_One = 51001;                                                   // 特色装饰品_1
    public const int Special_Decorate_Two = 51002;                                                   // 特色装饰品_2
    public const int Special_Decorate_Three = 51003;                                                 // 特色装饰品_3
    public const int Special_Decorate_Four = 51004;                                                  // 特色装饰品_4
    public const int Special_Decorate_Five = 51005;                                                  // 特色装饰品_5
    public const int Special_Decorate_Six = 51006;                                                   // 特色装饰品_6
    public const int Special_Decorate_Seven = 51007;                                                 // 特色装饰品_7
    public const int Special_Decorate_Eight = 51008;                                                 // 特色装饰品_8

    // 所有产品按类型划分数据
    public static Dictionary<int, ProductShopData> AllProductShopData                                // 全部产品数据
    { get { return allProductShopData; } }
    /// <summary>
    /// These getters hand out the live collections, so changes made by callers affect the shop data
    /// directly.
    /// </summary>
    public static List<ProductShopData> FactoryList                                                 // 工厂
    { get { return factoryList; } }
    public static List<ProductShopData> FarmingList                                                  // 养殖
    { get { return farmingList; } }
    public static List<ProductShopData> DecorateList                                                 // 装饰
    { get { return decorateList; } }
    public static List<ProductShopData> SpecialList                                                  // 特殊建筑
    { get { return specialList; } }
    public static Dictionary<int, ProductShopData> SpecialDecorateDic                                // 特色装饰品Dic
    { get { return specialDecorateDic; } }
    /// <summary>
    /// The dictionary maps a type constant to its count; UpdateNewUnlockTipCount builds a new one
    /// on each call and assigns it here.
    /// </summary>
    public static Dictionary<int, int> NewUnlockTipCount                                             // 新解锁字典
    {
        set
        {
            newUnlockTipCount = value;
            // The event fires on every assignment, even when the new counts equal the old ones.
            if (Event_OnTipCountChanged != null)
                Event_OnTipCountChanged();
        } get { return newUnlockTipCount; }
    }
    public static Action Event_OnTipCountChanged;                                                     // 新解锁数据发生改变时调用

    // 全部产品数据字典
    static Dictionary<int, ProductShopData> allProductShopData = new Dictionary<int, ProductShopData>();
    // 工厂数据
    static List<ProductShopData> factoryList = new List<ProductShopData>();
    // 养殖数据
    static List<ProductShopData> farmingList = new List<ProductShopData>();
    // 装饰
    static List<ProductShopData> decorateList = new List<ProductShopData>();
    // 特殊建筑
    static List<ProductShopData> specialList = new List<ProductShopData>();
    // 特色装饰品字典
    static Dictionary<int, ProductShopData> specialDecorateDic = new Dictionary<int, ProductShopData>();
    // 大繁荣度-新解锁数据：所有新解锁产品数量
    static Dictionary<int, int> newUnlockTipCount = new Dictionary<int, int>();

    /// <summary>
    /// 初始化
    /// </summary>
    public static void InitializeData(List<ExistBuildingInfo> existList, List<Recyle_info> repositoryList)
    {
        // Clearing first lets the data be rebuilt; without it the Dictionary.Add calls in
        // SetProductDataDic would throw on ids already present.
        factoryList.Clear();
        farmingList.Clear();
        decorateList.Clear();
        specialList.Clear();
        specialDecorateDic.Clear();
        allProductShopData.Clear();
        newUnlockTipCount.Clear();
        // 表格
        SetTableData();
        // 场景数据
        ReadExistBuildingData(existList);
        // 仓库数据
        ReadtRepertoryBuildingData(repositoryList);
        // 修整装饰品
        UpdateDecorateList();
        // 解锁特色装饰品
        UpdateNewUnlockInformation(GamePlayerModel.UserData.Level);
        // Level and prosperity are evaluated separately because Farming_Planting is skipped by the
        // level pass. Both run after the counts are read, since the threshold index comes from
        // ExistCount.
        UpdateProsperityNewUnlockInformation(GamePlayerModel.UserData.Prosperity);
        // 玩家
        GamePlayerModel.UserData.Delegate_LevelChanged += UpdateNewUnlockInformation;
        GamePlayerModel.UserData.Delegate_ProsperityChanged += UpdateProsperityNewUnlockInformation;
    }

    /// <summary>
    /// 表格数据
    /// </summary>
    static void SetTableData()
    {
        // Rows are loaded per type, in this order, into the matching list and the shared id
        // dictionary.
        SetProductDataDic(Factory_Type, factoryList);
        SetProductDataDic(Farming_Type, farmingList);
        SetProductDataDic(Decorate_Type, decorateList);
        SetProductDataDic(Special_Type, specialList);
    }

    /// <summary>
    /// 设置产品字典数据
    /// </summary>
    static void SetProductDataDic(int type, List<ProductShopData> data)
    {
        var productsList = new List<buildinginfo>();
        // GetList fills the empty list passed by ref with the table rows of the given type.
        TableMgr.Instance.GetList(type, ref productsList);
        for (int i = 0; i < productsList.Count; i++)
        {
            var newItem = new ProductShopData();
            newItem.BuildingInfor = productsList[i];
            data.Add(newItem);
            // Dictionary.Add throws if the same buildingId appears twice, including across
            // different types.
            allProductShopData.Add(newItem.BuildingInfor.buildingId, newItem);
            if (type == Decorate_Type)
            {
                // A special decoration stays in decorateList and is also indexed in
                // specialDecorateDic; UpdateDecorateList may later remove it from the list only.
                if (TableMgr.Instance.GetIsSpecialDecorateById(productsList[i].buildingId))
                    specialDecorateDic.Add(productsList[i].buildingId, newItem);
            }
        }
    }

    /// <summary>
    /// 场景数据
    /// </summary>
    public static void ReadExistBuildingData(List<ExistBuildingInfo> list)
    {
        // Each scene instance adds one to its record, so three placed copies of an id give
        // ExistCount 3.
        for (int i = 0; i < list.Count; i++)
        {
            var id = list[i].mData.buildingId;
            if (allProductShopData.ContainsKey(id))
                allProductShopData[id].ExistCount++;
            else if (id != Extend_ID)
                Log.Error("未知的建筑ID" + id);
        }
    }

    /// <summary>
    /// 仓库数据
    /// </summary>
    public static void ReadtRepertoryBuildingData(List<Recyle_info> list)
    {
        int index = 0;
        for (int i = 0; i < list.Count; i++)
        {
            // The storage count is assigned, not added, so if an id occurs twice the last entry's
            // count wins.
            index = (int)list[i].recyle_id;
            if (allProductShopData.ContainsKey(index))
                allProductShopData[index].RepertoryCount = (int)list[i].recyle_num;
            else
                Log.Error("未知的建筑ID" + index);
        }
    }

    /// <summary>
    /// 更新装饰品数据
    /// </summary>
    public static void UpdateDecorateList()
    {
        // The index only advances when nothing was removed, so the entry shifted into position i
        // is checked too. With special, special, normal and neither special owned, both are
        // removed and only the normal entry is left.
        for (int i = 0; i < decorateList.Count;)
        {
            // A special decoration appears in the list only while at least one copy is placed or
            // stored; UpdateExistCountInformation puts it back when one is built.
            if (TableMgr.Instance.GetIsSpecialDecorateById(decorateList[i].BuildingInfor.buildingId) && decorateList[i].ExistCount <= 0 && decorateList[i].RepertoryCount <= 0)
            {
                decorateList.RemoveAt(i);
                continue;
            }
            i++;
        }
    }

    /// <summary>
    /// 获取指定商品列表里的新解锁建筑的索引值
    /// </summary>
    public static int GetNewUnlockIndex(List<ProductShopData> list)
    {
        // The first pass looks for an unlocked, buildable entry that is not a festival item and
        // has not been clicked when it is renewable or unlimited.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].IsUnlock)
            {
                if (list[i].BuildingInfor.isFestival == 1)
                    continue;
                // 养殖区里的可更新小类，已经有点击过的，无需再次跳转
                if (list[i].BuildingInfor.uiType == Farming_Subtype_Renewable)
                {
                    if (list[i].IsClick)
                        continue;
                }
                // 最大拥有数量是无限的装饰品
                if (list[i].BuildingInfor.maxUp == -1 && list[i].BuildingInfor.buildingId != Farming_Planting)
                {
                    if (list[i].IsClick) // 无限装饰品，已经点击过的，无需再次跳转
                        continue;
                }
                if (!list[i].IsCanBuild)
                    continue;
                // The index is clamped to Count - 4: with 10 entries a match at 8 returns 6, and
                // one at 2 stays 2.
                i = Mathf.Clamp(i, 0, list.Count - 4);
                return i;
            }
        }
        // 如果新解锁的建筑的都已经购买完了，那么找到第一个能购买的建筑
        for (int i = 0; i < list.Count; i++)
        {
            // 养殖  最大数量无限的不跳转
            if (list[i].BuildingInfor.maxUp == -1 && list[i].BuildingInfor.buildingId != Farming_Planting) continue;
            // 解锁的可更新商品，数量无限制的，无需再次跳转
            if (list[i].BuildingInfor.uiType == Farming_Subtype_Renewable) continue;
            if (list[i].IsCanBuild)
            {
                i = Mathf.Clamp(i, 0, list.Count - 4);
                return i;
            }
        }
        // Callers receive -5 when neither pass finds an entry.
        return -5;
    }

    /// <summary>
    /// 获取指定商品数据
    /// </summary>
    public static ProductShopData GetProductShopData(int buildingId)
    {
        if (allProductShopData.ContainsKey(buildingId))
            return allProductShopData[buildingId];
        Log.Error("修建表中不存在的建筑" + buildingId);
        return null;
    }

    /// <summary>
    /// 单个建筑解锁状态
    /// </summary>
    static bool UpdateOneBuildingIsUnlock(int id)
    {
        if (allProductShopData.ContainsKey(id))
        {
            if (allProductShopData[id].BuildingInfor.buildingId == Farming_Planting)
            {
                // ExistCount picks the threshold for the next copy, clamped to the last entry:
                // with prosperity thresholds [10, 30], the first copy needs 10 and every later
                // copy needs 30.
                int index = Mathf.Clamp(allProductShopData[id].ExistCount, 0, allProductShopData[id].BuildingInfor.prosperity.Length - 1);
                return GamePlayerModel.UserData.Prosperity >= allProductShopData[id].BuildingInfor.prosperity[index];
            }

            // Same indexing over level thresholds: with [3, 8, 15] and ExistCount 1 the player
            // needs level 8; with ExistCount 5 the index clamps to 2, so level 15.
            int level = Mathf.Clamp(allProductShopData[id].ExistCount, 0, allProductShopData[id].BuildingInfor.level.Length - 1);
            return GamePlayerModel.UserData.Level >= allProductShopData[id].BuildingInfor.level[level];
        }
        Log.Error("操作未知的建筑::" + id);
        return false;
    }

    /// <summary>
    /// 更新解锁信息
    /// </summary>
    public static void UpdateNewUnlockInformation(int level)
    {
        // Called at start and on each level change with the new level; every record except
        // Farming_Planting is re-evaluated, so an item can lock again when its next copy needs a
        // higher level.
        foreach (var item in allProductShopData.Values)
        {
            if (item.BuildingInfor.buildingId != Farming_Planting)
            {
                int index = Mathf.Clamp(item.ExistCount, 0, item.BuildingInfor.level.Length - 1);
                //大于等于解锁所需等级
                if (level >= item.BuildingInfor.level[index])
                {
                    if (item.IsUnlock == false)
                        item.IsUnlock = true;
                }
                else if (item.IsUnlock)
                    item.IsUnlock = false;
            }
        }
        UpdateNewUnlockTipCount();
    }

    /// <summary>
    /// 更新繁荣度解锁信息
    /// </summary>
    static void UpdateProsperityNewUnlockInformation(int prosperity)
    {
        // Only Farming_Planting is evaluated here, with the same ExistCount-indexed threshold as
        // the level pass.
        if (allProductShopData.ContainsKey(Farming_Planting))
        {
            int index = Mathf.Clamp(allProductShopData[Farming_Planting].ExistCount, 0, allProductShopData[Farming_Planting].BuildingInfor.prosperity.Length - 1);
            if (prosperity >= allProductShopData[Farming_Planting].BuildingInfor.prosperity[index])
            {
                if (allProductShopData[Farming_Planting].IsUnlock == false)
                    allProductShopData[Farming_Planting].IsUnlock = true;
            }
            else if (allProductShopData[Farming_Planting].IsUnlock)
                allProductShopData[Farming_Planting].IsUnlock = false;
        }
        UpdateNewUnlockTipCount();
    }

    /// <summary>
    /// 添加一个建筑
    /// </summary>
    /// <param name="id"></param>
    public static void UpdateExistCountInformation(int id)
    {
        if (allProductShopData.ContainsKey(id))
        {
            // The count is raised before the unlock check, so the check uses the threshold for the
            // next copy.
            allProductShopData[id].ExistCount++;
            allProductShopData[id].IsUnlock = UpdateOneBuildingIsUnlock(id);
            if (TableMgr.Instance.GetIsSpecialDecorateById(id)) // 特色装饰品
            {
                // The decoration is missing from the list when UpdateDecorateList removed it
                // because none were owned.
                if (!decorateList.Contains(allProductShopData[id]))
                {
                    PlayerProfile.SaveDecorateBuildingIsClickValue(id, true);
                    int tableIndex = TableMgr.Instance.GetSpecialDecorateIndexById(id);
                    // The new item goes in front of the first entry with a higher
                    // special-decoration index. If no entry is higher, it is added at the end.
                    for (int i = 0; i < decorateList.Count; i++)
                    {
                        // Inserts before the first entry with a higher special index: with list
                        // indices 1 and 4 and a new index 3, it goes between them.
                        int index = TableMgr.Instance.GetSpecialDecorateIndexById(decorateList[i].BuildingInfor.buildingId);
                        if (tableIndex < index)
                        {
                            decorateList.Insert(i, allProductShopData[id]);
                            break;
                        }
                    }
                    // Contains is true here only if the loop inserted the item; otherwise it is
                    // appended at the end.
                    if (!decorateList.Contains(allProductShopData[id]))
                        decorateList.Add(allProductShopData[id]);
                }
            }
            UpdateNewUnlockTipCount();
        }
        else
            Log.Error("操作未知的建筑::" + id);
    }

    /// <summary>
    /// 添加一个仓库建筑
    /// </summary>
    public static void UpdateReperotyCountInformation(int id)
    {
        if (allProductShopData.ContainsKey(id))
        {
            // Moves one copy from storage to the scene; unlock state and tip counts are not
            // recomputed here.
            allProductShopData[id].RepertoryCount--;
            allProductShopData[id].ExistCount++;
        }
        else
            Log.Error("操作表中没有的建筑：" + id);
    }

    /// <summary>
    /// 移除一个建筑
    /// </summary>
    /// <param name="id"></param>
    public static void RepertoryProductShopItem(int id)
    {
        if (allProductShopData.ContainsKey(id))
        {
            // The reverse move, from scene to storage; an unknown id is ignored without logging.
            allProductShopData[id].RepertoryCount++;
            allProductShopData[id].ExistCount--;
        }
    }

    /// <summary>
    /// 更新养殖数量
    /// </summary>
    public static void UpdateFarmingCount()
    {
        // Marks every unlocked renewable farming item as clicked, then recounts so those items no
        // longer add to the farming count.
        foreach (var item in farmingList)
        {
            if (item.IsUnlock && item.BuildingInfor.uiType == Farming_Subtype_Renewable && item.IsClick == false)
                PlayerProfile.SaveDecorateBuildingIsClickValue(item.BuildingInfor.buildingId, true);
        }
        UpdateNewUnlockTipCount();
    }

    /// <summary>
    /// 更新装饰数量
    /// </summary>
    public static void UpdateDecorateCount()
    {
        // Same for unlocked unlimited decorations, except Farming_Planting; only entries currently
        // in decorateList are marked.
        foreach (var item in decorateList)
        {
            // 可用
            if (item.IsUnlock)
            {
                if (item.BuildingInfor.maxUp == -1 && item.BuildingInfor.buildingId != Farming_Planting && item.IsClick == false)
                    PlayerProfile.SaveDecorateBuildingIsClickValue(item.BuildingInfor.buildingId, true);
            }
        }
        UpdateNewUnlockTipCount();
    }

    /// <summary>
    /// 更新新解锁数量
    /// </summary>
    public static void UpdateNewUnlockTipCount()
    {
        // A new dictionary is built each time, so the ContainsKey branches below always take the
        // Add path.
        Dictionary<int, int> tipCount = new Dictionary<int, int>();
        // 玩法 (工厂)
        int factory = 0;
        for (int i = 0; i < factoryList.Count; i++)
        {
            // Factory entries count CanBuildCount minus ExistCount regardless of unlock state: 3
            // allowed and 1 placed adds 2.
            factory += factoryList[i].CanBuildCount - factoryList[i].ExistCount;
        }
        if (tipCount.ContainsKey(Factory_Type))
            tipCount[Factory_Type] = factory;
        else
            tipCount.Add(Factory_Type, factory);
        // 作物 (养殖 养江)
        int farming = 0;
        for (int i = 0; i < farmingList.Count; i++)
        {
            // Renewable items add one while unlocked and unclicked; other farming items add their
            // remaining buildable count only when unlocked.
            if (farmingList[i].BuildingInfor.uiType == Farming_Subtype_Renewable) // 可更新装饰品 没有数量只限制点没有
            {
                if (farmingList[i].IsUnlock && !FarmingList[i].IsClick)
                    farming += 1;
            }
            else
            {
                if (farmingList[i].IsUnlock)
                    farming += (farmingList[i].CanBuildCount - farmingList[i].ExistCount);
            }
        }
        if (tipCount.ContainsKey(Farming_Type))
            tipCount[Farming_Type] = farming;
        else
            tipCount.Add(Farming_Type, farming);
        // 装饰太阳伞桌子
        int decorate = 0;
        for (int i = 0; i < decorateList.Count; i++)
        {
            // 默认装饰物
            if (decorateList[i].BuildingInfor.maxUp == -1)
            {
                // Unlimited decorations count one each until clicked. Limited ones also subtract
                // stored copies and ignore unlock state: 5 allowed, 2 placed and 1 stored adds 2.
                if (decorateList[i].IsUnlock)
                {
                    if (decorateList[i].IsClick == false)
                        decorate += 1;
                }
            }
            // 特色装饰
            else
            {
                decorate += (decorateList[i].CanBuildCount - decorateList[i].ExistCount - decorateList[i].RepertoryCount);
            }
        }
        if (tipCount.ContainsKey(Decorate_Type))
            tipCount[Decorate_Type] = decorate;
        else
            tipCount.Add(Decorate_Type, decorate);
        // 起重机
        int crane = 0;
        for (int i = 0; i < specialList.Count; i++)
        {
            // Special buildings count their remaining copies only when unlocked.
            if (specialList[i].IsUnlock)
                crane += specialList[i].CanBuildCount - specialList[i].ExistCount;
        }
        if (tipCount.ContainsKey(Special_Type))
            tipCount[Special_Type] = crane;
        else
            tipCount.Add(Special_Type, crane);
        // Assigning through the property, not the field, is what raises Event_OnTipCountChanged.
        NewUnlockTipCount = tipCount;
    }

    /// <summary>
    /// 更新修理进口港数量
    /// </summary>
    public static void UpdateRepairPortInformation(int price)
    {
        if (allProductShopData.ContainsKey(Special_PortOfEntry))
        {
            // The count for the port id is read from PlayerProfile, raised by one and saved back;
            // the price argument does not affect it.
            int count = PlayerProfile.LoadRepairBuildingCount(Special_PortOfEntry);
            count += 1;
            PlayerProfile.SaveRepairBuildingCount(Special_PortOfEntry, count);
        }
        else
            Log.Error("表中不存在进口港" + Special_PortOfEntry);
    }

    /// <summary>
    /// 更新大按钮的上提示贴吧
    /// </summary>
    public static void UpdateHintState(ProductShopData data, bool show)
    {
        // Every special entry with the same buildingId as data gets the new IsShow value.
        foreach (var item in specialList)
        {
            if (item.BuildingInfor.buildingId == data.BuildingInfor.buildingId)
                item.IsShow = show;
        }
    }
}
