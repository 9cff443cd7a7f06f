/*
 * Runs the special shop building. In the usual state, a click on its grid opens the PiecesShop
 * panel and the skeleton plays the working clip. InitData creates it straight into state 4, with
 * its end time chosen by the shop's existing count. InitDataForDB restores it from saved data.
 * Outside friend mode it attaches building events 45 and 5 and player event 143, but only 45 is
 * handled.
 */
using UnityEngine;
using Spine.Unity;

//线上商铺
public class Building_SpecialShop : BuildingBase, IEventListener
{
    #region 构造
    /// <summary>
    /// The type argument is ignored, and the base receives Building_Casino.
    /// </summary>
    public Building_SpecialShop(BuildingType type)
        : base(BuildingType.Building_Casino)
    {
    }
    #endregion
    #region 构造函数跟初始化注册事件
    public int EventProority
    {
        get
        {
            return 0;
        }
    }
    #endregion

    #region 事件相应函数
    /// <summary>
    /// Only 45 is acted on. Ids 5 and 143 reach here and return false with no effect.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case 45:
                EventResponse(param1);
                break;
        }
        return false;
    }

    public override void EventResponse(object obj)
    {
        // The base runs first. Then only the usual state opens the shop: event 125 is raised, then
        // the panel is shown with the grid id.
        base.EventResponse(obj);
        switch ((InitialBuildingState)buildingState)
        {
            case InitialBuildingState.UsualStatus:
                if ((int)obj == mGridId)//弹出可点击
                {
                    UIEventManger.Instance.SendEvent(125, null, null);
                    UIMgr.Instance.ShowUI("PiecesShop", typeof(PiecesShop),mGridId);          
                }
                break;
        }
    }
    #endregion

    #region 初始化
    public override void InitStart()
    {
        base.InitStart();
        // Applies the current state's visuals only when the player model has value 0.
        if ((int)GameData.curPlayerModel == 0)
        {
            AnimatiorChange(buildingState);
        }
    }
    public override void AnimatiorChange(object obj)
    {
        // The base runs first. The usual state plays the working clip; other states get nothing
        // more here.
        base.AnimatiorChange(obj);
        switch ((InitialBuildingState)buildingState)
        {
            case InitialBuildingState.UsualStatus:
                mSkeleton.AnimationName = "working";
                break;
        }
    }
    /// <summary>
    /// Fresh placement sets direction 1, one allowed and state 4. With several durations, the
    /// shop's existing count picks one; for example, comTime [60, 120, 300] with ExistCount 1 gives
    /// now plus 120. A single entry is used as is, and an empty array leaves mTime unchanged.
    /// </summary>
    public override void InitData(buildinginfo info)
    {
        base.InitData(info);
        mSkeleton = mChild.GetComponent<SkeletonAnimation>();
        mDir = 1;
        allowsNumber = 1;
        if (info.comTime.Length > 0)
        {
            if (info.comTime.Length > 1)
                mTime = info.comTime[PanelTheShopModel.GetProductShopData(info.buildingId).ExistCount] + GameData.mServerTimestamp;
            else
                mTime = info.comTime[0] + GameData.mServerTimestamp;
        }
        buildingState = 4;
    }
    /// <summary>
    /// Restores every field from saved data, state included, without applying visuals.
    /// </summary>
    public override void InitDataForDB(ExistBuildingInfo _buildingInfo)
    {
        base.InitData(_buildingInfo.mData);
        mSkeleton = mChild.GetComponent<SkeletonAnimation>();
        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        mTime = _buildingInfo.builtTime;
        mOnlyId = _buildingInfo.mOnlyId;
        allowsNumber = _buildingInfo.mAllowsNumber;
        buildingState = _buildingInfo.mState;
    }
    /// <summary>
    /// Refreshes identifiers and state only, with no event.
    /// </summary>
    public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
    {
        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        mTime = _buildingInfo.builtTime;
        mOnlyId = _buildingInfo.mOnlyId;
        buildingState = _buildingInfo.mState;

    }
    #endregion

    #region 建造完成

    /// <summary>
    ///  建造完成
    /// </summary>
    public override void CreatFinish()
    {
        // Completes only a tracked build: the display is finished and dropped, the state rises by
        // one and event 8 is raised. The base runs either way.
        if (beginBuilt != null)
        {
            beginBuilt.CompleteResponse();
            beginBuilt = null;
            buildingState++;
            EntranceSceneCtrl.Instance.SendEvent(8, 2,mGridId);
        }
        base.CreatFinish();
    }
    public override void TimeCall()
    {
        // Finished visuals are applied before the base timer handling.
        AnimatiorChange(InitialBuildingState.FinishedStatus);     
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
        // The instant finish applies finished visuals and then calls the base, with no beginBuilt
        // check.
        AnimatiorChange(InitialBuildingState.FinishedStatus);
        base.DiamondCreatFinish();
    }
    public override void SetBuildingColor(Color _color)
    {
        mSkeleton.Skeleton.SetColor(_color);
    }
    #endregion
    /// <summary>
    /// Friend mode attaches nothing. Otherwise this attaches 45 and 5 on the building manager and
    /// 143 on the player. UnRegisterEvent returns under the same test, so friend mode detaches
    /// nothing either.
    /// </summary>
    protected override void RegisterEvent()
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }
        BuildingManager.Instance.AttachEventListener(new ushort[] { 45, 5 }, this);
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
            BuildingManager.Instance.DetachEventListener(new ushort[] { 45, 5 }, this);
        }
        PlayerDate.Instance.DetachEventListener(new ushort[] { 143 }, this);
    }
}
