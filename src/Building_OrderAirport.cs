/*
 * Runs the airport building that opens the advanced order panel. It reacts to numbered building,
 * UI and player events, sends unlock requests to the server, swaps between a lock sprite and a
 * Spine skeleton by building state, and shows a return countdown. InitDataForDB caches the
 * skeleton, the lock sprite and the countdown label that the handlers use later, so it must run
 * before those handlers fire. In friend mode only events 46 and 47 are wired, and there is no
 * unlock, timer or buff handling. Finishing the build, by timer or by diamonds, flags the airport
 * in the farming model and creates a plane for its grid.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class Building_OrderAirport : BuildingBase, IEventListener
{
    /// <summary>
    /// Countdown label found at Canvas/BackTime under the child object in InitDataForDB. TimerRun
    /// writes into it.
    /// </summary>
    private Text backTimeText;
    /// <summary>
    /// Remaining time last computed by TimerRun. Update ticks only while this is above zero, so the
    /// timer stays zero and idle until event 75 runs TimerRun for the first time.
    /// </summary>
    private TimeSpan timeSpan;
    /// <summary>
    /// Server timestamp at which the countdown ends, copied from event 75.
    /// </summary>
    private int overTime;
    /// <summary>
    /// Set by event 75. When false, Update stops refreshing the label.
    /// </summary>
    private bool isRun;
    /// <summary>
    /// The type argument is ignored. The base always receives Building_OrderAirport.
    /// </summary>
    public Building_OrderAirport(BuildingType type)
        : base(BuildingType.Building_OrderAirport)
    {

    }
    #region 构造函数跟初始化注册事件
    public int EventProority
    {
        get
        {
            return 0;
        }
    }
    /// <summary>
    /// Friend mode listens only for 46 and 47 and returns early. Otherwise this wires building
    /// events, UI event 82 and player event 143. UnRegisterEvent must detach the same id sets under
    /// the same mode test.
    /// </summary>
    protected override void RegisterEvent()
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            BuildingManager.Instance.AttachEventListener(new ushort[] { 46, 47 }, this);
            return;
        }
        BuildingManager.Instance.AttachEventListener(new ushort[] { 43, 45, 5, 75 }, this);
        UIEventManger.Instance.AttachEventListener(new ushort[] { 82 }, this);
        PlayerDate.Instance.AttachEventListener(new ushort[] { 143 }, this);
    }
    /// <summary>
    /// 取消事件绑定
    /// </summary>
    protected override void UnRegisterEvent()
    {
        // Mirrors RegisterEvent: the same mode test picks which id sets to detach. The managers
        // are tested first because a destroyed Unity object tests false during teardown.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            if (BuildingManager.Instance)
            {
                BuildingManager.Instance.DetachEventListener(new ushort[] { 46, 47 }, this);
            }
            return;
        }
        if (UIEventManger.Instance)
        {
            UIEventManger.Instance.DetachEventListener(new ushort[] { 82 }, this);
        }
        if (BuildingManager.Instance)
        {
            BuildingManager.Instance.DetachEventListener(new ushort[] { 43, 45, 5, 75 }, this);
        }
        PlayerDate.Instance.DetachEventListener(new ushort[] { 143 }, this);
    }
    #endregion

    #region 事件相应函数
    /// <summary>
    /// Dispatches by event id and always returns false.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case 143:
                // Only buff type 6 applies. The end time moves earlier by the build duration times
                // the buff value, truncated to int. Example: comTime 600 with a buff value of 0.25
                // takes 150 off mTime, and the running build display gets the new time.
                if (((OperahouseSystemStruct)param1).BuffType == 6)
                {
                    mTime -= (int)(mBuildingInfo.comTime[mOnlyId] * OperahouseSystem.instance.GetBuffType_Value(6));
                    if (beginBuilt != null)
                    {
                        beginBuilt.SetTime(mTime);
                    }
                }
                break;
            // Events 46 (friend mode) and 45 both send the clicked grid id in param1 to the click
            // response.
            case 46:
                LockBuildingEventResponse(param1);
                break;
            case 47:
                // Events 47 and 43 carry a grid id in param1 and a target state in param2.
                // Buildings on other grids ignore them.
                if ((int)param1 == mGridId)
                {

                    LockBuildingAnimatiorChange((int)param2);
                }
                break;
            case 43:
                if ((int)param1 == mGridId)
                {
                    WelvaroDebug.Log("飞机测试", "消息过来了" + param2, WelvaroDebug.SymbolType.Tag_LY);
                    LockBuildingAnimatiorChange((int)param2);
                }
                break;
            case 45:
                LockBuildingEventResponse(param1);
                break;
            case 5:
                // Event 5 disposes the in-progress build display, if there is one, passing false.
                if (beginBuilt)
                {
                    beginBuilt.BeginBuiltStateDispose(false);
                }
                break;
            case 82:
                // Handled only when the sender's transform is this building's own, so an unlock
                // click sends a request for this grid alone.
                if (((infoStruct)param1).Sendtranfrom == mCacheTransfrom)
                {
                    NetMgr.UnLockBuildingToServer(mGridId, mBuildingInfo.uiType, RequestUnLockBuildingToServerCallBack);
                }
                break;
            case 75:
                // Event 75 supplies the return end time and the run flag. TimerRun is called at
                // once, so the label updates even when isRun is false.
                Air_BackTime_Struct state = param1 as Air_BackTime_Struct;
                overTime = state._overTime;
                isRun = state._isRun;
                TimerRun();
                break;


        }
        return false;
    }
    #endregion

    #region 事件相应逻辑

    //解锁请求服务器后回调
    private void RequestUnLockBuildingToServerCallBack(int msgID, object obj, bool isSucceed)
    {
        // On success the build end time becomes now plus this level's duration; for example,
        // comTime 3600 with server time 1000 gives 4600. The state then moves to 2 and the gold
        // cost is passed to the farming model. On failure nothing changes.
        if (isSucceed)
        {
            SoundMgr.Instance.PlaySound("buildstart", false);
            mTime = mBuildingInfo.comTime[mOnlyId] + GameData.mServerTimestamp;
            LockBuildingAnimatiorChange(2);
            PlayerDate.Instance.FarmingBuildingMode.LockBuildingForUnlockChange(mGridId, mBuildingInfo.gold[mOnlyId]);
        }
    }
    public override void LockBuildingEventResponse(object obj)
    {
        // The base runs first, and the switch reads buildingState after it.
        base.LockBuildingEventResponse(obj);
        switch ((InitialBuildingState)buildingState)
        {
            // Only the usual and working states open the order panel, keyed by grid id, and raise
            // UI event 125.
            case InitialBuildingState.UsualStatus:
            case InitialBuildingState.WorkingStatus:
                if ((int)obj == mGridId)//弹出可点击
                {
                    UIMgr.Instance.ShowUI("AdvancedOrderUI", typeof(AdvancedUICtrl), mGridId);
                    UIEventManger.Instance.SendEvent(125, null, null);
                }
                break;
        }
        // The tutorial advances only while the advanced-order section sits at the open-panel index
        // and the click was on this grid, whatever the state.
        if (TutorialModel.GetSectionIndex(TutorialSection.AdvancedOrder) == TutorialModel.Index_OpenAdvanceOrder && (int)obj == mGridId)//引导
        {
            TutorialModel.NextStep(TutorialSection.AdvancedOrder);
        }
    }
    public override void LockBuildingAnimatiorChange(object obj)
    {
        // The switch reads buildingState after the base call rather than obj, so what is shown
        // depends on the state as it stands once the base has run.
        base.LockBuildingAnimatiorChange(obj);
        switch ((InitialBuildingState)buildingState)
        {
            case InitialBuildingState.BeginBuiltStatus:
                // Assumes beginBuilt is set whenever the state is BeginBuiltStatus.
                beginBuilt.LockBuilding_ShowSprite(mBuildingInfo.modleName+LOCK_NAME);
                break;
            case InitialBuildingState.UsualStatus:
                mSkeleton.AnimationState.SetAnimation(0,"idle",true);
                WelvaroDebug.Log("测试飞机状态", "飞机飞走了", WelvaroDebug.SymbolType.Tag_LY);
                 break;
            case InitialBuildingState.WorkingStatus:
                mSkeleton.AnimationState.SetAnimation(0, "working", true);
                WelvaroDebug.Log("测试飞机状态", "飞机飞回来了", WelvaroDebug.SymbolType.Tag_LY);
                break;
        }
        // States 3 and above swap the lock sprite for the skeleton. Lower states leave visibility
        // unchanged here.
        if(buildingState>=3)
        {
            mSprite.gameObject.SetActive(false);
            mSkeleton.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Per-frame refresh. The label freezes once the remaining time reaches zero, because TimerRun
    /// then leaves timeSpan at zero and this test fails.
    /// </summary>
    void Update()
    {
        if (isRun && timeSpan.TotalSeconds > 0)
        {
            TimerRun();
        }
    }
    private void TimerRun()
    {
        // Remaining seconds are clamped at zero, so an end time that has passed shows 00:00.
        timeSpan = new TimeSpan(0, 0, Math.Max(0, overTime - GameData.mServerTimestamp));
        // An hour or more shows hours:minutes with days folded into the hours; for example, 90061
        // seconds (1 day, 1 h, 1 min, 1 s) gives 25:01. Under an hour shows minutes:seconds; for
        // example, 125 gives 02:05.
        if (timeSpan.TotalSeconds >= 60 * 60)
        {
            backTimeText.text = MathUtilLite.GetStringAdd(((timeSpan.Hours + timeSpan.Days * 24).ToString("00")), ":", timeSpan.Minutes.ToString("00"));
        }
        else
        {
            backTimeText.text = MathUtilLite.GetStringAdd(timeSpan.Minutes.ToString("00"), ":", timeSpan.Seconds.ToString("00"));
        }
    }
    /// <summary>
    /// Releases the build display and drops the reference, so later null checks on beginBuilt treat
    /// the building as not under construction.
    /// </summary>
    public override void ClearBeginBuilt()
    {
        if (beginBuilt != null)
        {
            beginBuilt.Clear();
            beginBuilt = null;
        }
    }
    #endregion

    #region 初始化
    /// <summary>
    /// Outside friend mode, and only when no build is in progress, re-applies the current state's
    /// visuals after the base setup.
    /// </summary>
    public override void InitStart()
    {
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
        base.InitData(_buildingInfo.mData);
        buildingState = _buildingInfo.mState;
        mSkeleton = mChild.GetComponent<SkeletonAnimation>();
        // The lock sprite is looked up by LOCK_NAME only while mSprite is unset. It is then
        // renamed to the model name.
        if(mSprite == null)
        {
            mSprite = mCacheTransfrom.Find(LOCK_NAME).GetComponent<SpriteRenderer>();
        }
        mSprite.gameObject.name = mBuildingInfo.modleName;      
        backTimeText = mChild.Find("Canvas/BackTime").GetComponent<Text>();
        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        mTime = _buildingInfo.builtTime;
        mOnlyId = _buildingInfo.mOnlyId;
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            // Friend mode: states 2 and 3 get a pooled unlock effect placed on this building and
            // recorded in the friend object list. State 1 hides the child and shows the lock
            // sprite.
            if (_buildingInfo.mState > 1 && _buildingInfo.mState < 4)
            {
                Effect_Samllking_Unlock newSamllking = EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Samllking_Unlock>(null);
                TerrMap.Instance.friendObjectList.Add(new TmpPool("Effect_SmallKing_Built", newSamllking));
                newSamllking.InitData(mCacheTransfrom.position);
                newSamllking.SetTransfrom(mCacheTransfrom, mBuildingInfo.needGrid);
            }
            else if (_buildingInfo.mState == 1)
            {
                mChild.gameObject.SetActive(false);
                mSprite.gameObject.SetActive(true);
            }

        }
        else
        {
            allowsNumber = _buildingInfo.mAllowsNumber;
            // The animation is applied only once the skeleton's AnimationState exists. Otherwise
            // InitStart can apply it later.
            if (mSkeleton.AnimationState != null)
            {
                LockBuildingAnimatiorChange(buildingState);
            }
        }
        // Final visibility by saved state: 3 and above show the skeleton, lower states show the
        // lock sprite.
        if(_buildingInfo.mState>=3)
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
    /// Reconnection refreshes only the identifiers, time and state, without touching visuals. State
    /// 3 raises event 7 with 2 and the grid id.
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
        // Only a build still tracked by beginBuilt completes here. The airport is flagged in the
        // farming model, the display is completed and dropped, the state rises by one, a plane is
        // created for the grid and event 8 is raised. The base call runs in either case.
        if (beginBuilt != null)
        {
            PlayerDate.Instance.FarmingBuildingMode.orderAir = true;
            PlayerDate.Instance.FarmingBuildingMode.ResetAirAndPort();
            beginBuilt.CompleteResponse();
            beginBuilt = null;
            buildingState++;
            AdvancedOrderModel.CreateNewPlaneWithoutData(mGridId,true);
            EntranceSceneCtrl.Instance.SendEvent(8, 2, mGridId);
        }
        base.CreatFinish();
    }
    public override void TimeCall()
    {
        // Finished-state visuals are applied before the base timer handling.
        LockBuildingAnimatiorChange(InitialBuildingState.FinishedStatus);
        base.TimeCall();
    }
    public override void FinishCallBack(GameObject go)
    {
        // beginBuilt must be set here. The base handler runs only when the build display reports
        // the skip as done.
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
        // Unlike CreatFinish, this does not check beginBuilt or raise buildingState itself. It
        // sets the same model flags, creates the plane and applies finished visuals before calling
        // the base.
        PlayerDate.Instance.FarmingBuildingMode.orderAir = true;
        PlayerDate.Instance.FarmingBuildingMode.ResetAirAndPort();
        AdvancedOrderModel.CreateNewPlaneWithoutData(mGridId,true);
        LockBuildingAnimatiorChange(InitialBuildingState.FinishedStatus);
        base.DiamondCreatFinish();
    }
    /// <summary>
    /// Empty override: tinting requests have no effect on this building.
    /// </summary>
    public override void SetBuildingColor(Color _color)
    {
    }
    #endregion

}
