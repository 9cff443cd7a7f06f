/*
 * Keeps a static table of farm records keyed by building grid. Each record holds per-slot animal
 * or crop entries plus the product and warehouse data looked up for that grid. Records come from
 * server livestock data through OnInitFarmData, are made empty by AddNewFarm, and are moved to
 * another grid by ChangeFarmDataByNewGridID. A slot's production timer from CountDown carries the
 * grid and slot key, so it must be detached or repointed whenever a record is replaced or moved.
 */
using System.Collections.Generic;
using UnityEngine;
using RALREREL;
using System;

public class FarmData
{
    //农场编号
    private int gridID;
    /// <summary>
    /// Slot entries; AddNewFarm keys them by position 0 to 2, while the server parse keys them by
    /// only_id.
    /// </summary>
    private Dictionary<int, FarmBiologyData> biologyDict;
    //保存的是仓库物品类信息
    private WarehouseItemData wareHouseItem;
    //保存动物的基本信息
    private biologicalinfo biologyInfo;
    public FarmData()
    {

    }

    public int GridID
    {
        get
        {
            return gridID;
        }

        // Assigning a grid also reloads the biology info and warehouse item for the building at
        // that grid, so it must run before BiologyInfo or WareHouseItem is read, and each
        // reassignment replaces both.
        set
        {
            this.gridID = value;
            int biologyID = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(gridID).mData.biologicalId;
            int _only_id= PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(gridID).mOnlyId;
            this.biologyInfo = TableMgr.Instance.GetBiologicalByBuildingOnlyId(biologyID, _only_id);           
            int productId = this.BiologyInfo.productId;
            // Only the first entry of the product's oneId list is used as the warehouse item ID.
            int warehouseId = TableMgr.Instance.GetProductinInfoById(productId).oneId[0];           
            this.wareHouseItem = WarehouseModel.GetItemData(warehouseId);
        }
    }

    public Dictionary<int, FarmBiologyData> BiologyDict
    {
        get
        {
            return biologyDict;
        }

        set
        {
            biologyDict = value;
            
        }

    }

    public WarehouseItemData WareHouseItem
    {
        get
        {
            return wareHouseItem;
        }
    }

    //动物的基本信息 包括产品类型 数量 以及何时可以获取等
    public biologicalinfo BiologyInfo
    {
        get
        {
            return biologyInfo;
        }
    }

    public static FarmData ParseFromProtobuffData(Game_data_livestock_info livestockInfo)
    {
        FarmData farmData = new FarmData();
        // GridID is set first because its setter fills BiologyInfo, which every slot parse below
        // receives.
        farmData.GridID = (int)livestockInfo.grid;
        farmData.BiologyDict = new Dictionary<int, FarmBiologyData>(livestockInfo.grid_list.Count);
        foreach (var bioInfo in livestockInfo.grid_list)
        {
            // Dictionary.Add throws if two entries share an only_id.
            farmData.BiologyDict.Add((int)bioInfo.only_id, FarmBiologyData.ParseFromProtobuffData(bioInfo, farmData.GridID, farmData.BiologyInfo));
        }
        return farmData;
    }

   
  
}
public static class FarmDataModel
{
    private static Dictionary<int, FarmData> farmDataDic = new Dictionary<int, FarmData>();

    public static Dictionary<int, FarmData> FarmDataDic
    {
        get
        {
            return farmDataDic;
        }
    }

    public static void OnInitFarmData(List<Game_data_livestock_info> livestockInfo)
    {        
        //把之前产生的所有的计时器全部关掉 这样新数据才能正常产生
        foreach (FarmData farmdata in farmDataDic.Values)
        {
            foreach (FarmBiologyData farmBiologyData in farmdata.BiologyDict.Values)
            {
                if (farmBiologyData.ProductDelayTimer != null)
                {                    
                    TimeDelay.DetachTimeDelay(farmBiologyData.ProductDelayTimer);
                }
            }
        }
        // The table is cleared only after every old timer is detached, so no stale callback
        // indexes the rebuilt table.
        farmDataDic.Clear();
        foreach (var data in livestockInfo)
        {
            
            FarmData farmdata = FarmData.ParseFromProtobuffData(data);
            // A repeated grid in the server list makes Add throw.
            farmDataDic.Add(farmdata.GridID, farmdata);
            // Only farms with at least one slot entry send event 43 with the state from
            // MyClass.FarmState.
            if (farmdata.BiologyDict.Count > 0)
            {
                BuildingManager.Instance.SendEvent(43,farmdata.GridID,MyClass.FarmState(farmdata.GridID));
            }

        }
    }

    /// <summary>
    /// Sends event 54 once per slot in reap state, so a farm with two ready slots sends it twice
    /// with the same product ID.
    /// </summary>
    public static void RefFarmBuildingProductTip()
    {
        foreach (FarmData farmdata in farmDataDic.Values)
        {
            foreach (FarmBiologyData farmBiologyData in farmdata.BiologyDict.Values)
            {
                if (farmBiologyData.BiologyCurrenStatus == Biological_status.BIOLOGICAL_STATUS_REAP)
                {
                    PlayerDate.Instance.SendEvent(54, farmdata.GridID, farmdata.BiologyInfo.productId);
                }
            }
        }
    }
    
    /// <summary>
    /// Logs and returns null for an unknown grid, so callers must check the result.
    /// </summary>
    public static FarmData GetFarmDataByGridID(int _grid)
    {
        if (farmDataDic.ContainsKey(_grid))
        {

            return farmDataDic[_grid];
        }
        else
        {
            WelvaroDebug.Log("FarmDataModel", "不存在该农场信息", WelvaroDebug.SymbolType.Dash);
            return null;
        }        
    }
    public static void ChangeFarmDataByNewGridID(int oldGridID,int newGridID)
    {
        if (farmDataDic.ContainsKey(oldGridID))
        {
            FarmData oldfarmdata = new FarmData();
            oldfarmdata= farmDataDic[oldGridID];
            // Reassigning GridID reloads the biology and warehouse data for the building now at
            // newGridID.
            oldfarmdata.GridID = newGridID;            
            // Reads keys 0 to Count-1, the slot positions AddNewFarm creates, and repoints each
            // timer payload so FeedOver finds the slot after the move.
            for (int i = 0; i < oldfarmdata.BiologyDict.Count; i++)
            {
                //动物或植物放到新农场后要修正新农场位置的时间函数的参数
                if (oldfarmdata.BiologyDict[i].ProductDelayTimer != null)
                {
                    int[] objects = new[] { newGridID, i };
                    oldfarmdata.BiologyDict[i].ProductDelayTimer.UpdateObject(objects);
                }
            }
            // Add throws if newGridID already holds a record.
            farmDataDic.Remove(oldGridID);
            farmDataDic.Add(newGridID,oldfarmdata);
        }
        else
        {
            WelvaroDebug.Log("FarmDataModel", "不存在该农场信息", WelvaroDebug.SymbolType.Dash);
        }
    }

    /// <summary>
    /// Replaces any record at the grid with an empty three-slot farm, detaching the old slots'
    /// timers first so they cannot fire into the new record.
    /// </summary>
    public static void AddNewFarm(int newGridID)
    {
        FarmData oldFarmData;
        if (farmDataDic.TryGetValue(newGridID, out oldFarmData))
        {
            foreach (FarmBiologyData oldBiologyData in oldFarmData.BiologyDict.Values)
            {
                if (oldBiologyData.ProductDelayTimer != null)
                {
                    TimeDelay.DetachTimeDelay(oldBiologyData.ProductDelayTimer);
                }
            }
        }
        // After this Remove the check below always passes.
        farmDataDic.Remove(newGridID);
        if (!farmDataDic.ContainsKey(newGridID))
        {
            FarmData newFarmData = new FarmData();
            newFarmData.GridID = newGridID;
            newFarmData.BiologyDict = new Dictionary<int, FarmBiologyData>(3);
            // Each slot starts idle with product time 0, keyed by its position, which matches the
            // BiologyPosIndex that CountDown puts in the timer payload.
            for (int i = 0; i < 3; i++)
            {
                FarmBiologyData farmBiologyData = new FarmBiologyData();
                //第几个格子
                farmBiologyData.BiologyPosIndex = i;
                farmBiologyData.BiologyCurrenStatus = Biological_status.BIOLOGICAL_STATUS_IDLE;
                farmBiologyData.BiologyProductTime = 0;
                //在不同的农场不同的格子放入动物、植物信息
                newFarmData.BiologyDict.Add(i, farmBiologyData);
            }
            farmDataDic.Add(newFarmData.GridID, newFarmData);
        }      
    }

    public static void CountDown(int _gridID, FarmBiologyData farmBiologyData)
    {
        int nowTime = GameData.mServerTimestamp;
        // Remaining time on the server clock, for example product time 1000 and server time 940
        // give 60.
        int jiange = (int)(farmBiologyData.BiologyProductTime - nowTime);

        int[] obj = new[] { _gridID, farmBiologyData.BiologyPosIndex };
        // The timer is stored on the slot so reinit, replace and move can detach or repoint it.
        farmBiologyData.ProductDelayTimer = TimeDelay.Delay(jiange, FeedOver, obj);
      
    }


    public static void FeedOver (System.Object obj)
    {
        Log.Debug.Invoke("测试奶牛计时器是否被清除  ---------->" + obj);
        int[] intArray = obj as int[];
        // Index 0 is the grid key and index 1 the slot key; both must still exist in the table or
        // the lookup throws.
        farmDataDic[intArray[0]].BiologyDict[intArray[1]].BiologyCurrenStatus = Biological_status.BIOLOGICAL_STATUS_REAP;
        farmDataDic[intArray[0]].BiologyDict[intArray[1]].BiologyProductTime = 0;
        
        // Event 51 names the ready slot, event 54 its product, and event 43 refreshes the farm's
        // overall state.
        EntranceSceneCtrl.Instance.SendEvent(51, intArray[0], intArray[1]);
        PlayerDate.Instance.SendEvent(54, intArray[0], GetFarmDataByGridID(intArray[0]).BiologyInfo.productId);
        BuildingManager.Instance.SendEvent(43, intArray[0], MyClass.FarmState(intArray[0]));
       
    }
}
