/*
 * Runs the market building on the map. It listens for events through BuildingManager,
 * UIEventManger and PlayerDate, and reacts by opening the market UI, sending an unlock request or
 * shortening the build time. The unlock flow goes from event 82 to the server request; its
 * callback stores the finish timestamp in mTime and switches to the in-progress look. Completion
 * then comes through CreatFinish or DiamondCreatFinish. Which events are heard, and how loading
 * draws the building, depend on GameData.curPlayerModel, so the own and friend views follow
 * separate branches.
 */
using UnityEngine;

/// <summary>
/// 交易市场
/// </summary>
public class Building_TradeMarket :BuildingBase ,IEventListener {

    /// <summary>
    /// The type argument is ignored; the base always gets BuildingType.Building_TradeMarket.
    /// </summary>
    public Building_TradeMarket (BuildingType type) :base(BuildingType.Building_TradeMarket )
    {
    }

    public int EventProority
    {
        get
        {
            return 0;
        }
    }

    /// <summary>
    /// The own view hears 45, 5, 82 and 143, and the friend view hears only 46. UnRegisterEvent
    /// picks its branch from curPlayerModel again, so the model must not change between the two
    /// calls, or listeners stay attached.
    /// </summary>
    protected override void RegisterEvent()
    {
        if (GameData.curPlayerModel != PlayerModel.FirendModel)
        {
            BuildingManager.Instance.AttachEventListener(new ushort[] { 45, 5 }, this);
            UIEventManger.Instance.AttachEventListener(new ushort[] { 82 }, this);
            PlayerDate.Instance.AttachEventListener(new ushort[] { 143 }, this);
        }
        else
        {
            BuildingManager.Instance.AttachEventListener(new ushort[] { 46 }, this);
        }
    }

    protected override void UnRegisterEvent()
    {

        if (GameData.curPlayerModel != PlayerModel.FirendModel)
        {
            // The manager instances are checked for null before detaching, while
            // PlayerDate.Instance is used without a check.
            if (BuildingManager.Instance != null)
            {
                BuildingManager.Instance.DetachEventListener(new ushort[] { 45, 5 }, this);
            }
            if (UIEventManger.Instance != null)
            {
                UIEventManger.Instance.DetachEventListener(new ushort[] { 82 }, this);
            }
            PlayerDate.Instance.DetachEventListener(new ushort[] { 143 }, this);
        }
        else
        {
            if (BuildingManager.Instance != null)
            {
                BuildingManager.Instance.DetachEventListener(new ushort[] { 46}, this);
            }
        }
    }
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case 143:
                // param1 must be an OperahouseSystemStruct; any other type throws
                // InvalidCastException.
                OperahouseSystemStruct _operaHouseStruct = (OperahouseSystemStruct)param1;
                if (_operaHouseStruct.BuffType == 6)
                {
                    // mTime is a finish timestamp, so subtracting moves completion earlier. A
                    // comTime of 600 with a buff value of 0.1 takes off 60, truncated to int. If a
                    // build display exists, it gets the new time.
                    mTime = mTime - (int)(mBuildingInfo.comTime[mOnlyId] * OperahouseSystem.instance.GetBuffType_Value(6));
                    if (beginBuilt != null)
                    {
                        beginBuilt.SetTime(mTime);
                    }
                    
                }
                break;
            case 46:
                // Tap in the friend view: opens the market in other-player mode only for this grid
                // and only once buildingState is at least 4.
                if ((int)param1 == mGridId && buildingState >= 4)
                {
                    UIMgr.Instance.ShowUI("TradeMarketUI", typeof(TradeMarketUI), ENTER_TRADE_MARKET_MODE.OTHER_PLAYER_SENCE);
                    UIEventManger.Instance.SendEvent(125, null, null);
                }
                
                break;
            case 45://建筑物交互响应Event
                LockBuildingEventResponse(param1);
                
                break;
            case 5:
                // Unity object truth test, which is false both when beginBuilt is unassigned and
                // when it has been destroyed.
                if (beginBuilt)
                {
                    beginBuilt.BeginBuiltStateDispose();
                }
                
                break;
           
			case 82:
                // Only the building whose transform sent the request asks the server to unlock;
                // other markets ignore the event.
                if (((infoStruct)param1).Sendtranfrom == mCacheTransfrom)
                {
                    NetMgr.UnLockBuildingToServer(mGridId, mBuildingInfo.uiType, new CallbackDelegate(RequestUnLockBuildingToServerCallBack));
                }
                break;
        }
		// Always returns false, whatever the event.
		return false;
    }

    /// <summary>
    /// On success it plays the start sound and sets mTime to the build duration plus the current
    /// server second (600 + 1000000 gives 1000600). It then shows the in-progress look and tells
    /// the farm model to unlock this grid with the gold cost. On failure nothing changes.
    /// </summary>
    void RequestUnLockBuildingToServerCallBack(int msgID, object obj, bool isSucceed)
    {
        if (isSucceed)
        {
            SoundMgr.Instance.PlaySound("buildstart");
            mTime = mBuildingInfo.comTime[mOnlyId] + GameData.mServerTimestamp;
            LockBuildingAnimatiorChange((object)(int)InitialBuildingState.BeginBuiltStatus);
            PlayerDate.Instance.FarmingBuildingMode.LockBuildingForUnlockChange(mGridId, mBuildingInfo.gold[mOnlyId]);
        }
    }

    public override void LockBuildingEventResponse(object obj)
    {
        // The base response runs first. The market UI opens only in the usual or working state and
        // only when the tapped grid is this one. The tutorial step advances for a matching grid
        // whatever the state, but only while the section sits at Index_OpenTradeMarket.
        base.LockBuildingEventResponse(obj);
        switch((InitialBuildingState)buildingState)
        {
            case InitialBuildingState.UsualStatus:
            case InitialBuildingState.WorkingStatus:
                if ((int)obj == mGridId)
                {
                    UIMgr.Instance.ShowUI("TradeMarketUI", typeof(TradeMarketUI),ENTER_TRADE_MARKET_MODE.SELF);
                    UIEventManger.Instance.SendEvent(125, null, null);
                }
                break; }
        //发送新手指引命令
        if(TutorialModel.GetSectionIndex(TutorialSection.TradeMarket) == TutorialModel.Index_OpenTradeMarket)
            if ((int)obj == mGridId)
                TutorialModel.NextStep(TutorialSection.TradeMarket);
    }

    public override void LockBuildingAnimatiorChange(object obj)
    {
        base.LockBuildingAnimatiorChange(obj);
        switch ((InitialBuildingState)obj)
        {
            case InitialBuildingState.LockStatus:
                // The locked sprite name is modleName joined with LOCK_NAME. BeginBuiltStatus
                // draws it through beginBuilt, which is used without a null check, so beginBuilt
                // must already be set.
                mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(MathUtilLite.GetStringAdd(mBuildingInfo.modleName, LOCK_NAME));
                break;
            case InitialBuildingState.BeginBuiltStatus:
                beginBuilt.LockBuilding_ShowSprite(MathUtilLite.GetStringAdd(mBuildingInfo.modleName, LOCK_NAME));
                break;
            case InitialBuildingState.UsualStatus:
            case InitialBuildingState.WorkingStatus:
                mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(mBuildingInfo.modleName);
                break; }
    }
    
   
    public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
    {
        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        mTime = _buildingInfo.builtTime;
        mOnlyId = _buildingInfo.mOnlyId;
        buildingState = _buildingInfo.mState;

        // State 3 sends event 7 with BeginBuiltStatus for this grid so the in-progress build is
        // shown again. This method does not call InitData or set mSprite.
        if (buildingState == 3)
        {
            EntranceSceneCtrl.Instance.SendEvent(7, (int)InitialBuildingState.BeginBuiltStatus, mGridId);
        }
    }

    public override void ClearBeginBuilt()
    {
        if (beginBuilt != null)
        {
            beginBuilt.Clear();
            beginBuilt = null;
        }
    }

    public override void InitStart()
    {
        base.InitStart();
        if (GameData.curPlayerModel != PlayerModel.FirendModel)
        {
            // Skipped in the friend view, where InitDataForDB has already set the sprite.
            LockBuildingAnimatiorChange((object)buildingState);
        }
    }

    public override void InitDataForDB(ExistBuildingInfo _buildingInfo)
    {
        base.InitData(_buildingInfo.mData);
        buildingState = _buildingInfo.mState;
        mSprite = mChild.GetComponent<SpriteRenderer>();
        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        mTime = _buildingInfo.builtTime;
        allowsNumber = _buildingInfo.mAllowsNumber;
        mOnlyId = _buildingInfo.mOnlyId;
   
        // The friend view draws directly and returns. States 2 and 3 get a pooled effect placed
        // over the building and tracked in friendObjectList, state 1 gets the locked sprite, and
        // any other state gets the finished sprite.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            buildingState = _buildingInfo.mState;
            if (_buildingInfo.mState > 1 && _buildingInfo.mState < 4)
            {
				Effect_Samllking_Unlock go = EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Samllking_Unlock>();
                TerrMap.Instance.friendObjectList.Add(new TmpPool(("Effect_SmallKing_Built"),go));
				go.InitData(mCacheTransfrom.position);
                go.SetTransfrom(mCacheTransfrom, mBuildingInfo.needGrid);
            }
            else if (_buildingInfo.mState == 1)
            {
                mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(MathUtilLite.GetStringAdd(mBuildingInfo.modleName, LOCK_NAME));
            }
            else
            {
                mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(mBuildingInfo.modleName);
            }
            return;
        }
        LockBuildingAnimatiorChange((object)buildingState);
    }

    public override void CreatFinish()
    {
        // The finishing steps run only while a build is shown: clear it, raise buildingState by
        // one, save the new state and send event 8 for this grid. base.CreatFinish runs in either
        // case.
        if (beginBuilt != null)
        {
            TradeMarketModel.OnLockMarketBox();
            beginBuilt.CompleteResponse();
            beginBuilt = null;
            buildingState++;
            mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(mBuildingInfo.modleName);
            PlayerDate.Instance.FarmingBuildingMode.FinishBuiltExistBuildingInfo(mGridId, buildingState);
            EntranceSceneCtrl.Instance.SendEvent(8, 2, mGridId);
        }
        base.CreatFinish();
    }

    public override void TimeCall()
    {
        mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(mBuildingInfo.modleName);
        LockBuildingAnimatiorChange((object)InitialBuildingState.FinishedStatus);
        base.TimeCall();
    }

    public override void FinishCallBack(GameObject go)
    {
        // beginBuilt is used without a null check; the base finish runs only once IsSkipOK returns
        // true.
        if (!beginBuilt.IsSkipOK())return;
        base.FinishCallBack(go);
    }

    public override void DiamondCreatFinish()
    {
        TradeMarketModel.OnLockMarketBox();
        mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(mBuildingInfo.modleName);
        LockBuildingAnimatiorChange((object)InitialBuildingState.FinishedStatus);
        base.DiamondCreatFinish();
        // Saving comes after the base call, so it records buildingState as base.DiamondCreatFinish
        // leaves it; beginBuilt is not cleared here.
        PlayerDate.Instance.FarmingBuildingMode.FinishBuiltExistBuildingInfo(mGridId, buildingState);
    }
    /// <summary>
    /// Empty override, so tint requests have no effect on this building.
    /// </summary>
    public override void SetBuildingColor(Color _color)
    {
        
    }
}
