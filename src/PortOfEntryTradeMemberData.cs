/*
 * Holds the player's trader ship state: the list refresh countdown, the status with its finish
 * countdown, the product the trader seeks with its derived base coin, and the non-empty trader
 * entries. ParseFromProtobuffData turns server timestamps into seconds remaining and starts
 * TimeDelay timers. When these expire, UiTimerOver zeroes ListRefreshTime and raises
 * Event_listRefreshTimeOver, and TradeMemberTimerOver moves the ship to waiting and raises
 * Event_finishTimeOver. The ListRefreshTime and STATUS setters raise their change events, and
 * STATUS also starts or detaches the finish timer. ConvertToRequestData maps the current status to
 * the action sent to the server.
 */
using UnityEngine;
using QUABEVEX;
using System.Collections.Generic;
using System;

public class PortOfEntryTradeMemberData
{
    public Action<PortOfEntryTradeMemberData> Event_TradeMemberStateChanged;
    public Action<PortOfEntryTradeMemberData> Event_ItemTimeChanged;
    public Action<PortOfEntryTradeMemberData> Event_listRefreshTimeOver;
    public Action<PortOfEntryTradeMemberData> Event_finishTimeOver;

    private int listRefreshTime;                                                    // 刷新时间
    private TimeDelayData listRefreshTimeDelay;
    private int finishTime;                                                         // 状态结束时间
    private TimeDelayData finishTimeTimeDelay;
    private int findProductId;                                                      // 航海家想要的货物id
    private NPC_ACT_STATE status;                                                   // 状态
    private Dictionary<int, PortOfEntryItemData> bothItem;                          // 航海家正在出售/想要商品
    private int baseCoin;                                                           // 基础卖出值

    #region Property
    public int ListRefreshTime
    {
        get
        {
            return listRefreshTime;
        }
        set
        {
            listRefreshTime = value;
            if (Event_ItemTimeChanged != null)
            {
                Event_ItemTimeChanged(this);
            }
        }
    }
    public int FinishTime
    {
        get
        {
            return finishTime;
        }
        set
        {
            finishTime = value;
        }
    }
    public int FindProductId
    {
        get
        {
            return findProductId;
        }
        set
        {
            findProductId = value;
            // An id of 0 leaves BaseCoin unchanged. Otherwise the product's baseGoldMax is scaled
            // by the ratio stored in PlayerPrefs and truncated: 250 × 0.75 = 187.5 gives 187.
            if (findProductId != 0)
            {
			BaseCoin = (int)(TableMgr.Instance.GetProductinInfoById(findProductId).baseGoldMax * PlayerPrefs.GetFloat(PortOfEntryModel.KeyPortBasicMagnification));
            }
        }
    }
    public NPC_ACT_STATE STATUS
    {
        get
        {
            return status;
        }
        set
        {
            status = value;
            if (Event_TradeMemberStateChanged != null)
            {
                Event_TradeMemberStateChanged(this);
            }

            // Entering running starts a finish timer for finishTime seconds, so FinishTime must be
            // set before STATUS. Any other status detaches the current finish timer.
            if (status == NPC_ACT_STATE.NPC_ACT_STATE_RUNNING)
            {
                finishTimeTimeDelay = TimeDelay.Delay(finishTime, UiTimerOver, null);
            }
            else
            {
                if (finishTimeTimeDelay!=null)
                {
                    TimeDelay.DetachTimeDelay(finishTimeTimeDelay);
                }
            }
        }
    }
    public TimeDelayData ListRefreshTimeDelay
    {
        get
        {
            return listRefreshTimeDelay;
        }
        set
        {
            listRefreshTimeDelay = value;
        }
    }
    public TimeDelayData FinishTimeTimeDelay
    {
        get
        {
            return finishTimeTimeDelay;
        }
        set
        {
            finishTimeTimeDelay = value;
        }
    }
    public Dictionary<int, PortOfEntryItemData> BothItem
    {
        get
        {
            return bothItem;
        }
        set
        {
            bothItem = value;
        }
    }
    public int BaseCoin
    {
        get
        {
            return baseCoin;
        }
        set
        {
            baseCoin = value;
        }
    }
    #endregion

    public static PortOfEntryTradeMemberData ParseFromProtobuffData(Playertrademarketdater_info tradeMemberInfo)
    {
        PortOfEntryTradeMemberData ed = new PortOfEntryTradeMemberData();

        //时间转换,时间都是相对时间，转化为绝对时间的时候 调用Time.time。有的时间是发过来就会更新，通过时间减去时间是0的那一秒（mServerTimestamp这个是发过来的最后一秒）
        ed.ListRefreshTime = (int)tradeMemberInfo.list_refresh_time - GameData.mServerTimestamp;
        ed.FinishTime = (int)tradeMemberInfo.trader.finish_time - GameData.mServerTimestamp;
        ed.FindProductId = (int)tradeMemberInfo.trader.find_product_id;
        // Assigning running here starts a finish timer through the setter. That timer is detached
        // below before the parse's own timer is started.
        ed.STATUS = tradeMemberInfo.trader.status;

        ed.BothItem = new Dictionary<int, PortOfEntryItemData>();

        // addIndex counts skipped empty entries so the keys stay contiguous: entries [full, empty,
        // full, full] get the keys 0, 1, 2.
        int addIndex = 0;
        for (int i = 0; i < tradeMemberInfo.list.Count; i++)
        {
            if (!IsListOneDataEmpty(tradeMemberInfo.list[i]))
            {
                ed.BothItem.Add(i + addIndex, PortOfEntryItemData.ParseFromProtobuffData(tradeMemberInfo.list[i]));
            }
            else
            {
                addIndex--;
            }
        }

        // A refresh time that is already past, or due within a second, is clamped to 1 so the
        // timer still fires and reports the refresh as due.
        if (ed.ListRefreshTime <= 1)
        {
            ed.ListRefreshTime = 1;
        }
        if (ed.listRefreshTimeDelay != null)
        {
            TimeDelay.DetachTimeDelay(ed.listRefreshTimeDelay);
        }
        ed.listRefreshTimeDelay = TimeDelay.Delay(ed.ListRefreshTime, ed.UiTimerOver, false);

        if (ed.FinishTimeTimeDelay != null)
        {
            TimeDelay.DetachTimeDelay(ed.FinishTimeTimeDelay);
        }
        // A running ship whose deadline has passed becomes finished without a timer. Otherwise
        // TradeMemberTimerOver is scheduled for the seconds remaining.
        if (ed.STATUS == NPC_ACT_STATE.NPC_ACT_STATE_RUNNING)
        {
            if (ed.FinishTime <= 0)
            {
                ed.STATUS = NPC_ACT_STATE.NPC_ACT_STATE_FINISH;
            }
            else
            {
                ed.finishTimeTimeDelay = TimeDelay.Delay(ed.FinishTime, ed.TradeMemberTimerOver, false);
            }
        }
        return ed;
    }

    /// <summary>
    /// 列表刷新时间到时事件
    /// </summary>
    /// <param name="itemTimeOver"></param>
    private void UiTimerOver(System.Object itemTimeOver)
    {
        // Through the setter, this also raises Event_ItemTimeChanged before
        // Event_listRefreshTimeOver.
        ListRefreshTime = 0;

        if (Event_listRefreshTimeOver != null)
        {
            Event_listRefreshTimeOver(this);
        }
    }

    /// <summary>
    /// 货船状态到时事件
    /// </summary>
    /// <param name="itemTimeOver"></param>
    private void TradeMemberTimerOver(System.Object itemTimeOver)
    {
        FinishTime = 0;
        // The STATUS setter raises Event_TradeMemberStateChanged and, since the new status is not
        // running, detaches the finish timer.
        STATUS = NPC_ACT_STATE.NPC_ACT_STATE_WAITTING;
        if (Event_finishTimeOver != null)
        {
            Event_finishTimeOver(this);
        }
    }
    /// <summary>
    /// 判断一个交易二级item是不是空
    /// </summary>
    /// <param name="OneData"></param>
    /// <returns></returns>
    public static bool IsListOneDataEmpty(User_trademarket_list OneData)
    {
        // An entry counts as empty when every box in it is idle. An entry with no boxes is empty
        // too, since the count 0 equals emptyIndex 0.
        int emptyIndex = 0;
        for (int i = 0; i < OneData.list.Count; i++)
        {
            if (OneData.list[i].status == COMMODITY_STATUS.COMMODITY_STATUS_IDLE)
            {
                emptyIndex++;
            }
        }
        if (OneData.list.Count == emptyIndex)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 将自己的货船status 和 ProductId转化离散量
    /// </summary>
    /// <param name="tradeMemberInfo"></param>
    /// <returns></returns>
    public static Client_request_act_portofentry_ticket ConvertToRequestData(PortOfEntryTradeMemberData tradeMemberInfo)
    {
        Client_request_act_portofentry_ticket discreteData = new Client_request_act_portofentry_ticket();
        // Running sends a refresh and waiting sends NPC_FIND. Any other status, such as finished,
        // sends PORTOFENTRY_ACT_SEND_NPC_GET.
        if (tradeMemberInfo.STATUS == NPC_ACT_STATE.NPC_ACT_STATE_RUNNING)
        {
            discreteData.act_type = PORTOFENTRY_ACT_SEND_TYPE.PORTOFENTRY_ACT_SEND_REFRESH;
        }
        else if (tradeMemberInfo.STATUS == NPC_ACT_STATE.NPC_ACT_STATE_WAITTING)
        {
            discreteData.act_type = PORTOFENTRY_ACT_SEND_TYPE.PORTOFENTRY_ACT_SEND_NPC_FIND;
        }
        else
        {
            discreteData.act_type = PORTOFENTRY_ACT_SEND_TYPE.PORTOFENTRY_ACT_SEND_NPC_GET;
        }
        discreteData.portofentry_goodsid = Convert.ToUInt32(tradeMemberInfo.FindProductId);
        // A negative FinishTime (deadline past or unset) is sent as 0.
        discreteData.portofentry_npc_time = Convert.ToUInt32(Math.Max(0, tradeMemberInfo.FinishTime));
        return discreteData;
    }
}
