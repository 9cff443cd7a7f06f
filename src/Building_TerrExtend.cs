/*
 * Runs a terrain-expansion plot that covers the 16 grid cells derived from mGridId and takes them
 * from locked, through a timed construction, to ordinary unlocked terrain. A click while locked
 * shows a gold and prosperity cost panel if the extend icon marks the plot as reachable. The UI
 * confirm sends the land request, and its success unlocks the cells, deducts gold and builds a
 * pooled construction panel. The timer or a diamond skip moves the plot to finished, and a later
 * click requests the finish or shows missing items. A successful finish consumes items, turns the
 * cells into normal beach, saves terrain, detaches every listener and destroys the object a second
 * later. isNetRequesting blocks repeat requests until a callback clears it.
 */
using UnityEngine;
using System.Collections.Generic;
using RALREREL;

public class Building_TerrExtend : BuildingBase, IEventListener
{
    /// <summary>
    /// Table row for the current expansion, reloaded from TableMgr counts on click and on finish.
    /// </summary>
    private TerrainExtensionTable mData;
    /// <summary>
    /// First child of mChild; its active flag marks the plot as expandable and gates clicks and the
    /// sprite toggles of events 9 and 10.
    /// </summary>
    private GameObject extend_Icon;

    public Building_TerrExtend(BuildingType type) : base(BuildingType.Building_TerrExtend)
    { }
    public int EventProority { get { return 0; } }

    protected override void RegisterEvent()
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }

        // Events 45, 5, 13, 10 and 9 come from BuildingManager and 79 from the UI manager;
        // HandleEvent has a case for each.
        BuildingManager.Instance.AttachEventListener(new ushort[] { 45,
            5,
            13,
            10,
            9}, this);

        UIEventManger.Instance.AttachEventListener(new ushort[] { 79 }, this);
    }

    public override void ClearBeginBuilt()
    {
        if (beginBuilt != null)
        {
            beginBuilt.Clear();
            // The construction panel came from the simple pool, so it is returned there after
            // Clear.
            EntranceSceneCtrl.Instance.simplePool.DesGo<BeginBuilt_Extend_Panlt>((BeginBuilt_Extend_Panlt)beginBuilt);
            beginBuilt = null;
        }
    }

    protected override void UnRegisterEvent()
    {
        // The sprite and icon are hidden even in friend mode, before the early return.
        mSprite.enabled = false;
        extend_Icon.gameObject.SetActive(false);
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }
        if (BuildingManager.Instance)
            BuildingManager.Instance.DetachEventListener(new ushort[] { 45,
            5,
            13,
            10,
            9}, this);
        if (UIEventManger.Instance)
            UIEventManger.Instance.DetachEventListener(new ushort[] { 79 }, this);

    }
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case 45:
                // Event 45 is filtered by grid here, so LockBuildingEventResponse only sees clicks
                // on this plot.
                if ((int)param1 == mGridId)
                {
                    LockBuildingEventResponse(param1);
                }
                break;

            case 5:
                if (beginBuilt)
                    beginBuilt.BeginBuiltStateDispose(false);
                break;

            case 10:
                // Events 10 and 9 hide and show the sprite, but only while the plot is marked
                // expandable.
                if (extend_Icon.activeSelf)
                    mSprite.enabled = false;
                break;

            case 9:
                if (extend_Icon.activeSelf)
                    mSprite.enabled = true;
                break;

            case 79://线上建住的点击事件消息
                // The type check stops the cast from failing on other payloads.
                if (param1 is Transform && (Transform)param1 == mCacheTransfrom)
                {
                    if (buildingState == (int)InitialBuildingState.FinishedStatus)//完成
                    {
                        // A confirm that arrives while a finish request is still pending is
                        // consumed without sending another request.
                        if (isNetRequesting) return true;
                        isNetRequesting = true;
                        NetMgr.Client_Request_Finish_Extend(mGridId, mData.itmes, RequestFinishExtendCallBack);
                    }
                    else
                    {
                        // In any other state a land request is sent only if none is pending; the
                        // event counts as consumed either way.
                        if (!isNetRequesting)
                        {
                            isNetRequesting = true;
                            NetMgr.Client_Request_Extend(mGridId, CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_LAND, false, RequestLandExtendToServerCallBack);
                        }
                    }
                    return true;
                }
                break;

            case 13://开垦事件
                EXPANSION_ALL_GRID();
                break;
        }
        return false;
    }

    private void RequestLandExtendToServerCallBack(int msgID, object obj, bool isSucceed)
    {
        // Cleared before the success check, so a failed reply also allows a new click.
        isNetRequesting = false;
        if (isSucceed)
        {
            SoundMgr.Instance.PlaySound("buildstart");
            // mTime must be set before the state change, because the panel built there reads it as
            // the finish timestamp.
            mTime = mData.time + GameData.mServerTimestamp;
            LockBuildingAnimatiorChange((object)(int)InitialBuildingState.BeginBuiltStatus);

            // The first pass sets every cell's type and terrain record, and the second refreshes
            // sprites only after all 16 cells are unlocked.
            int[] idList = ComUtil.GetBuildingListIdByGridNumberAndDir(16, 1, mGridId);
            for (int j = 0; j < idList.Length; j++)
            {
                GameData.gridItemInfo[idList[j]].SetTerrainType(BaseGridItemInfo.TerrainType.Terrain_Unlock);

                TableMgr.Instance.InitializeTerrainChange(idList[j], 2, 0);
            }

            for (int j = 0; j < idList.Length; j++)
            {
                GameData.gridItemInfo[idList[j]].SetTerrSprite();
            }

            // Gold is deducted locally by the table cost.
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, -mData.gold, mCacheTransfrom.position);
            PlayerDate.Instance.FarmingBuildingMode.LockBuildingForUnlockChange(mGridId, mData.gold);
            TableMgr.Instance.SetExtend_Plant_Succeed(mGridId, buildingState);
            TownHallModel.AddAchievement(AchievementType.Theblazers, 1);
        }
    }

    private void EXPANSION_ALL_GRID()
    {
        // Stops at the first cell that has a qualifying neighbour; each call sets the icon, so it
        // ends up on exactly when some cell qualifies.
        int[] idList = ComUtil.GetBuildingListIdByGridNumberAndDir(16, 1, mGridId);
        for (int j = 0; j < idList.Length; j++)
        {
            if (Expansion_Operation(idList[j])) return;
        }
    }

    private bool Expansion_Operation(int _grid)
    {
        // Checks the cells next to one grid; one neighbour with terrain attribute 1 is enough to
        // make the plot expandable.
        int[] idList2 = ComUtil.GetCalculateGrid(MapBase.GetGridPosById(_grid), 1, 1, 0);

        bool check = false;
        for (int i = 0; i < idList2.Length; i++)
        {
            if (GameData.gridItemInfo[idList2[i]].GetTerrainAttribute() == 1) { check = true; break; }
        }
        if (check)
        {
            extend_Icon.SetActive(true);
            return true;
        }
        else
        {
            extend_Icon.SetActive(false);
            return false;
        }
    }

    public override void LockBuildingEventResponse(object obj)
    {
        switch ((InitialBuildingState)buildingState)
        {
            case InitialBuildingState.LockStatus://点击
                // While a request is pending, clicks on a locked plot are ignored.
                if (isNetRequesting) return;
                int i = TableMgr.Instance.GetExtend_Plant_Count();
                mData = TableMgr.Instance.GetTerrainExtensionTableDataInfo(i);

                // An unreachable plot shows language text 556 at its position, plays a negative
                // sound and opens no panel.
                if (!extend_Icon.activeSelf)
                {
                    UIEventManger.Instance.SendEvent(77, TableMgr.GetLanguageValue(556), mCacheTransfrom.position);
                    SoundMgr.Instance.PlaySound("UI_negtive");
                    return;
                }

                SoundMgr.Instance.PlayOneShot("UI_tap");
                // The panel list holds groups of four ints: id, current amount, required amount,
                // and shortfall (required minus current), so 300 gold against a 500 cost gives
                // 200.
                List<int> list1 = new List<int>();
                list1.Add(150016);
                list1.Add(GamePlayerModel.UserData.Gold);
                list1.Add(mData.gold);
                list1.Add(mData.gold - GamePlayerModel.UserData.Gold);

                list1.Add(150027);
                list1.Add(GamePlayerModel.UserData.Prosperity);
                list1.Add(mData.prosperity);
                list1.Add(mData.prosperity - GamePlayerModel.UserData.Prosperity);

                UIEventManger.Instance.SendEvent(78, new infoStruct(list1, 1, mCacheTransfrom, 0), mCacheTransfrom);
                break;

            case InitialBuildingState.BeginBuiltStatus:
                if (beginBuilt)
                    beginBuilt.BeginBuiltStateDispose((int)obj == mGridId);
                break;

            case InitialBuildingState.FinishedStatus:
                if ((int)obj == mGridId)
                {
                    // A finished plot reacts only while its construction object exists and no
                    // request is pending.
                    if (beginBuilt != null)
                    {
                        if (isNetRequesting) return;
                        int j = TableMgr.Instance.GetExtend_Plant_Done_Count();
                        mData = TableMgr.Instance.GetTerrainExtensionTableDataInfo(j);
                        // A row with no items needs no confirmation, so the finish is requested
                        // directly.
                        if (mData.itmes.Length == 0)
                        {
                            isNetRequesting = true;
                            NetMgr.Client_Request_Finish_Extend(mGridId, mData.itmes, RequestFinishExtendCallBack);
                        }
                        else
                        {
                            bool ischeck = false;
                            list1 = new List<int>();
                            // itmes holds pairs: item id at an even index, count after it; itmes
                            // {501, 3} with 1 in the warehouse adds 501, 1, 3, 2 and sets ischeck.
                            for (int __ = 0; __ < mData.itmes.Length; __++)
                            {
                                if (__ % 2 == 0 && mData.itmes[__ + 1] > 0)
                                {
                                    list1.Add(mData.itmes[__]);
                                    list1.Add(WarehouseModel.GetItemCount(mData.itmes[__]));
                                    list1.Add(mData.itmes[__ + 1]);
                                    list1.Add(mData.itmes[__ + 1] - WarehouseModel.GetItemCount(mData.itmes[__]));
                                    if (mData.itmes[__ + 1] - WarehouseModel.GetItemCount(mData.itmes[__]) > 0) { ischeck = true; }
                                }
                            }
                            // A shortfall of any item unlocks the terrain tutorial if it is still
                            // locked and unfinished.
                            if (ischeck && TutorialModel.IsTutorialLockAndNotComplete(TutorialSection.ExtendTerrain))
                            {
                                TutorialModel.UnLockTutorial(TutorialSection.ExtendTerrain);
                            }
                            UIEventManger.Instance.SendEvent(78, new infoStruct(list1, 1, mCacheTransfrom, 0), mCacheTransfrom);
                        }
                    }
                }
                break;
        }
    }

    private void RequestFinishExtendCallBack(int msgID, object data, bool isSucceed)
    {
        isNetRequesting = false;
        if (isSucceed)
        {
            // Experience comes from the row loaded before the request; items are removed by the
            // row loaded just below.
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, mData.acquireExp, mCacheTransfrom.position);

            BuildingManager.Instance.DetachEventListener(13, this);
            EntranceSceneCtrl.Instance.SendEvent(8, 2, mGridId);
            int i = TableMgr.Instance.GetExtend_Plant_Done_Count();
            mData = TableMgr.Instance.GetTerrainExtensionTableDataInfo(i);
            if (mData.itmes.Length > 0)
            {
                // Items are removed pair by pair: id, then count.
                for (int j = 0; j < mData.itmes.Length; j += 2)
                    WarehouseModel.RemoveItem(mData.itmes[j], mData.itmes[j + 1]);
            }
            buildingState++;
            TableMgr.Instance.SetExtend_Plant_Succeed(mGridId, buildingState);
            EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Samllking_ExtendPanlt>().InitData(MapBase.GetGridPosById(mGridId));

            beginBuilt.mSkele.loop = false;
            beginBuilt.mSkele.AnimationName = "disappear";

            int[] idList = ComUtil.GetBuildingListIdByGridNumberAndDir(16, 1, mGridId);
            for (int j = 0; j < idList.Length; j++)
            {
                GameData.gridItemInfo[idList[j]].SetTerrainAttribute(BaseGridItemInfo.TerrainAttribute.normal);
                // Each cell is cached as unlocked beach before MapBase.SaveTerrain writes the
                // terrain.
                MapBase.SetTerrainCache(new Client_request_terrain() { grid = (uint)idList[j], terrain_type = TERRAIN_TYPE.TERRAIN_TYPE_BEACH, unlock_type = TERRAIN_UNLOCK_TYPE.IS_UNLOCK });
                TableMgr.Instance.InitializeTerrainChange(idList[j], 2, 1);
            }

            for (int j = 0; j < idList.Length; j++)
            {
                GameData.gridItemInfo[idList[j]].SetBuidingAttribute(false);
            }

            MapBase.SaveTerrain();

            if (beginBuilt)
                beginBuilt.FinishExtend_Plant();

            // All listeners are dropped because the plot is about to be destroyed.
            if (UIEventManger.Instance)
                UIEventManger.Instance.DetachEventListener(new ushort[] { 79 }, this);

            if (BuildingManager.Instance)
                BuildingManager.Instance.DetachEventListener(new ushort[]{ 45,
            5,
            13,
            10,
            9}, this);

            BuildingManager.Instance.DetachEventListener(13, this);
            // Removes this grid's record from the farming model, passing 100001.
            PlayerDate.Instance.FarmingBuildingMode.RemoveBuildingByGrid(mGridId, 100001);
            SoundMgr.Instance.PlaySound("builddone");

            // The construction object is completed and the GameObject destroyed one second later,
            // after the disappear animation has started.
            Timer.AddDelayFunc(1f, () =>
            {
                beginBuilt.CompleteResponse();
                beginBuilt = null;
                Destroy(mCacheTransfrom.gameObject);
            });
        }
    }

    public override void LockBuildingAnimatiorChange(object obj)
    {
        // Unlike the base handler, the state is taken straight from obj before the switch.
        buildingState = (int)obj;
        switch ((InitialBuildingState)buildingState)
        {
            case InitialBuildingState.LockStatus:
                EXPANSION_ALL_GRID();
                break;
            case InitialBuildingState.BeginBuiltStatus:
                CreatBeginBuiltExtendPanlt();
                break;
            case InitialBuildingState.FinishedStatus:
                // Reports the finished plot to the farming model with 3, then leaves the panel
                // idle without looping.
                PlayerDate.Instance.FarmingBuildingMode.FinishBuiltExistBuildingInfo(mGridId, 3);
                if (beginBuilt)
                    beginBuilt.FinishExtend_Plant();
                beginBuilt.mSkele.loop = false;
                beginBuilt.mSkele.AnimationName = "idle";
                break;
        }
    }

    void CreatBeginBuiltExtendPanlt()
    {
        // A pooled panel replaces the plot visual, so mChild is hidden and the panel is parented
        // to this building.
        beginBuilt = EntranceSceneCtrl.Instance.simplePool.GetGo<BeginBuilt_Extend_Panlt>();
        mChild.gameObject.SetActive(false);
        beginBuilt.mCacheTransfrom.SetParent(mCacheTransfrom);
        beginBuilt.Extend_Panlt_InitData(PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(mGridId), mTime, mData.time, MapBase.GetGridPosById(mGridId), FinishCallBack, TimeCall);
        beginBuilt.name = mGridId.ToString();
        // A finish timestamp of zero or less means construction is already over, so the completion
        // notice is sent right away.
        if (mTime <= 0) EntranceSceneCtrl.Instance.SendEvent(7, 2, mGridId);
    }

    public override void InitStart()
    {
        base.InitStart();
    }

    public override void InitDataForDB(ExistBuildingInfo _buildingInfo)
    {
        base.InitData(_buildingInfo.mData);
        buildingState = _buildingInfo.mState;

        // The icon and sprite come from mChild, which base InitData is expected to have set.
        extend_Icon = mChild.GetChild(0).gameObject;

        mSprite = mChild.GetComponent<SpriteRenderer>();
        mGridId = _buildingInfo.mGrid;
        mTime = _buildingInfo.builtTime;
        mDir = _buildingInfo.mDir;


        SetTerrain();
        mOnlyId = _buildingInfo.mOnlyId;
        mData = TableMgr.Instance.GetTerrainExtensionTableDataInfo(mOnlyId);
        // Stored state 3 builds the construction panel directly, and the state is left as stored.
        if (_buildingInfo.mState == 3)
        {
            CreatBeginBuiltExtendPanlt();
        }
        else
        {
            LockBuildingAnimatiorChange((object)(int)buildingState);
        }
    }

    public override void RefreshSkipTime()
    {
        base.RefreshSkipTime();
        // Terrain is reapplied after the base skip-time refresh.
        SetTerrain();
    }

    void SetTerrain()
    {
        int[] idList = ComUtil.GetBuildingListIdByGridNumberAndDir(16, 1, mGridId);
        for (int j = 0; j < idList.Length; j++)
        {
            // Every cell is marked occupied before its type changes, and sprites are refreshed
            // only after all types are set.
            GameData.gridItemInfo[idList[j]].SetTerrainAttribute(BaseGridItemInfo.TerrainAttribute.occupation);
        }
        for (int j = 0; j < idList.Length; j++)
        {
            if (buildingState == (int)InitialBuildingState.LockStatus)
            {
                GameData.gridItemInfo[idList[j]].SetTerrainType(BaseGridItemInfo.TerrainType.Terrain_Lock);
            }
            else
            {
                GameData.gridItemInfo[idList[j]].SetTerrainType(BaseGridItemInfo.TerrainType.Terrain_Unlock);
                // Unlocked cells also get a terrain change record, with the same arguments used
                // after a successful land request.
                TableMgr.Instance.InitializeTerrainChange(idList[j], 2, 0);
            }
        }
        for (int j = 0; j < idList.Length; j++)
        {
            GameData.gridItemInfo[idList[j]].SetTerrSprite();
        }
    }

    public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
    {
        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        mTime = _buildingInfo.builtTime;
        mOnlyId = _buildingInfo.mOnlyId;
        buildingState = _buildingInfo.mState;
        if (buildingState == (int)InitialBuildingState.FinishedStatus)
        {
            // On reconnection a finished plot only updates an existing panel and sends the
            // completion notice.
            if (beginBuilt)
            {
                beginBuilt.FinishExtend_Plant();
                beginBuilt.mSkele.AnimationName = "idle";
            }
            EntranceSceneCtrl.Instance.SendEvent(7, 2, mGridId);//完成通知
        }
    }

    public override void TimeCall()
    {
        // Timer expiry asks the server again without a skip, and the finished state is shown only
        // if the server agrees.
        NetMgr.Client_Request_Extend(mGridId, CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_LAND, false, RequestExtendTimeCallBacke);
    }

    void RequestExtendTimeCallBacke(int msgID, object obj, bool isSucceed)
    {
        if (isSucceed)
        {
            EntranceSceneCtrl.Instance.SendEvent(7, 2, mGridId);//完成通知
            LockBuildingAnimatiorChange(InitialBuildingState.FinishedStatus);
        }
    }

    public override void FinishCallBack(GameObject go)
    {
        // When the skip is not allowed, the error is logged and no request is sent.
        if (!beginBuilt.IsSkipOK())
        {
            Log.Error.Invoke("你钻石不够无法跳过");
            return;
        }
        // The same land request with skip set to true asks the server for a diamond finish.
        NetMgr.Client_Request_Extend(mGridId, CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_LAND, true, RequestExtendDiamondSkipCallBacke);
    }

    void RequestExtendDiamondSkipCallBacke(int msgID, object obj, bool isSucceed)
    {
        if (isSucceed)
        {
            // The diamond cost is read from the skip widget and deducted locally before the
            // finished visuals are shown.
            diamond = beginBuilt.mSkip.myScript.GetSkipDiamond();
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -diamond, mCacheTransfrom.position);
            LockBuildingAnimatiorChange(InitialBuildingState.FinishedStatus);
            if (beginBuilt)
                beginBuilt.FinishExtend_Plant();
            EntranceSceneCtrl.Instance.SendEvent(7, 2, mGridId);//完成通知
        }
    }

    /// <summary>
    /// Tinting is a no-op for this building.
    /// </summary>
    public override void SetBuildingColor(Color _color)
    {
    }

    public override void OnShowUI()
    {
        base.OnShowUI();
        // The sprite is hidden while a UI is shown and shown again in OnHideUI.
        if (mSprite != null)
        {
            mSprite.gameObject.SetActive(false);
        }
    }

    public override void OnHideUI()
    {
        base.OnHideUI();
        if (mSprite != null)
        {
            mSprite.gameObject.SetActive(true);
        }
    }
}
