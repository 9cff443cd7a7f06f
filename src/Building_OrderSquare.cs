/*
 * Runs the primary order square. Clicking its grid opens the primary order panel at the first task
 * that can be done. Its Spine animation follows the primary order task list: idle when the list is
 * empty, working otherwise. It subscribes to the model's task list event in both InitDataForDB and
 * RegisterEvent, removing before adding so only one handler stays attached. Building events 43 and
 * 45 are wired only outside friend mode.
 */
using Spine.Unity;
using UnityEngine;
/// <summary>
/// 初级订单广场
/// </summary>
public class Building_OrderSquare : BuildingBase, IEventListener
{

    public Building_OrderSquare(BuildingType type)
        : base(BuildingType.Building_OrderSquare)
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
    protected override void RegisterEvent()
    {
        // The subscription needs the skeleton, so it is skipped until InitDataForDB has cached it.
        // Removing first keeps a second copy of the handler from being added.
        if (mSkeleton != null)
        {
            PrimaryOrderModel.Event_TaskListStateChanged -= PrimaryOrderTaskListStateChanged;
            PrimaryOrderModel.Event_TaskListStateChanged += PrimaryOrderTaskListStateChanged;
        }
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }
        BuildingManager.Instance.AttachEventListener(new ushort[] { 43, 45 }, this);
    }
    /// <summary>
    /// The model handler is removed in every mode. Building events are detached only outside friend
    /// mode, matching RegisterEvent.
    /// </summary>
    protected override void UnRegisterEvent()
    {
        PrimaryOrderModel.Event_TaskListStateChanged -= PrimaryOrderTaskListStateChanged;
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }
        if (BuildingManager.Instance)
        {
            BuildingManager.Instance.DetachEventListener(new ushort[] { 43, 45 }, this);
        }
    }
    #endregion
    #region 事件相应函数
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case 43:
                // Event 43 applies only when param1 is the value -3, not this grid id. param2 is
                // the target state.
                if ((int)param1 == -3)
                {
                    AnimatiorChange((int)param2);
                }
                break;
            case 45:
                EventResponse(param1);
                break;
        }
        return false;
    }
    /// <summary>
    /// Does not call the base. Only a click on this grid opens the panel. A negative position from
    /// the model falls back to 1; for example, -1 becomes 1.
    /// </summary>
    public override void EventResponse(object obj)
    {
        if ((int)obj == mGridId)
        {
            int firstTaskPosition = PrimaryOrderModel.GetCanBeDoneTaskPosition();
            if (firstTaskPosition < 0)
            {
                firstTaskPosition = 1;
            }
            UIEventManger.Instance.SendEvent(125, null, null);
            PrimaryOrderUICtrl primaryOrderUIPanel = UIMgr.Instance.ShowUI<PrimaryOrderUICtrl>("PrimaryOrderUI");
            primaryOrderUIPanel.Initialize(firstTaskPosition, true);
        }
    }
    #endregion
    #region 初始化
    /// <summary>
    /// Unlike the other buildings here, no buildingState is read from the saved data.
    /// </summary>
    public override void InitDataForDB(ExistBuildingInfo _buildingInfo)
    {
        base.InitData(_buildingInfo.mData);
        mSkeleton = mChild.GetComponent<SkeletonAnimation>();
        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        mOnlyId = _buildingInfo.mOnlyId;
        // This subscribes once per building; UnRegisterEvent removes the subscription.
        PrimaryOrderModel.Event_TaskListStateChanged -= PrimaryOrderTaskListStateChanged;
        PrimaryOrderModel.Event_TaskListStateChanged += PrimaryOrderTaskListStateChanged;
    }
    /// <summary>
    /// Empty: nothing is refreshed on reconnection.
    /// </summary>
    public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
    {

    }
    #endregion

    public override void SetBuildingColor(Color _color)
    {
        mSkeleton.Skeleton.SetColor(_color);
    }
    private void PrimaryOrderTaskListStateChanged(bool isTaskListEmpty)
    {
        // Setting AnimationName switches the clip: an empty task list shows idle, otherwise
        // working.
        if (isTaskListEmpty)
        {
            mSkeleton.AnimationName = "idle";
        }
        else
        {
            mSkeleton.AnimationName = "working";
        }
    }
}
