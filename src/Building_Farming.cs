/*
 * Farm animal building driven by a numeric buildingState. AnimatiorChange maps states 4 to 10 to
 * Spine clips and shows a sleep effect in state 4, and a tap in those states opens the farm UI.
 * Build progress runs through the pooled beginBuilt object, which CreatFinish, FinishCallBack,
 * DiamondCreatFinish and TimeCall complete. A buff event from PlayerDate can shorten mTime while
 * building. In friend mode no listeners are attached, and a saved state of 2 or 3 is drawn as an
 * unlock effect with a progress object instead of the model.
 */
using Spine.Unity;
using UnityEngine;

public class Building_Farming : BuildingBase, IEventListener
{
    //休眠特效
    private Effect_Sleep sleepEffect;

    //睡眠特效的初始位置
    private readonly Vector3 SLEEP_EFFECT_INIT_POS = new Vector3(0, 0.9f, 0);

    public Building_Farming() : base(BuildingType.Building_Farming)
    {
    }

    //------------------------------------事件监听----------------------------------------
    #region 类事件回调

    public int EventProority
    {
        get { return 0; }
    }

    protected override void RegisterEvent()
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }
        // Registers with two sources, BuildingManager and PlayerDate, so UnRegisterEvent must
        // detach from both.
        BuildingManager.Instance.AttachEventListener(new ushort[]
                                                     {
                                                         43,
                                                         45,
                                                         5,
                                                         10,
                                                         9
                                                     }, this);
        PlayerDate.Instance.AttachEventListener(new ushort[] { 143 }, this);
    }

    protected override void UnRegisterEvent()
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }
        if (BuildingManager.Instance)
        {
            BuildingManager.Instance.DetachEventListener(new ushort[]
                                                         {
                                                             43,
                                                             45,
                                                             5,
                                                             10,
                                                             9
                                                         }, this);
        }
        PlayerDate.Instance.DetachEventListener(new ushort[] { 143 }, this);
    }

    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case 143:
                // param1 must be an OperahouseSystemStruct; the cast throws otherwise.
                OperahouseSystemStruct arg = (OperahouseSystemStruct) param1;
                if (arg.BuffType == 6)
                {
                    // Subtracts a fraction of this building's build time, truncated to int. For
                    // example, comTime[mOnlyId] of 600 and a buff value of 0.2 take 120 off mTime.
                    // mOnlyId is the index, so it must be within comTime.
                    mTime -= (int) (mBuildingInfo.comTime[mOnlyId] * OperahouseSystem.instance.GetBuffType_Value(6));
                    if (beginBuilt != null)
                    {
                        // The running progress object gets the new end time, so its countdown
                        // follows the buff.
                        beginBuilt.SetTime(mTime);
                    }
                }
                break;
            case 10:
            {
                if (sleepEffect != null)
                {
                    // Event 10 brings the sleep effect back to its start spot.
                    sleepEffect.transform.localPosition = SLEEP_EFFECT_INIT_POS;
                }
                break;
            }
            case 9:
            {
                if (sleepEffect != null)
                {
                    // Event 9 moves the sleep effect 100 units along x instead of deactivating it.
                    // The active flag set by AnimatiorChange is kept, ready for event 10 to move
                    // it back.
                    sleepEffect.transform.localPosition = new Vector3(100, 0, 0);
                }
                break;
            }
            case 43:
            {
                int targetId = (int) param1;
                if (targetId == mGridId)
                {
                    AnimatiorChange(param2);
                }
                break;
            }
            case 45:
            {
                EventResponse(param1);
                break;
            }
            case 5:
            {
                // Uses Unity's object truthiness, so a destroyed progress object is skipped as
                // well as a null one.
                if (beginBuilt)
                {
                    beginBuilt.BeginBuiltStateDispose(false);
                }
                break;
            }
        }
        return false;
    }

    public override void EventResponse(object obj)
    {
        base.EventResponse(obj);
        // Only states 4 to 10 open the farm UI; other states get nothing beyond the base response.
        switch (buildingState) 
        {
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            {
                int targetId = (int)obj;
                if (targetId == mGridId)
                {
                    // UI event 125 goes out before the panel opens, and the panel receives the
                    // grid id.
                    UIEventManger.Instance.SendEvent(125, null, null);
                    UIMgr.Instance.ShowUI("PanelFarmUICtrl", typeof(FarmUICtrl), mGridId);
                }
                break;
            }
        }
    }

    public override void AnimatiorChange(object obj)
    {
        base.AnimatiorChange(obj);

        // Hidden on every change and shown again only in state 4, so any other state leaves it
        // hidden.
        if (sleepEffect != null)
        {
            sleepEffect.gameObject.SetActive(false);
        }
        switch (buildingState)
        {
            case 4:
            {//空闲
                // Below level 3, the idle state plays its clip with no sleep effect.
                if (GamePlayerModel.UserData.Level >= 3)
                {
                    // Taken from the pool and parented once, then reused by toggling its active
                    // flag.
                    if (sleepEffect == null)
                    {
                        sleepEffect = EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Sleep>();
                        sleepEffect.InitData(SLEEP_EFFECT_INIT_POS);
                        sleepEffect.transform.SetParent(mCacheTransfrom);
                        sleepEffect.transform.localPosition = SLEEP_EFFECT_INIT_POS;
                    }
                    else
                    {
                        if (!sleepEffect.gameObject.activeSelf)
                        {
                            sleepEffect.gameObject.SetActive(true);
                        }
                    }
                }
                // States outside 4 to 10 match no case and keep the current clip.
                mSkeleton.AnimationName = "idle";
                break;
            }
            case 5:
            {//喂食
                mSkeleton.AnimationName = "feeding";
                break;
            }
            case 6:
            {//吃饱
                mSkeleton.AnimationName = "full";
                break;
            }
            case 8:
            {//空闲喂食
                mSkeleton.AnimationName = "idle-feeding";
                break;
            }
            case 7:
            {//空闲吃饱
                mSkeleton.AnimationName = "idle-full";
                break;
            }
            case 9:
            {//喂食吃饱
                mSkeleton.AnimationName = "feeding-full";
                break;
            }
            case 10:
            {//空闲喂食吃饱
                mSkeleton.AnimationName = "idle-feeding-full";
                break;
            }
        }
    }

    public override void ClearBeginBuilt()
    {
        if (beginBuilt != null)
        {
            beginBuilt.Clear();
            // Dropping the reference makes the null checks elsewhere treat the build as gone.
            beginBuilt = null;
        }
    }

    public override void InitData(buildinginfo info)
    {
        base.InitData(info);
        mSkeleton = mChild.GetComponent<Spine.Unity.SkeletonAnimation>();
        mDir = 1;
        allowsNumber = 3;
        // New buildings start with an allowsNumber of 3. mOnlyId comes from the farming model and
        // later indexes comTime when the buff event arrives.
        mOnlyId = PlayerDate.Instance.FarmingBuildingMode.RetureOnlyId(info.buildingId);
        if (info.comTime.Length > 0)
        {
            if (info.comTime.Length > 1)
            {
                // For example, comTime {300, 600} with ExistCount 0 gives 300 plus the server
                // timestamp.
                mTime = info.comTime[PanelTheShopModel.GetProductShopData(info.buildingId).ExistCount] + GameData.mServerTimestamp;
            }
            else
            {
                mTime = info.comTime[0] + GameData.mServerTimestamp;
            }
        }
    }

    public override void InitDataForDB(ExistBuildingInfo _buildingInfo)
    {
        base.InitData(_buildingInfo.mData);
        mSkeleton = mChild.GetComponent<Spine.Unity.SkeletonAnimation>();
        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        mTime = _buildingInfo.builtTime;
        mOnlyId = _buildingInfo.mOnlyId;
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            // States 2 and 3 hide the model and show an unlock effect plus a BeginBuiltFive
            // progress object. Both are added to friendObjectList under their names.
            if (_buildingInfo.mState > 1 && _buildingInfo.mState < 4)
            {
                Effect_Samllking_Unlock tmpPoor = EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Samllking_Unlock>();
                TerrMap.Instance.friendObjectList.Add(new TmpPool("Effect_SmallKing_Built", tmpPoor));
                tmpPoor.InitData(mCacheTransfrom.position);
                tmpPoor.SetTransfrom(mCacheTransfrom, mBuildingInfo.needGrid);
                BeginBuiltFive bgf = EntranceSceneCtrl.Instance.simplePool.GetGo<BeginBuiltFive>();
                mChild.gameObject.SetActive(false);
                bgf.mCacheTransfrom.SetParent(mCacheTransfrom);
                bgf.InitData(PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(mGridId), mTime, MapBase.GetGridPosById(mGridId), FinishCallBack, TimeCall);
                TerrMap.Instance.friendObjectList.Add(new TmpPool("BuildFinish_33", bgf));
            }
            else
            {
                mChild.gameObject.SetActive(true);
            }
        }
        else
        {
            allowsNumber = _buildingInfo.mAllowsNumber;
            // AnimatiorChange uses mSkeleton, so it is skipped while the skeleton has no animation
            // state.
            if (mSkeleton.AnimationState != null)
            {
                AnimatiorChange(_buildingInfo.mState);
            }
        }
    }

    public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
    {
        this.mGridId = _buildingInfo.mGrid;
        this.mDir = _buildingInfo.mDir;
        this.mTime = _buildingInfo.builtTime;
        this.mOnlyId = _buildingInfo.mOnlyId;
        // Only the ids and state are restored here; no visuals are rebuilt.
        buildingState = _buildingInfo.mState;
        if (buildingState == 3)
        {
            // A building found in state 3 sends event 7 with 2 and its grid id.
            EntranceSceneCtrl.Instance.SendEvent(7, 2, mGridId);
        }
    }

    public override void CreatFinish()
    {
        // The completion steps run only while a progress object exists, so repeated calls advance
        // buildingState only once.
        if (beginBuilt != null)
        {
            beginBuilt.CompleteResponse();
            beginBuilt = null;
            // The state moves one step before events 8 and 41 go out; for example, 3 becomes 4.
            buildingState++;
            EntranceSceneCtrl.Instance.SendEvent(8, 2, mGridId);
            BuildingManager.Instance.SendEvent(41, mGridId, null);
        }
        base.CreatFinish();
    }

    public override void TimeCall()
    {
        // The finished state is applied before base.TimeCall runs.
        AnimatiorChange(FarmingStat.FinishedStatus);
        base.TimeCall();
    }

    public override void FinishCallBack(GameObject go)
    {
        // beginBuilt must be set here. The skip cost is read into diamond before the check, and if
        // IsSkipOK fails the base finish does not run.
        diamond = beginBuilt.mSkip.myScript.GetSkipDiamond();
        if (!beginBuilt.IsSkipOK())
        {
            return;
        }
        base.FinishCallBack(go);
    }

    public override void DiamondCreatFinish()
    {
        AnimatiorChange(FarmingStat.FinishedStatus);
        allowsNumber = 3;
        // The count is set on both this object and the model's data for this grid, so the two
        // agree.
        PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(mGridId).mAllowsNumber = 3;
        base.DiamondCreatFinish();
        BuildingManager.Instance.SendEvent(41, mGridId, null);
    }

    public override void SetBuildingColor(Color _color)
    {
        mSkeleton.Skeleton.SetColor(_color);
    }
    #endregion
}
