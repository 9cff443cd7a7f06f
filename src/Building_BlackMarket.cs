/*
 * Runs the black market building on the map, and its behaviour depends on an integer state
 * (locked, under construction, finished, usual or working). Outside friend mode it listens to
 * building, UI and player-data events, and HandleEvent sends each id to the click handler, the
 * visual-state handler, a server unlock request or a build-time reduction. A confirmed unlock
 * stores an absolute finish timestamp and switches to the construction visual. CreatFinish then
 * advances the state and asks BlackMarketModel for ticket info. In friend mode no listeners are
 * attached, and InitDataForDB only picks visuals or effects for the stored state.
 */
using UnityEngine;
using Spine.Unity;


public class Building_BlackMarket : BuildingBase, IEventListener
{
    /// <summary>
    /// The type argument is ignored; the base always receives BuildingType.Building_BlackMarket.
    /// </summary>
    public Building_BlackMarket(BuildingType type) : base(BuildingType.Building_BlackMarket)
    { }
    public int EventProority { get { return 0; } }

    /// <summary>
    /// In friend mode nothing is attached, so the building ignores events there; UnRegisterEvent
    /// returns under the same test, which keeps attach and detach in step.
    /// </summary>
    protected override void RegisterEvent()
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }
        // Ids 43, 45 and 5 come from BuildingManager, 82 from the UI manager and 143 from player
        // data; HandleEvent has a case for each.
        BuildingManager.Instance.AttachEventListener(new ushort[]{43,
            45,
            5 }, this);

        UIEventManger.Instance.AttachEventListener(new ushort[] { 82 }, this);
        PlayerDate.Instance.AttachEventListener(new ushort[] { 143 }, this);
    }

    protected override void UnRegisterEvent()
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }
        // A manager whose Instance tests false is skipped, so detaching during teardown does not
        // touch a missing manager; PlayerDate gets no such check.
        if (UIEventManger.Instance)
        {
            UIEventManger.Instance.DetachEventListener(new ushort[] { 82 }, this);
        }
        if (BuildingManager.Instance)
        {
            BuildingManager.Instance.DetachEventListener(new ushort[]{43,
            45,
            5 ,
            82,
            143}, this);
        }

        PlayerDate.Instance.DetachEventListener(new ushort[] { 143 }, this);
    }

    /// <summary>
    /// Always returns false, so no event is reported as consumed by this building.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case 143:
                // param1 must be an OperahouseSystemStruct here, and only buff type 6 shortens
                // construction.
                if(((OperahouseSystemStruct)param1).BuffType==6)
                {
                    // mTime is the finish timestamp, so lowering it brings completion closer: with
                    // comTime 600 and a buff value of 0.1, mTime drops by 60; the int cast
                    // truncates fractions.
                    mTime -= (int)(mBuildingInfo.comTime[mOnlyId] * OperahouseSystem.instance.GetBuffType_Value(6));
                    if (beginBuilt != null) beginBuilt.SetTime(mTime);
                }
                break;
            case 43:
                // Only the value -6 triggers a visual change, with param2 carrying the state to
                // show.
                if ((int)param1 == -6)
                {
                    LockBuildingAnimatiorChange(param2);
                }
                break;


            case 45:
                LockBuildingEventResponse(param1);
                break;
            case 5:
                if (beginBuilt)
                    beginBuilt.BeginBuiltStateDispose(false);
                break;

            case 82:
                // Several buildings may hear event 82; only the one whose transform sent the
                // confirm asks the server to unlock its grid.
                if (((infoStruct)param1).Sendtranfrom == mCacheTransfrom)
                {
                    NetMgr.UnLockBuildingToServer(mGridId, mBuildingInfo.uiType, RequestUnLockBuildingToServerCallBack);
                }
                break;
        }
        return false;
    }
    private void RequestUnLockBuildingToServerCallBack(int msgID, object obj, bool isSucceed)
    {
        if (isSucceed)
        {
            SoundMgr.Instance.PlaySound("buildstart");
            // Stores an absolute time: a build duration of 600 at server time 1000000 gives mTime
            // 1000600.
            mTime = mBuildingInfo.comTime[mOnlyId] + GameData.mServerTimestamp;
            LockBuildingAnimatiorChange((object)(int)InitialBuildingState.BeginBuiltStatus);

            // Tells the farming model that this grid was unlocked and how much gold the current
            // level costs.
            PlayerDate.Instance.FarmingBuildingMode.LockBuildingForUnlockChange(mGridId,mBuildingInfo.gold[mOnlyId]);
        }
    }
    public override void LockBuildingEventResponse(object obj)
    {
        base.LockBuildingEventResponse(obj);
        switch ((InitialBuildingState)buildingState)
        {
            case InitialBuildingState.UsualStatus:
            case InitialBuildingState.WorkingStatus://点击
                // obj is the clicked grid id; the panel opens only for this building's grid, after
                // UI event 125 is sent.
                if ((int)obj == mGridId)
                {
                    UIEventManger.Instance.SendEvent(125, null,null);
                    UIMgr.Instance.ShowUI("PanelBlackUI", typeof(PanelBlackUICtrl), null);
                }
                break;
        }

        // Advances the tutorial when its black market section is on the open-market step and the
        // click was on this grid, whatever the state.
        if(TutorialModel.GetSectionIndex(TutorialSection.BlackMarket) == TutorialModel.Index_OpenBlackMarket && (int)obj == mGridId)
        {
            TutorialModel.NextStep(TutorialSection.BlackMarket);
        }
    }
    public override void LockBuildingAnimatiorChange(object obj)
    {
        base.LockBuildingAnimatiorChange(obj);
        // Reads buildingState after the base handler has run.
        switch ((InitialBuildingState)buildingState)
        {
            case InitialBuildingState.BeginBuiltStatus:
                // The lock sprite name is the model name joined with LOCK_NAME.
                beginBuilt.LockBuilding_ShowSprite((string)MathUtilLite.GetStringAdd(mBuildingInfo.modleName, LOCK_NAME));
                break;
            case InitialBuildingState.UsualStatus:
            case InitialBuildingState.WorkingStatus:
                mSkeleton.AnimationName = "working";
                break;
        }
        // Any state at or above FinishedStatus swaps the sprite for the animated skeleton.
        if (buildingState >= (int)InitialBuildingState.FinishedStatus)
        {
            mSprite.gameObject.SetActive(false);
            mSkeleton.gameObject.SetActive(true);

        }
    }

    public override void ClearBeginBuilt()
    {
        // Setting the field to null after Clear makes a second call do nothing.
        if (beginBuilt != null)
        {
            beginBuilt.Clear();
            beginBuilt = null;
        }
    }

    public override void InitStart()
    {
        base.InitStart();
        // Reapplies the visuals for the stored state only outside friend mode and only when no
        // construction object exists yet.
        if (GameData.curPlayerModel != PlayerModel.FirendModel && beginBuilt == null)
        {
            LockBuildingAnimatiorChange((object)(int)buildingState);
        }
    }

    public override void InitDataForDB(ExistBuildingInfo _buildingInfo)
    {
        // Base data is set first because the lines below read mBuildingInfo and mChild.
        base.InitData(_buildingInfo.mData);
        buildingState = _buildingInfo.mState;


        mSkeleton = mChild.GetComponent<SkeletonAnimation>();
        if (mSprite == null)
        {
            // The lock sprite is looked up only once and then renamed to the model name.
            mSprite = mCacheTransfrom.Find(LOCK_NAME).GetComponent<SpriteRenderer>();
        }
        mSprite.gameObject.name = mBuildingInfo.modleName;
        mOnlyId = _buildingInfo.mOnlyId;
        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        mTime = _buildingInfo.builtTime;
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            // In friend mode, states 2 and 3 get a pooled unlock effect, which is recorded in
            // friendObjectList along with its pool name.
            if (_buildingInfo.mState > 1 && _buildingInfo.mState < 4)
            {
                    Effect_Samllking_Unlock fx = EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Samllking_Unlock>();
                    TerrMap.Instance.friendObjectList.Add(new TmpPool("Effect_SmallKing_Built", fx));
                    fx.InitData(mCacheTransfrom.position);
                    fx.SetTransfrom(mCacheTransfrom, mBuildingInfo.needGrid);
            }
            else if (_buildingInfo.mState == 1)
            {
                mSkeleton.gameObject.SetActive(false);
                mSprite.gameObject.SetActive(true);
            }
            else
            {
                mSprite.gameObject.SetActive(false);
                mSkeleton.gameObject.SetActive(true);
            }
        }
        else
        {
            allowsNumber = _buildingInfo.mAllowsNumber;
            // The visual refresh runs only once the skeleton has an animation state.
            if (mSkeleton.AnimationState != null)
                LockBuildingAnimatiorChange((object)(int)buildingState);
        }
        // This block runs last in both modes, so its choice between sprite and skeleton is the one
        // that stays visible.
        if (_buildingInfo.mState >= (int)InitialBuildingState.FinishedStatus)
        {
            mSprite.gameObject.SetActive(false);
            mSkeleton.gameObject.SetActive(true);
        }
        else
        {
            mSprite.gameObject.SetActive(true);
            mSkeleton.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Reconnection only refreshes fields and sends the completion notice (event 7) when the state
    /// equals FinishedStatus.
    /// </summary>
    public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
    {
        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        mTime = _buildingInfo.builtTime;
        mOnlyId = _buildingInfo.mOnlyId;
        buildingState = _buildingInfo.mState;
        if (buildingState == (int)InitialBuildingState.FinishedStatus)
        {
            EntranceSceneCtrl.Instance.SendEvent(7, 2, mGridId);//完成通知
        }
    }


    public override void CreatFinish()
    {
        // The completion steps run only while a construction object exists, so state is
        // incremented at most once per construction.
        if (beginBuilt != null)
        {
            beginBuilt.CompleteResponse();
            beginBuilt = null;
            buildingState++;
            EntranceSceneCtrl.Instance.SendEvent(8, 2, mGridId);
            BlackMarketModel.RequestTicketInfo();
        }
        base.CreatFinish();

        
    }

    public override void TimeCall()
    {
        base.TimeCall();
        // After the base timer handling, switches to the finished visuals.
        LockBuildingAnimatiorChange(InitialBuildingState.FinishedStatus);
    }

    public override void FinishCallBack(GameObject go)
    {
        // Skipping goes on to the base handler only when the construction object reports the skip
        // as allowed.
        if (!beginBuilt.IsSkipOK()) return;
        base.FinishCallBack(go);
    }

    /// <summary>
    /// A diamond finish updates visuals and ticket info before the base handler runs.
    /// </summary>
    public override void DiamondCreatFinish()
    {
        LockBuildingAnimatiorChange(InitialBuildingState.FinishedStatus);
        BlackMarketModel.RequestTicketInfo();
        base.DiamondCreatFinish();
    }

    public override void SetBuildingColor(Color _color)
    {
        // Only the skeleton is tinted; the lock sprite keeps its colour.
        mSkeleton.Skeleton.SetColor(_color);
    }
}
