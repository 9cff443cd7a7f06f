/*
 * Keeps oil well state in one static dictionary keyed by building grid ID, where each well holds
 * its drills keyed by drill position index. Each running drill owns a TimeDelay timer whose
 * argument is an int array of grid ID and position index, and ProductOver is the callback that
 * receives it. Because that callback looks the well up by the grid ID it was given, the dictionary
 * keys and the timer arguments must stay in step. Initialisation, well moves and time reductions
 * keep them matched, and after most state changes an Event_Lottery_collectOil event is sent with
 * OilWellHelper.GetOilState for the well.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RALREREL;

public static class OilWellDataModel
{
    /// <summary>
    /// 油井数据字典   key=建筑gridID,Value=OilWellData
    /// </summary>
    public static Dictionary<int, OilWellData> OilWellDataDic
    {
        get
        {
            return oilWellDataDic;
        }
    }
    static Dictionary<int, OilWellData> oilWellDataDic = new Dictionary<int, OilWellData>();

    /// <summary>
    /// 初始化油井数据
    /// </summary>
    /// <param name="drillInfo"></param>
    public static void OnInitDrillWellData(Game_data_drill_info drillInfo)
    {
        // Pending timers are detached before the dictionary is cleared. A leftover timer would
        // call ProductOver with a grid ID that is no longer a key, and the dictionary indexer
        // there would throw KeyNotFoundException.
        foreach (OilWellData item in oilWellDataDic.Values)
        {
            foreach (var drillData in item.DrillDict.Values)
            {
                if (drillData.ProductDelayTimer != null)
                {
                    TimeDelay.DetachTimeDelay(drillData.ProductDelayTimer);
                }
            }
        }
        oilWellDataDic.Clear();
        // 服务端数据不为空时，解析并加载服务端数据
        if (drillInfo != null && drillInfo.grid_list.Count > 0)
        {
            // The whole server message becomes a single OilWellData, so after initialisation the
            // dictionary holds at most one well.
            OilWellData newData = OilWellData.ParseFromProtobuffData(drillInfo);
            oilWellDataDic.Add(newData.GridID, newData);
            // The collect-oil state event is sent only when the parsed well has at least one
            // drill.
            if (newData.DrillDict.Count > 0)
            {
                BuildingManager.Instance.SendEvent((int)WorldExpoModel.WorldExpoEventId.Event_Lottery_collectOil, newData.GridID, OilWellHelper.GetOilState(newData.GridID));
            }
        }
    }

    /// <summary>
    /// 展示油井完成的气泡提示
    /// </summary>
    public static void RefOilDrillBuildingProductTip()
    {
        foreach (OilWellData item in oilWellDataDic.Values)
        {
            foreach (var drillData in item.DrillDict.Values)
            {
                // The tip event is sent once for each drill in REAP state, so a well with two
                // finished drills sends it twice with the same product ID.
                if (drillData.CurrentDrillStatus == Drill_status.DRILL_STATUS_REAP)
                {
                    PlayerDate.Instance.SendEvent((int)EventDefine.DRefreshBuildTipText, item.GridID, item.OilWellDrillInfo.productId);
                }
            }
        }
    }

    /// <summary>
    /// 根据油井的建筑工id获取油井数据
    /// </summary>
    /// <param name="_grid"></param>
    /// <returns></returns>
    public static OilWellData GetOilWellDataByGridID(int _grid)
    {
        // Returns null after logging when the grid ID is unknown, so callers must handle a missing
        // well.
        if (oilWellDataDic.ContainsKey(_grid))
        {
            return oilWellDataDic[_grid];
        }
        else
        {
            WelvaroDebug.Log("OilWellDataModel", "不存在该油井信息", WelvaroDebug.SymbolType.Dash);
            return null;
        }
    }

    /// <summary>
    /// 添加新的油井数据
    /// </summary>
    /// <param name="newGridID">油井新gridID</param>
    public static void AddNewOilWell(int newGridID)
    {
        // 保险起见把新gridID已经存在的油井数据先清除
        if (oilWellDataDic.ContainsKey(newGridID))
        {
            // Timers of an existing entry are detached before it is dropped, so they cannot later
            // fire ProductOver for the replaced well.
            foreach (var drillData in oilWellDataDic[newGridID].DrillDict.Values)
            {
                if (drillData.ProductDelayTimer != null)
                {
                    TimeDelay.DetachTimeDelay(drillData.ProductDelayTimer);
                }
            }
        }
        oilWellDataDic.Remove(newGridID);
        if (!oilWellDataDic.ContainsKey(newGridID))
        {
            // 创建新油井数据
            OilWellData newData = new OilWellData();
            newData.GridID = newGridID;
            newData.DrillDict = new Dictionary<int, OilWellDrillData>(1);
            OilWellDrillData newDrillData = new OilWellDrillData();
            newDrillData.DrillPosIndex = 0;
            newDrillData.CurrentDrillStatus = Drill_status.DRILL_STATUS_RUNNING;
            // The finish time is an absolute server timestamp: with eatTime 600 and
            // mServerTimestamp 1000000 it becomes 1000600.
            newDrillData.DrillProductOverTime = newData.OilWellDrillInfo.eatTime + GameData.mServerTimestamp;
            // The timer argument holds the new grid ID and position 0, which are the keys
            // ProductOver uses to find this drill.
            newDrillData.ProductDelayTimer = TimeDelay.Delay(newData.OilWellDrillInfo.eatTime, ProductOver, new int[] { newGridID, newDrillData.DrillPosIndex }, false);
            newDrillData.DrillLevel = 1;
            newData.DrillDict.Add(newDrillData.DrillPosIndex, newDrillData);
            // 添加到字典
            oilWellDataDic.Add(newData.GridID, newData);
        }
    }

    /// <summary>
    /// 根据旧的gridID把油井数据改为新的gridID
    /// </summary>
    /// <param name="oldGridID">旧的gridID</param>
    /// <param name="newGridID">改成新的gridID</param>
    public static void ChangeOilWellDataByNewGridID(int oldGridID, int newGridID)
    {
        if (oilWellDataDic.ContainsKey(oldGridID))
        {
            // Add throws if newGridID is already a key, so the target ID must be free before
            // calling. The drills' pending timers are given the new grid ID as their argument.
            OilWellData movedData = oilWellDataDic[oldGridID];
            oilWellDataDic.Add(newGridID, movedData);
            oilWellDataDic.Remove(oldGridID);
            movedData.GridID = newGridID;
            foreach (var drillData in movedData.DrillDict.Values)
            {
                // Only running drills get their timer argument rewritten to the new grid ID.
                // Drills in any other state keep the argument they had.
                if (drillData.ProductDelayTimer != null && drillData.CurrentDrillStatus == Drill_status.DRILL_STATUS_RUNNING)
                {
                    drillData.ProductDelayTimer.UpdateObject(new int[] { newGridID, drillData.DrillPosIndex });
                }
            }
        }
        else
        {
            WelvaroDebug.Log("OilWellDataModel", "不存在该油井信息", WelvaroDebug.SymbolType.Dash);
        }
    }

    /// <summary>
    /// 重新加载钻头的倒计时
    /// </summary>
    /// <param name="_gridID"></param>
    /// <param name="oilWellDrillData"></param>
    public static void OilWellCountDown(int _gridID, OilWellDrillData oilWellDrillData)
    {
        // Rebuilds a timer from the stored absolute finish time, for example 1000600 minus a
        // current time of 1000100 gives 500. The new timer replaces the reference in
        // ProductDelayTimer but does not detach one already held there.
        int time = GameData.mServerTimestamp;
        int cutTime = (int)(oilWellDrillData.DrillProductOverTime - time);
        int[] param = new int[] { _gridID, oilWellDrillData.DrillPosIndex };
        oilWellDrillData.ProductDelayTimer = TimeDelay.Delay(cutTime, ProductOver, param, false);
    }


    /// <summary>
    /// 降低油井建筑创造时间
    /// </summary>
    /// <param name="gridID"></param>
    public static void ReduceCreateTime(int gridID)
    {
        int biologicalId = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(gridID).mData.biologicalId;
        biologicalinfo drillInfo = TableMgr.Instance.GetBiologicalById(biologicalId);
        // The indexer requires gridID to be a key, and every running drill must hold a non-null
        // ProductDelayTimer.
        foreach (var item in OilWellDataDic[gridID].DrillDict.Values)
        {
            if (item.CurrentDrillStatus == Drill_status.DRILL_STATUS_RUNNING)
            {
                // Base production time shrinks by 10% per level above 1. For example, eatTime 600
                // at level 3 gives 600 × 0.8 = 480.
                long eatTime = (long)(drillInfo.eatTime * (1.0f - (item.DrillLevel - 1) * 0.1f));
                // The timer and the stored finish time are cut by the same buff-scaled amount, so
                // OilWellCountDown would later rebuild a matching countdown.
                item.ProductDelayTimer.DelDelayTime(OperahouseSystem.instance.GetBuffType_Value(5) * (int)eatTime);
                item.DrillProductOverTime -= (int)(eatTime * OperahouseSystem.instance.GetBuffType_Value(5));
            }
        }
        BuildingManager.Instance.SendEvent((int)WorldExpoModel.WorldExpoEventId.Event_Lottery_collectOil, gridID, OilWellHelper.GetOilState(gridID));
    }

    #region 产品生产结束
    /// <summary>
    /// 产品生产结束
    /// </summary>
    /// <param name="obj"></param>
    public static void ProductOver(object obj)
    {
        // The argument is the int array built when the timer was created: index 0 is the grid ID
        // and index 1 is the drill position index.
        int[] param = obj as int[];
        // 修改钻头的数据中的状态
        OilWellDataDic[param[0]].DrillDict[param[1]].CurrentDrillStatus = Drill_status.DRILL_STATUS_REAP;
        // 修改钻头的数据中的下个产品生产结束的时间
        OilWellDataDic[param[0]].DrillDict[param[1]].DrillProductOverTime = 0;
        // 展示产品完成UI
        EntranceSceneCtrl.Instance.SendEvent((int)EventDefine.DShowUI_Common_Tip_Oil, param[0], param[1]);
        // The well is looked up again through GetOilWellDataByGridID to read the product ID for
        // the building tip text.
        PlayerDate.Instance.SendEvent((int)EventDefine.DRefreshBuildTipText, param[0], GetOilWellDataByGridID(param[0]).OilWellDrillInfo.productId);
        BuildingManager.Instance.SendEvent((int)WorldExpoModel.WorldExpoEventId.Event_Lottery_collectOil, param[0], OilWellHelper.GetOilState(param[0]));
    }
    #endregion
}
