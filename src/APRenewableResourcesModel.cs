/*
 * Tracks renewable-resource plots per building grid and runs their client-side state, timers and
 * server requests. OnInitData rebuilds everything from the server list: it stops old timers,
 * derives each entry's state and visual phase, starts a countdown and sends the matching building
 * event. HandleEvent turns UI events into harvest, watering, diamond-skip and eradicate requests
 * and clears tutorial PlayerPrefs keys when the matching server response arrives. It also moves
 * entries when a building is placed on a new grid. The ChangeFarmingAnimal methods edit one entry
 * in place by copying it out, changing it and writing it back by index.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class APRenewableResourcesModel : EventNode, IMode, IEventListener
{
    public Action<bool> Event_Reconnect;  // 断线重连事件回调

    //                      建筑gird                      每块资源
    private Dictionary<int, List<RenewableResourcesStruct>> mBiologicalDic = new Dictionary<int, List<RenewableResourcesStruct>>();
    #region ----------新手引导-----------
    /// <summary>
    /// Index order matters: 0 harvest, 1 help watering, 2 diamond skip, 3 eradicate, 4 own
    /// watering. The same strings serve as PlayerPrefs keys and as the tag in param1 of
    /// REFRESH_WIDGET_INFORMATION.
    /// </summary>
    private string[] PlayerPrefsRenew = new string[] { "reapRenewModel", "helpRenewModel", "skipRenewModel", "cleanRenewModel", "waterRenewModel" };
    public List<RenewableResourcesStruct> tutorialRenewStruct = new List<RenewableResourcesStruct>();
    #endregion

    public APRenewableResourcesModel()
    {
    }
    /// <summary>
    /// Registers for three server notifications on NetMgr and two local events on this node;
    /// OnDestroy removes the same registrations.
    /// </summary>
    void Start()
    {
        PlayerDate.Instance.AttachEventNode(this);

        NetMgr.Instance.AttachEventListener((int)GameConst.SERVER_RESPONSE.SERVER_RESPONSE_REAP_RES_NOTIFY, this);
        NetMgr.Instance.AttachEventListener((int)GameConst.SERVER_RESPONSE.SERVER_RESPONSE_HELP_STATUS_NOTIFY, this);
        NetMgr.Instance.AttachEventListener((int)GameConst.SERVER_RESPONSE.SERVER_RESPONSE_HELP_COUNT_NOTIFY, this);
        AttachEventListener(new ushort[] 
        {
            (ushort)Global.REGISTER_EVENT.ADVENTURE_BUILDING_CREATE_INSTANCE_BACK,  
            (ushort)Global.REGISTER_EVENT.REFRESH_WIDGET_INFORMATION
        }, this);
    }

    void OnDestroy()
    {
        DetachEventListener(new ushort[] 
        {
            (ushort)Global.REGISTER_EVENT.ADVENTURE_BUILDING_CREATE_INSTANCE_BACK,
            (ushort)Global.REGISTER_EVENT.REFRESH_WIDGET_INFORMATION
        }, this);

        NetMgr.Instance.DetachEventListener((int)GameConst.SERVER_RESPONSE.SERVER_RESPONSE_REAP_RES_NOTIFY, this);
        NetMgr.Instance.DetachEventListener((int)GameConst.SERVER_RESPONSE.SERVER_RESPONSE_HELP_STATUS_NOTIFY, this);
        NetMgr.Instance.DetachEventListener((int)GameConst.SERVER_RESPONSE.SERVER_RESPONSE_HELP_COUNT_NOTIFY, this);
        
        // Checks that PlayerDate.Instance is still available before detaching, because it may
        // already be gone during teardown.
        if (PlayerDate.Instance)
            PlayerDate.Instance.DetachEventNode(this);
    }

    /// <summary>
    /// Dispatches on id only; the meaning of param1 and param2 depends on the case. The method
    /// returns false for every id.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case ((int)GameConst.SERVER_RESPONSE.SERVER_RESPONSE_HELP_COUNT_NOTIFY):
                // The help-count notification reuses the help-status response type and passes it
                // on whole.
                RALREREL.Server_response_help_status serverret0 = (RALREREL.Server_response_help_status)param1;
                AdvancedOrderModel.ChangeBoxStateByFriendHelp(serverret0);
                break;
            case ((int)GameConst.SERVER_RESPONSE.SERVER_RESPONSE_HELP_STATUS_NOTIFY):
                RALREREL.Server_response_help_status serverret = (RALREREL.Server_response_help_status)param1;
                BuildingManager.Instance.SendEvent((int)Global.BUILDING_TIME_CALLBACK.BUILDING_HELP_REFRESH, (int)serverret.grid);
                break;
            case ((int)GameConst.SERVER_RESPONSE.SERVER_RESPONSE_REAP_RES_NOTIFY):
                // Here param1 is the server response code of the finished action. A matching
                // success clears that action's tutorial PlayerPrefs key.
                if (((int)param1) == (int)GameConst.SERVER_RESPONSE.SERVER_RESPONSE_HARVEST_REPRODUCIBLE)//收获
                {
                    PlayerPrefs.SetString(PlayerPrefsRenew[0], string.Empty);
                }
                else if (((int)param1) == (int)GameConst.SERVER_RESPONSE.SERVER_RESPONSE_USE_DIAMOND)//跳过倒计时
                {
                    RALREREL.Server_common_response2 serverres = (RALREREL.Server_common_response2)param2;
                    // The skip key is cleared only when the response lists at least one grid and
                    // the first listed grid is a renewable plot tracked here.
                    if (serverres.list.Count > 0 && mBiologicalDic.ContainsKey((int)serverres.list[0].grid))
                    {
                        PlayerPrefs.SetString(PlayerPrefsRenew[2], string.Empty);
                    }
                }
                else if (((int)param1) == (int)GameConst.SERVER_RESPONSE.SERVER_RESPONSE_HARVEST_ERADICATE)//铲除
                {
                    PlayerPrefs.SetString(PlayerPrefsRenew[3], string.Empty);
                }
                else if (((int)param1) == (int)GameConst.SERVER_RESPONSE.SERVER_RESPONSE_HELP_WATERING)//帮助浇水
                {
                    PlayerPrefs.SetString(PlayerPrefsRenew[1], string.Empty);
                }
                break;
            case ((int)Global.REGISTER_EVENT.REFRESH_WIDGET_INFORMATION):
                // param1 is one of the PlayerPrefsRenew keys and param2 a List<int[]> whose row
                // layout depends on the action. For harvest, each row is [grid, count].
                if (PlayerPrefsRenew[0] == (string)param1)//收获
                {
                    RALREREL.Client_request_harvest_reproducible clientreq = new RALREREL.Client_request_harvest_reproducible();
                    List<int[]> datalist = (List<int[]>)param2;
                    for (int i = 0; i < datalist.Count; i++)
                    {
                        RALREREL.Client_request_harvest_reproducible_info info = new RALREREL.Client_request_harvest_reproducible_info();
                        info.grid = Convert.ToUInt32(datalist[i][0]);
                        info.count = Convert.ToUInt32(datalist[i][1]);
                        clientreq.list.Add(info);
                    }
                    // An empty row list produces no request.
                    if (clientreq.list.Count >= 1)
                    {
                        NetMgr.Instance.Send((ushort)GameConst.CLIENT_REQUEST.CLIENT_REQUEST_HARVEST_REPRODUCIBLE, clientreq);
                    }
                }
                else if (PlayerPrefsRenew[1] == (string)param1)//帮助浇水
                {
                    // Only the first row's grid is sent, so the list needs at least one row or
                    // indexing throws.
                    List<int[]> datalist = (List<int[]>)param2;
                    RALREREL.Client_request_help_watering clienthelp = new RALREREL.Client_request_help_watering();
                    clienthelp.grid = Convert.ToUInt32(datalist[0][0]);
                    NetMgr.Instance.Send((ushort)GameConst.CLIENT_REQUEST.CLIENT_REQUEST_HELP_WATERING, clienthelp);
                }
                else if (PlayerPrefsRenew[2] == (string)param1)//跳过倒计时
                {
                    RALREREL.Client_request_use_diamond clientuse = new RALREREL.Client_request_use_diamond();
                    List<int[]> datalist = (List<int[]>)param2;
                    // Each row is [request type, grid, only_id].
                    for (int i = 0; i < datalist.Count; i++)
                    {
                        RALREREL.Client_request_use_diamond_info info = new RALREREL.Client_request_use_diamond_info();
                        info.type = (RALREREL.CLIENT_REQUEST_TYPE)datalist[i][0];
                        info.grid = Convert.ToUInt32(datalist[i][1]);
                        info.only_id = Convert.ToUInt32(datalist[i][2]);
                        clientuse.list.Add(info);
                    }
                    if (clientuse.list.Count >= 1)
                    {
                        NetMgr.Instance.Send((ushort)GameConst.CLIENT_REQUEST.CLIENT_REQUEST_USE_DIAMOND, clientuse);
                    }
                }
                else if (PlayerPrefsRenew[3] == (string)param1)//铲除
                {
                    RALREREL.Client_request_harvest_eradicate clientreq = new RALREREL.Client_request_harvest_eradicate();
                    List<int[]> datalist = (List<int[]>)param2;
                    clientreq.use_diamond = false;
                    // Each row is [grid, flag]. A flag of 1 on any row marks the whole batch as
                    // paid with diamonds. Example: rows [7,0] and [9,1] send grids 7 and 9 with
                    // use_diamond true.
                    for (int i = 0; i < datalist.Count; i++)
                    {
                        clientreq.grid_list.Add(Convert.ToUInt32(datalist[i][0]));
                        if (datalist[i][1] == 1)
                            clientreq.use_diamond = true;
                    }
                    if (clientreq.grid_list.Count >= 1)
                    {
                        NetMgr.Instance.Send((ushort)GameConst.CLIENT_REQUEST.CLIENT_REQUEST_HARVEST_ERADICATE, clientreq);
                    }
                }
                else if (PlayerPrefsRenew[4] == (string)param1)//浇水
                {
                }
                break;
            case ((int)Global.REGISTER_EVENT.ADVENTURE_BUILDING_CREATE_INSTANCE_BACK):
                // param1 is the building's old grid and param2 its new grid. Entries exist only
                // for tracked grids, so other buildings are ignored.
                if (mBiologicalDic.ContainsKey((int)param1))
                {
                    List<RenewableResourcesStruct> list = mBiologicalDic[(int)param1];

                    for (int j = 0; j < list.Count; j++)
                    {
                        RenewableResourcesStruct newRenewableResourcesStruct = new RenewableResourcesStruct();
                        // Passes the new grid to any running timer so its callback targets the
                        // moved building.
                        if (list[j].td != null)
                        {
                            list[j].td.UpdateObject((int)param2);
                        }

                        // The entry is copied, given the new grid, and written back by index into
                        // the same list object that `list` refers to.
                        newRenewableResourcesStruct = list[j];
                        newRenewableResourcesStruct.mGird = (int)param2;
                        mBiologicalDic[(int)param1][j] = newRenewableResourcesStruct;
                    }

                    // Every entry in the list is re-added under the new grid after the old key is
                    // removed.
                    mBiologicalDic.Remove((int)param1);
                    for (int j = 0; j < list.Count; j++)
                    {
                        // AddBiologicalBase appends, so if the new grid already had entries, the
                        // moved ones are added after them.
                        AddBiologicalBase((int)param2, list[j]);
                    }
                }
                break;
        }
        return false;
    }

    public int EventProority { get { return 0; } }

    #region IMode implementation
    /// <summary>
    /// Must receive a List&lt;Game_data_reproducible&gt;. Calling it again fully replaces the
    /// previous data.
    /// </summary>
    public void OnInitData(object obj)
    {
        // Subscribers are told a (re)connect is in progress before any data is rebuilt.
        if (Event_Reconnect != null)
        {
            Event_Reconnect(true);
        }

        if (mBiologicalDic.Keys.Count > 0)
        {
            // Running timers are detached before the dictionary is cleared; otherwise countdowns
            // for discarded entries would still fire ResourcesCallBack.
            foreach (var item in mBiologicalDic.Values)
            {
                for (int i = 0; i < item.Count; i++)
                {
                    if (item[i].td != null)
                    {
                        TimeDelay.DetachTimeDelay(item[i].td);
                    }
                }
            }
        }

        mBiologicalDic.Clear();

        List<RALREREL.Game_data_reproducible> list = (List<RALREREL.Game_data_reproducible>)obj;
        for (int i = 0; i < list.Count; i++)
        {
            RenewableResourcesStruct rrs = new RenewableResourcesStruct();
            rrs.mGird = (int)list[i].grid;
            rrs.onlyId = 0;
            rrs.mTime = (int)list[i].time;
            rrs.isWater = list[i].help;
            rrs.curCount = (int)list[i].cur_count;
            rrs.curReap = (int)list[i].res_harvest_count;
            // Looks up the building at this grid and uses its biologicalId to fetch the resource
            // table row. A grid with no building data would fail here.
            rrs.data = TableMgr.Instance.GetRenewableResourceInfoDataByGrid(PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(rrs.mGird).mData.biologicalId);
            switch ((int)list[i].status)//1生长 2成熟 3障碍 4等待浇水
            {
                case 1:
                    rrs.state = RenewState.Growth;
                    // While the harvest count is below data.getNumber, the plot is shown flowering
                    // with a single countdown to mTime. Otherwise the visual phase comes from the
                    // remaining time.
                    if (rrs.curReap < rrs.data.getNumber)
                    {
                        BuildingManager.Instance.SendEvent((int)Global.BUILDING_TIME_CALLBACK.BUILDING_OBSTACLE_REMOVE_, rrs.mGird, ObstacleState.Flowering);
                        rrs.td = TimeDelay.Delay(rrs.mTime - GameData.mServerTimestamp, BuildingManager.Instance.ResourcesCallBack, rrs.mGird);
                    }
                    else
                    {
                        // Remaining seconds until mTime, relative to the server clock.
                        int time = rrs.mTime - GameData.mServerTimestamp;
                        // Thirds of data.time pick the phase. Example: data.time 300, remaining 80
                        // gives Flowering; remaining 150 gives Growth; remaining 250 gives
                        // Seeding.
                        if (time < rrs.data.time * 0.333f)
                        {
                            BuildingManager.Instance.SendEvent((int)Global.BUILDING_TIME_CALLBACK.BUILDING_OBSTACLE_REMOVE_, rrs.mGird, ObstacleState.Flowering);
                        }
                        else if (time < rrs.data.time * 0.666f)
                        {
                            BuildingManager.Instance.SendEvent((int)Global.BUILDING_TIME_CALLBACK.BUILDING_OBSTACLE_REMOVE_, rrs.mGird, ObstacleState.Growth);
                        }
                        else
                        {
                            BuildingManager.Instance.SendEvent((int)Global.BUILDING_TIME_CALLBACK.BUILDING_OBSTACLE_REMOVE_, rrs.mGird, ObstacleState.Seeding);
                        }
                        // This overload also passes DelayPhaseCallBack and the full duration, so
                        // the timer can advance the visual phase as it runs.
                        rrs.td = TimeDelay.Delay(rrs.mTime - GameData.mServerTimestamp, BuildingManager.Instance.ResourcesCallBack, rrs.mGird, false, BuildingManager.Instance.DelayPhaseCallBack, 4, rrs.data.time);
                    }
                    break;
                case 2:
                    rrs.state = RenewState.Maturity;
                    BuildingManager.Instance.SendEvent((int)Global.BUILDING_TIME_CALLBACK.BUILDING_OBSTACLE_REMOVE_, rrs.mGird, ObstacleState.Maturity);
                    break;
                case 4:
                    rrs.state = RenewState.WaitWater;
                    BuildingManager.Instance.SendEvent((int)Global.BUILDING_TIME_CALLBACK.BUILDING_OBSTACLE_REMOVE_, rrs.mGird, ObstacleState.WaitWater);
                    break;
                // Status 3 and status 5 both map to Obstacle. Any other status leaves state at its
                // default and sends no event, but the entry is still added.
                case 3:
                case 5:
                    rrs.state = RenewState.Obstacle;
                    BuildingManager.Instance.SendEvent((int)Global.BUILDING_TIME_CALLBACK.BUILDING_OBSTACLE_REMOVE_, rrs.mGird, ObstacleState.Obstacle);
                    break;
            }
            AddBiologicalBase(rrs.mGird, rrs);
        }
        // After half a second, writes the five tutorial PlayerPrefs entries with their configured
        // values through PlayerDate's event.
        Timer.AddDelayFunc(0.5f, () =>
        {
            PlayerDate.Instance.SendEvent((int)Global.GAME_OTHER_ENUM.PLAYERPREFS_WRITE_STRING, PlayerPrefsRenew[0], 5);//收获最大时长
            PlayerDate.Instance.SendEvent((int)Global.GAME_OTHER_ENUM.PLAYERPREFS_WRITE_STRING, PlayerPrefsRenew[1], 5);//帮助浇水最大时长
            PlayerDate.Instance.SendEvent((int)Global.GAME_OTHER_ENUM.PLAYERPREFS_WRITE_STRING, PlayerPrefsRenew[2], 0);//跳过倒计时
            PlayerDate.Instance.SendEvent((int)Global.GAME_OTHER_ENUM.PLAYERPREFS_WRITE_STRING, PlayerPrefsRenew[3], 5);//铲除最大时长
            PlayerDate.Instance.SendEvent((int)Global.GAME_OTHER_ENUM.PLAYERPREFS_WRITE_STRING, PlayerPrefsRenew[4], 5);//自己浇水最大时长
        }, true);
    }

    public void OnLogin()
    {
    }

    public void OnClear()
    {
    }

    public void OnSave()
    {
    }

    public bool IsLoginDatatOk
    {
        get { return false; }
    }
    #endregion

    #region ----------数据操作方法------
    /// <summary>
    /// 添加产出建筑
    /// </summary>
    /// <param name="id"></param>
    /// <param name="biolog"></param>
    public void AddBiologicalBase(int id, RenewableResourcesStruct biolog)
    {
        // Creates the grid's list on first use and replaces a stored null list, so callers can
        // append without checking.
        if (mBiologicalDic.ContainsKey(id))
        {
            if (mBiologicalDic[id] == null)
            {
                mBiologicalDic[id] = new List<RenewableResourcesStruct>();
            }
            mBiologicalDic[id].Add(biolog);
        }
        else
        {
            mBiologicalDic.Add(id, new List<RenewableResourcesStruct>());
            mBiologicalDic[id].Add(biolog);
        }
    }

    public bool IsHaveBiologicalDic(int _grid)
    {
        return mBiologicalDic.ContainsKey(_grid);
    }

    /// <summary>
    /// Removes every entry for the grid, not just the one passed in; logs an error when the grid is
    /// unknown.
    /// </summary>
    public void RemoveBiologicalBase(int id, RenewableResourcesStruct biological)
    {
        if (mBiologicalDic.ContainsKey(id))
        {
            mBiologicalDic.Remove(id);
        }
        else
        {
            Log.Error("字典中不包含你给出的key");
        }
    }

    /// <summary>
    /// Finds the growing plot nearest to Grid, judged by the state of each grid's first entry only.
    /// Only plots closer than 100 world units count, and the grid itself is skipped. Returns 0 when
    /// nothing qualifies. Example: growing plots 3 units and 8 units away give the 3-unit one.
    /// </summary>
    public int ReturnNearRenewGridID(int Grid)
    {
        float vec0 = 100f;
        int keyResults = Grid;
        int FristKey = 0;
        foreach (var item in mBiologicalDic)
        {
            if (Grid != item.Key)
            {
                if (item.Value[0].state == RenewState.Growth)
                {
                    float vec1 = Vector3.Distance(MapBase.GetGridPosById(keyResults), MapBase.GetGridPosById(item.Key));
                    if (vec1 - vec0 < 0)
                    {
                        FristKey = item.Key;
                        vec0 = vec1;
                    }
                }
            }
        }
        return FristKey;
    }

    /// <summary>
    /// 根据id获取数据(为各个方法服务)
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public List<RenewableResourcesStruct> GetBioData(int id)
    {
        // Returns null for an unknown grid. The list is returned by reference, so callers that
        // change it change the stored data.
        if (!mBiologicalDic.ContainsKey(id))
        {
            return null;
        }
        return mBiologicalDic[id];
    }

    /// <summary>
    /// 更改信息(Order) 
    /// </summary>
    /// <param name="key">34 35 56 59</param>
    /// <param name="onlyId">with 0 1 2</param>
    /// <returns></returns>
    public bool ChangeFarmingAnimalData(int key, int onlyId, RenewState state, ref int eatTime,
        DelayCallback callBack1, DelayCallbackPhase callBack2, bool loop = false, bool unTimeScale = false, object obj = null)
    {
        if (!mBiologicalDic.ContainsKey(key))
        {
            Log.Error("数据错误：动物信息里不包含这个ID的信息");
            return false;
        }
        // The full growth duration from the table is written to eatTime for the caller, then also
        // used for the new countdown.
        eatTime = mBiologicalDic[key][onlyId].data.time;
        RenewableResourcesStruct temp = mBiologicalDic[key][onlyId];
        temp.td = TimeDelay.Delay(eatTime, callBack1, temp.mGird);
        // Stock is refilled to the production table's output, and mTime becomes an absolute server
        // timestamp.
        temp.curCount = TableMgr.Instance.GetProductinInfoById(temp.data.productId).outPut;
        temp.state = state;
        temp.mTime = eatTime + GameData.mServerTimestamp;
        mBiologicalDic[key][onlyId] = temp;
        return true;
    }

    /// <summary>
    /// 这个方法用于状态改变：变成Maturity方法要慎重使用
    /// 更改信息(RenewableResources) 
    /// </summary>
    /// <param name="key">34 35 56 59</param>
    /// <param name="onlyId">with 0 1 2</param>
    /// <returns></returns>
    public bool? ChangeFarmingAnimalData(int key, int onlyId, int _time, int reduceCount, bool iswater)
    {
        // The result has three values: true means time and water were updated; false means the
        // grid is unknown or stock remains after the reduction; null means the last harvest was
        // used up and the plot became an obstacle.
        if (!mBiologicalDic.ContainsKey(key))
        {
            Log.Error("数据错误：动物信息里不包含这个ID的信息");
            return false;
        }

        RenewableResourcesStruct temp = mBiologicalDic[key][onlyId];

        #region ----------计算是否可收取------
        // Example: curCount 3, reduceCount 3 leaves 0, so curReap drops from 2 to 1 and the plot
        // returns to Growth. The time and water values are then stored and the result is true.
        if (reduceCount > 0)
        {
            temp.curCount = temp.curCount - reduceCount;
            if (temp.curCount > 0)
            {
                mBiologicalDic[key][onlyId] = temp;
                return false;
            }
            temp.curReap = temp.curReap - 1;
            if (temp.curReap > 0)
            {
                temp.state = RenewState.Growth;
            }
            else
            {
                temp.state = RenewState.Obstacle;
                mBiologicalDic[key][onlyId] = temp;
                return null;
            }
        }
        #endregion

        // With reduceCount 0 or less, only the time and water flag change.
        temp.mTime = _time;
        temp.isWater = iswater;
        mBiologicalDic[key][onlyId] = temp;
        return true;
    }



    /// <summary>
    /// 更改信息(RenewableResources) 
    /// </summary>
    /// <param name="key">34 35 56 59</param>
    /// <param name="onlyId">with 0 1 2</param>
    /// <returns></returns>
    public bool ChangeFarmingAnimalData(int key, int onlyId, RenewState _state, bool iswater)
    {
        // onlyId must be a valid index into the grid's list. A missing key is logged; an
        // out-of-range index throws.
        if (!mBiologicalDic.ContainsKey(key))
        {
            Log.Error("数据错误：动物信息里不包含这个ID的信息");
            return false;
        }
        RenewableResourcesStruct temp = mBiologicalDic[key][onlyId];
        temp.state = _state;
        temp.isWater = iswater;
        mBiologicalDic[key][onlyId] = temp;
        return true;
    }

    public bool ChangeFarmingAnimalMatureData(int key, int onlyId, RenewState _state, bool iswater)
    {
        if (!mBiologicalDic.ContainsKey(key))
        {
            Log.Error("数据错误：动物信息里不包含这个ID的信息");
            return false;
        }

        RenewableResourcesStruct temp = mBiologicalDic[key][onlyId];

        temp.state = _state;

        temp.isWater = iswater;
        // Unlike the overload above, this also refills stock from the production table, for the
        // transition to a mature state.
        temp.curCount = TableMgr.Instance.GetProductinInfoById(temp.data.productId).outPut;
        mBiologicalDic[key][onlyId] = temp;
        return true;
    }
    #endregion
    public void recordRenewInfo(int prefabIndex, bool b, int mGridId, int cout)
    {
        // Only prefabIndex 3 has an effect, and then it removes the grid's entries. The grid must
        // be tracked, since its first entry is read before removal.
        if (prefabIndex == 3)
        {
            RemoveBiologicalBase(mGridId, mBiologicalDic[mGridId][0]);
        }
    }
}
