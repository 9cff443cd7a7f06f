/*
 * Shows a plane's Spine animation and shortens advanced-order timers when a berth buff arrives.
 * Start registers with PlayerDate and listens for SERVER_ADD_BERTH_BUFF, and OnDestroy undoes
 * both. In between, HandleEvent cuts the timer of the AdvancedOrderModel entry for this plane's
 * grid and sends the new state. A plane that is not the player's own hides its animation in friend
 * mode.
 */
using UnityEngine;
using Spine.Unity;
using DG.Tweening;
using PRITANIA;
public class AdvancedPlane : EventNode,IEventListener {

    /// <summary>
    /// When false, Update switches the animation's GameObject on or off every frame, depending on
    /// the player mode.
    /// </summary>
    public bool isSelfPlane;

    //血袋飞机动画
    public SkeletonAnimation planeAnimation;

    private AdvancedPlaneData planeData;

    private bool isCanSend;
    private bool isFull;
    private bool isCanRequestHelp;

    //飞机运动动画相关变量
    private Tweener planeTweener;
    /// <summary>
    /// The setter moves the state-change handler from the old data to the new data, so a replaced
    /// object no longer calls back. Null is accepted on either side.
    /// </summary>
    public AdvancedPlaneData PlaneData
    {
        get { return planeData; }
        set
        {
            if (planeData != null)
            {
                planeData.Event_ActionTypeChanged -= PlaneData_Event_ActionTypeChanged;
            }
            planeData = value;
            if (planeData != null)
            {
                planeData.Event_ActionTypeChanged+=PlaneData_Event_ActionTypeChanged;
            }
        }
    }


    public bool IsCanSend
    {
        get { return isCanSend; }
    }

    public bool IsFull
    {
        get { return isFull; }
    }

    public bool IsCanRequestHelp
    {
        get { return isCanRequestHelp; }
    }
    public Tweener PlaneTweener
    {
        get
        {
            return planeTweener;
        }

        set
        {
            planeTweener = value;
        }
    }

    private void PlaneData_Event_ActionTypeChanged(AdvancedPlaneData planeData)
    {
       

    }
    void Start ()
    {
        PlayerDate.Instance.AttachEventNode(this);

        AttachEventListener(new ushort[] { (ushort)MsgLogic_CPI_OP.SERVER_ADD_BERTH_BUFF }, this);

    }

    void OnDestroy()
    {
        DetachEventListener(new ushort[] { (ushort)MsgLogic_CPI_OP.SERVER_ADD_BERTH_BUFF }, this);

        // Detaching from PlayerDate is skipped if its instance is already gone at teardown.
        if (PlayerDate.Instance)
        {
            PlayerDate.Instance.DetachEventNode(this);
        }
    }

    void Update () 
    {
        if (!isSelfPlane)
        {
            if (GameData.curPlayerModel == PlayerModel.FirendModel)
            {
                planeAnimation.gameObject.SetActive(false);
            }
            else
            {
                planeAnimation.gameObject.SetActive(true);
            }
        }
	}

    /// <summary>
    /// Returns false for every id, including the one it handles.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case (int)MsgLogic_CPI_OP.SERVER_ADD_BERTH_BUFF:
                {
                    //时间加速器作用于高级血袋
                    OperahouseSystemStruct addBerthBuffOperahouseSystemStruct = (OperahouseSystemStruct)param1;
                    // Acts only on the timer-speeder buff, and only when this plane's grid has an
                    // entry in PlaneDataDict that is in waitNext. The dictionary entry is changed,
                    // not PlaneData itself.
                    if (addBerthBuffOperahouseSystemStruct.BuffType == (int)BuffType.BloodTimerSpeeder && AdvancedOrderModel.PlaneDataDict.ContainsKey(PlaneData.GridID) && AdvancedOrderModel.PlaneDataDict[PlaneData.GridID].PlaneState == PlaneState.waitNext)
                    {
                        AdvancedOrderModel.PlaneDataDict[PlaneData.GridID].EndTimeDelay.DelDelayTime(7200f* OperahouseSystem.instance.GetBuffType_Value(addBerthBuffOperahouseSystemStruct.BuffType));
                        // Both timers drop by 7200 times the buff value, but EndTime's cut is cast
                        // to int. A value of 0.1234 takes 888.48 off the delay timer but 888 off
                        // EndTime.
                        AdvancedOrderModel.PlaneDataDict[PlaneData.GridID].EndTime -= (int)(7200 * OperahouseSystem.instance.GetBuffType_Value(addBerthBuffOperahouseSystemStruct.BuffType));
                        AdvancedOrderModel.SendBuildingState(AdvancedOrderModel.PlaneDataDict[PlaneData.GridID]);
                    }
                }
                break;

        }
        return false;
    }
    public int EventProority
    {
        get
        {
            return 0;
        }
    }
}
