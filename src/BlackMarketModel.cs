/*
 * Keeps the client's copy of the black market's normal and limited orders, and sends every change
 * to them through server requests. InitializeData rebuilds both dictionaries from a ticket list.
 * It then arms a TimeDelay timer for each waiting normal order and each running limited order;
 * when a timer fires, a generate request asks the server for the next order in that slot. Every
 * Request method sends only when isNetWorking is false and sets it. Its callback clears it, adds
 * or replaces the stored order with the parsed response, re-arms or detaches timers where needed,
 * and raises the matching event. Diamond spending is applied locally in callbacks, using the cost
 * and UI element that the request saved.
 */
using System;
using System.Collections.Generic;
using RALREREL;

public static class BlackMarketModel
{
    /// <summary>
    /// Raised by BlackMarketOrderCanComplete with the market building's grid id, which tip icon is
    /// meant, and whether to show it.
    /// </summary>
    public static Action<int, OrderTipEnum, bool> Event_OnCompleteChanged;
    public static Action<NormalOrderData> Event_OnNormalOrderChanged;
    public static Action<NormalOrderData> Event_UnlockNormalOrderSucceed;
    public static Action<NormalOrderData> Event_CompleteNormalOrderSucceed;
    public static Action<LimitOrderData> Event_UnlockLimitOrderSucceed;
    public static Action<LimitOrderData, bool> Event_CompleteOrDeleteLimitOrderSucceed;
    public static Action<LimitOrderData> Event_StartLimitOrderSucceed;
    /// <summary>
    /// Raised with whether any normal order can be completed right now.
    /// </summary>
    public static Action<bool> Event_NormalOrderCanCamplete;

    /// <summary>
    /// Both are keyed by the server's OnlyId. The public properties hand out these same
    /// dictionaries, so outside code sees every add and replacement made here.
    /// </summary>
    private static Dictionary<int, LimitOrderData> limitOrderDic = new Dictionary<int, LimitOrderData>();
    private static Dictionary<int, NormalOrderData> normalOrderDic = new Dictionary<int, NormalOrderData>();

    /// <summary>
    /// Diamond prices saved by the unlock requests and read back once the server confirms, so the
    /// same amount is deducted locally.
    /// </summary>
    private static int UnlockNormalOrderCost = 0;
    private static int UnlockLimitOrderCost = 0;

    /// <summary>
    /// Of these three, only Delete_LimitOrder_Cost is read in this class: DeleteLimitOrderCallBack
    /// deducts it in diamonds after a confirmed limited-order delete.
    /// </summary>
    public static int LimitOrder_Count = 3;
    public static int NormalOrder_Count = 6;
    public static int Delete_LimitOrder_Cost = 15;

    /// <summary>
    /// Record whether the pending completion request used diamonds, so its callback can send the
    /// extra analytics event. Each keeps its value until the next completion request of that kind.
    /// </summary>
    private static bool isDiamondCompleteLimitOrder = false;
    private static bool isDiamondCompleteNormalOrder = false;

    public static Dictionary<int, LimitOrderData> LimitOrderDic
    {
        get
        {
            return limitOrderDic;
        }
    }
    public static Dictionary<int, NormalOrderData> NormalOrderDic
    {
        get
        {
            return normalOrderDic;
        }
    }

    /// <summary>
    /// Replaces all order data with the given tickets; RequestTicketInfoCallBack calls it with the
    /// server's list. Old timers are detached first, so no callback fires for an order that is
    /// about to be discarded.
    /// </summary>
    public static void InitializeData(List<Black_market_ticket> inforList) {
        if (limitOrderDic != null || limitOrderDic.Count>0 ) {
            // The loop counter is used as the OnlyId key, so these loops expect ids numbered 0 to
            // Count-1.
            for (int i = 0; i < limitOrderDic.Count; i++) {
                if (limitOrderDic[i].OrderTimer !=null) {
                    TimeDelay.DetachTimeDelay(limitOrderDic[i].OrderTimer);
                    limitOrderDic[i].OrderTimer = null;
                }
            }
        }

        if (normalOrderDic != null || normalOrderDic.Count > 0) {
            for (int i = 0; i < normalOrderDic.Count; i++) {
                if (normalOrderDic[i].OrderTimer != null) {
                    TimeDelay.DetachTimeDelay(normalOrderDic[i].OrderTimer);
                    normalOrderDic[i].OrderTimer = null;
                }
            }
        }

        // Cleared only after the timers are detached, because the loops above need the old entries
        // to reach them.
        limitOrderDic.Clear();
        normalOrderDic.Clear();

        // Tickets are sorted into the two dictionaries by market_type, and Add rejects a repeated
        // OnlyId within one kind. Tickets of any other type are only logged.
        foreach (Black_market_ticket ticket in inforList) {
            if (ticket.market_type == BLACK_MARKET_TYPE.BLACK_MARKET_NORMAL) {
                NormalOrderData data = NormalOrderData.ParseFromServerToClient(ticket);
                normalOrderDic.Add(data.OnlyId, data);
            }
            else if (ticket.market_type == BLACK_MARKET_TYPE.BLACK_MARKET_LIMITED) {
                LimitOrderData data = LimitOrderData.ParseFromServerToClient(ticket);
                limitOrderDic.Add(data.OnlyId, data);
            }
            else {
                Log.Debug("出现未知的订单类型::" + ticket.market_type);
            }
        }

        // A normal order in Delete state waits until RefreshTime, so a timer is set for the
        // remaining time. For example, RefreshTime 1000 at server timestamp 940 gives a delay of
        // 60. If that time has already passed, no timer is set.
        for (int i = 0; i < normalOrderDic.Count; i++) {
            if (normalOrderDic[i].OrderState == BlackOrderState.Delete) {
                if (normalOrderDic[i].RefreshTime > GameData.mServerTimestamp) {
                    normalOrderDic[i].OrderTimer = TimeDelay.Delay(normalOrderDic[i].RefreshTime - GameData.mServerTimestamp , new DelayCallback(NormalTimeOverCallBack) , normalOrderDic[i] , false,null, 0, 0);
                }
            }  
        }
        // A running limited order gets a timer that ends at LimitTime; when it fires,
        // LimitTimeOverCallBack asks the server to generate the slot's next order. Orders already
        // past LimitTime get no timer.
        for (int i = 0; i < limitOrderDic.Count; i++) {
            if (limitOrderDic[i].OrderState == BlackOrderState.Playing) {
                if (limitOrderDic[i].LimitTime > GameData.mServerTimestamp) {
                    limitOrderDic[i].OrderTimer = TimeDelay.Delay(limitOrderDic[i].LimitTime - GameData.mServerTimestamp, new DelayCallback(LimitTimeOverCallBack), limitOrderDic[i], false, null, 0, 0);
                }
            }
        }
        // Refreshes the building's tip icons for the newly loaded orders.
        BlackMarketOrderCanComplete();
    }

    /// <summary>
    /// Runs when a limited order's time ends. It drops the finished timer reference, then requests
    /// a new order for the same slot. If another request is in flight, the isNetWorking guard makes
    /// the generate request return without sending.
    /// </summary>
    private static void LimitTimeOverCallBack(object callbackObj)
    {
        LimitOrderData limitOrderDataTemp = (LimitOrderData)callbackObj;
        TimeDelay.DetachTimeDelay(limitOrderDataTemp.OrderTimer);
        limitOrderDataTemp.OrderTimer = null;
        RequestGenerateLimitOrder(limitOrderDataTemp.OnlyId);

    }

    /// <summary>
    /// Same flow as the limited case, for a normal order whose waiting period has ended.
    /// </summary>
    private static void NormalTimeOverCallBack(object callbackObj)
    {
        NormalOrderData normalOrderDataTemp = (NormalOrderData)callbackObj;
        TimeDelay.DetachTimeDelay(normalOrderDataTemp.OrderTimer);
        normalOrderDataTemp.OrderTimer = null;
        RequestGenerateNormalOrder(normalOrderDataTemp.OnlyId);
    }

    /// <summary>
    /// Fetches the full ticket list; the reply is loaded through InitializeData.
    /// </summary>
    public static void RequestTicketInfo() {
        if (!isNetWorking) {
            isNetWorking = true;
            NetMgr.Instance.Send(305, null, RequestTicketInfoCallBack);

        }
    }

    /// <summary>
    /// All order actions use message 529: market_type picks the order kind and act_type picks the
    /// action. The cost and UI element are saved because the callbacks need them for the local
    /// diamond deduction and the position of its effect.
    /// </summary>
    public static void RequestUnlockNormalOrder(int value, NormalOrderUI order) {
        if (!isNetWorking) {
            isNetWorking = true;
            currentNormalOrder = order;
            UnlockNormalOrderCost = value;
            Black_ticket_request request = new Black_ticket_request();
            request.market_type = BLACK_MARKET_TYPE.BLACK_MARKET_NORMAL;
            request.use_diamond = true;
            request.act_type = BLACK_TICKET_REQUEST_TYPE.BLACK_TICKET_REQUEST_ADD_GRID;
            NetMgr.Instance.Send(529, request, UnlockNormalOrderCallBack);

        }
    }

    /// <summary>
    /// isDiamond is sent to the server and also saved for the analytics event in the callback.
    /// </summary>
    public static void RequestCompleteNormalOrder(int onlyID, bool isDiamond = false) {
        if (!isNetWorking) {
            isNetWorking = true;
            isDiamondCompleteNormalOrder = isDiamond;
            Black_ticket_request request = new Black_ticket_request();
            request.market_type = BLACK_MARKET_TYPE.BLACK_MARKET_NORMAL;
            request.use_diamond = isDiamond;
            request.act_type = BLACK_TICKET_REQUEST_TYPE.BLACK_TICKET_REQUEST_FINISH;
            request.only_id = (uint)onlyID;
            NetMgr.Instance.Send(529, request, CompleteNormalOrderCallBack);

        }
    }

    public static void RequestDeleteNormalOrder(int onlyID) {
        if (!isNetWorking) {
            isNetWorking = true;
            Black_ticket_request request = new Black_ticket_request();
            request.market_type = BLACK_MARKET_TYPE.BLACK_MARKET_NORMAL;
            request.use_diamond = false;
            request.act_type = BLACK_TICKET_REQUEST_TYPE.BLACK_TICKET_REQUEST_DEL;
            request.only_id = (uint)onlyID;
            NetMgr.Instance.Send(529, request, DeleteNormalOrderCallBack);

        }
    }

    /// <summary>
    /// The UI element is saved so the callback can compute the skip price from its order's
    /// remaining time and place the diamond effect at its skip button.
    /// </summary>
    public static void RequestSkipNormalOrderWaitTime(NormalOrderUI order) {
        if (!isNetWorking) {
            isNetWorking = true;

            currentNormalOrder = order;
            Black_ticket_request request = new Black_ticket_request();
            request.market_type = BLACK_MARKET_TYPE.BLACK_MARKET_NORMAL;
            request.use_diamond = true;
            request.act_type = BLACK_TICKET_REQUEST_TYPE.BLACK_TICKET_REQUEST_SKIP_NORMAL_TIME;
            request.only_id = (uint)order.Data.OnlyId;
            NetMgr.Instance.Send(529, request, SkipNormalOrderWaitTimeCallBack);

        }
    }

    /// <summary>
    /// Asks the server to fill slot onlyID with a new normal order. NormalTimeOverCallBack calls it
    /// when a wait ends.
    /// </summary>
    public static void RequestGenerateNormalOrder(int onlyID) {
        if (!isNetWorking) {
            isNetWorking = true;
            Black_ticket_request request = new Black_ticket_request();
            request.market_type = BLACK_MARKET_TYPE.BLACK_MARKET_NORMAL;
            request.use_diamond = false;
            request.act_type = BLACK_TICKET_REQUEST_TYPE.BLACK_TICKET_REQUEST_CREATE_TICKET;
            request.only_id = (uint)onlyID;
            NetMgr.Instance.Send(529, request, GenerateNormalOrderCallBack);
        }
    }

    public static void RequestUnlockLimitOrder(int value, LimitOrderUI orderUI) {
        if (!isNetWorking) {
            isNetWorking = true;
            UnlockLimitOrderCost = value;
            currentLimitOrder = orderUI;
            Black_ticket_request request = new Black_ticket_request();
            request.market_type = BLACK_MARKET_TYPE.BLACK_MARKET_LIMITED;
            request.use_diamond = true;
            request.act_type = BLACK_TICKET_REQUEST_TYPE.BLACK_TICKET_REQUEST_ADD_GRID;
            NetMgr.Instance.Send(529, request, UnlockLimitOrderCallBack);
        }
    }

    public static void RequestCompleteLimitOrder(int onlyID, bool isDiamond = false) {
        if (!isNetWorking) {
            isNetWorking = true;

            isDiamondCompleteLimitOrder = isDiamond;
            Black_ticket_request request = new Black_ticket_request();
            request.market_type = BLACK_MARKET_TYPE.BLACK_MARKET_LIMITED;
            request.use_diamond = isDiamond;
            request.act_type = BLACK_TICKET_REQUEST_TYPE.BLACK_TICKET_REQUEST_FINISH;
            request.only_id = (uint)onlyID;
            NetMgr.Instance.Send(529, request, CompleteLimitOrderCallBack);
        }
    }

    /// <summary>
    /// Deleting a limited order sends use_diamond true. The fixed Delete_LimitOrder_Cost is
    /// deducted locally only once the server confirms.
    /// </summary>
    public static void RequestDeleteLimitOrder(LimitOrderUI orderUI) {
        if (!isNetWorking) {
            isNetWorking = true;
            currentLimitOrder = orderUI;
            Black_ticket_request request = new Black_ticket_request();
            request.market_type = BLACK_MARKET_TYPE.BLACK_MARKET_LIMITED;
            request.use_diamond = true;
            request.act_type = BLACK_TICKET_REQUEST_TYPE.BLACK_TICKET_REQUEST_DEL;
            request.only_id = (uint)orderUI.Data.OnlyId;
            NetMgr.Instance.Send(529, request, DeleteLimitOrderCallBack);
        }
    }

    /// <summary>
    /// Starting a limited order makes it run; the callback arms the timer that ends at LimitTime.
    /// </summary>
    public static void RequestStartLimitOrder(int onlyID) {
        if (!isNetWorking) {
            isNetWorking = true;
            Black_ticket_request request = new Black_ticket_request();
            request.market_type = BLACK_MARKET_TYPE.BLACK_MARKET_LIMITED;
            request.use_diamond = false;
            request.act_type = BLACK_TICKET_REQUEST_TYPE.BLACK_TICKET_REQUEST_START_LIMIT;
            request.only_id = (uint)onlyID;
            NetMgr.Instance.Send(529, request, StartLimitOrderCallBack);
        }
    }

    /// <summary>
    /// Called only from LimitTimeOverCallBack, after a running order's time has ended.
    /// </summary>
    private static void RequestGenerateLimitOrder(int onlyID) {
        if (!isNetWorking) {
            isNetWorking = true;
            Black_ticket_request request = new Black_ticket_request();
            request.market_type = BLACK_MARKET_TYPE.BLACK_MARKET_LIMITED;
            request.use_diamond = false;
            request.act_type = BLACK_TICKET_REQUEST_TYPE.BLACK_TICKET_REQUEST_CREATE_TICKET;
            request.only_id = (uint)onlyID;
            NetMgr.Instance.Send(529, request, GenerateLimitOrderCallBack);
        }
    }

    #region CallBack
    /// <summary>
    /// Each callback first clears isNetWorking so the next request can go out; on failure nothing
    /// else changes.
    /// </summary>
    private static void RequestTicketInfoCallBack(int msgID, object data, bool isSucceed) {
        isNetWorking = false;
        if (isSucceed) {
            RALREREL.Ticket_info ticket_info = (RALREREL.Ticket_info)data;
            InitializeData(ticket_info.black_market_list.black_market);
        }
    }

    /// <summary>
    /// After the server grants the new slot, a second request reports the diamond cost. The local
    /// balance changes only in UnlockNormalCostCallBack, when that report succeeds.
    /// </summary>
    private static void UnlockNormalOrderCallBack(int msgID, object data, bool isSucceed) {
        isNetWorking = false;
        if (isSucceed) {
            NetMgr.SendActImportantData(IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND, (uint)UnlockNormalOrderCost,
                                      CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_DEC,
                                      CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_BLACK_ADD_NORMAL_SITE, UnlockNormalCostCallBack);
            
           

            // The new order is added rather than assigned, so its OnlyId must not already be a
            // key.
            RALREREL.Black_tikcet_response response = data as RALREREL.Black_tikcet_response;
            NormalOrderData normalTemp= NormalOrderData.ParseFromServerToClient(response.black_market);
            normalOrderDic.Add(normalTemp.OnlyId, normalTemp);
            if (Event_UnlockNormalOrderSucceed != null) {
                Event_UnlockNormalOrderSucceed(normalTemp);
            }
        }
    }

    private static void UnlockNormalCostCallBack(int msgID, object data, bool isSucceed) {
        isNetWorking = false;
        if (isSucceed) {
            // Uses the cost and UI element saved by RequestUnlockNormalOrder.
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -UnlockNormalOrderCost, currentNormalOrder.unlockButton.transform.position);
        }
    }


    private static void CompleteNormalOrderCallBack(int msgID, object data, bool isSucceed) {
        isNetWorking = false;
        if (isSucceed) {
            RALREREL.Black_tikcet_response response = data as RALREREL.Black_tikcet_response;
            NormalOrderData normalTemp = NormalOrderData.ParseFromServerToClient(response.black_market);

            // The achievement uses the reward count of the stored order before the server's
            // updated copy overwrites it.
            TownHallModel.AddAchievement(AchievementType.BlackMarketer, normalOrderDic[normalTemp.OnlyId].RewardItemCount);
            normalOrderDic[normalTemp.OnlyId] = normalTemp;
            // A timer is armed for RefreshTime minus the server timestamp; when it fires,
            // NormalTimeOverCallBack requests a new order for this slot.
            normalOrderDic[normalTemp.OnlyId].OrderTimer = TimeDelay.Delay(normalOrderDic[normalTemp.OnlyId].RefreshTime - GameData.mServerTimestamp, new DelayCallback(NormalTimeOverCallBack), normalOrderDic[normalTemp.OnlyId], false, null, 0, 0);
            if (Event_CompleteNormalOrderSucceed!= null) {
                
                Event_CompleteNormalOrderSucceed(normalOrderDic[normalTemp.OnlyId]);
            }
           
            DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.FINISH_BLACK_NOMAL_ORDER, 1);

            if (isDiamondCompleteNormalOrder) {
                TDGAModel.UserDefineEvent(SelfEvent.finishiNormalBlackOrderByDiamond);
            }
            TDGAModel.UserDefineEvent(SelfEvent.finishiNormalBlackOrder);
            // The replaced order changes what CanComplete reports, so the tip icons are
            // recomputed.
            BlackMarketOrderCanComplete();
        }
    }

    private static void DeleteNormalOrderCallBack(int msgID, object data, bool isSucceed) {
        isNetWorking = false;
        if (isSucceed) {
            RALREREL.Black_tikcet_response tikcet_response = data as RALREREL.Black_tikcet_response;
            NormalOrderData noramlData = NormalOrderData.ParseFromServerToClient(tikcet_response.black_market);
            // The stored entry is replaced and its refresh timer armed only when it carries the
            // same OnlyId as the response.
            if (normalOrderDic[noramlData.OnlyId].OnlyId == noramlData.OnlyId) {
                normalOrderDic[noramlData.OnlyId] = noramlData;
                normalOrderDic[noramlData.OnlyId].OrderTimer = TimeDelay.Delay(normalOrderDic[noramlData.OnlyId].RefreshTime - GameData.mServerTimestamp, new DelayCallback(NormalTimeOverCallBack), normalOrderDic[noramlData.OnlyId], false, null, 0, 0);
                if (Event_OnNormalOrderChanged != null) {
                    Event_OnNormalOrderChanged(noramlData);
                }
            }
            TDGAModel.UserDefineEvent(SelfEvent.deleteNormalBlackOrder);

        }
    }

    private static void SkipNormalOrderWaitTimeCallBack(int msgID, object data, bool isSucceed) {
        isNetWorking = false;
        if (isSucceed) {
            // The price is computed from the time left before the order is replaced. For example,
            // RefreshTime 1000 at server time 700 passes 300 to GetSkipDiamondByTime.
            int cost = ComUtil.GetSkipDiamondByTime(currentNormalOrder.Data.RefreshTime - GameData.mServerTimestamp);
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -cost, currentNormalOrder.skipButton.transform.position);
            RALREREL.Black_tikcet_response tikcet_response = data as RALREREL.Black_tikcet_response;
            NormalOrderData noramlData = NormalOrderData.ParseFromServerToClient(tikcet_response.black_market);
            // The waiting timer is detached from the old entry before it is swapped out, so it
            // cannot later request a new order. No new timer is set for the returned order.
            TimeDelay.DetachTimeDelay(normalOrderDic[noramlData.OnlyId].OrderTimer);
            normalOrderDic[noramlData.OnlyId].OrderTimer = null;
            normalOrderDic[noramlData.OnlyId] = noramlData;
            if (Event_OnNormalOrderChanged != null) {
                Event_OnNormalOrderChanged(normalOrderDic[noramlData.OnlyId]);
            }

            TDGAModel.UserDefineEvent(SelfEvent.skipNormarlBlackOrderByDiamond);
        }
    }

    private static void GenerateNormalOrderCallBack(int msgID, object data, bool isSucceed) {
        isNetWorking = false;
        if (isSucceed) {
            RALREREL.Black_tikcet_response tikcet_response = data as RALREREL.Black_tikcet_response;
            NormalOrderData noramlData = NormalOrderData.ParseFromServerToClient(tikcet_response.black_market);
            // Indexer assignment adds or overwrites, so this works whether or not the slot is
            // already stored.
            normalOrderDic[noramlData.OnlyId] = noramlData;
            if (Event_OnNormalOrderChanged != null) {
                Event_OnNormalOrderChanged(normalOrderDic[noramlData.OnlyId]);
            }
        }
    }

    private static void UnlockLimitOrderCallBack(int msgID, object data, bool isSucceed) {
        isNetWorking = false;
        if (isSucceed) {
            // Same two-step flow as the normal unlock: report the cost to the server, then add the
            // new limited order and raise the event.
            NetMgr.SendActImportantData(IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND, (uint)UnlockLimitOrderCost,
                                       CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_DEC,
                                       CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_BLACK_ADD_LIMIT_SITE, UnlockLimitCostCallBack);
            RALREREL.Black_tikcet_response response = data as RALREREL.Black_tikcet_response;
            LimitOrderData limitTemp =  LimitOrderData.ParseFromServerToClient(response.black_market);
            limitOrderDic.Add(limitTemp.OnlyId,limitTemp);
            if (Event_UnlockLimitOrderSucceed != null) {
                Event_UnlockLimitOrderSucceed(limitTemp);
            }
        }

    }

    /// <summary>
    /// Deducts the saved cost, placing the effect at the saved limited-order UI's position.
    /// </summary>
    private static void UnlockLimitCostCallBack(int msgID, object data, bool isSucceed) {
        if (isSucceed) {
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -UnlockLimitOrderCost, currentLimitOrder.transform.position);
        }
    }

    private static void CompleteLimitOrderCallBack(int msgID, object data, bool isSucceed) {
        isNetWorking = false;
        if (isSucceed) {
            RALREREL.Black_tikcet_response tikcet_response = data as RALREREL.Black_tikcet_response;
            LimitOrderData limitTemp = LimitOrderData.ParseFromServerToClient(tikcet_response.black_market);
            // The running timer is detached before the replacement, so its expiry cannot request a
            // new order after completion.
            TimeDelay.DetachTimeDelay(limitOrderDic[limitTemp.OnlyId].OrderTimer);
            limitOrderDic[limitTemp.OnlyId].OrderTimer = null;
            limitOrderDic[limitTemp.OnlyId] = limitTemp;
            if (Event_CompleteOrDeleteLimitOrderSucceed != null) {
                // The true flag marks a completion; the delete and generate callbacks raise the
                // same event with false.
                Event_CompleteOrDeleteLimitOrderSucceed(limitTemp, true);
            }

            if (isDiamondCompleteLimitOrder) {
                TDGAModel.UserDefineEvent(SelfEvent.finishiLimitBlackOrderByDiamond);
            }
            TDGAModel.UserDefineEvent(SelfEvent.finishiLimitBlackOrder);

            DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.FINISH_BLACK_NOMAL_ORDER, 1);
            DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.FINISH_BLACK_LIMIT_ORDER, 1);
        }


    }

    private static void DeleteLimitOrderCallBack(int msgID, object data, bool isSucceed)
    {
        isNetWorking = false;
        if (isSucceed) {
            // The fixed Delete_LimitOrder_Cost is deducted before the response is even parsed.
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -Delete_LimitOrder_Cost, currentLimitOrder.transform.position );
            RALREREL.Black_tikcet_response tikcet_response = data as RALREREL.Black_tikcet_response;
            LimitOrderData limitTemp = LimitOrderData.ParseFromServerToClient(tikcet_response.black_market);
            if (limitOrderDic[limitTemp.OnlyId].OnlyId == limitTemp.OnlyId) {
                // Only a running order holds a timer, so the null check guards the detach.
                if (limitOrderDic[limitTemp.OnlyId].OrderTimer != null) {
                    TimeDelay.DetachTimeDelay(limitOrderDic[limitTemp.OnlyId].OrderTimer);
                    limitOrderDic[limitTemp.OnlyId].OrderTimer = null;
                }
                limitOrderDic[limitTemp.OnlyId] = limitTemp;
                if (Event_CompleteOrDeleteLimitOrderSucceed != null) {
                    Event_CompleteOrDeleteLimitOrderSucceed(limitTemp, false);
                }

            }
        }
    }

    private static void StartLimitOrderCallBack(int msgID, object data, bool isSucceed)
    {
        isNetWorking = false;
        if (isSucceed) {
            RALREREL.Black_tikcet_response tikcet_response = data as RALREREL.Black_tikcet_response;
            LimitOrderData limitTemp = LimitOrderData.ParseFromServerToClient(tikcet_response.black_market);
            if (limitOrderDic[limitTemp.OnlyId].OnlyId == limitTemp.OnlyId) {
                limitOrderDic[limitTemp.OnlyId] = limitTemp;
                // The timer runs until LimitTime; LimitTimeOverCallBack then has the slot
                // regenerated.
                limitOrderDic[limitTemp.OnlyId].OrderTimer = TimeDelay.Delay(limitOrderDic[limitTemp.OnlyId].LimitTime - GameData.mServerTimestamp, new DelayCallback(LimitTimeOverCallBack), limitOrderDic[limitTemp.OnlyId], false, null, 0, 0);
                if (Event_StartLimitOrderSucceed!=null) {
                    Event_StartLimitOrderSucceed(limitTemp);
                }
            }
            TDGAModel.UserDefineEvent(SelfEvent.unlockLimitBlackOrder);

        }

    }

    private static void GenerateLimitOrderCallBack(int msgID, object data, bool isSucceed)
    {
        isNetWorking = false;
        if (isSucceed) {
            RALREREL.Black_tikcet_response tikcet_response = data as RALREREL.Black_tikcet_response;
            LimitOrderData limitTemp = LimitOrderData.ParseFromServerToClient(tikcet_response.black_market);
            // A generated order gets no timer here; one is armed only when the order is started.
            if (limitOrderDic[limitTemp.OnlyId].OnlyId == limitTemp.OnlyId) {
                limitOrderDic[limitTemp.OnlyId] = limitTemp;
                if (Event_CompleteOrDeleteLimitOrderSucceed != null) {
                    Event_CompleteOrDeleteLimitOrderSucceed(limitTemp, false);
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// Returns true as soon as any limited order is running and its needed items are in the
    /// warehouse, and false for an empty dictionary.
    /// </summary>
    public static bool ReturnLimitOrderCanComplete() {
        foreach (LimitOrderData data in limitOrderDic.Values) {
            if (data.CanComplete)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Same check for normal orders; the result feeds Event_NormalOrderCanCamplete.
    /// </summary>
    public static bool ReturnNormalOrderCanComplete() {
        foreach (NormalOrderData data in normalOrderDic.Values) {
            if (data.CanComplete)
                return true;
        }
        return false;
    }

    /// <summary>
    /// UI elements saved by the requests whose callbacks need them; null until the first such
    /// request.
    /// </summary>
    private static NormalOrderUI currentNormalOrder = null;
    private static LimitOrderUI currentLimitOrder = null;
    /// <summary>
    /// Shared guard for every request: set when a request is sent and cleared in its callback, so
    /// only one black market request is in flight at a time.
    /// </summary>
    public static bool isNetWorking = false;

    /// <summary>
    /// Building id used to look up the grid of the black market building whose tip icon is changed.
    /// </summary>
    public static int BlackMarket_BuildingId = 60008;
    /// <summary>
    /// Shows at most one icon, and the limited icon wins when both kinds can be completed. For
    /// example, limitOrder true and normalOrder true give a single event showing the limited icon,
    /// with no event for the normal one. Only when neither kind can be completed are both icons
    /// hidden.
    /// </summary>
    public static void BlackMarketOrderCanComplete() {
        int gridId = PlayerDate.Instance.FarmingBuildingMode.GetGridIdByBuildingID(BlackMarket_BuildingId);

        bool limitOrder = ReturnLimitOrderCanComplete();
        bool normalOrder = ReturnNormalOrderCanComplete();

        if (Event_NormalOrderCanCamplete != null) {
            Event_NormalOrderCanCamplete(normalOrder);
        }
        if (limitOrder && normalOrder) {
            if (Event_OnCompleteChanged != null) {
                Event_OnCompleteChanged(gridId, OrderTipEnum.OrderUnderground_limitedOrder_icon, true);
            }

        }
        else if (limitOrder && !normalOrder) {
            if (Event_OnCompleteChanged != null) {
                Event_OnCompleteChanged(gridId, OrderTipEnum.OrderUnderground_limitedOrder_icon, true);
            }

        }
        else if (!limitOrder && normalOrder) {
            if (Event_OnCompleteChanged != null) {
                Event_OnCompleteChanged(gridId, OrderTipEnum.OrderUnderground_normalOrder_icon, true);
            }

        }
        else {
            if (Event_OnCompleteChanged != null) {
                Event_OnCompleteChanged(gridId, OrderTipEnum.OrderUnderground_normalOrder_icon, false);
                Event_OnCompleteChanged(gridId, OrderTipEnum.OrderUnderground_limitedOrder_icon, false);
            }
        }
    }
}
