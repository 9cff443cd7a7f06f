/*
 * Static store for every field and fishing-boat grid, keyed by grid id, plus counters that reserve
 * warehouse space and fishing inputs while requests are in flight. InitDataBothDater rebuilds the
 * store from server lists. TipToGetYuChuang checks capacity, reserves output and sends a harvest
 * request. ReqFishingToHarvestTip applies the fishing response, releases the reservation and grid
 * lock, and may roll a sea-chest reward. That reward's follow-up request is tracked by message id
 * until RequestGainSeaChestRewardFinish handles it. Other methods move a grid, search grids by
 * state and distance, and flush task counters into the daily-task model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALREREL;
using UnityEngine;

public class PlantingfieldModel
{
    //界面初始化数据的监听
    public static Action<int> Event_InitData;
    //进行网格拖拽更换的
    public static Action<int, int> Event_GridChange;
    //判断是否进入什么样的渔网类型界面
    private static Dictionary<int, PlantingData> bothPlantDict = new Dictionary<int, PlantingData>();
    //农作物收获与渔船捕鱼的格子的锁
    private static List<int> GridCallbackList = new List<int>();

    //用于判断仓库超没超过容量用
    private static int accumulativeNumerical = 0;
    //捕鱼累计数量
    private static Dictionary<int, int> accumulativeNumericalFish = new Dictionary<int, int>();
    /// <summary>
    /// Reset to zero by InitDataBothDater together with the other reservation counters.
    /// </summary>
    private static int accumulativeNumericalPlanting = 0;
    //存储的是上一个种植的Key
    private static int previousePlantingGridID = -1;
    //一个成功的种植数量  用于任务统计
    private static int plantingMount = 0;
    //一个完成的种植数量  用于成就统计
    private static int finsihingMount = 0;
    //田地成功收割的总数量 奖励模块
    private static int rewardPlantingMount = 0;
    //渔船成功收割的总数量 奖励模块
    private static int rewardfinsihingMount = 0;
    //用于收割提示
    public static PlantingData temporaryData;
    //通过服务器返回的数据找到对应的PlantingData
    private static Dictionary<int, PlantingData> requestCachedPlantingData = new Dictionary<int, PlantingData>();
    /// <summary>
    /// Pairs of [rewardItemID, rewardItemCount], keyed by the same message record id as
    /// requestCachedPlantingData; entries are added and removed together.
    /// </summary>
    private static Dictionary<int, int[]> requestCachedSeaChestRewardData = new Dictionary<int, int[]>();


    /// <summary>
    /// Set true once a sea chest finishes opening and its reward is granted.
    /// </summary>
    public static bool IsSeaChest = false;
    public static Dictionary<int, PlantingData> BothPlantDict
    {
        get
        {
            return bothPlantDict;
        }
        set
        {
            bothPlantDict = value;
        }
    }

    /// <summary>
    /// Output of harvests requested but not yet confirmed. TipToGetYuChuang adds it to the
    /// warehouse count for the capacity check, and ReqFishingToHarvestTip subtracts it.
    /// </summary>
    public static int AccumulativeNumerical
    {
        get
        {
            return accumulativeNumerical;
        }

        set
        {
            accumulativeNumerical = value;
        }
    }

    /// <summary>
    /// Item id mapped to the quantity reserved for fishing work. JugeFinshingState subtracts it
    /// from warehouse stock; AddFinshingData and DelFinshingData raise and lower it.
    /// </summary>
    public static Dictionary<int, int> AccumulativeNumericalFish
    {
        get
        {
            return accumulativeNumericalFish;
        }

        set
        {
            accumulativeNumericalFish = value;
        }
    }

    public static int AccumulativeNumericalPlanting
    {
        get
        {
            return accumulativeNumericalPlanting;
        }

        set
        {
            accumulativeNumericalPlanting = value;
        }
    }
    public static int PreviousePlantingGridID
    {
        get
        {
            return previousePlantingGridID;
        }

        set
        {
            previousePlantingGridID = value;
        }
    }
    /// <summary>
    /// Pending count that AddDailyTaskData flushes into daily tasks and then zeroes.
    /// </summary>
    public static int PlantingMount
    {
        get
        {
            return plantingMount;
        }

        set
        {
            plantingMount = value;
        }
    }
    public static int FinsihingMount
    {
        get
        {
            return finsihingMount;
        }

        set
        {
            finsihingMount = value;
        }
    }
    public static int RewardPlantingMount
    {
        get
        {
            return rewardPlantingMount;
        }

        set
        {
            rewardPlantingMount = value;
        }
    }
    public static int RewardfinsihingMount
    {
        get
        {
            return rewardfinsihingMount;
        }

        set
        {
            rewardfinsihingMount = value;
        }
    }


    /// <summary>
    /// obj must be an object[] whose [0] is List&lt;Game_data_plant_info&gt; and whose [1] is
    /// List&lt;Game_data_fisher_info&gt;. Listeners get Event_InitData(0) before anything is reset.
    /// </summary>
    public static void InitDataBothDater(object obj)
    {
        if (Event_InitData != null)
        {
            Event_InitData(0);
        }

        accumulativeNumerical = 0;
        accumulativeNumericalFish.Clear();
        accumulativeNumericalPlanting = 0;

        // Every old countdown is detached before the records are dropped; otherwise it would keep
        // firing for records no longer in the map.
        foreach (var farmland in bothPlantDict)
        {
            if (farmland.Value.JishiTime != null)
            {
                if (farmland.Value.JishiTime != null)
                {
                    TimeDelay.DetachTimeDelay(farmland.Value.JishiTime);
                }
            }
        }

        BothPlantDict.Clear();

        var result = obj as object[];
        var plantObj = result[0] as List<Game_data_plant_info>;

        // Duplicate grids keep the first entry. Fields load before boats, so a boat whose grid is
        // already used by a field is dropped. Each parse calls RestartTimer, which restarts
        // countdowns or sends state updates.
        foreach (var item in plantObj)
        {
            if (!bothPlantDict.ContainsKey((int)item.grid))
            {
                BothPlantDict.Add((int)item.grid, PlantingData.PlantParseFromProtobuffData(item));
            }
        }

        var fishObj = (List<Game_data_fisher_info>)result[1];
        foreach (var item in fishObj)
        {
            if (!BothPlantDict.ContainsKey((int)item.grid))
            {
                BothPlantDict.Add((int)item.grid, PlantingData.FishParseFromProtobuffData(item));
            }
        }
    }

    public static void RefreshAllDataState()
    {
        // Re-runs RestartTimer on every record, rescheduling planting countdowns and resending
        // idle and ripe updates.
        foreach (KeyValuePair<int, PlantingData> item in bothPlantDict)
        {
            item.Value.RestartTimer();
        }
    }

    /// <summary>
    /// 判断该格子的数据是渔船还是农田
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    public static PlantingData JugeCurrentUIType(int grid)
    {
        if (BothPlantDict.ContainsKey(grid))
        {
            return BothPlantDict[grid];
        }
        return null;
    }
    /// <summary>
    /// 判断是否有农田处于没种的状态
    /// </summary>
    /// <returns></returns>
    public static int GetField(Farmland_status state)
    {
        // Returns the first grid found in the given state, in dictionary enumeration order, or -1
        // when none matches.
        foreach (var item in bothPlantDict)
        {
            if (item.Value.State == state)
            {
                return item.Key;
            }
        }

        return -1;
    }
    /// <summary>
    /// Looks for another grid with the same building id as Grid and closer than 100 world units.
    /// Without isZyWrite it scans PLANTING grids and returns the nearest. With isZyWrite it returns
    /// the first grid in state myEnum that lies within 100. Returns 0 when nothing qualifies.
    /// </summary>
    public static int FindNewGrid(int Grid, bool isZyWrite = false, Farmland_status myEnum = Farmland_status.FARMLAND_STATUS_IDLE)
    {
        // Search radius and running best distance; a grid at exactly 100 is never picked.
        float distanceComp = 100;
        int canTakeHandledGrid = Grid;
        int resultIndex = 0;
        int enumValue = PlayerDate.Instance.FarmingBuildingMode.GetBuildingId(Grid);
        if (!isZyWrite)
        {
            foreach (KeyValuePair<int, PlantingData> item in bothPlantDict)
            {
                if (Grid != (int)item.Key && enumValue == PlayerDate.Instance.FarmingBuildingMode.GetBuildingId(item.Key) && item.Value.State == Farmland_status.FARMLAND_STATUS_PLANTING)
                {
                    Vector3 center = MapBase.GetGridPosById(canTakeHandledGrid);
                    Vector3 furthestCornerDistance = MapBase.GetGridPosById(item.Key);
                    float nowDistanceToNow = Vector3.Distance(center, furthestCornerDistance);
                    if (nowDistanceToNow - distanceComp < 0)
                    {
                        resultIndex = item.Key;
                        distanceComp = nowDistanceToNow;
                    }
                }
            }

            return resultIndex;
        }
        else
        {
            foreach (KeyValuePair<int, PlantingData> item in bothPlantDict)
            {
                if (Grid != (int)item.Key && enumValue == PlayerDate.Instance.FarmingBuildingMode.GetBuildingId(item.Key) && item.Value.State == myEnum)
                {
                    Vector3 center = MapBase.GetGridPosById(canTakeHandledGrid);
                    Vector3 furthestCornerDistance = MapBase.GetGridPosById(item.Key);
                    float nowDistanceToNow = Vector3.Distance(center, furthestCornerDistance);
                    if (nowDistanceToNow - distanceComp < 0)
                    {
                        resultIndex = item.Key;
                        distanceComp = nowDistanceToNow;
                        return resultIndex;
                    }
                }
            }

            return resultIndex;
        }

    }

    public static void builtOneNewPlaneFishery(int _GridID)
    {
        if (bothPlantDict.ContainsKey(_GridID))
        {
            Log.Error("这个ID在渔场与田地已经存在");
            return;
        }
        else
        {
            bothPlantDict.Add(_GridID, PlantingData.BuiltNewPlantOrFish(_GridID));
        }
    }

    ///点击收获提示
    public static bool TipToGetYuChuang(object _JianZhuId2)
    {
        // A grid still waiting for a fishing harvest response is refused.
        if (GridCallbackList.Contains((int)_JianZhuId2))
        {
            return false;
        }
        else
        {
            if (BothPlantDict.ContainsKey((int)_JianZhuId2))
            {
                PlantingData item = BothPlantDict[(int)_JianZhuId2];
                if (item.State == Farmland_status.FARMLAND_STATUS_RIPE)
                {
                    // The capacity check also counts unconfirmed output. With capacity 100, 90
                    // items stored, 5 reserved and an output of 6, the total is 101 > 100, so the
                    // lack event is sent and false returned.
                    productinfo putinfo = TableMgr.Instance.GetProductinInfoById(item.ProductID);
                    //判断仓库是否已经最大了
                    if (AccumulativeNumerical + WarehouseModel.PlayerItemCount + putinfo.outPut > WarehouseModel.Capacity)
                    {
                        infoStruct sendStruct = new infoStruct(null, 0, null, 0);
                        UIEventManger.Instance.SendEvent((int)LackProperEvent.DeclaredToLack, sendStruct);
                        return false;
                    }
                    if ((putinfo.outPut + WarehouseModel.PlayerItemCount) <= WarehouseModel.Capacity)
                    {
                        // Reserves the output until the response arrives.
                        AccumulativeNumerical += putinfo.outPut;
                        if (item.DATA_TYPE == PLANTDATATYPE.PLANET)
                        {
                            temporaryData = new PlantingData();
                            temporaryData.Grid = item.Grid;
                            temporaryData.ProductID = item.ProductID;
                            Client_request_plant pack = PlantingData.PlantConvertToRequestData(Client_request_cmd.CLINET_REQUEST_CMD_HARVEST, temporaryData);

                            NetMgr.Instance.Send((ushort)ClientMSG.ClientReqUpdateProduct, pack, ReqPlantingToHarvestTip);
                        }
                        else if (item.DATA_TYPE == PLANTDATATYPE.FISH)
                        {
                            temporaryData = new PlantingData();
                            temporaryData.Grid = item.Grid;
                            temporaryData.ProductID = item.ProductID;
                            // Locks the boat's grid against repeated taps until its response is
                            // handled.
                            GridCallbackList.Add(temporaryData.Grid);
                            Client_request_fisher pack = PlantingData.FishConvertToRequestData(Client_request_cmd.CLINET_REQUEST_CMD_HARVEST, temporaryData);

                            NetMgr.Instance.Send((ushort)ClientMSG.ClientReqFisherLink, pack, ReqFishingToHarvestTip);
                        }
                        else
                        {
                            Log.Error("不能区别类型");
                        }

                        // True means a request was sent, not that the harvest succeeded.
                        return true;
                    }
                    else
                    {
                        infoStruct sendStruct = new infoStruct(null, 0, null, 0);
                        UIEventManger.Instance.SendEvent((int)LackProperEvent.DeclaredToLack, sendStruct);
                        return false;
                    }
                }
            }
            return false;
        }

    }
    //点击收获提示
    public static void ReqPlantingToHarvestTip(int msgID, object data, bool results)
    {
    }

    //点击收获提示
    public static void ReqFishingToHarvestTip(int msgID, object data, bool results)
    {
        // The response's first entry names the grid, and the record is read from BothPlantDict, so
        // the grid must still be present under that id.
        Server_response_message server_yield = (Server_response_message)data;
        Server_product_response productData = server_yield.response[0];
        temporaryData = new PlantingData();
        temporaryData.Grid = (int)productData.grid;
        temporaryData = BothPlantDict[temporaryData.Grid];
        // productinfo is read before MatureToIdleChangeState resets ProductID to 0. temporaryData
        // is the same object held in the map.
        productinfo productinfo = TableMgr.Instance.GetProductinInfoById(temporaryData.ProductID);
        //收获成功调用执行
        if (server_yield.response[0].status == Server_response_status.SERVER_RESPONSE_STATUS_SUCCESS)
        {
            // The counter is raised, reported and zeroed at once, so each success reports 1 to the
            // fishing-harvest task.
            RewardfinsihingMount++;
            DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.FISHING_HARVEST, RewardfinsihingMount);
            RewardfinsihingMount = 0;
            SoundMgr.Instance.PlaySound("collectItem", false);
            temporaryData = BothPlantDict[temporaryData.Grid];
            Vector3 _GridPos = MapBase.GetGridPosById(temporaryData.Grid);
            WarehouseModel.AddItemWithFlyAnimation(temporaryData.ProductID, productinfo.outPut, _GridPos);
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, productinfo.putExt, _GridPos);
            // This update carries {grid, BuildState.NONE} rather than the {productID, status}
            // shape used by PlantingData events.
            int[] ls = new int[] { temporaryData.Grid, (int)BuildState.NONE };
            BuildingManager.Instance.SendEvent((int)BuildEventType.NotifiyFarmingField_Update, temporaryData.Grid, ls);
            BothPlantDict[temporaryData.Grid].MatureToIdleChangeState();
            // Integer Random.Range excludes the upper bound, so the roll is 0–100. With boxChance
            // 10 the chest drops on 11 of 101 values; players below level 7 never get it.
            int current = UnityEngine.Random.Range(0, 101);
            if(GamePlayerModel.UserData.Level >= 7 && current <= productinfo.boxChance)
            {
                randomchest randomChestReward = TableMgr.Instance.GetSeaChestTableData();
                // rewardList is flat [item, count] pairs. A length of 6 gives index 0–2, and index
                // 1 reads the item at 2 and the count at 3.
                int index = UnityEngine.Random.Range(0, randomChestReward.rewardList.Length / 2);
                int rewardItemIndex = index * 2;
                int rewardCountIndex = rewardItemIndex + 1;
                int rewardItemID = randomChestReward.rewardList[rewardItemIndex];
                int rewardItemCount = randomChestReward.rewardList[rewardCountIndex];
                // For player-data rewards, an important-data request is sent when the id is
                // 150017; warehouse items go through SendActWarehouseData. Each request's message
                // id keys the cached record and reward until the reply arrives.
                if (GameData.IsPlayerDataReward(rewardItemID))
                {
                    if (rewardItemID == 150017)
                    {
                        int msgRecordID = NetMgr.SendActImportantData(RALREREL.IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND, (uint)rewardItemCount ,RALREREL.CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_RANDOM_REWARD, RequestGainSeaChestRewardFinish);
                        requestCachedPlantingData.Add(msgRecordID, temporaryData);
                        requestCachedSeaChestRewardData.Add(msgRecordID, new int[] { rewardItemID, rewardItemCount });
                    }
                }
                else
                {
                    int msgRecordID = NetMgr.SendActWarehouseData((uint)rewardItemID, (uint)rewardItemCount, true, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, RequestGainSeaChestRewardFinish);
                    requestCachedPlantingData.Add(msgRecordID, temporaryData);
                    requestCachedSeaChestRewardData.Add(msgRecordID, new int[] { rewardItemID, rewardItemCount });
                }
                TownHallModel.AddAchievement(AchievementType.Fateplayed, 1);
            }
        }
        // Runs whatever the status, releasing the reserved output and the grid lock taken in
        // TipToGetYuChuang.
        AccumulativeNumerical -= productinfo.outPut;
        if (GridCallbackList.Contains(temporaryData.Grid))
        {
            GridCallbackList.Remove(temporaryData.Grid);
        }
    }

    private static void RequestGainSeaChestRewardFinish(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            // Values are copied into locals so the delayed callbacks still have them after the
            // cache entries are removed below.
            PlantingData temporaryData = requestCachedPlantingData[msgID];
            int[] arr = requestCachedSeaChestRewardData[msgID];
            int rewardItemID = arr[0];
            int rewardItemCount = arr[1];
            Vector3 getItemFlyStartPosition = MapBase.GetGridPosById(temporaryData.Grid);
            // After 1.5 s a pooled SeaChest appears at the grid. The reward is granted only when
            // its open animation completes, flying from half a unit above the chest.
            Timer.AddDelayFunc(1.5f, () => {
                SeaChest seaChest = EntranceSceneCtrl.Instance.simplePool.GetGo<SeaChest>();
                seaChest.transform.position = getItemFlyStartPosition;
                seaChest.gameObject.SetActive(true);
                seaChest.PlayOpenAnimation(() =>
                {
                    IsSeaChest = true;
                    if (GameData.IsPlayerDataReward(rewardItemID))
                    {
                        if (rewardItemID == 150017)
                        {
                            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, rewardItemCount, seaChest.chestSpineAnimation.transform.position + new Vector3(0, 0.5f, 0));
                        }
                    }
                    else
                    {
                        WarehouseModel.AddItemWithFlyAnimation(rewardItemID, rewardItemCount, seaChest.chestSpineAnimation.transform.position + new Vector3(0, 0.5f, 0));
                    }
                });
            }, true);
        }
        // Entries are removed on failure too, so each message id is handled once.
        requestCachedPlantingData.Remove(msgID);
        requestCachedSeaChestRewardData.Remove(msgID);
    }
    /// <summary>
    /// 改变建造的地址
    /// </summary>
    /// <param name="Grid"></param>
    /// <param name="NewGrid"></param>
    public static void ChangeBuiltMove(int Grid, int NewGrid)
    {
        // Unknown grids are ignored. NewGrid must not already be a key, since Dictionary.Add
        // throws on duplicates.
        if (BothPlantDict.ContainsKey(Grid))
        {
            if (Event_GridChange != null)
            {
                Event_GridChange(Grid, NewGrid);
            }
            // The lock is dropped for both ids, so a move ends any pending harvest guard.
            if (GridCallbackList.Contains(Grid))
            {
                GridCallbackList.Remove(Grid);
                GridCallbackList.Remove(NewGrid);
            }

            PlantingData item = BothPlantDict[Grid];

            item.Grid = NewGrid;
            if (item.JishiTime != null)
            {
                // Gives the running countdown the new grid id as its object.
                item.JishiTime.UpdateObject(NewGrid);
            }

            BothPlantDict.Remove(Grid);
            BothPlantDict.Add(NewGrid, item);
        }
    }

    /// <summary>
    /// 判断渔船识别操作制作与移动
    /// </summary>
    /// <returns></returns>
    public static bool JugeFinshingState(int[] NeedData)
    {
        // NeedData is flat [itemID, count] pairs and needs an even length. Available stock is the
        // warehouse count minus the reserved amount: with stock 10, 4 reserved and 7 needed, 6 < 7
        // gives false.
        for (int i = 0; i < NeedData.Length; i = i + 2)
        {
            if (AccumulativeNumericalFish.ContainsKey(NeedData[i]))
            {
                if ((WarehouseModel.GetItemCount(NeedData[i]) - AccumulativeNumericalFish[NeedData[i]]) < NeedData[i + 1])
                {
                    return false;
                }
            }
            else
            {
                if (WarehouseModel.GetItemCount(NeedData[i]) < NeedData[i + 1])
                {
                    return false;
                }
                continue;
            }
        }
        return true;
    }
    public static bool AddFinshingData(int[] NeedData)
    {
        // Reserves each pair's amount, creating the key on first use; always returns true.
        for (int i = 0; i < NeedData.Length; i = i + 2)
        {
            if (AccumulativeNumericalFish.ContainsKey(NeedData[i]))
            {
                AccumulativeNumericalFish[NeedData[i]] += NeedData[i + 1];
            }
            else
            {
                AccumulativeNumericalFish.Add(NeedData[i], NeedData[i + 1]);
            }
        }
        return true;
    }
    public static bool DelFinshingData(int[] NeedData)
    {
        // Releases reservations. A pair larger than what is reserved, or for an unreserved item,
        // is logged and skipped while the other pairs are still released. Always returns true.
        for (int i = 0; i < NeedData.Length; i = i + 2)
        {
            if (AccumulativeNumericalFish.ContainsKey(NeedData[i]))
            {
                if (AccumulativeNumericalFish[NeedData[i]] >= NeedData[i + 1])
                {
                    AccumulativeNumericalFish[NeedData[i]] -= NeedData[i + 1];
                }
                else
                {
                    Log.Error("捕鱼操作数值错误");
                    continue;
                }
            }
            else
            {
                Log.Error("捕鱼操作数值错误（未知Key值）");
                continue;
            }
        }
        return true;
    }

    ///调用任务进度
    public static void AddDailyTaskData()
    {
        // Planting is flushed only when positive, the other two when nonzero; each counter is
        // reset after reporting.
        if (PlantingMount > 0)
        {
            DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.FIELD_PLANT, PlantingMount);
            PlantingMount = 0;
        }
        if (FinsihingMount != 0)
        {
            DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.FISHING_PRODUCE, FinsihingMount);
            FinsihingMount = 0;
        }

        if (RewardPlantingMount != 0)
        {
            DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.FIELD_HARVEST, RewardPlantingMount);
            RewardPlantingMount = 0;
        }

    }
}
