/*
 * Runs the port building that opens the intermediate order panel. It answers numbered building, UI
 * and player events, sends unlock requests to the server, and after unlocking opens the panel for
 * its mOnlyId. InitDataForDB caches the skeleton and lock sprite that the handlers use, and picks
 * sprite or skeleton visibility by state. Completing a build, by timer or by diamonds, flags the
 * port in the farming model, requests new ship data and starts the working loop.
 * Intermediate-order tutorial steps advance at set points keyed to mOnlyId 0 or 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class Building_OrderPort : BuildingBase, IEventListener
{
    #region 构造函数跟初始化注册事件
    /// <summary>
    /// The type argument is ignored. The base always gets Building_OrderPort.
    /// </summary>
    public Building_OrderPort(BuildingType type)
        : base(BuildingType.Building_OrderPort)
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
    /// Friend mode attaches only 46 and returns. Otherwise it attaches building events 43, 45 and
    /// 5, player event 143 and UI event 82. UnRegisterEvent detaches the same sets under the same
    /// mode test.
    /// </summary>
    protected override void RegisterEvent()
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            BuildingManager.Instance.AttachEventListener(new ushort[] { 46 }, this);
            return;
        }
        BuildingManager.Instance.AttachEventListener(new ushort[] { 43, 45, 5 }, this);
        PlayerDate.Instance.AttachEventListener(new ushort[] { 143 }, this);
        UIEventManger.Instance.AttachEventListener(new ushort[] { 82 }, this);
    }
    /// <summary>
    /// 取消事件绑定
    /// </summary>
    protected override void UnRegisterEvent()
    {
        // Each manager is tested before detaching, because a destroyed Unity object tests false
        // during teardown.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            if (BuildingManager.Instance)
            {
                BuildingManager.Instance.DetachEventListener(new ushort[] { 46 }, this);
            }
            return;
        }
        if (UIEventManger.Instance)
        {
            UIEventManger.Instance.DetachEventListener(new ushort[] { 82 }, this);
        }
        if (PlayerDate.Instance)
        {
            PlayerDate.Instance.DetachEventListener(new ushort[] { 143 }, this);
        }
        if (BuildingManager.Instance)
        {
            BuildingManager.Instance.DetachEventListener(new ushort[] { 43, 45, 5 }, this);
        }
    }
    #endregion

    #region 事件相应函数
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case 143:
                // Buff type 6 shortens the build end time by the duration times the buff value,
                // truncated; for example, 1200 × 0.1 takes 120 off mTime. It then updates the
                // running build display.
                if (((OperahouseSystemStruct)param1).BuffType == 6)
                {
                    mTime -= (int)(mBuildingInfo.comTime[mOnlyId] * OperahouseSystem.instance.GetBuffType_Value(6));
                    if (beginBuilt != null)
                    {
                        beginBuilt.SetTime(mTime);
                    }
                }
                break;
            case 43:
                // Needs a grid match and a player model of value 0. param2 is passed on as the
                // target state without a cast.
                if ((int)param1 == mGridId && (int)GameData.curPlayerModel == 0)
                {
                    LockBuildingAnimatiorChange(param2);
                }
                break;
            // Events 45 and 46 both send the clicked grid id to the click response.
            case 45:
                LockBuildingEventResponse(param1);
                break;
            case 46:
                LockBuildingEventResponse(param1);
                break;
            case 5:
                // Event 5 disposes an in-progress build display, if there is one.
                if (beginBuilt)
                {
                    beginBuilt.BeginBuiltStateDispose(false);
                }
                break;
            case 82:
                // Only the building whose transform sent the UI event asks the server to unlock
                // its grid.
                if (((infoStruct)param1).Sendtranfrom == mCacheTransfrom)
                {
                    NetMgr.UnLockBuildingToServer(mGridId, mBuildingInfo.uiType, RequestUnLockBuildingToServerCallBack);
                }
                break;
        }
        return false;
    }
    #endregion

    #region 事件相应逻辑

    //解锁请求服务器后回调
    private void RequestUnLockBuildingToServerCallBack(int msgID, object obj, bool isSucceed)
    {
        // On success the end time becomes now plus this port's duration, state 2 is applied, and
        // the gold cost goes to both the farming model and the shop's repair information. If the
        // intermediate-order tutorial has not passed the repair step and this is port 0, the
        // tutorial jumps to the skip-repair intro.
        if (isSucceed)
        {
            SoundMgr.Instance.PlaySound("buildstart", false);
            mTime = mBuildingInfo.comTime[mOnlyId] + GameData.mServerTimestamp;
            LockBuildingAnimatiorChange(2);
            PlayerDate.Instance.FarmingBuildingMode.LockBuildingForUnlockChange(mGridId, mBuildingInfo.gold[mOnlyId]);
            PanelTheShopModel.UpdateRepairPortInformation(mBuildingInfo.gold[mOnlyId]);
            if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) <= TutorialModel.Index_RepairOrderPort && mOnlyId == 0)
            {
                TutorialModel.SetStep(TutorialModel.Index_IntroSkipRepair, TutorialSection.IntermediateOrder);
            }
        }
    }

    public override void LockBuildingEventResponse(object obj)
    {
        // The base runs first, and the switch reads buildingState after it.
        base.LockBuildingEventResponse(obj);
        switch ((InitialBuildingState)buildingState)
        {
            // The usual and working states open the intermediate order panel keyed by mOnlyId, not
            // by grid id.
            case InitialBuildingState.UsualStatus:
            case InitialBuildingState.WorkingStatus:
                if ((int)obj == mGridId)//弹出可点击
                {
                    UIMgr.Instance.ShowUI("IntermediateOrderUI", typeof(IntermediateOrderUICtrl), mOnlyId);
                    UIEventManger.Instance.SendEvent(125, null, null);
                }
                break;
        }
        // The tutorial advances for port 1 at the click-other-port index, whatever grid was
        // clicked and whatever the state.
        if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_ClickOtherOrderPort && mOnlyId == 1)//引导
        {
            TutorialModel.NextStep(TutorialSection.IntermediateOrder);
        }
       
    }
    public override void LockBuildingAnimatiorChange(object obj)
    {
        // The switch reads buildingState after the base call, not obj.
        base.LockBuildingAnimatiorChange(obj);
        switch ((InitialBuildingState)buildingState)
        {
            case InitialBuildingState.BeginBuiltStatus:
                // The lock sprite name is fixed here rather than built from the model name. This
                // method also does not swap sprite and skeleton visibility.
                beginBuilt.LockBuilding_ShowSprite("60004_Lock");
                break;
            case InitialBuildingState.UsualStatus:
                mSkeleton.AnimationState.SetAnimation(0, "idle", true);
                break;
            case InitialBuildingState.WorkingStatus:
                // The integer Range excludes its maximum, so the loop starts 0 to 3 whole seconds
                // in. Several ports entering the working state together are therefore not in step.
                mSkeleton.AnimationState.SetAnimation(0, "working", true).trackTime = UnityEngine.Random.Range(0, 4);
                break;
        }
    }
    #endregion

    #region 初始化
    public override void InitStart()
    {
        // Outside friend mode, with no build in progress, re-applies the current state's visuals.
        base.InitStart();
        if (GameData.curPlayerModel != PlayerModel.FirendModel)
        {
            if (beginBuilt == null)
            {
                LockBuildingAnimatiorChange(buildingState);
            }
        }
    }
    public override void InitDataForDB(ExistBuildingInfo _buildingInfo)
    {
        // Loads saved data: base setup first, then the skeleton, the lock sprite (looked up by
        // LOCK_NAME only while unset, then renamed), grid, direction, time and id.
        base.InitData(_buildingInfo.mData);
        buildingState = _buildingInfo.mState;
        mSkeleton = mChild.GetComponent<SkeletonAnimation>();
        if (mSprite == null)
        {
            mSprite = mCacheTransfrom.Find(LOCK_NAME).GetComponent<SpriteRenderer>();
        }
        mSprite.gameObject.name = mBuildingInfo.modleName; 
        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        mTime = _buildingInfo.builtTime;
        mOnlyId = _buildingInfo.mOnlyId;
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            buildingState = _buildingInfo.mState;
            // Friend mode: states 2 and 3 get a pooled unlock effect on this building, added to
            // the friend object list.
            if (_buildingInfo.mState > 1 && _buildingInfo.mState < 4)
            {
                Effect_Samllking_Unlock newSamllking = EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Samllking_Unlock>(null);
                TerrMap.Instance.friendObjectList.Add(new TmpPool("Effect_SmallKing_Built", newSamllking));
                newSamllking.InitData(mCacheTransfrom.position);
                newSamllking.SetTransfrom(mCacheTransfrom, mBuildingInfo.needGrid);
            }
        }
        else
        {
            allowsNumber = _buildingInfo.mAllowsNumber;
            // Visuals are applied only once the skeleton's AnimationState exists.
            if (mSkeleton.AnimationState != null)
            {
                LockBuildingAnimatiorChange(buildingState);
            }
        }
        // States 3 and above show the skeleton; lower states show the lock sprite.
        if (_buildingInfo.mState >= 3)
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
    /// Refreshes identifiers and state only. State 3 raises event 7 with 2 and the grid id.
    /// </summary>
    public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
    {
        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        mTime = _buildingInfo.builtTime;
        mOnlyId = _buildingInfo.mOnlyId;
        buildingState = _buildingInfo.mState;
        if (buildingState == 3)
        {
            EntranceSceneCtrl.Instance.SendEvent(7, 2, mGridId);
        }
    }
    #endregion

    #region 建造完成

    /// <summary>
    ///  建造完成
    /// </summary>
    public override void CreatFinish()
    {
        // Only a build tracked by beginBuilt completes here. The port flag is set and the farming
        // model reset, the display is completed and dropped, the state rises by one, event 8 is
        // raised, new ship data is requested and the working loop starts. The base runs in either
        // case.
        if (beginBuilt != null)
        {
            PlayerDate.Instance.FarmingBuildingMode.orderPort = true;
            PlayerDate.Instance.FarmingBuildingMode.ResetAirAndPort();
            beginBuilt.CompleteResponse();
            beginBuilt = null;
            buildingState++;
            EntranceSceneCtrl.Instance.SendEvent(8, 2, mGridId);
            IntermediateOrderModel.GetNewShipData();//修理完自动生成订单
            mSkeleton.AnimationState.SetAnimation(0,"working",true);
        }
        base.CreatFinish();
    }
    public override void TimeCall()
    {
        // Finished visuals come first. Port 0 then moves the tutorial on if it waits at the
        // skip-repair index, all before the base timer handling.
        LockBuildingAnimatiorChange(InitialBuildingState.FinishedStatus);
        if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_SkipRepair && mOnlyId == 0)
        {
            TutorialModel.NextStep(TutorialSection.IntermediateOrder);
        }
        base.TimeCall();
    }
    public override void FinishCallBack(GameObject go)
    {
        // beginBuilt must be set here. The base runs only when the skip is reported done.
        if (!beginBuilt.IsSkipOK())
        {
            return;
        }
        base.FinishCallBack(go);

    }
    /// <summary>
    ///  建造完成 by钻石瞬间完成
    /// </summary>
    public override void DiamondCreatFinish()
    {
        // Applies the same tutorial step as TimeCall, then finished visuals and the base instant
        // finish. After that come the ship data, the working loop and the farming flags. There is
        // no beginBuilt check or state increment here.
        if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_SkipRepair && mOnlyId == 0)
        {
            TutorialModel.NextStep(TutorialSection.IntermediateOrder);
        }
        LockBuildingAnimatiorChange(InitialBuildingState.FinishedStatus);
        base.DiamondCreatFinish();
        IntermediateOrderModel.GetNewShipData();
        mSkeleton.AnimationState.SetAnimation(0, "working", true);
        PlayerDate.Instance.FarmingBuildingMode.orderPort = true;
        PlayerDate.Instance.FarmingBuildingMode.ResetAirAndPort();
    }
    /// <summary>
    /// Empty override: tinting does nothing for this building.
    /// </summary>
    public override void SetBuildingColor(Color _color)
    {
    }
    #endregion
}
