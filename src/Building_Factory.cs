/// <summary>
/// 工厂主要方法
/// </summary>

using UnityEngine;
using RALREREL;

/// <summary>
/// 工厂基类
/// </summary>
public class Building_Factory : BuildingBase, IEventListener
{

    /// <summary>
    /// Pooled sleep marker, created on first need and parented to the building; only UsualStatus at
    /// level 3 or above shows it.
    /// </summary>
    private Effect_Sleep sleepEffect;

    /// <summary>
    /// Local offset above the factory where the sleep marker sits.
    /// </summary>
    private readonly Vector3 SLEEP_EFFECT_INIT_POS = new Vector3(0, 0.9f, 0);

    public Building_Factory()
        : base(BuildingType.Building_Factory)
    {
    }

    public int EventProority
    {
        // Always 0.
        get { return 0; }
    }

    protected override void RegisterEvent()
    {
        // Friend visits register no listeners, so a visited factory reacts to nothing.
        if (GameData.curPlayerModel == PlayerModel.FirendModel) return;
        BuildingManager.Instance.AttachEventListener(new ushort[] { (ushort)Command.Building_Animatior_State_Change, (ushort)UIEvent.EntranceSceneClickStart, (ushort)Command.CancelBuildingColorChange }, this);
        PlayerDate.Instance.AttachEventListener(new ushort[] { (ushort)UIEvent.EventAddFactory }, this);
    }
    protected override void UnRegisterEvent()
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel) return;
        // BuildingManager is checked first; PlayerDate is detached without a check.
        if (BuildingManager.Instance)
        {
            BuildingManager.Instance.DetachEventListener(new ushort[] { (ushort)Command.Building_Animatior_State_Change, (ushort)UIEvent.EntranceSceneClickStart, (ushort)Command.CancelBuildingColorChange }, this);
        }
        PlayerDate.Instance.DetachEventListener(new ushort[] { (ushort)UIEvent.EventAddFactory }, this);
    }

    /// <summary>
    /// Dispatches building and UI events; it always returns false.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case (int)UIEvent.EventAddFactory:
                if (((OperahouseSystemStruct)param1).BuffType == (int)OperateaeEnum.GoldupFactoryTime)
                {
                    // The gold factory-time buff shortens the end time by duration times buff,
                    // e.g. comTime 600 and buff 0.2 give mTime - 120.
                    mTime -= (int)(mBuildingInfo.comTime[mOnlyId] * (OperahouseSystem.instance.GetBuffType_Value((int)OperateaeEnum.GoldupFactoryTime)));
                    if (beginBuilt != null)
                    {
                        // Keeps the visible countdown in step with the new end time.
                        beginBuilt.SetTime(mTime);
                    }
                }
                break;
            case (ushort)Command.Building_Animatior_State_Change:
                // param1 is the target grid id and param2 the new state, so only the addressed
                // factory changes.
                if ((int)param1 == mGridId)
                {
                    AnimatiorChange(param2);
                }
                break;
            case (ushort)UIEvent.EntranceSceneClickStart:
                EventResponse(param1);
                break;
            case (ushort)Command.CancelBuildingColorChange:
                if (beginBuilt)
                {
                    // false tells the visual it was not the one selected.
                    beginBuilt.BeginBuiltStateDispose(false);
                }
                break;
        }

        return false;
    }

    public override void EventResponse(object obj)
    {
        // The base runs first to handle the construction and finished states.
        base.EventResponse(obj);
        switch (buildingState)
        {
            case (int)InitialBuildingState.UsualStatus:
            case (int)InitialBuildingState.FactoryIsWorking:
                if ((int)obj == mGridId)
                {
                    // A click on this factory while idle or working closes the other scene UI and
                    // opens the factory panel for this cell.
                    UIEventManger.Instance.SendEvent((ushort)UIEvent.EntranceScenCloseAllUI);
                    FactoryUICtrl tmp = UIMgr.Instance.ShowUI<FactoryUICtrl>("FactoryUI");
                    tmp.InitializedUI(mGridId);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 动画播放变化
    /// </summary>
    /// <param name="obj"></param>
    public override void AnimatiorChange(object obj)
    {
        // The base runs first and may create or finish the construction visual; the sleep marker
        // is then hidden, and only the idle branch brings it back.
        base.AnimatiorChange(obj);
        if ((sleepEffect != null))
            sleepEffect.gameObject.SetActive(false);

        switch (buildingState)
        {
            case (int)InitialBuildingState.UsualStatus:
                mSkeleton.AnimationState.SetAnimation(0, "idle", true);              
                // The sleep marker needs player level 3 or above.
                if(GamePlayerModel.UserData.Level >= 3)
                {
                    if ((sleepEffect == null))
                    {
                        sleepEffect = EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Sleep>();
                        sleepEffect.InitData(SLEEP_EFFECT_INIT_POS);
                        sleepEffect.transform.SetParent(mCacheTransfrom);
                        // The local position is set again after parenting, so the marker sits at
                        // the offset relative to the factory.
                        sleepEffect.transform.localPosition = SLEEP_EFFECT_INIT_POS;
                    }
                    else if (!sleepEffect.gameObject.activeSelf)
                    {
                        sleepEffect.gameObject.SetActive(true);
                    }
                }
                break;
            case (int)InitialBuildingState.FactoryIsWorking:
                WelvaroDebug.Log("工厂错误排查", "排查来源", WelvaroDebug.SymbolType.Tag_LY);
                mSkeleton.AnimationState.SetAnimation(0, SpineClipTitle.SpineClip_working, true);
                break;
            default:
                break;
        }
    }

    public override void ClearBeginBuilt()
    {
        // Unlike the base, this releases the visual even without a scene controller.
        if (beginBuilt != null)
        {
            beginBuilt.Clear();
            beginBuilt = null;
        }
    }

    public override void InitData(buildinginfo info)
    {
        base.InitData(info);
        mSkeleton = mChild.GetComponent<Spine.Unity.SkeletonAnimation>();
        mChild.gameObject.SetActive(true);
        // New factories face left and start with 3 allows.
        mDir = (int)BuildingDir.left;
        allowsNumber = 3;
        // The instance index comes from how many of this building the player has.
        mOnlyId = PlayerDate.Instance.FarmingBuildingMode.RetureOnlyId(info.buildingId);
    }

    public override void InitStart()
    {
        base.InitStart();


        // A factory still showing a construction visual keeps that; only a plain factory applies
        // its stored state's animation.
        if (GameData.curPlayerModel != PlayerModel.FirendModel && beginBuilt == null)
        {
            AnimatiorChange(buildingState);
        }

    }

    public override void InitDataForDB(ExistBuildingInfo _buildingInfo)
    {
        // Calls BuildingBase.InitData, not this class's override, so facing, allows and instance
        // index come from the saved record instead.
        base.InitData(_buildingInfo.mData);

        mSkeleton = mChild.GetComponent<Spine.Unity.SkeletonAnimation>();
        mChild.gameObject.SetActive(true);
        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        mTime = _buildingInfo.builtTime;
        mOnlyId = _buildingInfo.mOnlyId;
        buildingState = _buildingInfo.mState;


        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            // A visited factory in any state between non-activated and usual shows the unlock
            // effect and a 3x3 construction visual, both tracked in friendObjectList.
            if (_buildingInfo.mState > (int)InitialBuildingState.NonactivatedStatus && _buildingInfo.mState < (int)InitialBuildingState.UsualStatus)
            {
                Effect_Samllking_Unlock go = EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Samllking_Unlock>();
                TerrMap.Instance.friendObjectList.Add(new TmpPool(ModuleRes.Effect_SmallKing_Built, go));
                go.InitData(mCacheTransfrom.position);
                go.SetTransfrom(mCacheTransfrom, mBuildingInfo.needGrid);

                // This local variable hides the field, so beginBuilt stays null for visited
                // factories.
                BeginBuiltFive beginBuilt = EntranceSceneCtrl.Instance.simplePool.GetGo<BeginBuiltFive>();
                mChild.gameObject.SetActive(false);
                beginBuilt.mCacheTransfrom.SetParent(mCacheTransfrom);
                beginBuilt.InitData(PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(mGridId), mTime, MapBase.GetGridPosById(mGridId), FinishCallBack, TimeCall);
                TerrMap.Instance.friendObjectList.Add(new TmpPool(ModuleRes.BuildFinish_33, beginBuilt));
            }
            else
            {
                mChild.gameObject.SetActive(true);
            }
        }
        else
        {
            allowsNumber = _buildingInfo.mAllowsNumber;
            // The state animation is applied only when the skeleton's animation state already
            // exists; otherwise InitStart applies it later.
            if (mSkeleton.AnimationState != null)
                AnimatiorChange(_buildingInfo.mState);
        }
    }

    public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
    {
        // Only fields are refreshed; the visuals stay as they are.
        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        mTime = _buildingInfo.builtTime;
        mOnlyId = _buildingInfo.mOnlyId;
        buildingState = _buildingInfo.mState;
        if (buildingState == (int)InitialBuildingState.FinishedStatus)
        {
            // A finished factory announces itself again, so the scene can offer collection.
            EntranceSceneCtrl.Instance.SendEvent((ushort)Command.Building_Finished, SpriteAnimatorStateOrLockColor.None, mGridId);
        }
    }

    public override void CreatFinish()
    {
        // The visual is released and the state advanced only if construction was still shown, and
        // always before the base grants the reward.
        if (beginBuilt != null)
        {
            beginBuilt.CompleteResponse();
            beginBuilt = null;
            buildingState++;
            EntranceSceneCtrl.Instance.SendEvent((ushort)Command.Building_CompletionHandling, SpriteAnimatorStateOrLockColor.None, mGridId);
            BuildingManager.Instance.SendEvent((ushort)Command.Server_HandleResponse_Success, mGridId);
        }
        base.CreatFinish();
    }

    #region 解决BigSnap方式出现的bug

    public override void TimeCall()
    {
        // Running the finished state first plays the visual's finish step; the base then shows the
        // model and announces it.
        AnimatiorChange((int)InitialBuildingState.FinishedStatus);
        base.TimeCall();

        // The two tutorial checks run one after the other, each against the index current at that
        // moment.
        if (TutorialModel.CurrentIndex == TutorialModel.Index_IntroSkipFactory)
        {
            TutorialModel.NextStep(TutorialSection.Limit);
        }
        if (TutorialModel.CurrentIndex == TutorialModel.Index_SkipFactory)
        {
            TutorialModel.NextStep(TutorialSection.Limit);
        }
    }

    public override void FinishCallBack(GameObject go)
    {
        //工厂建造需要判断当前可不可立即完成
        if (!beginBuilt.IsSkipOK())
        {
            return;
        }
        base.FinishCallBack(go);
    }

    public override void DiamondCreatFinish()
    {
        // The factory enters the finished state before the base runs, so the base increments the
        // state from there.
        AnimatiorChange((int)InitialBuildingState.FinishedStatus);
        allowsNumber = 3;
        // The allows count is reset both on the factory and in the saved record.
        PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(mGridId).mAllowsNumber = 3;
        base.DiamondCreatFinish();
        BuildingManager.Instance.SendEvent((ushort)Command.Server_HandleResponse_Success, mGridId);
        
        // After a delay of 1, the factory settles into its idle animation.
        Timer.AddDelayFunc(1, () =>
        {
            AnimatiorChange((int)InitialBuildingState.UsualStatus);
        });

        if (TutorialModel.CurrentIndex == TutorialModel.Index_IntroSkipFactory)
        {            
            TutorialModel.NextStep(TutorialSection.Limit);
        }
        if (TutorialModel.CurrentIndex == TutorialModel.Index_SkipFactory)
        {
            TutorialModel.NextStep(TutorialSection.Limit);
        }
    }
    #endregion

    public override void SetBuildingColor(Color _color)
    {        
        // Tints the whole Spine skeleton.
        mSkeleton.Skeleton.SetColor(_color);
    }
}
