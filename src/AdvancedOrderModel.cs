/*
 * Keeps the high-order plane state for the local player's station and for one visited friend, and
 * moves each plane between three states on timers. InitData and ResolveFriendData turn server
 * Highorder_info records into AdvancedPlaneData. Each record gets a PlaneState of newcome, loading
 * or waitNext and a TimeDelay timer for its next change. The plane object is placed and animated,
 * and the matching building state is sent. HighOrderCallBack advances the player's plane when its
 * timer fires: loading departs as waitNext, and waitNext returns either with a fresh order or as
 * an empty newcome. The static dictionaries planeDataDict and planeDict are keyed by grid ID and
 * filled together, BothBoxData mirrors the six box slots for help records, and listeners learn of
 * changes through the static Action events.
 */
using System;
using System.Collections.Generic;
using RALREREL;
using PRITANIA;
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// 高级订单model 
/// </summary>
public static class AdvancedOrderModel
{
    #region 变量和常量
    /// <summary>
    /// 最大的飞机箱子数量
    /// </summary>
    public const int MAX_BOX_COUNT = 6;
    /// <summary>
    /// watchTime  看广告时飞机的等待时间
    /// </summary>
    public const float watchTime = 3600;
    /// <summary>
    /// 装箱完成后延迟时间
    /// </summary>
    public const float delayTime = 7200;
    /// <summary>
    /// 己方飞机到达时间触发事件
    /// </summary>
    public static Action<AdvancedPlane> Event_PlaneTimeUp;
    /// <summary>
    /// 被好友帮助时触发的事件
    /// </summary>
    public static Action<int> Event_SomeOneHelpMe;
    /// <summary>
    /// 修改完飞机车间状态后刷新高级订单按钮事件
    /// </summary>
    public static Action Event_RefreshHighOrderButtonState;
    /// <summary>
    /// 服务器数据初始化后的事件
    /// </summary>
    public static Action Event_DataInitialized;
    /// <summary>
    /// 飞机箱子满了是否能起飞的事件
    /// </summary>
    public static Action<int, OrderTipEnum, bool> Event_AirCanFly;
    /// <summary>
    /// 飞机箱子中有新的订单可以进行时触发的事件
    /// </summary>
    public static Action<int, OrderTipEnum, bool> Event_AirBoxCanBeDone;
    /// <summary>
    /// 倍数
    /// </summary>
    public static float rate = 1;
    /// <summary>
    /// 好友箱子数据
    /// </summary>
    public static Dictionary<int, AdvancedBoxData> BothBoxData = new Dictionary<int, AdvancedBoxData>();
    /// <summary>
    /// 飞机可不可以被点击
    /// </summary>
    private static bool isPlaneStationCanBeClick = false;
    
    // 是否正在看视频
    private static bool isWatchingVideo = false;
    /// <summary>
    /// A plain read/write wrapper over isWatchingVideo; InitData sets it back to false on every
    /// reload.
    /// </summary>
    public static bool IsWatchingVideo { get { return isWatchingVideo; } set { isWatchingVideo = value; } }

    /// <summary>
    /// true: 可以被点击
    /// </summary>
    public static bool IsPlaneStationCanBeClick
    {
        // Written only by the friend flow: ResolveFriendData clears it, AddFriendPlaneData sets it
        // for a loading friend plane that has a waiting box with IsRequestHelp, and
        // FriendHighOrderCallBack clears it on takeoff.
        get
        {
            return isPlaneStationCanBeClick;
        }
    }
    /// <summary>
    /// 存储飞机状态站飞机状态的字典
    /// </summary>
    private static Dictionary<int, AdvancedPlaneData> planeDataDict = new Dictionary<int, AdvancedPlaneData>();
    /// <summary>
    /// 飞机状态站飞机状态的字典
    /// </summary>
    public static Dictionary<int, AdvancedPlaneData> PlaneDataDict
    {
        // Returns the live dictionary object, so callers that add or remove entries change the
        // model's own state directly.
        get
        {
            return planeDataDict;
        }
    }
    /// <summary>
    /// 飞机的字典
    /// </summary>
    private static Dictionary<int, AdvancedPlane> planeDict = new Dictionary<int, AdvancedPlane>();
    /// <summary>
    /// 飞机的字典
    /// </summary>
    public static Dictionary<int, AdvancedPlane> PlaneDict
    {
        // Keyed by grid ID like PlaneDataDict. AddPlaneData and the callbacks index it by
        // planeData.GridID, so every data entry needs a plane object at the same grid, or the
        // lookup throws KeyNotFoundException.
        get
        {
            return planeDict;
        }
    }
    /// <summary>
    /// 好友的飞机
    /// </summary>
    private static AdvancedPlane friendPlane = null;
    /// <summary>
    /// 好友飞机
    /// </summary>
    public static AdvancedPlane FriendPlane
    {
        // Null until CreateFriendPlaneWithoutData runs. After that the same object is reused
        // across friend visits and is only hidden or shown.
        get
        {
            return friendPlane;
        }
    }
    /// <summary>
    /// 数据是否被初始化过
    /// </summary>
    private static bool isDataInitialized = false;
    /// <summary>
    /// 数据是否被初始化过,初始化结束后才会触发数据初始化成功事件
    /// </summary>
    public static bool IsDataInitialized
    {
        // InitData sets this before any of its early returns, so it is true even when the station
        // is not built or no records arrived; ResetData clears it.
        get
        {
            return isDataInitialized;
        }
    }
    #endregion

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="highOrderInfo"></param>
    public static void InitData(List<Highorder_info> highOrderInfo)
    {
        IsWatchingVideo = false;
        // Every pending timer from the previous data is detached before the dictionary is cleared.
        // Otherwise an old HighOrderCallBack could still fire with data that is no longer stored.
        foreach (AdvancedPlaneData oldPlaneData in planeDataDict.Values)
        {
            if (oldPlaneData.EndTimeDelay != null)
            {
                TimeDelay.DetachTimeDelay(oldPlaneData.EndTimeDelay);
            }
        }
        planeDataDict.Clear();
        // Only one station grid is handled: the grid returned for building 60005.
        int grid = PlayerDate.Instance.FarmingBuildingMode.GetGridIdByBuildingID(60005);
        isDataInitialized = true;
        // An existing plane object at this grid is destroyed and the whole plane dictionary is
        // cleared, so the steps below always rebuild the plane from scratch.
        if (PlaneDict.ContainsKey(grid))
        {
            MonoBehaviour.DestroyImmediate(PlaneDict[grid].gameObject);
            PlaneDict.Clear();
        }
        // If the station's construct state is below AlreadyBuilt, the method stops with no plane
        // and no data, and Event_DataInitialized is not raised on this path.
        if (TerrMap.returnConstructState(grid) < (int)APConstructionPlanStates.AlreadyBuilt)
        {
            if (PlaneDict.ContainsKey(grid))
            {
                PlaneDict[grid].gameObject.SetActive(false);
            }
            return;
        }
        // CreateNewPlaneWithoutData adds a placeholder newcome entry to both dictionaries. For
        // each server record, AddPlaneData then overwrites the data entry at its grid.
        if (!PlaneDict.ContainsKey(grid))
        {
            CreateNewPlaneWithoutData(grid);
        }
        // With no server records the placeholder newcome plane stays, and the initialized event is
        // again not raised.
        if (highOrderInfo == null || highOrderInfo.Count == 0)
        {
            return;
        }
        foreach (Highorder_info highOrderInfo_single in highOrderInfo)
        {
            AdvancedPlaneData planeData = AdvancedPlaneData.ParseFromProtobuffData(highOrderInfo_single);

            int nowTime = GameData.mServerTimestamp;
            // A negative value means the server end time has passed. Example: EndTime 5000 and now
            // 5300 give -300.
            int leftTime = (int)(planeData.EndTime - nowTime);

            // Any delay handle carried by the parsed data is detached before a new timer is armed
            // below.
            if (planeData.EndTimeDelay != null)
            {
                TimeDelay.DetachTimeDelay(planeData.EndTimeDelay);
            }

            //根据服务器返回的状态值来初始化
            switch ((int)highOrderInfo_single.status)
            {
                case 1:
                    //如果是空订单飞机直接来箱子更飞机
                    planeData.PlaneState = PlaneState.newcome;
                    break;
                case 2:
                    // Status 2 with time left means the boxes are still being loaded. Past the
                    // end, the plane is either still waiting out delayTime or already due back.
                    if (leftTime < 0)
                    {
                        //如果订单完成已经过了延时时间，那么直接飞来了，状态为来箱子状态
                        if (planeData.EndTime + delayTime - nowTime < 0)
                        {
                            planeData.PlaneState = PlaneState.newcome;
                        }
                        //如果订单是完成状态但是还没过延时时间那么直接飞走
                        else
                        {
                            planeData.PlaneState = PlaneState.waitNext;
                            planeData.EndTime += (long)delayTime;
                            // EndTime was already pushed forward by delayTime on the line above,
                            // so this wait runs to the server end time plus one delay. Example:
                            // server end 1000, delay 7200, so EndTime becomes 8200 and the
                            // callback fires at 8200.
                            planeData.EndTimeDelay = TimeDelay.Delay(planeData.EndTime - GameData.mServerTimestamp, HighOrderCallBack, planeData);
                        }
                        //初始化最后一次订单是否完成
                        if (judgeOrderComplete(planeData))
                        {
                            planeData.LastOrderIsFinish = 1;
                        }
                    }
                    else
                    {
                        // Still loading, so the timer runs to EndTime, where HighOrderCallBack
                        // sends the plane away.
                        planeData.PlaneState = PlaneState.loading;
                        planeData.EndTimeDelay = TimeDelay.Delay(planeData.EndTime - GameData.mServerTimestamp, HighOrderCallBack, planeData);
                    }
                    break;
                case 3:
                    //如果订单的时状态为3 则直接飞走状态为来箱子
                    if (leftTime < 0)
                    {
                        planeData.PlaneState = PlaneState.newcome;
                    }
                    else
                    {
                        planeData.PlaneState = PlaneState.waitNext;
                        planeData.EndTimeDelay = TimeDelay.Delay(planeData.EndTime - GameData.mServerTimestamp, HighOrderCallBack, planeData);
                    }
                    break;
            }

            // The building icon and countdown for the chosen state are sent, then the data is
            // stored and the plane is positioned.
            SendBuildingState(planeData);
            AddPlaneData(planeData);
        }

        //初始化后判断箱子是否满了
        JudgePlaneCanFly();

        // Raised only after every record is stored and the fly check has run, so listeners see the
        // complete state.
        if (Event_DataInitialized != null)
        {
            Event_DataInitialized();
        }
    }
    /// <summary>
    /// 重置数据
    /// </summary>
    public static void ResetData()
    {
        // Only the flag is cleared. Dictionaries, plane objects and timers stay as they are until
        // the next InitData.
        isDataInitialized = false;
    }
    /// <summary>
    /// 加入飞机状态站的飞机数据
    /// </summary>
    /// <param name="planeData"></param>
    private static void AddPlaneData(AdvancedPlaneData planeData)
    {
        // Needs a plane object already in PlaneDict at this grid, which InitData ensures through
        // CreateNewPlaneWithoutData. PlaneMove is switched off while the plane is parked.
        PlaneDict[planeData.GridID].GetComponent<PlaneMove>().enabled = false;
        if (planeData.PlaneState == PlaneState.waitNext)
        {
            // A waitNext plane is away, so it is parked off-screen at x = -100000 rather than
            // deactivated.
            PlaneDict[planeData.GridID].transform.position = Vector3.right * (-100000);
        }
        else
        {
            // The other states sit on the station grid, with z from GetBuildingZPosition so the
            // plane sorts against the building.
            PlaneDict[planeData.GridID].transform.position = MapBase.GetGridPosById(planeData.GridID);
            PlaneDict[planeData.GridID].transform.position = new Vector3(PlaneDict[planeData.GridID].transform.position.x, PlaneDict[planeData.GridID].transform.position.y, GetBuildingZPosition(planeData.GridID));
            PlaneDict[planeData.GridID].planeAnimation.state.SetAnimation(0, "idle", false);
        }
        // Indexer assignment replaces the placeholder entry instead of throwing on the existing
        // key.
        PlaneDataDict[planeData.GridID] = planeData;
        PlaneDict[planeData.GridID].PlaneData = planeData;
        if (Event_RefreshHighOrderButtonState != null)
        {
            Event_RefreshHighOrderButtonState();
        }
    }
    /// <summary>
    /// 创建一个没有任何数据的新的飞机，准备来箱子状态
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="isNew"></param>
    public static void CreateNewPlaneWithoutData(int grid, bool isNew = false)
    {
        // isSelfPlane is set false on the player's plane here and true on the friend plane in
        // CreateFriendPlaneWithoutData.
        GameObject newPlane = MonoBehaviour.Instantiate(MyClass.planePrefab);
        newPlane.transform.SetParent(EntranceSceneCtrl.Instance.transform);
        newPlane.GetComponent<PlaneMove>().enabled = false;
        newPlane.GetComponent<AdvancedPlane>().isSelfPlane = false;

        AdvancedPlaneData planeData = new AdvancedPlaneData();
        planeData.GridID = grid;
        planeData.PlaneState = PlaneState.newcome;
        // Add is used, not the indexer, so an existing data entry at this grid throws
        // ArgumentException. Callers clear planeDataDict first, as InitData does.
        planeDataDict.Add(planeData.GridID, planeData);

        AdvancedPlane advancedPlane = newPlane.GetComponent<AdvancedPlane>();
        advancedPlane.PlaneData = planeData;
        // The object is stored only if the grid is free. If an entry already exists, it keeps the
        // old object and this new one stays out of the dictionary.
        if (!PlaneDict.ContainsKey(planeData.GridID))
        {
            PlaneDict.Add(planeData.GridID, advancedPlane);
        }

        SendBuildingState(planeData);

        // isNew plays an arrival: the plane starts 15 units right of the grid and slides to the
        // grid's x in 5 seconds with linear easing.
        if (isNew)
        {
            PlaneDict[planeData.GridID].transform.position = MapBase.GetGridPosById(planeData.GridID) + Vector3.right * 15f;
            PlaneDict[planeData.GridID].transform.position = new Vector3(PlaneDict[planeData.GridID].transform.position.x, PlaneDict[planeData.GridID].transform.position.y, GetBuildingZPosition(planeData.GridID));

            bool isPlay = false;
            // OnUpdate starts the landing animation once, when the plane comes within 12 units of
            // the grid point; isPlay is captured by the closure so later frames skip it.
            // Vector2.Distance ignores z. Example: 15 units over 5 seconds is 3 units per second,
            // so 12 is reached after about 1 second.
            PlaneDict[planeData.GridID].PlaneTweener = PlaneDict[planeData.GridID].transform.DOMoveX(MapBase.GetGridPosById(planeData.GridID).x, 5).SetSpeedBased(false).OnUpdate(() =>
            {
                if (!isPlay)
                {
                    if (Vector2.Distance(PlaneDict[planeData.GridID].transform.position, MapBase.GetGridPosById(planeData.GridID)) <= 12)
                    {
                        isPlay = true;
                        PlaneDict[planeData.GridID].planeAnimation.state.SetAnimation(0, "working-2", false);
                        PlaneDict[planeData.GridID].planeAnimation.state.AddAnimation(0, "working-3", false, 0);
                    }
                }
            }).OnComplete(() =>
            {
                // When the slide ends, myPar on PlaneMove is stopped.
                PlaneDict[planeData.GridID].GetComponent<PlaneMove>().myPar.Stop();
            }).SetEase(Ease.Linear);
        }
        else
        {
            // Without isNew the plane appears already parked on the grid in idle.
            newPlane.transform.position = MapBase.GetGridPosById(grid);
            newPlane.transform.position = new Vector3(newPlane.transform.position.x, newPlane.transform.position.y, GetBuildingZPosition(grid));

            SkeletonAnimation skeleton = newPlane.transform.GetChild(0).GetComponent<SkeletonAnimation>();
            skeleton.state.SetAnimation(0, "idle", false);
        }
    }
    /// <summary>
    /// 判断飞机是否工作中
    /// </summary>
    /// <returns></returns>
    public static bool JudgeHaveOrder(int gridID)
    {
        // True when the grid has data with a box dictionary. PlaneState is not checked, so a
        // waitNext plane that still holds boxes also counts, while the newcome placeholder, which
        // has no boxes, does not.
        if (!PlaneDataDict.ContainsKey(gridID))
        {
            return false;
        }
        if (PlaneDataDict[gridID].BoxDict == null)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// 判断可填充的飞机数量
    /// </summary>
    /// <returns></returns>
    public static bool JudgeFillableOrder()
    {
        bool isNewOrderCanBeDone = false;
        if (PlaneDataDict.Count > 0)
        {
            // When planeDataDict is not empty it must contain this station grid, or the indexer
            // throws.
            int grid = PlayerDate.Instance.FarmingBuildingMode.GetGridIdByBuildingID(60005);
            int boxCanBeDoneCount = 0;

            // Only a loading plane with boxes can have fillable boxes. In any other case the count
            // stays 0 and the result is false.
            if (PlaneDataDict[grid].BoxDict != null && PlaneDataDict[grid].PlaneState == PlaneState.loading)
            {
                for (int i = 0; i < MAX_BOX_COUNT; ++i)
                {
                    if (PlaneDataDict[grid].BoxDict[i].BoxType == HIGH_ORDER_BOX_TYPE.ORDER_BOX_WAITADD)
                    {
                        // OrderData.items holds one pair per box: the item type at 2*i and the
                        // required count at 2*i+1. Example: box 2 reads items[4] and items[5], and
                        // counts when the warehouse holds at least items[5] of that type.
                        int type = PlaneDataDict[grid].OrderData.items[i * 2];
                        int target = PlaneDataDict[grid].OrderData.items[i * 2 + 1];
                        if (WarehouseModel.GetItemCount(type) >= target)
                        {
                            ++boxCanBeDoneCount;
                        }
                    }
                }
                if (boxCanBeDoneCount != 0)
                {
                    isNewOrderCanBeDone = true;
                }
            }

            // Raised whenever data exists, also with false, so a listener can clear a stale tip.
            if (Event_AirBoxCanBeDone != null)
            {
                Event_AirBoxCanBeDone(grid, OrderTipEnum.Game_boxComplete_icon, isNewOrderCanBeDone);
            }
        }
        return isNewOrderCanBeDone;
    }
    /// <summary>
    /// 判断是否飞机当前的订单全部完成
    /// </summary>
    public static void JudgePlaneCanFly()
    {
        // The event below fires even with no data, and then carries false because boxFullCount
        // stays 0.
        int grid = PlayerDate.Instance.FarmingBuildingMode.GetGridIdByBuildingID(60005);
        int boxFullCount = 0;

        if (PlaneDataDict.Count > 0)
        {
            if (PlaneDataDict[grid].BoxDict != null && PlaneDataDict[grid].PlaneState == PlaneState.loading)
            {
                for (int i = 0; i < MAX_BOX_COUNT; ++i)
                {
                    // Only ORDER_BOX_COMPLETE counts. Example: five complete boxes and one waiting
                    // give 5 != 6, so the plane cannot fly.
                    if (PlaneDataDict[grid].BoxDict[i].BoxType == HIGH_ORDER_BOX_TYPE.ORDER_BOX_COMPLETE)
                    {
                        ++boxFullCount;
                    }
                }
            }
        }
        if (Event_AirCanFly != null)
        {
            Event_AirCanFly(grid, OrderTipEnum.Game_takeoff_icon, boxFullCount == MAX_BOX_COUNT);
        }
    }
    /// <summary>
    /// 创建新的订单并以protobuff协议发送
    /// </summary>
    /// <param name="gridID"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    public static AdvancedPlaneData CreateNewPlaneOrder(int gridID, CallbackDelegate callback)
    {
        // The new loading order is built and its end timer armed locally before sending. The
        // callback only gets the server reply, because local state is already changed by then.
        AdvancedPlaneData myData = new AdvancedPlaneData();
        myData.PlaneState = PlaneState.loading;
        myData.GridID = gridID;
        myData.OrderID = TableMgr.Instance.SeniorOrderFun();
        // A new order starts with HelpCount 2, WatchVideoCount 1 and LastOrderIsFinish 2.
        // HelpCount and WatchVideoCount match the values HighOrderCallBack sets when it reloads a
        // returning plane.
        myData.HelpCount = 2;
        myData.WatchVideoCount = 1;
        myData.LastOrderIsFinish = 2;
        // Duration is mTime * 3600 * rate truncated to int, so rate scales every order duration
        // computed here and in HighOrderCallBack. Example: mTime 2 and rate 1 give 7200, added to
        // the server timestamp, and the timer below gets the same 7200.
        myData.EndTime = (int)(myData.OrderData.mTime * 3600 * rate) + GameData.mServerTimestamp;
        myData.EndTimeDelay = TimeDelay.Delay((int)(myData.OrderData.mTime * 3600 * rate), HighOrderCallBack, myData);

        myData.BoxDict = new Dictionary<int, AdvancedBoxData>(MAX_BOX_COUNT);
        //同时初始化一个箱子双方的箱子（为了判断好友是否完成了该箱子，同时也是为了后面箱子完成后解除对好友箱子的绑定）
        InitBoxBothData();
        // Each slot of both the BothBoxData mirror and the order's own BoxDict is reset to waiting
        // with no help request. The two collections use separate AdvancedBoxData objects.
        for (int i = 0; i < MAX_BOX_COUNT; ++i)
        {
            //为自己的箱子赋值
            BothBoxData[i].BoxType = HIGH_ORDER_BOX_TYPE.ORDER_BOX_WAITADD;
            BothBoxData[i].IsRequestHelp = false;

            AdvancedBoxData advancedBoxData = new AdvancedBoxData();
            myData.BoxDict.Add(i, advancedBoxData);
            myData.BoxDict[i].BoxType = HIGH_ORDER_BOX_TYPE.ORDER_BOX_WAITADD;
            myData.BoxDict[i].IsRequestHelp = false;
        }
        // Replaces any placeholder data at this grid. PlaneDict must already hold a plane here, or
        // the next line throws.
        if (planeDataDict.ContainsKey(gridID))
        {
            planeDataDict[gridID] = myData;
        }
        else
        {
            planeDataDict.Add(myData.GridID, myData);
        }
        PlaneDict[gridID].PlaneData = myData;

        //发送高级订单数据
        Highorder_info info = AdvancedPlaneData.ConvertToProtobuffData(myData);
        // Sent with ACT_CHANGE_HIGH_ORDER_INFO. The returned myData is the same object now held in
        // planeDataDict and on the plane.
        NetMgr.Instance.Send((int)ZY.INFO_REQUEST.ACT_CHANGE_HIGH_ORDER_INFO, info, callback);

        return myData;
    }
    /// <summary>
    /// 初始化双方的箱子，（为了获取好友箱子的数据，知道什么时候好友帮助过这个箱子，以及可以解绑好友和自己的箱子）
    /// </summary>
    public static void InitBoxBothData()
    {
        // Only key 0 is checked. Once slot 0 exists the six slots are taken as present, so repeat
        // calls keep the existing entries instead of resetting them.
        if (!BothBoxData.ContainsKey(0))
        {
            for (int i = 0; i < MAX_BOX_COUNT; ++i)
            {
                BothBoxData.Add(i, new AdvancedBoxData());
            }
        }
    }
    /// <summary>
    /// 判断订单是否完成
    /// </summary>
    /// <param name="planeData"></param>
    /// <returns></returns>
    public static bool judgeOrderComplete(AdvancedPlaneData planeData)
    {
        // An OrderID of zero or less means there is no order, which never counts as complete.
        if (planeData.OrderID <= 0)
        {
            return false;
        }
        // Keys are read from 0 to Count-1, so BoxDict must use consecutive indexes from 0. An
        // empty BoxDict with a valid order returns true.
        for (int i = 0; i < planeData.BoxDict.Count; ++i)
        {
            if (planeData.BoxDict[i].BoxType != PRITANIA.HIGH_ORDER_BOX_TYPE.ORDER_BOX_COMPLETE)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 订单时间到的回调
    /// </summary>
    /// <param name="obj"></param>
    public static void HighOrderCallBack(object obj)
    {
        // TimeDelay calls this with the plane data passed when the timer was armed. The switch
        // runs one of the two timed transitions; a newcome plane changes nothing but still raises
        // Event_PlaneTimeUp.
        AdvancedPlaneData planeData = (AdvancedPlaneData)obj;
        switch (planeData.PlaneState)
        {
            case PlaneState.loading:
                // The AcePilot achievement and the full reward are given only for a fully
                // completed order. LastOrderIsFinish is set to 2 either way.
                if (judgeOrderComplete(planeData))
                {
                    TownHallModel.AddAchievement(AchievementType.AcePilot, 1);
                    planeData.LastOrderIsFinish = 2;
                    SeniorOrder myLastOrder = TableMgr.Instance.SeniorOrderFun(planeData.OrderID);
                    RecieveLastOrderReward(myLastOrder);
                }
                else
                {
                    planeData.LastOrderIsFinish = 2;
                }
                // The handle that just fired is detached before it is replaced, then the return
                // trip is armed delayTime ahead. Example: now 10000 gives EndTime 17200 and a
                // callback after 7200.
                TimeDelay.DetachTimeDelay(planeData.EndTimeDelay);
                planeData.PlaneState = PlaneState.waitNext;
                planeData.EndTime = (int)delayTime + GameData.mServerTimestamp;
                planeData.EndTimeDelay = TimeDelay.Delay(delayTime, HighOrderCallBack, planeData);
                // The server update comes after the state change, so it carries waitNext and the
                // new EndTime.
                NetMgr.UpdateAdvancedOrderInfo(planeData);

                SoundMgr.Instance.PlaySound("airfly");

                PlaneDict[planeData.GridID].transform.position = MapBase.GetGridPosById(planeData.GridID);
                PlaneDict[planeData.GridID].transform.position = new Vector3(PlaneDict[planeData.GridID].transform.position.x, PlaneDict[planeData.GridID].transform.position.y, GetBuildingZPosition(planeData.GridID));
                // PlaneMove is enabled starting at speed 0, with the takeoff animation frozen by
                // TimeScale 0. PlaneCallBack unfreezes it 1.5 later.
                PlaneDict[planeData.GridID].GetComponent<PlaneMove>().speed = 0;
                PlaneDict[planeData.GridID].GetComponent<PlaneMove>().enabled = true;
                TrackEntry trackEntry = PlaneDict[planeData.GridID].planeAnimation.state.SetAnimation(0, "working-1", false);
                trackEntry.TimeScale = 0;

                TimeDelay.Delay(1.5f, PlaneCallBack, planeData.GridID);
                if (Event_RefreshHighOrderButtonState != null)
                {
                    Event_RefreshHighOrderButtonState();
                }

                // The building switches to the working state with the new return time.
                SendBuildingState(planeData);
                break;
            case PlaneState.waitNext:

                SoundMgr.Instance.PlaySound("airdown");

                // If the order UI is open, the returning plane gets a new order, timer and counts
                // at once, and its existing box objects are reset in place. Otherwise it lands
                // empty as newcome with EndTime 0 and no timer.
                if (UIMgr.Instance.isOpenUI("AdvancedOrderUI"))
                {
                    planeData.PlaneState = PlaneState.loading;
                    planeData.OrderID = TableMgr.Instance.SeniorOrderFun();
                    planeData.EndTime = (int)(planeData.OrderData.mTime * 3600 * rate) + GameData.mServerTimestamp;
                    planeData.EndTimeDelay = TimeDelay.Delay(planeData.OrderData.mTime * 3600 * rate, HighOrderCallBack, planeData);
                    planeData.HelpCount = 2;
                    planeData.WatchVideoCount = 1;
                    for (int i = 0; i < planeData.BoxDict.Count; ++i)
                    {
                        planeData.BoxDict[i].BoxType = PRITANIA.HIGH_ORDER_BOX_TYPE.ORDER_BOX_WAITADD;
                        planeData.BoxDict[i].IsRequestHelp = false;
                    }
                }
                else
                {
                    planeData.PlaneState = PlaneState.newcome;
                    planeData.EndTime = 0;
                }
                NetMgr.UpdateAdvancedOrderInfo(planeData);

                // Any departure movement is stopped and a previous tween is killed without
                // completing it, so the arrival tween below starts from its set position.
                PlaneDict[planeData.GridID].GetComponent<PlaneMove>().enabled = false;
                if (PlaneDict[planeData.GridID].PlaneTweener != null)
                {
                    PlaneDict[planeData.GridID].PlaneTweener.Kill(false);
                }
                PlaneDict[planeData.GridID].transform.position = MapBase.GetGridPosById(planeData.GridID) + Vector3.right * 15f;
                PlaneDict[planeData.GridID].transform.position = new Vector3(PlaneDict[planeData.GridID].transform.position.x, PlaneDict[planeData.GridID].transform.position.y, GetBuildingZPosition(planeData.GridID));
                bool isPlay = false;
                // This is the same slide-in as CreateNewPlaneWithoutData with isNew: 15 units
                // right, 5 seconds, landing animation within 12 units.
                PlaneDict[planeData.GridID].PlaneTweener = PlaneDict[planeData.GridID].transform.DOMoveX(MapBase.GetGridPosById(planeData.GridID).x, 5).SetSpeedBased(false).OnUpdate(() =>
                {
                    if (!isPlay)
                    {
                        if (Vector2.Distance(PlaneDict[planeData.GridID].transform.position, MapBase.GetGridPosById(planeData.GridID)) <= 12)
                        {
                            isPlay = true;
                            PlaneDict[planeData.GridID].planeAnimation.state.SetAnimation(0, "working-2", false);
                            PlaneDict[planeData.GridID].planeAnimation.state.AddAnimation(0, "working-3", false, 0);
                        }
                    }
                }).OnComplete(() =>
                {
                    PlaneDict[planeData.GridID].GetComponent<PlaneMove>().myPar.Stop();
                }).SetEase(Ease.Linear);

                SendBuildingState(planeData);
                if (Event_RefreshHighOrderButtonState != null)
                {
                    Event_RefreshHighOrderButtonState();
                }
                break;
        }
        // Raised after every call, with the plane object looked up by grid.
        if (Event_PlaneTimeUp != null)
        {
            Event_PlaneTimeUp(PlaneDict[planeData.GridID]);
        }
    }
    /// <summary>
    /// 飞机骨骼动画的回调
    /// </summary>
    /// <param name="obj"></param>
    public static void PlaneCallBack(object obj)
    {
        // Runs 1.5 after takeoff starts. It restarts working-1 at normal speed only if the plane
        // is still waitNext, so if the state changed in between, the frozen pose is left.
        int grid = (int)obj;
        if (PlaneDataDict[grid].PlaneState == PlaneState.waitNext)
        {
            TrackEntry trackEntry = PlaneDict[grid].planeAnimation.state.SetAnimation(0, "working-1", false);
            trackEntry.TimeScale = 1;
        }
    }
    /// <summary>
    /// 收到最后一笔订单的奖励
    /// </summary>
    /// <param name="myLastOrder"></param>
    public static void RecieveLastOrderReward(SeniorOrder myLastOrder)
    {
        // Gold and diamond are applied locally first and then reported together through
        // SendActImportantDataList. Zero amounts are skipped, and an empty batch is not sent.
        List<Client_request_important_data_info> dataList = new List<Client_request_important_data_info>(3);
        if (myLastOrder.fullRewardGold != 0)
        {
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, myLastOrder.fullRewardGold);

            Client_request_important_data_info clientData = new Client_request_important_data_info();
            clientData.data_type = RALREREL.IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_MONEY;
            clientData.data_value = (uint)myLastOrder.fullRewardGold;
            clientData.act = RALREREL.CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD;
            clientData.request_type = RALREREL.CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_ADVANCED_FULL_REWARD;
            dataList.Add(clientData);
        }
        if (myLastOrder.fullRewardDiamond != 0)
        {
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, myLastOrder.fullRewardDiamond);

            Client_request_important_data_info clientData = new Client_request_important_data_info();
            clientData.data_type = RALREREL.IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND;
            clientData.data_value = (uint)myLastOrder.fullRewardDiamond;
            clientData.act = RALREREL.CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD;
            clientData.request_type = RALREREL.CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_ADVANCED_FULL_REWARD;
            dataList.Add(clientData);
        }
        if (dataList.Count > 0)
        {
            NetMgr.SendActImportantDataList(dataList);
        }
        // The item reward uses fullRewardItem[0] as the type and [1] as the count, so a non-empty
        // array needs at least two entries. Unlike gold and diamond, it is added to the warehouse
        // only after the server reports success.
        if (myLastOrder.fullRewardItem.Length > 0)
        {
            NetMgr.SendActWarehouseData((uint)myLastOrder.fullRewardItem[0], (uint)myLastOrder.fullRewardItem[1], true, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, (msgID, data, isSucceed) =>
            {
                if (isSucceed)
                {
                    WarehouseModel.AddItem(myLastOrder.fullRewardItem[0], myLastOrder.fullRewardItem[1]);
                }
            });
        }
    }

    /// <summary>
    /// 获取飞机状态站建筑的Z值
    /// </summary>
    /// <param name="_gridId"></param>
    /// <returns></returns>
    public static float GetBuildingZPosition(int _gridId)
    {
        // Z is the grid ID divided by 10000 with integer division, plus one, minus half for odd
        // IDs. Example: 30015 gives 3 - 0.5 + 1 = 3.5, and 30014 gives 4.
        int z = _gridId / 10000;

        int diff = _gridId % 2;
        return z - diff * 0.5f + 1f;
    }

    /// <summary>
    /// Picks the farming or the fishing building event by GameData.curPlayerModel, with None using
    /// the farming set. loading and newcome both map to CanFill and waitNext maps to Working.
    /// loading and waitNext also send a BackTime event with EndTime cast to int, while newcome
    /// sends only the state.
    /// </summary>
    public static void SendBuildingState(AdvancedPlaneData planeData)
    {
        if (GameData.curPlayerModel == PlayerModel.None)
        {
            switch (planeData.PlaneState)
            {
                case PlaneState.loading:
                    BuildingManager.Instance.SendEvent((int)InfoEventWithCallBack.SetBuildingState, planeData.GridID, (int)APFarmingBuildingStateType.AdvancePlaneCanFill);
                    BuildingManager.Instance.SendEvent((int)InfoEventWithCallBack.BackTime, new Air_BackTime_Struct((int)planeData.EndTime, true));
                    break;
                case PlaneState.newcome:
                    BuildingManager.Instance.SendEvent((int)InfoEventWithCallBack.SetBuildingState, planeData.GridID, (int)APFarmingBuildingStateType.AdvancePlaneCanFill);
                    break;
                case PlaneState.waitNext:
                    BuildingManager.Instance.SendEvent((int)InfoEventWithCallBack.SetBuildingState, planeData.GridID, (int)APFarmingBuildingStateType.AdvancedPlaneWorking);
                    BuildingManager.Instance.SendEvent((int)InfoEventWithCallBack.BackTime, new Air_BackTime_Struct((int)planeData.EndTime, true));
                    break;
            }
        }
        else
        {
            // Same mapping as above, using SetFishingBuildingState and the fishing state type.
            switch (planeData.PlaneState)
            {
                case PlaneState.loading:
                    BuildingManager.Instance.SendEvent((int)InfoEventWithCallBack.SetFishingBuildingState, planeData.GridID, (int)APFishingBuildingStateType.AdvancePlaneCanFill);
                    BuildingManager.Instance.SendEvent((int)InfoEventWithCallBack.BackTime, new Air_BackTime_Struct((int)planeData.EndTime, true));
                    break;
                case PlaneState.newcome:
                    BuildingManager.Instance.SendEvent((int)InfoEventWithCallBack.SetFishingBuildingState, planeData.GridID, (int)APFishingBuildingStateType.AdvancePlaneCanFill);
                    break;
                case PlaneState.waitNext:
                    BuildingManager.Instance.SendEvent((int)InfoEventWithCallBack.SetFishingBuildingState, planeData.GridID, (int)APFishingBuildingStateType.AdvancedPlaneWorking);
                    BuildingManager.Instance.SendEvent((int)InfoEventWithCallBack.BackTime, new Air_BackTime_Struct((int)planeData.EndTime, true));
                    break;
            }
        }
    }
    /// <summary>
    /// 被某个好友帮助改变箱子状态
    /// </summary>
    /// <param name="srhsAdvanced"></param>
    public static void ChangeBoxStateByFriendHelp(Server_response_help_status srhsAdvanced)
    {

        //更新为最新的双方箱子数据
        InitBoxBothData();

        // The response's grid field is used as the box index, 0 to 5. The station grid itself
        // comes from building 60005.
        int boxIndex = (int)srhsAdvanced.grid;
        int grid = PlayerDate.Instance.FarmingBuildingMode.GetGridIdByBuildingID(60005);
        // Help is applied only while the plane is loading; in any other state the response is
        // ignored.
        if (planeDataDict[grid].PlaneState == PlaneState.loading)
        {
            //如果判断箱子已经被填充完成，就不再执行后续代码了
            if (planeDataDict[grid].BoxDict[boxIndex].BoxType != HIGH_ORDER_BOX_TYPE.ORDER_BOX_WAITADD)
            {
                return;
            }
            planeDataDict[grid].BoxDict[boxIndex].BoxType = HIGH_ORDER_BOX_TYPE.ORDER_BOX_COMPLETE;

            // A new object carrying the helper's details replaces the box. The same object goes
            // into both BothBoxData and BoxDict, so later changes through one show in the other.
            AdvancedBoxData advancedBoxData = new AdvancedBoxData();
            advancedBoxData.HelperID = (int)srhsAdvanced.helper_id;
            advancedBoxData.HelperIcon = (int)srhsAdvanced.helper_icon;
            advancedBoxData.HelperName = ComUtil.ParseUnicodeString(srhsAdvanced.helper_name);
            advancedBoxData.HelperUrl = srhsAdvanced.helper_url;
            advancedBoxData.ThanksFlag = false;
            advancedBoxData.IsRequestHelp = true;
            advancedBoxData.BoxType = HIGH_ORDER_BOX_TYPE.ORDER_BOX_COMPLETE;
            BothBoxData[boxIndex] = advancedBoxData;

            planeDataDict[grid].BoxDict[boxIndex] = advancedBoxData;
            if (Event_SomeOneHelpMe != null)
            {
                // Listeners get the box index so they can refresh that slot.
                Event_SomeOneHelpMe(boxIndex);
            }
        }
    }


    //好友状态高级订单相关
    /// <summary>
    /// 根据好友数据生成飞机状态
    /// </summary>
    /// <returns></returns>
    public static AdvancedPlaneData ResolveFriendData(List<Highorder_info> highOrderInfo)
    {
        // The clickable flag is reset first, and only AddFriendPlaneData can set it again.
        isPlaneStationCanBeClick = false;
        int grid = PlayerDate.Instance.FarmingBuildingMode.GetGridIdByBuildingID(60005);
        int constructState = 0;
        // Construct state comes from the friend's building list. If several entries have building
        // 60005 the last one wins, and if none does the state stays 0, which returns below.
        List<ExistBuildingInfo> infoList = APFriendIsLandModel.Instance.CurrentAllExistBuildingInfo;
        foreach (ExistBuildingInfo existBuildingInfo in infoList)
        {
            if (existBuildingInfo.mBuildingId == 60005)
            {
                constructState = existBuildingInfo.mState;
            }
        }
        // A reused friend plane is hidden here and shown again only by AddFriendPlaneData. A newly
        // created one starts visible.
        if (friendPlane != null)
        {
            friendPlane.gameObject.SetActive(false);
        }
        if (constructState < (int)APConstructionPlanStates.AlreadyBuilt)
        {
            return null;
        }
        if (friendPlane == null)
        {
            CreateFriendPlaneWithoutData(grid);
        }
        if (highOrderInfo == null || highOrderInfo.Count == 0)
        {
            return null;
        }
        // Only the first record is used, because the loop body returns on its first pass.
        foreach (Highorder_info highOrderInfo_single in highOrderInfo)
        {
            AdvancedPlaneData friendPlaneData = AdvancedPlaneData.ParseFromProtobuffData(highOrderInfo_single);

            int nowTime = GameData.mServerTimestamp;
            int leftTime = (int)(friendPlaneData.EndTime - nowTime);

            //根据服务器返回的状态值来初始化
            switch ((int)highOrderInfo_single.status)
            {
                case 1:
                    //如果是空订单飞机直接来箱子更飞机
                    friendPlaneData.PlaneState = PlaneState.newcome;
                    break;
                // Same status handling as InitData, except that the timers call
                // FriendHighOrderCallBack and LastOrderIsFinish is not set.
                case 2:
                    if (leftTime < 0)
                    {
                        //如果订单完成已经过了延时时间，那么直接飞来了，状态为来箱子状态
                        if (friendPlaneData.EndTime + delayTime - nowTime < 0)
                        {
                            friendPlaneData.PlaneState = PlaneState.newcome;
                        }
                        //如果订单是完成状态但是还没过延时时间那么直接飞走
                        else
                        {
                            friendPlaneData.PlaneState = PlaneState.waitNext;
                            friendPlaneData.EndTime += (long)delayTime;
                            // The delay is added once, to EndTime on the line above. So the
                            // friend's callback fires at the EndTime that is displayed.
                            friendPlaneData.EndTimeDelay = TimeDelay.Delay(friendPlaneData.EndTime - GameData.mServerTimestamp, FriendHighOrderCallBack, friendPlaneData);
                        }
                    }
                    else
                    {
                        friendPlaneData.PlaneState = PlaneState.loading;
                        friendPlaneData.EndTimeDelay = TimeDelay.Delay(friendPlaneData.EndTime - GameData.mServerTimestamp, FriendHighOrderCallBack, friendPlaneData);
                    }
                    break;
                case 3:
                    //如果订单的时状态为3 则直接飞走状态为来箱子
                    if (leftTime < 0)
                    {
                        friendPlaneData.PlaneState = PlaneState.newcome;
                    }
                    else
                    {
                        friendPlaneData.PlaneState = PlaneState.waitNext;
                        friendPlaneData.EndTimeDelay = TimeDelay.Delay(friendPlaneData.EndTime - GameData.mServerTimestamp, FriendHighOrderCallBack, friendPlaneData);
                    }
                    break;
            }
            SendBuildingState(friendPlaneData);
            AddFriendPlaneData(friendPlaneData);
            // The parsed friend data is stored on friendPlane.PlaneData, not in planeDataDict, so
            // the player's own entries stay untouched.
            return friendPlaneData;
        }
        return null;
    }
    
    /// <summary>
    /// 给好友创建一个没有数据的飞机
    /// </summary>
    /// <param name="grid"></param>
    public static void CreateFriendPlaneWithoutData(int grid)
    {
        // Like CreateNewPlaneWithoutData without isNew, but the plane goes into friendPlane
        // instead of the dictionaries.
        GameObject newPlane = MonoBehaviour.Instantiate(MyClass.planePrefab);
        newPlane.transform.SetParent(EntranceSceneCtrl.Instance.transform);
        newPlane.GetComponent<PlaneMove>().enabled = false;
        newPlane.GetComponent<AdvancedPlane>().isSelfPlane = true;

        AdvancedPlaneData friendPlaneData = new AdvancedPlaneData();
        friendPlaneData.GridID = grid;
        friendPlaneData.PlaneState = PlaneState.newcome;

        friendPlane = newPlane.GetComponent<AdvancedPlane>();
        friendPlane.PlaneData = friendPlaneData;
        // Uses the same SendBuildingState mapping as the player's own plane, chosen by
        // curPlayerModel.
        SendBuildingState(friendPlaneData);

        newPlane.transform.position = MapBase.GetGridPosById(grid);
        newPlane.transform.position = new Vector3(newPlane.transform.position.x, newPlane.transform.position.y, GetBuildingZPosition(grid));

        SkeletonAnimation skeleton = newPlane.transform.GetChild(0).GetComponent<SkeletonAnimation>();
        skeleton.state.SetAnimation(0, "idle", false);
    }
    /// <summary>
    /// 好友状态高级订单飞机时间到时的回调
    /// </summary>
    /// <param name="obj"></param>
    public static void FriendHighOrderCallBack(object obj)
    {
        // Unlike HighOrderCallBack, this changes no PlaneState, sends nothing to the server and
        // arms no further timer. It only plays the visuals and refreshes the building for the
        // state as it stands.
        AdvancedPlaneData planeData = (AdvancedPlaneData)obj;
        switch (planeData.PlaneState)
        {
            case PlaneState.loading:

                SoundMgr.Instance.PlaySound("airfly");

                // Position is set without the z from GetBuildingZPosition, so z keeps its previous
                // value.
                friendPlane.transform.position = MapBase.GetGridPosById(planeData.GridID);
                friendPlane.GetComponent<PlaneMove>().speed = 0;
                friendPlane.GetComponent<PlaneMove>().enabled = true;
                TrackEntry trackEntry = friendPlane.planeAnimation.state.SetAnimation(0, "working-1", false);
                trackEntry.TimeScale = 0;

                // FriendPlaneCallBack unfreezes the friend plane's takeoff animation.
                TimeDelay.Delay(1.5f, FriendPlaneCallBack, planeData.GridID);
                SendBuildingState(planeData);

                // On takeoff the station stops being clickable, and the friend's help data for
                // this grid is cleared with ClearOrderHelpData.
                isPlaneStationCanBeClick = false;
                UIMgr.Instance.PopToHomePage();//造成返回到主界面入口处
                APFriendIsLandModel.Instance.ClearOrderHelpData(planeData.GridID, false);
                break;
            case PlaneState.waitNext:

                SoundMgr.Instance.PlaySound("airdown");

                friendPlane.GetComponent<PlaneMove>().enabled = false;
                if (friendPlane.PlaneTweener != null)
                {
                    friendPlane.PlaneTweener.Kill(false);
                }
                friendPlane.transform.position = MapBase.GetGridPosById(planeData.GridID) + Vector3.right * 15f;
                friendPlane.transform.position = new Vector3(friendPlane.transform.position.x, friendPlane.transform.position.y, GetBuildingZPosition(planeData.GridID));
                bool isPlay = false;
                friendPlane.PlaneTweener = friendPlane.transform.DOMoveX(MapBase.GetGridPosById(planeData.GridID).x, 5).SetSpeedBased(false).OnUpdate(() =>
                {
                    if (!isPlay)
                    {
                        // The friend plane starts its landing animation within 9 units, against 12
                        // for the player's plane.
                        if (Vector2.Distance(friendPlane.transform.position, MapBase.GetGridPosById(planeData.GridID)) <= 9)
                        {
                            isPlay = true;
                            friendPlane.planeAnimation.state.SetAnimation(0, "working-2", false);
                            friendPlane.planeAnimation.state.AddAnimation(0, "working-3", false, 0);
                        }
                    }
                }).SetEase(Ease.Linear);
                SendBuildingState(planeData);
                break;
        }
    }
    private static void FriendPlaneCallBack(object obj)
    {
        // Unlike PlaneCallBack, no state is checked; a friend plane only has to exist.
        if (friendPlane != null)
        {
            TrackEntry trackEntry = friendPlane.planeAnimation.state.SetAnimation(0, "working-1", false);
            trackEntry.TimeScale = 1;
        }
    }
    /// <summary>
    /// 给好友飞机数据赋值
    /// </summary>
    /// <param name="planeData"></param>
    private static void AddFriendPlaneData(AdvancedPlaneData planeData)
    {
        // friendPlane must already be set, because the lines after this block dereference it.
        // ResolveFriendData creates it before calling.
        if (friendPlane != null)
        {
            friendPlane.gameObject.SetActive(true);
        }
        friendPlane.GetComponent<PlaneMove>().enabled = false;
        if (planeData.PlaneState == PlaneState.waitNext)
        {
            friendPlane.transform.position = Vector3.right * (-100000);
        }
        else
        {
            friendPlane.transform.position = MapBase.GetGridPosById(planeData.GridID);
            friendPlane.transform.position = new Vector3(friendPlane.transform.position.x, friendPlane.transform.position.y, GetBuildingZPosition(planeData.GridID));
            friendPlane.planeAnimation.state.SetAnimation(0, "idle", false);
            // The station becomes clickable when a loading plane has at least one waiting box with
            // IsRequestHelp set.
            if (planeData.PlaneState == PlaneState.loading)
            {
                foreach (AdvancedBoxData boxData in planeData.BoxDict.Values)
                {
                    if (boxData.BoxType == PRITANIA.HIGH_ORDER_BOX_TYPE.ORDER_BOX_WAITADD)
                    {
                        if (boxData.IsRequestHelp && planeData.PlaneState == PlaneState.loading)
                        {
                            isPlaneStationCanBeClick = true;
                        }
                    }
                }
            }
        }
        friendPlane.PlaneData = planeData;
    }
    /// <summary>
    /// 恢复自己的高级订单状态，好友状态时要调用，不然定时器还存在着，可以修改好友的状态
    /// </summary>
    public static void RecoverSelfAdvancedData()
    {
        // The friend plane is hidden and its pending timer detached, so FriendHighOrderCallBack
        // cannot fire after the visit. The player's own data and timers are not touched.
        if (friendPlane != null)
        {
            friendPlane.gameObject.SetActive(false);
            if (friendPlane.PlaneData != null)
            {
                TimeDelay.DetachTimeDelay(friendPlane.PlaneData.EndTimeDelay);
            }
        }
    }

    /// <summary>
    /// 自己填充某个箱子
    /// </summary>
    /// <param name="boxIndex"></param>
    public static void ChangeOneBoxHelpFriends(int boxIndex)
    {
        //更新为最新的双方箱子数据
        InitBoxBothData();
        // Only the BothBoxData slot is written, with the local user as the helper; PlaneDataDict
        // is not changed. boxIndex should be 0 to 5, the range InitBoxBothData creates, because
        // the indexer setter adds any other key as a new entry.
        AdvancedBoxData advancedBoxData = new AdvancedBoxData();
        advancedBoxData.BoxType = HIGH_ORDER_BOX_TYPE.ORDER_BOX_COMPLETE;
        advancedBoxData.IsRequestHelp = true;
        advancedBoxData.HelperIcon = GamePlayerModel.UserData.Icon;
        advancedBoxData.HelperName = ComUtil.ParseUnicodeString(GamePlayerModel.UserData.Name);
        advancedBoxData.HelperUrl = GamePlayerModel.UserData.HeadUrl;
        advancedBoxData.HelperID = GamePlayerModel.UserData.Id;
        advancedBoxData.ThanksFlag = false;
        BothBoxData[boxIndex] = advancedBoxData;
    }
    /// <summary>
    /// 感谢某个朋友，和对某个朋友的箱子解绑
    /// </summary>
    public static void ThanksOneFriends(int boxIndex)
    {
        // Only calls InitBoxBothData, which creates the six mirror slots when slot 0 is missing
        // and otherwise leaves them as they are.
        InitBoxBothData();
    }
}
