/*
 * Caches friend island snapshots from the server, keyed by friend user id, and switches the scene
 * between the player's island and a cached friend's. The expected order is CacheFriendData, then
 * EnterFriendIsLand, then LoadFriendBuilding, whose completion callback applies the friend's
 * terrain, order data, help markers and building statuses. QuitFriendIsLand undoes these steps and
 * drops the current entry. Help markers are pooled objects held per grid in the current entry, and
 * curHelpGrid remembers where the camera was last sent.
 */
using System.Collections.Generic;
using RALREREL;
using UnityEngine;

/// <summary>
/// 好友系统model
/// </summary>
public class CachedFriendData
{
    /// <summary>
    /// Starts at the same value as INITIAL_HELP_COUNT, so a new entry would show no help markers;
    /// EnterFriendIsLand overwrites it with the friend system's value.
    /// </summary>
    public int helpCount = 10;
    public int expireTime = 0;

    public Dictionary<int, PoolTip_Scale_Base> needHelpBuildingDict = new Dictionary<int, PoolTip_Scale_Base>();
    public Friend_data data = null;
    public protos.game_protobuf.User_info userInfo;
    public Dictionary<int, InitializeTerrainData> friendTerrainDict = new Dictionary<int, InitializeTerrainData>();
    public List<ExistBuildingInfo> allExistBuildingInfoList;
}


public class APFriendIsLandModel : MonoBehaviour, IMode
{
    public static APFriendIsLandModel Instance { get; private set; }

    public static System.Action<int> Event_HelpCountMinus;
    public static System.Action Event_ShowFindButton;

    public static System.Action Event_InFriendIsLand;
    public static System.Action Event_QuitFriendIsLand;
    /// <summary>
    /// helpCount values below this let GetNeedHelpData build markers. At or above it, the clear
    /// methods send any remaining markers back to the pool.
    /// </summary>
    private const int INITIAL_HELP_COUNT = 10;
    public CachedFriendData CurCachedFriendData
    {
        get
        {
            return curCachedFriendData;
        }
    }


    public int needInFriendId = 0;
    public int CurrentActiveFriendId { get { return currentActiveFriendId; } }
    /// <summary>
    /// These properties dereference curCachedFriendData, which is null before the first
    /// EnterFriendIsLand and after QuitFriendIsLand, so they throw NullReferenceException outside a
    /// friend visit.
    /// </summary>
    public List<ExistBuildingInfo> CurrentAllExistBuildingInfo { get { return curCachedFriendData.allExistBuildingInfoList; } }
    public List<Intermediate_Ticket_Boat> CurrentIntermediateData { get { return curCachedFriendData.data.ticket_info.boat_list; } }
    public List<PRITANIA.Highorder_info> CurrentHighOrderData { get { return curCachedFriendData.data.ticket_info.high_ticket_list; } }

    public List<Game_data_reproducible> CurrentReproducibleData { get { return curCachedFriendData.data.game_data.reproducible; } }
    public QUABEVEX.TownHall_achievement_info CurrentAchievementData { get { return curCachedFriendData.data.game_data.achivement; } }
    public protos.game_protobuf.User_info CurrentFriendUser_Info { get { return curCachedFriendData.userInfo; } }
    private CachedFriendData curCachedFriendData = null;
    private int currentActiveFriendId;
    private int curHelpGrid = 0;
    public Dictionary<int, InitializeTerrainData> initializeTerrainDict = new Dictionary<int, InitializeTerrainData>();
    private Dictionary<int, CachedFriendData> cachedFriendDataDict = new Dictionary<int, CachedFriendData>();

    public bool IsLoginDatatOk
    {
        get
        {
            return true;
        }
    }

    public int EventProority
    {
        get
        {

            return 1;
        }
    }

    public void Awake()
    {
        // Set in Awake, which runs when PlayerDate adds this component to an active GameObject, so
        // Instance is ready once PlayerDate's Awake returns.
        Instance = this;
    }
#region Implementation
    public void OnClear()
    {

    }
    /// <summary>
    /// Called when [initial data].
    /// </summary>
    /// <param name="obj">Object.</param>
    public void OnInitData(object obj)
    {

    }


    public void OnLogin()
    {

    }


    public void OnSave()
    {

    }
#endregion
    /// <summary>
    /// Returns true only when the data is cached and also belongs to needInFriendId, so the caller
    /// can enter that island now. A reply for another id is still cached but returns false. For
    /// example, with needInFriendId 7, a reply for user 9 stores entry 9 and returns false.
    /// </summary>
    public bool CacheFriendData(Friend_data fd)
    {
        // Without game data nothing is cached and the method returns false.
        if (fd.game_data == null)
        {
            Log.Error("错误打印:---->  服务器并没有这个id的数据,请换个海岛id");
            return false;
        }
        CachedFriendData cachedData = new CachedFriendData();
        cachedData.data = fd;
        cachedData.expireTime = GameData.mServerTimestamp + 300;
        cachedData.userInfo = fd.user_info;
        cachedData.allExistBuildingInfoList = GenerateExistBuildingInfos(fd.game_data);

        // New InitializeTerrainData objects are created so that the overwrite below changes only
        // this friend's copy and leaves initializeTerrainDict untouched.
        foreach (var terrain in initializeTerrainDict.Values)
        {
            cachedData.friendTerrainDict.Add(terrain.grid, new InitializeTerrainData(terrain.grid, terrain.type, terrain.status));
        }
        foreach (var terrain in fd.game_data.terrain)
        {
            // Every friend terrain grid must already be a key in initializeTerrainDict; an unknown
            // grid makes the indexer throw KeyNotFoundException.
            cachedData.friendTerrainDict[(int)terrain.grid].type = (int)terrain.terrain_type;
        }

        // A repeat reply for the same user replaces the earlier entry, including its help marker
        // dictionary.
        if (!cachedFriendDataDict.ContainsKey((int)fd.user_id))
        {
            cachedFriendDataDict.Add((int)fd.user_id, cachedData);        //服务器返回的数据存到缓存中
        }
        else
        {
            cachedFriendDataDict[(int)fd.user_id] = null;
            cachedFriendDataDict[(int)fd.user_id] = cachedData;
        }
        if (needInFriendId != fd.user_id)
        {
            Log.Error("错误打印:---->这个并不是玩家最后一个想进入的海岛,所以只进行缓存!!");
            return false;
        }
        return true;
    }

    /// <summary>
    /// 进入好友海岛
    /// </summary>
    /// <param name="friendId"></param>
    public void EnterFriendIsLand(int friendId)
    {
        // Listeners run before the switch, while the previous entry is still current.
        if (Event_InFriendIsLand != null)
        {
            Event_InFriendIsLand();
        }
        // Sends the previous entry's markers back to the pool before curCachedFriendData is
        // replaced; if called after the switch, it would act on the new entry instead.
        ClearNeedHelpDict();
        currentActiveFriendId = friendId;
        // Throws KeyNotFoundException unless CacheFriendData stored this id first;
        // IsFriendDataCached checks for that.
        curCachedFriendData = cachedFriendDataDict[friendId];
        curCachedFriendData.helpCount = PlayerDate.Instance.FriendSystemInstance.ReturnTodayIsHaveHelpCountByUserId(CurrentActiveFriendId);
        // Removes duplicate grids from the cached building list in place, so the cached entry
        // itself changes.
        TempCheckGridError();
    }

    /// <summary>
    /// 加在好友海岛上的建筑
    /// </summary>
    public void LoadFriendBuilding()
    {
        // Runs as a coroutine on this component, so it stops if this object is deactivated or
        // destroyed. BuildingCreatFinish is passed as the completion callback.
        StartCoroutine(TerrMap.Instance.CreateAllBuildings(CurrentAllExistBuildingInfo, false, BuildingCreatFinish));
    }

    private void BuildingCreatFinish()
    {
        //切换地表类型
        
        foreach (var data in curCachedFriendData.friendTerrainDict.Values)
        {
            // Every grid in the friend's terrain copy must have an entry in GameData.gridItemInfo,
            // or the indexer throws.
            GameData.gridItemInfo[data.grid].SetTerrainType(data.type);
            GameData.gridItemInfo[data.grid].SetTerrSprite();
        }
        // Order data is loaded before GetNeedHelpData because the plane station check there reads
        // AdvancedOrderModel after ResolveFriendData has run.
        AdvancedOrderModel.ResolveFriendData(CurrentHighOrderData);
        IntermediateOrderModel.InitData(CurrentIntermediateData);

        // Help markers are built only while helpCount is below 10; at 10 or more this step is
        // skipped.
        if (curCachedFriendData.helpCount < INITIAL_HELP_COUNT)
        {
            GetNeedHelpData(curCachedFriendData.data.ticket_info);
        }

        RefreshBuildingStatus();

        GameSystem.ScreenFadeIn(null);

        List<Game_data_special_building_info> specialList = curCachedFriendData.data.game_data.special;
        // Setting 0 rather than -1 makes FindNeedHelpGridAndMove move to the first help grid
        // instead of the second.
        curHelpGrid = 0;
        if (!FindNeedHelpGridAndMove())
        {
            // With no help grid, the camera zooms onto each special building with id 60001; the
            // loop does not stop at the first match.
            for (int i = 0; i < specialList.Count; i++)
            {
                if (specialList[i].id == 60001)
                {
                    MapMgr.Instance.PlayVisitIslandCameraScaleIn(MapBase.GetGridPosById((int)specialList[i].grid));
                }
            }
        }
        if (Event_ShowFindButton != null)
        {
            Event_ShowFindButton();
        }
    }
    /// <summary>
    /// 离开好友海岛
    /// </summary>
    public void QuitFriendIsLand()
    {
        //切换地表类型
        foreach (var data in GameData.gridItemInfo.Values)
        {
            // Restores terrain from TableMgr.initializeTerrain, so it must run before that table
            // is replaced; PlayerDate's 5006 handler calls this before SetInitializeTerrainData.
            InitializeTerrainData terrainData = TableMgr.Instance.initializeTerrain[data.GetGrid()];
            // Only grids whose type differs from the table are reset, so unchanged grids keep
            // their sprite.
            if (data.GetTerrainType() != TableMgr.Instance.GetInitializeTerrainTypeByGrid(data.GetGrid()))
            {
                data.SetTerrainType(terrainData.type);
                data.SetTerrSprite();
            }
        }

        MapBase.mGameBuilding.position = Vector3.zero;
        UIMgr.Instance.HideUI("PanelFriendMainUI", null);
        TerrMap.Instance.RecycleAllFriendBuildings();
        AdvancedOrderModel.RecoverSelfAdvancedData();
        IntermediateOrderModel.IntermediateDataToMatchSelf();

        ClearNeedHelpDict();
        // ClearNeedHelpDict only sends markers back to the pool, so this line empties the
        // dictionary and the cached entry holds no stale markers on a later visit. It also needs
        // an active visit, because curCachedFriendData is dereferenced.
        curCachedFriendData.needHelpBuildingDict.Clear();
        // -1 means no friend is wanted, so CacheFriendData returns false for any reply until
        // needInFriendId is set again.
        needInFriendId = -1;
        curCachedFriendData = null;
        currentActiveFriendId = -1;
        if (Event_QuitFriendIsLand != null)
        {
            Event_QuitFriendIsLand();
        }
    }

    /// <summary>
    /// 删除需要帮助的节点
    /// </summary>
    public void ClearNeedHelpDict()
    {
        // Does nothing outside a visit. Entries stay in the dictionary, so callers that need it
        // empty must clear it themselves.
        if (curCachedFriendData != null)
        {
            var enumerator = curCachedFriendData.needHelpBuildingDict.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // The cast follows the building's uiType. GetNeedHelpData creates
                // Friend_WateringTip markers for uiType 2 and FriendHelpTip markers for the
                // others, and each cast must match the type that was created.
                if (enumerator.Current.Value.existBuilding.mData.uiType == 2)
                {
                    EntranceSceneCtrl.Instance.simplePool.DesGo((Friend_WateringTip)enumerator.Current.Value);
                }
                else
                {
                    EntranceSceneCtrl.Instance.simplePool.DesGo((FriendHelpTip)enumerator.Current.Value);
                }
            }
        }
    }

    /// <summary>
    /// 好友数据是否已缓存
    /// </summary>
    /// <returns><c>true</c>, if friend data was cached, <c>false</c> otherwise.</returns>
    /// <param name="friendId">Friend identifier.</param>
    public bool IsFriendDataCached(int friendId)
    {
        return cachedFriendDataDict.ContainsKey(friendId);
    }

    public bool IsCanOpenBuilding(int _grid, int _buildingId)
    {
        // Building 60006 always opens. Any other building opens only while its grid has a help
        // marker.
        if (_buildingId == 60006)
        {
            return true;
        }
        if (curCachedFriendData.needHelpBuildingDict.ContainsKey(_grid))
        {
            return true;
        }
        return false;
    }

    public void ClearHelpedFriendData(int _grid)
    {
        // Grids without a marker are ignored, so repeating the call for the same grid has no
        // effect.
        if (curCachedFriendData.needHelpBuildingDict.ContainsKey(_grid))
        {
            TDGAModel.UserDefineEvent(SelfEvent.AchWater);
            curCachedFriendData.needHelpBuildingDict[_grid].ObstacleAnimation();
            curCachedFriendData.needHelpBuildingDict[_grid] = null;
            curCachedFriendData.needHelpBuildingDict.Remove(_grid);
            // Listeners receive the friend id. This method does not change helpCount, so the check
            // below sees whatever value the listeners left.
            if (Event_HelpCountMinus != null)
            {
                Event_HelpCountMinus(currentActiveFriendId);
            }
            // -1 makes the next FindNeedHelpGridAndMove start again from the beginning of the
            // dictionary.
            curHelpGrid = -1;
            // Once the limit is reached, every remaining marker is sent back to the pool and the
            // dictionary is emptied, so nothing more can be helped on this visit.
            if (curCachedFriendData.helpCount >= INITIAL_HELP_COUNT)
            {
                foreach (var temp in curCachedFriendData.needHelpBuildingDict)
                {
                    temp.Value.BackPool();
                }
                curCachedFriendData.needHelpBuildingDict.Clear();
            }
            PanelFriendUICtrl.ResetTime();
        }
    }

    public void ClearOrderHelpData(int _grid, bool isComplete = true)
    {
        // Order markers are created as FriendHelpTip, so this cast expects the grid not to hold a
        // watering marker.
        if (curCachedFriendData.needHelpBuildingDict.ContainsKey(_grid))
        {
            EntranceSceneCtrl.Instance.simplePool.DesGo((FriendHelpTip)curCachedFriendData.needHelpBuildingDict[_grid]);
            curCachedFriendData.needHelpBuildingDict[_grid] = null;
            curCachedFriendData.needHelpBuildingDict.Remove(_grid);
            cachedFriendDataDict[currentActiveFriendId] = curCachedFriendData;
            // With isComplete false, the marker is removed without raising the help event or the
            // analytics event.
            if (Event_HelpCountMinus != null && isComplete)
            {
                Event_HelpCountMinus(currentActiveFriendId);
                TDGAModel.UserDefineEvent(SelfEvent.finishHelpOrder);
            }
            PanelFriendUICtrl.ResetTime();
            curHelpGrid = -1;
        }
        // Runs even when _grid had no marker, so any call can drop every marker once helpCount
        // reaches 10.
        if (curCachedFriendData.helpCount >= INITIAL_HELP_COUNT)
        {
            foreach (var temp in curCachedFriendData.needHelpBuildingDict)
            {
                temp.Value.BackPool();
            }
            curCachedFriendData.needHelpBuildingDict.Clear();
        }
    }

    /// <summary>
    /// 找到下一个适合的可帮助点的格子并转过去
    /// </summary>
    public bool FindNeedHelpGridAndMove()
    {
        bool canFound = false;
        // Values below 10000, such as 0 and -1, start the scan in found mode. Any other value is
        // treated as the grid last shown, and the scan first looks for it among the keys.
        if (curHelpGrid < 10000)
        {
            canFound = true;
        }
        int num = 0;
        int tempKey = 0;
        // Keys are walked in enumeration order. Example with keys 10001, 10005, 10009 and
        // curHelpGrid 10005: the match sets canFound and the camera goes to 10009. On the next
        // call, 10009 is the last key, so the camera wraps to 10001 and curHelpGrid becomes -1. On
        // the call after that, -1 records 10001 without moving and the camera goes to 10005.
        foreach (var i in curCachedFriendData.needHelpBuildingDict.Keys)
        {
            if (tempKey == 0)
            {
                tempKey = i;
            }
            num++;
            if (canFound)
            {
                // -1 skips the first key without moving the camera, so a restart lands on the
                // second key. With a single key, this path ends the loop and returns false.
                if (curHelpGrid == -1)
                {
                    curHelpGrid = i;
                    continue;
                }
                else
                {
                    curHelpGrid = i;
                    MapMgr.Instance.MoveCamera(MapBase.GetGridPosById(i), 0.2f, null, DG.Tweening.Ease.OutQuad);
                    return true;
                }
            }
            if (i == curHelpGrid)
            {
                canFound = true;
                // The remembered grid is the last key, so the camera wraps to the first key,
                // tempKey, and -1 is stored.
                if (num == curCachedFriendData.needHelpBuildingDict.Count)
                {
                    MapMgr.Instance.MoveCamera(MapBase.GetGridPosById(tempKey), 0.2f, null, DG.Tweening.Ease.OutQuad);
                    curHelpGrid = -1;
                    return true;
                }
            }
        }
        // Reached when the dictionary is empty, when a remembered grid of 10000 or more is no
        // longer a key, or in the single-key -1 case.
        return false;
    }
    /// <summary>
    /// 查找好友的缓存数据 判断好友是否需要帮助
    /// </summary>
    /// <returns><c>true</c>, if friend is need help was checked, <c>false</c> otherwise.</returns>
    public bool CheckFriendIsNeedHelp()
    {
        return curCachedFriendData.needHelpBuildingDict.Count > 0 ? true : false;
    }


    /// <summary>
    /// Sets the state of the like.
    /// </summary>
    /// <param name="id">Identifier.</param>
    /// <param name="canLike">If set to <c>true</c> can like.</param>
    public void SetLikeState(int id, bool canLike)
    {
        PlayerDate.Instance.FriendSystemInstance.ChangeLikeState(id, canLike);
    }
    /// <summary>
    /// Gets the state of the like.
    /// </summary>
    /// <returns><c>true</c>, if like state was gotten, <c>false</c> otherwise.</returns>
    /// <param name="currentFriendID">Current friend I.</param>
    public bool GetLikeState(int currentFriendID)
    {
        bool canLike = PlayerDate.Instance.FriendSystemInstance.ReturnLikeState(currentFriendID);
        return canLike;
    }
    /// <summary>
    /// Gets the need help grid data.
    /// </summary>
    /// <param name="_info">Info.</param>
    private void GetNeedHelpData(Ticket_info _info)
    {
        // Markers are collected in three dictionaries and merged afterwards, watering markers
        // first. The merge uses Add, so a grid that appears in two groups throws
        // ArgumentException.
        Dictionary<int, PoolTip_Scale_Base> wateringDict = new Dictionary<int, PoolTip_Scale_Base>();
        Dictionary<int, PoolTip_Scale_Base> advancedDict = new Dictionary<int, PoolTip_Scale_Base>();
        Dictionary<int, PoolTip_Scale_Base> orderDict = new Dictionary<int, PoolTip_Scale_Base>();
        for (int i = 0; i < CurrentAllExistBuildingInfo.Count; i++)
        {
            // A uiType 2 building gets a watering marker when any reproducible entry on its grid
            // is waiting for help. The ContainsKey check keeps one marker per grid even when
            // several entries match.
            if (CurrentAllExistBuildingInfo[i].mData.uiType == 2)
            {
                for (int j = 0; j < CurrentReproducibleData.Count; j++)
                {

                    if (CurrentReproducibleData[j].status == Reproducible_status.REPRODUCIBLE_STATUS_WAIT_HELP && CurrentReproducibleData[j].grid == CurrentAllExistBuildingInfo[i].mGrid)
                    {
                        if (!wateringDict.ContainsKey(CurrentAllExistBuildingInfo[i].mGrid))
                        {
                            wateringDict.Add(CurrentAllExistBuildingInfo[i].mGrid, EntranceSceneCtrl.Instance.simplePool.GetGo<Friend_WateringTip>(null));
                            wateringDict[CurrentAllExistBuildingInfo[i].mGrid].OnInitData(CurrentAllExistBuildingInfo[i]);
                        }
                    }
                }
            }
            else if (CurrentAllExistBuildingInfo[i].mBuildingId == 60005)
            {
                // Building 60005 gets a marker only when AdvancedOrderModel reports the plane
                // station as clickable, which at this point reflects the friend data loaded by
                // ResolveFriendData.
                if (AdvancedOrderModel.IsPlaneStationCanBeClick)
                {
                    advancedDict.Add(CurrentAllExistBuildingInfo[i].mGrid, EntranceSceneCtrl.Instance.simplePool.GetGo<FriendHelpTip>(null));
                    advancedDict[CurrentAllExistBuildingInfo[i].mGrid].OnInitData(CurrentAllExistBuildingInfo[i]);
                }
            }
            else if (CurrentAllExistBuildingInfo[i].mBuildingId == 60004)
            {
                for (int j = 0; j < CurrentIntermediateData.Count; j++)
                {
                    // Each boat's grid comes from FarmingBuildingMode.GetBuildingData, called with
                    // 60004 and the boat's boat_index. A waiting boat whose grid matches this
                    // building's grid is passed on to SetShipHelpData.
                    ExistBuildingInfo tempInfo = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(60004, (int)CurrentIntermediateData[j].boat_index);
                    int tempGrid = tempInfo.mGrid;
                    if (tempGrid == CurrentAllExistBuildingInfo[i].mGrid && CurrentIntermediateData[j].status == INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_WAITTING)
                    {
                        SetShipHelpData(CurrentAllExistBuildingInfo[i], CurrentIntermediateData[j], ref orderDict);

                    }
                }
            }
        }
        // The watering dictionary object becomes the entry's dictionary, replacing the previous
        // dictionary object.
        CurCachedFriendData.needHelpBuildingDict = wateringDict;
        foreach (var temp in advancedDict)
        {
            CurCachedFriendData.needHelpBuildingDict.Add(temp.Key, temp.Value);
        }
        foreach (var temp in orderDict)
        {
            CurCachedFriendData.needHelpBuildingDict.Add(temp.Key, temp.Value);
        }
    }

    private void SortDict()
    {
    }

    /// <summary>
    /// Sets the ship help data.
    /// </summary>
    /// <param name="_building">Building.</param>
    /// <param name="_infos">Infos.</param>
    /// <param name="dict">Dict.</param>
    private void SetShipHelpData(ExistBuildingInfo _building, Intermediate_Ticket_Boat _infos, ref Dictionary<int, PoolTip_Scale_Base> dict)
    {
        // help_index is 1-based and 0 means no request; for example, help_index 2 checks
        // current_ticket[1]. A marker is made only if that slot is unfilled and the grid has no
        // marker yet.
        if (_infos.help_index > 0 && _infos.current_ticket[(int)_infos.help_index - 1].fill_flag == false && !dict.ContainsKey(_building.mGrid))
        {
            dict.Add(_building.mGrid, EntranceSceneCtrl.Instance.simplePool.GetGo<FriendHelpTip>(null));
            dict[_building.mGrid].OnInitData(_building);
        }
    }

    /// <summary>
    /// 刷新建筑状态
    /// </summary>
    private void RefreshBuildingStatus()
    {
        // 种田机
        List<Game_data_plant_info> plants = curCachedFriendData.data.game_data.plant;
        // Every status update is sent as event 47 addressed by grid, and the payload type differs
        // for each building group.
        for (int i = 0; i < plants.Count; i++)
        {
            BuildingManager.Instance.SendEvent(47, (int)plants[i].grid, plants[i]);
        }

        // 可复制工厂
        for (int i = 0; i < CurrentReproducibleData.Count; i++)
        {
            // CurrentReproducibleData and productLines below are the same list, so each
            // reproducible grid receives two sends: the raw status enum here and a mapped int
            // later.
            BuildingManager.Instance.SendEvent(47, (int)CurrentReproducibleData[i].grid, CurrentReproducibleData[i].status);
        }

        // 普通工厂
        List<Game_data_factory_info> facories = curCachedFriendData.data.game_data.factory;
        for (int i = 0; i < facories.Count; i++)
        {
            if ((int)facories[i].status > 3)
            {
                BuildingManager.Instance.SendEvent(47, (int)facories[i].grid, facories[i].status);
            }
        }

        // 牧场
        List<Game_data_reproducible> productLines = curCachedFriendData.data.game_data.reproducible;
        for (int i = 0; i < productLines.Count; i++)
        {
            // GROWING maps to 1 and every other status to its underlying value plus 2, so a status
            // with value 1 is sent as 3.
            int status = productLines[i].status == Reproducible_status.REPRODUCIBLE_STATUS_GROWING ? 1 : (int)productLines[i].status + 2;
            BuildingManager.Instance.SendEvent(47, (int)productLines[i].grid, status);
        }

        // townhall
        int score = 0;
        // The town hall level comes from the sum of every achievement item's CurrentScore and is
        // sent with -2 in place of a grid; the warehouse value below uses -1.
        for (int i = 0; i < CurrentAchievementData.townhall_achievement_items_list.Count; i++)
        {
            AchievementItemData itemData = AchievementItemData.ParseFromProtobuffData(CurrentAchievementData.townhall_achievement_items_list[i]);
            score += itemData.CurrentScore;
        }
        BuildingManager.Instance.SendEvent(47, -2, TableMgr.Instance.GetTownHallLevelByScore(score));
        // 百宝袋
        int animal = TableMgr.Instance.GetWareHouseLevelUpInfoByMaxUp((int)curCachedFriendData.data.game_data.warehouse.capacity).animalName;
        // The warehouse capacity selects a level-up row, and that row's animalName is what gets
        // sent.
        BuildingManager.Instance.SendEvent(47, -1, animal);
    }

    /// <summary>
    /// Keeps the first building on each grid and removes later ones. The i-- keeps the index on the
    /// element that shifted into the removed slot; for example, grids 3, 5, 3 become 3, 5.
    /// </summary>
    private void TempCheckGridError()
    {
        List<int> tempCheckGridList = new List<int>();
        for (int i = 0; i < CurrentAllExistBuildingInfo.Count; i++)
        {
            if (tempCheckGridList.Contains(CurrentAllExistBuildingInfo[i].mGrid))
            {
                CurrentAllExistBuildingInfo.Remove(CurrentAllExistBuildingInfo[i]);
                i--;
            }
            else
            {
                tempCheckGridList.Add(CurrentAllExistBuildingInfo[i].mGrid);
            }
        }
    }
    private List<ExistBuildingInfo> GenerateExistBuildingInfos(Game_data data)
    {
        List<ExistBuildingInfo> infoList = new List<ExistBuildingInfo>();
        infoList = PlayerDate.Instance.FarmingBuildingMode.ReturnExistBuildingInitsList(data, true);
        return infoList;
    }
    private void RemoveCachedFriendData(int friendId)
    {
        this.cachedFriendDataDict.Remove(friendId);
    }
}
