/*
 * Static helpers for farm and oil buildings. The class loads three prefab sets, reports whether an
 * oil well has a running drill, packs two ids into a FarmStruct, shuffles int arrays in place, and
 * maps a farm's crop statuses to a numeric state code.
 */
using UnityEngine;
using Random = System.Random;

public class MyClass
{
    /// <summary>
    /// 预制
    /// </summary>
    public static GameObject shopPrefab = Resources.Load<GameObject>("UI/ShopUI/shopPrefab");

    public static GameObject planePrefab = Resources.Load<GameObject>("Comm/Plane/planePrefab");

    public static GameObject[] dramaPrefab = Resources.LoadAll<GameObject>("DramaSprite");

    /// <summary>
    /// 获取油井钻头的状态
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    public static InitialBuildingState GetOilState(int grid)
    {
        OilWellData oil = OilWellDataModel.GetOilWellDataByGridID(grid);
        // Drills are read by key i for i from 0 to Count - 1, and the first running one makes the
        // well WorkingStatus.
        for (int i = 0; i < oil.DrillDict.Count; i++)
        {
            if (oil.DrillDict[i].CurrentDrillStatus == RALREREL.Drill_status.DRILL_STATUS_RUNNING)
            {
                return InitialBuildingState.WorkingStatus;
            }
        }
        return InitialBuildingState.UsualStatus;
    }

    public static FarmStruct returnStruct(int gridId,int onlyId,Transform t)
    {
        // KeyValue[0] is the grid id and KeyValue[1] is the unique id.
        FarmStruct temp = new FarmStruct(new int[]{gridId,onlyId},t);
        return temp;
    }

    /// <summary>
    /// 洗牌算法
    /// </summary>
    /// <param name="int_array"></param>
    /// <returns></returns>
    public static int[] washCardFun(int[] int_array)
    {
        Random ran = new Random();
        // This is a Fisher–Yates shuffle: Next(0, i + 1) picks 0..i, so each position swaps with
        // itself or an earlier one. The input array itself is changed and returned, and arrays of
        // length 0 or 1 come back unchanged.
        for (int i = int_array.Length - 1; i > 0; i--)
        {

            int RandomIndex = ran.Next(0, i + 1);

            int Temp = int_array[i];

            int_array[i] = int_array[RandomIndex];

            int_array[RandomIndex] = Temp;
        }
        return int_array;
    }

    /// <summary>
    /// Shared scratch counters for reaping, idle and running crops, reset at the start of each
    /// FarmState call.
    /// </summary>
    static int[] count = new int[3];
    public static int FarmState(int gridId)
    {
        count[0] = 0;
        count[1] = 0;
        count[2] = 0;

        FarmData farm = FarmDataModel.GetFarmDataByGridID(gridId);
        for (int i = 0; i < farm.BiologyDict.Count; i++)
        {
            if (farm.BiologyDict[i].BiologyCurrenStatus == RALREREL.Biological_status.BIOLOGICAL_STATUS_REAP)
            {
                count[0]++;
            }
            if (farm.BiologyDict[i].BiologyCurrenStatus == RALREREL.Biological_status.BIOLOGICAL_STATUS_IDLE)
            {
                count[1]++;
            }
            if (farm.BiologyDict[i].BiologyCurrenStatus == RALREREL.Biological_status.BIOLOGICAL_STATUS_RUNNING)
            {
                count[2]++;
            }
        }

        // An empty BiologyDict passes this first test (0 == 0) and returns 6. Statuses other than
        // the three counted land in no counter. For example, two idle and one running give
        // {0,2,1}, so the result is 8. One reaping crop and one crop of another status give
        // {1,0,0}, which matches no rule, so the fallback 4 applies.
        if (count[0] == farm.BiologyDict.Count)
            return 6;     // 收获状态
        if (count[1] == farm.BiologyDict.Count)
            return 4;     //待播种状态
        if (count[2] == farm.BiologyDict.Count)
            return 5;     //生长状态
        if (count[0] == 0 && count[1] != 0 && count[2] != 0)
            return 8;     //半收获状态
        if (count[0] != 0 && count[1] != 0 && count[2] == 0)
            return 7;    //半播种
        if (count[0] != 0 && count[1] == 0 && count[2] != 0)
            return 9;    //半生长状态
        if (count[0] != 0 && count[1] != 0 && count[2] != 0)
            return 10;    //半生长状态

        return 4;
    }
}
