/*
 * Static store for the trade market currently on screen, either the player's own or another
 * player's, shared by every caller. The Init methods clear boxDict, refill it from a server ticket
 * list keyed by slot position, set ACTION_STATE and copy the owner's identity. The succeed
 * callbacks then update single boxes in place after requests complete. IsHaveGoodsShelves and
 * IsHaveGoodsHarvest scan the boxes to decide whether PanelFriendUICtrl.ResetTime is called and
 * whether Event_TradeMarketTip reports the tip on or off. The warehouse list is kept separately as
 * a sorted copy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using QUABEVEX;

public static class TradeMarketModel
{
    public static Action<int, OrderTipEnum, bool> Event_TradeMarketTip;
    /// <summary>
    /// Number of add-shelf requests OnLockMarketBox sends, one per position from 0 up to this value
    /// minus one.
    /// </summary>
    public static int UNLOCKINGbOXMOUNT = 3;
    public static TM_OPENSTATE ACTION_STATE;

    static int userid;
    static int iconIdex;
    static string fackBookSpriteLink;
    static string playerName;
    #region 仓库的属性

    /// <summary>
    /// Boxes keyed by slot position. The Init methods add entries with Dictionary.Add, so two
    /// tickets with the same position make it throw ArgumentException.
    /// </summary>
    static Dictionary<int, TradeMarketBoxData> boxDict = new Dictionary<int, TradeMarketBoxData>();
    static List<WarehouseItemData> shelveBoxData = new List<WarehouseItemData>();

    public static Dictionary<int, TradeMarketBoxData> BoxDict
    {
        get
        {
            return boxDict;
        }
        set
        {
            boxDict = value;
        }
    }
    public static List<WarehouseItemData> ShelveBoxData
    {
        get
        {
            return shelveBoxData;
        }

    }

    public static string PlayerName
    {
        get
        {
            return playerName;
        }
        set
        {
            playerName = value;
        }
    }
    public static string FackBookSpriteLink
    {
        get
        {
            return fackBookSpriteLink;
        }
        set
        {
            fackBookSpriteLink = value;
        }
    }
    public static int IconIdex
    {
        get
        {
            return iconIdex;
        }
        set
        {
            iconIdex = value;
        }
    }
    public static int Userid
    {
        get
        {
            return userid;
        }
        set
        {
            userid = value;
        }
    }

    #endregion




    public static void InitDataOtherUserTrademarket(QUABEVEX.User_trademarket_ticket_data otherUserTrademarketList)
    {
    
        // Clearing first drops the boxes of whichever market was loaded before.
        boxDict.Clear();      
        ACTION_STATE = TM_OPENSTATE.OTHER_PLAYER;
        IconIdex = (int)otherUserTrademarketList.icon_index;
        FackBookSpriteLink = otherUserTrademarketList.facebook_icon;
        PlayerName = ComUtil.ParseUnicodeString(otherUserTrademarketList.name);
        List<QUABEVEX.User_trademarket_ticket_info> boxDatas = otherUserTrademarketList.list;
        for (int i = 0; i < boxDatas.Count; i++) {
            boxDict.Add((int)boxDatas[i].position, TradeMarketBoxData.ParseFromProtobuffData(boxDatas[i]));
        }
        //计算是否有可以卖的商品
        if (!IsHaveGoodsShelves()) {
            // Called when no selling box holds a product that the player's level allows buying.
            PanelFriendUICtrl.ResetTime();
        }


    }


    /// <summary>
    /// 初始化自己的贸易市场，
    /// </summary>
    /// <param name="selfTrademarketList"></param>
    public static void InitDataSelfTrademarket(QUABEVEX.User_trademarket_ticket_data selfTrademarketList)
    {
        // A null list returns before anything is cleared, leaving the previous market and
        // ACTION_STATE in place.
        if (selfTrademarketList == null) { return; }
        boxDict.Clear(); 
        ACTION_STATE = TM_OPENSTATE.SELF;

  
        userid = GamePlayerModel.UserData.Id;
        IconIdex = GamePlayerModel.UserData.AvatarID;
        FackBookSpriteLink = GamePlayerModel.UserData.HeadUrl;
        PlayerName = GamePlayerModel.UserData.Name;
        List<QUABEVEX.User_trademarket_ticket_info> boxDatas = selfTrademarketList.list;
        for (int i = 0; i < boxDatas.Count; i++)
        {
            boxDict.Add((int)boxDatas[i].position, TradeMarketBoxData.ParseFromProtobuffData(boxDatas[i]));
        }
        // 计算是否有可以收取的商品并更新提示
        if (Event_TradeMarketTip != null) {
            // The tip is raised for the grid cell of building 60006 and skipped when that building
            // is missing. Its flag is true exactly when some box is sold and waiting for
            // collection.
            ExistBuildingInfo building = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(60006, 0);
            if (building != null)
            {
                    int index = building.mGrid;
                if (IsHaveGoodsHarvest())
                {
                    Event_TradeMarketTip(index, OrderTipEnum.Game_market_tips_icon, true);
                
                }
                else
                {
                    Event_TradeMarketTip(index, OrderTipEnum.Game_market_tips_icon, false);
                }
               
            
            }
        }
        //刷新仓库数据
        RefreshListWareHouse();
      
    }

    /// <summary>
    /// 进入场景贸易市场提示操作
    /// </summary>
    /// <param name="msgID"></param>
    /// <param name="data"></param>
    /// <param name="isSucceed"></param>
    public static void EnterSenceTradeMarketTip(int msgID, object data, bool isSucceed)
    {
        // On failure the stored market is left unchanged.
        if (isSucceed)
        {
            InitDataSelfTrademarket((QUABEVEX.User_trademarket_ticket_data)data);
        }
   

    }

    /// <summary>
    /// 刷新仓库数据
    /// </summary>
    public static void RefreshListWareHouse()
    {
        // Rebuilt from WarehouseModel.PlayerItemList on each call, then sorted by descending ID:
        // IDs 3, 7, 5 become 7, 5, 3.
        shelveBoxData.Clear();
        shelveBoxData.AddRange(WarehouseModel.PlayerItemList);
        //逆序排列
        ShelveBoxData.Sort(delegate (WarehouseItemData a, WarehouseItemData b) {
            return -a.ID.CompareTo(b.ID);
        });


    }

    /// <summary>
    /// Uses the current count as the new key, which assumes keys run from 0 to Count-1. With keys
    /// 0, 1, 2 the new box goes to 3, but with keys 0, 1, 3 key 3 already exists and Add throws.
    /// </summary>
    public static  void AddOneBoxPostion() {
        boxDict.Add(boxDict.Count, TradeMarketBoxData.AddNexBox(boxDict.Count));
    }
    /// <summary>
    /// Sends one add-shelf request each for positions 0, 1 and 2. The responses only log, so no
    /// local boxes are created here.
    /// </summary>
    public static void OnLockMarketBox() {
        for (int i = 0; i < UNLOCKINGbOXMOUNT; i++) {
            Client_request_act_trademarket_ticket senddData = TradeMarketBoxData.ConvertToRequestData(TRADEMARKET_ACT_SEND_TYPE.TRADEMARKET_ACT_ADD_SHELF, i);
            NetMgr.Instance.Send((ushort)CPI_CommandID.CPI_TRADEMARKET_ACT,senddData , AddBoxPostionSucceed);
        }

    }

    public static void AddBoxPostionSucceed(int msgID, object data, bool isSucceed) {
        if ( isSucceed) {
            Log.Debug.Invoke("贸易市场生成一个空箱子");
        }
    
    }
    #region 请求回调函数
    /// <summary>
    /// Indexing boxDict throws KeyNotFoundException when the position has no box. STATUS is set
    /// first, so listeners get the status event before the product, count and price data events.
    /// </summary>
    public static void AddProductSucceedChangeData(TradeMarketBoxData changeData,int postion)
    {

        boxDict[postion].STATUS  = QUABEVEX.COMMODITY_STATUS.COMMODITY_STATUS_SELLING;
        boxDict[postion].ProductId = changeData.ProductId;
        boxDict[postion].ProductCount = changeData.ProductCount;
        boxDict[postion].Price = changeData.Price;
        // The recycle time is the server timestamp plus 86400: a timestamp of 1000 gives 87400,
        // which is then passed to TimeDelay.Delay.
        boxDict[postion].RecycleTime = 86400+GameData.mServerTimestamp;
        boxDict[postion].RecycleTimeDelay = TimeDelay.Delay(boxDict[postion].RecycleTime, new DelayCallback(boxDict[postion].RecycleTimeOver), null);
        
    }

    /// <summary>
    /// Resets the box to idle with no product and detaches its recycle timer. Unlike the harvest
    /// callback, it does not update the tip.
    /// </summary>
    public static void ItemsFromTheShelveSucceedChangeData(TradeMarketBoxData changeData, int postion)
    {
        boxDict[postion].STATUS = QUABEVEX.COMMODITY_STATUS.COMMODITY_STATUS_IDLE;
        boxDict[postion].ProductId = 0;
        boxDict[postion].ProductCount =0;
        boxDict[postion].Price = 0;
        boxDict[postion].RecycleTime = 0;
        if (boxDict[postion].RecycleTimeDelay != null)
        {
            TimeDelay.DetachTimeDelay(boxDict[postion].RecycleTimeDelay);
       
        }
        
 
      
    }
    /// <summary>
    /// Same reset as taking items off the shelf, followed by recomputing the tip, which turns off
    /// once no box is left sold.
    /// </summary>
    public static void HarvestProuctSucceed(TradeMarketBoxData changeData, int postion)
    {

        boxDict[postion].STATUS = QUABEVEX.COMMODITY_STATUS.COMMODITY_STATUS_IDLE;
        boxDict[postion].ProductId = 0;
        boxDict[postion].ProductCount =0;
        boxDict[postion].Price = 0;
        boxDict[postion].RecycleTime = 0;
        if (boxDict[postion].RecycleTimeDelay != null)
        {
            TimeDelay.DetachTimeDelay(boxDict[postion].RecycleTimeDelay);

        }
        
        if (Event_TradeMarketTip != null)
        {
            ExistBuildingInfo building = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(60006, 0);
            if (building != null)
            {
                int index = building.mGrid;
                if (IsHaveGoodsHarvest())
                {
                    Event_TradeMarketTip(index, OrderTipEnum.Game_market_tips_icon, true);
           
                }
                else {
                    Event_TradeMarketTip(index, OrderTipEnum.Game_market_tips_icon, false);
                }
        
            }
        }
    }
    /// <summary>
    /// Marks the box sold, copying product, count and price from changeData, and cancels its
    /// recycle timer.
    /// </summary>
    public static void BuyProuctSucceed(TradeMarketBoxData changeData, int postion)
    {
        boxDict[postion].STATUS = QUABEVEX.COMMODITY_STATUS.COMMODITY_STATUS_SELLED;
        boxDict[postion].ProductId = changeData.ProductId;
        boxDict[postion].ProductCount = changeData.ProductCount;
        boxDict[postion].Price = changeData.Price;
        boxDict[postion].RecycleTime = 0;
        if (boxDict[postion].RecycleTimeDelay != null)
        {
            TimeDelay.DetachTimeDelay(boxDict[postion].RecycleTimeDelay);
        
        }
       
       
        //计算是否有可以卖的商品
        if (!IsHaveGoodsShelves())
        {
            PanelFriendUICtrl.ResetTime();
        }
       
    }
    #endregion

    //计算是否有可以买的商品
    public static bool IsHaveGoodsShelves() {
        // Returns true at the first selling box whose product exists in the table and whose
        // UnLevel is at most the player's level. At level 10, a product with UnLevel 12 is skipped
        // and one with UnLevel 10 counts. An empty market returns false.
        foreach(KeyValuePair <int ,TradeMarketBoxData> box in BoxDict) {
            if (box.Value.STATUS == QUABEVEX.COMMODITY_STATUS.COMMODITY_STATUS_SELLING)
            {
                productinfo info = TableMgr.Instance.GetProductinInfoById(box.Value.ProductId);
                if (info != null && info.UnLevel <= GamePlayerModel.UserData.Level)
                {
                    return true;                
                }            
            }
        }
        return false; 
    }

    //计算是否有可以收取的商品
    public static bool IsHaveGoodsHarvest() {
        // True as soon as any box is sold; false for an empty market.
        foreach (KeyValuePair<int, TradeMarketBoxData> box in BoxDict)
        {
            if (box.Value.STATUS == QUABEVEX.COMMODITY_STATUS.COMMODITY_STATUS_SELLED)
            {
                return true;

            }
        }
        return false;
    }



    /// <summary>
    /// 被人去购买后会退信息状态使用 有要求新的贸易市场协议
    /// </summary>
    /// <param name="msgID"></param>
    /// <param name="data"></param>
    /// <param name="isSucceed"></param>
    public static void RequestPlayerBuyFeedback(int msgID, object data, bool isSucceed) {
        Log.Debug.Invoke("收到通知");
        ExistBuildingInfo building = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(60006, 0);	// 根据建筑ID获取建筑
        // Shows the tip whenever data is non-null, without reading data or changing any box.
        if (data != null)
        {
            int index = building.mGrid;
            index = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(60006, 0).mGrid;
            if (Event_TradeMarketTip != null)
            {
                    Event_TradeMarketTip(index, OrderTipEnum.Game_market_tips_icon, true);
           
            }

        }
    }
}
