/*
 * Holds one limited black market order as the client sees it. ParseFromServerToClient builds it
 * from a server ticket, and BlackMarketModel stores it under OnlyId. CanComplete combines the
 * order's state with the warehouse count of the needed item. OrderTimer keeps the delay that
 * BlackMarketModel arms while the order runs, so that it can be detached later.
 */
using UnityEngine;
using RALREREL;

/// <summary>
/// ParseFromServerToClient casts the server's status number straight into this enum, so 0 to 3 map
/// to these names.
/// </summary>
public enum BlackOrderState
{
    NotStart = 0,
    Playing = 1,
    Lock = 2,
    Delete = 3
}
public class LimitOrderData
{
    private BlackOrderState orderState;
    private int needItem;
    private int needItemCount;
    private int rewardItem;
    private int rewardItemCount;
    private int onlyId;
    private int limitTime;
    private TimeDelayData orderTimer;

    public LimitOrderData()
    {
    }
    /// <summary>
    /// For example, state Playing with NeedItemCount 5 and 5 of needItem in the warehouse gives
    /// true. Any state other than Playing gives false, whatever the count.
    /// </summary>
    public bool CanComplete
    {
        get
        {
            if (orderState==BlackOrderState.Playing && WarehouseModel.GetItemCount(needItem)>= NeedItemCount) {
                return true;
            }
            return false;
        }
    }
    public BlackOrderState OrderState
    {
        get
        {
            return orderState;
        }

        set
        {
            orderState = value;
        }
    }
    public int OnlyId
    {
        get
        {
            return onlyId;
        }

        set
        {
            onlyId = value;
        }
    }
    public int NeedItem
    {
        get
        {
            return needItem;
        }

        set
        {
            needItem = value;
        }
    }
    public int NeedItemCount
    {
        get
        {
            return needItemCount;
        }

        set
        {
            needItemCount = value;
        }
    }
    public int RewardItem
    {
        get
        {
            return rewardItem;
        }

        set
        {
            rewardItem = value;
        }
    }
    public int RewardItemCount
    {
        get
        {
            return rewardItemCount;
        }

        set
        {
            rewardItemCount = value;
        }
    }
    public int LimitTime
    {
        get
        {
            return limitTime;
        }

        set
        {
            limitTime = value;
        }
    }
    /// <summary>
    /// Held here so BlackMarketModel can detach the timer when the order is completed, deleted or
    /// reloaded.
    /// </summary>
    public TimeDelayData OrderTimer
    {
        get
        {
            return orderTimer;
        }

        set
        {
            orderTimer = value;
        }
    }

    /// <summary>
    /// limited_finish_time becomes LimitTime, the end of the running period. A parsed order starts
    /// with OrderTimer null.
    /// </summary>
    public static LimitOrderData ParseFromServerToClient(RALREREL.Black_market_ticket infor) {
        LimitOrderData limitOrderData = new LimitOrderData();
        limitOrderData.OnlyId = (int)infor.only_id;
        limitOrderData.OrderState = (BlackOrderState)infor.status;
        limitOrderData.LimitTime = (int)infor.limited_finish_time;
        limitOrderData.NeedItem = (int)infor.need_item.need_id;
        limitOrderData.NeedItemCount = (int)infor.need_item.need_num;
        limitOrderData.RewardItem = (int)infor.reward_item.reward_id;
        limitOrderData.RewardItemCount = (int)infor.reward_item.reward_num;
        return limitOrderData;
    }
}
