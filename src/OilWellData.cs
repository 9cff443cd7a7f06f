/*
 * Holds one oil well's drills, keyed by unique id, together with the biologicalinfo of the
 * building on its grid. It builds both from a protobuf drill message.
 */
using UnityEngine;
using System.Collections.Generic;


public class OilWellData
{
    private int gridID;

    public int GridID
    {
        get { return gridID; }
        // Setting GridID also loads OilWellDrillInfo from the biologicalId of the building on that
        // grid, so GridID must be set before that info is read.
        set
        {
            gridID = value;
            int bid=PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(gridID).mData.biologicalId;
            oilWellDrillInfo = TableMgr.Instance.GetBiologicalById(bid);
        }
    }

    private Dictionary<int, OilWellDrillData> drillDict;

    public Dictionary<int, OilWellDrillData> DrillDict
    {
        get { return drillDict; }
        set { drillDict = value; }
    }

    private biologicalinfo oilWellDrillInfo;

    public biologicalinfo OilWellDrillInfo
    {
        get { return oilWellDrillInfo; }
    }

    /// <summary>
    /// 通过网络协议转变为此对应的数据结构
    /// </summary>
    /// <param name="drillInfo"></param>
    /// <returns></returns>
    public static OilWellData ParseFromProtobuffData(RALREREL.Game_data_drill_info drillInfo)
    {
        OilWellData oilWellData = new OilWellData();
        // GridID is assigned first because each drill parse below receives OilWellDrillInfo, which
        // the setter fills.
        oilWellData.GridID = (int)drillInfo.grid;
        oilWellData.drillDict = new Dictionary<int, OilWellDrillData>(drillInfo.grid_list.Count);
        foreach (var item in drillInfo.grid_list)
        {

            // Dictionary.Add throws on a duplicate only_id.
            oilWellData.drillDict.Add((int)item.only_id,OilWellDrillData.ParseFromProtobuffData(item, oilWellData.GridID,oilWellData.OilWellDrillInfo));
        }
        return oilWellData;
    }

}
