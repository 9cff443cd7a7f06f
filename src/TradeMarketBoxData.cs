/*
 * Holds the client-side state of one trade-market box: its slot position, commodity status,
 * product, price, recycle time and buyer details. Boxes are built by ParseFromProtobuffData from a
 * server ticket record, or by AddNexBox for a new idle slot. ConvertToRequestData turns a box and
 * an action type back into an outgoing request message. The status, product, count and price
 * setters raise change events only when the value really differs, while the other setters assign
 * silently.
 */
using UnityEngine;
using System;
public  class TradeMarketBoxData
{
    /// <summary>
    /// Raised by the STATUS setter on a real change, before Event_DataChanged.
    /// </summary>
    public Action<TradeMarketBoxData> Event_StatusChanged;
    /// <summary>
    /// Raised by the ProductId, ProductCount and Price setters on a real change, and by the STATUS
    /// setter right after Event_StatusChanged.
    /// </summary>
    public Action<TradeMarketBoxData> Event_DataChanged;
    public Vector3 postion = new Vector3();
    int boxPostion;
    QUABEVEX.COMMODITY_STATUS status;
    int productId;
    int productCount;
    int price;
    int recycleTime;
    /// <summary>
    /// Handle returned by TimeDelay.Delay while the box is selling; it is passed to
    /// TimeDelay.DetachTimeDelay when the box leaves that state.
    /// </summary>
    TimeDelayData recycleTimeDelay;
    string buyerName;
    int buyerIcon;
    string buyerFaceBookId;
    int    buyerUserId;
  
    #region 自有属性

    public int BoxPostion
    {
        get
        {
            return boxPostion;
        }
        set
        {
            boxPostion = value;
        }
    }
    public QUABEVEX.COMMODITY_STATUS STATUS
    {
        get
        {
            return status;
        }
        set {
            // Assigning the current status again does nothing: no value is stored and no event
            // fires.
            if (status != value)
            {
                status = value;
                // 数据改变的事件。
                if (Event_StatusChanged != null)
                {
                    // Both events are raised only inside this check on Event_StatusChanged, status
                    // first and data second.
                    Event_StatusChanged(this);
                    Event_DataChanged(this);
                }
            }
        }
    }
    public int ProductId
    {
        get
        {
            return productId;
        }
        set
        {
            if (productId != value)
            {
                productId = value;
                // 数据改变的事件。
                if (Event_DataChanged != null)
                {
                    Event_DataChanged(this);
                }
            }
        }
    }
    public int ProductCount
    {
        get
        {
            return productCount;
        }
        set
        {
            if (productCount != value)
            {
                productCount = value;
                // 数据改变的事件。
                if (Event_DataChanged != null)
                {
                    Event_DataChanged(this);
                }
            }
        }
    }
    public int Price
    {
        get
        {
            return price;
        }
        set
        {
            if (price != value)
            {
                price = value;
                // 数据改变的事件。
                if (Event_DataChanged != null)
                {
                    Event_DataChanged(this);
                }
            }
        }
    }
    public int RecycleTime
    {
        get
        {
            return recycleTime;
        }
        set
        {
            // Plain assignment: changing the recycle time raises no event and does not reschedule
            // RecycleTimeDelay, so the shown callers create the delay themselves.
            recycleTime = value;
        }
    }
    public string BuyerName
    {
        get
        {
            return buyerName;
        }
        set
        {
            buyerName = value;
        }
    }
    public int BuyerIcon {
        get
        {
            return buyerIcon;
        }
        set
        {
            buyerIcon = value;
        }
    }
    public string BuyerFaceBookId {
        get
        {
            return buyerFaceBookId;

        }
        set
        {
             buyerFaceBookId = value;
        }
    }

    public  int BuyerUserId  {
        get
        {
            return buyerUserId;
        }
        set {
            buyerUserId = value;
        }
    }
    public TimeDelayData RecycleTimeDelay
    {
        get
        {
            return recycleTimeDelay;
        }
        set
        {
            recycleTimeDelay = value;
        }
    }

    public void RecycleTimeOver(object a) {
    
    }

    #endregion


    /// <summary>
    /// Builds a box from one server ticket record. The instance is new and has no handlers attached
    /// yet, so the property setters raise no events while the fields are copied.
    /// </summary>
    public static TradeMarketBoxData ParseFromProtobuffData(QUABEVEX.User_trademarket_ticket_info BoxDataInfo)
    {
        TradeMarketBoxData tmboxData = new TradeMarketBoxData();
        tmboxData.BoxPostion = (int)BoxDataInfo.position;
        tmboxData.STATUS = BoxDataInfo.status;
        tmboxData.ProductId = (int)BoxDataInfo.product_id;
        tmboxData.ProductCount = (int)BoxDataInfo.product_count;
        tmboxData.price = (int)BoxDataInfo.price;    
        tmboxData.RecycleTime = (int)BoxDataInfo.time;       
        tmboxData.buyerName = ComUtil.ParseUnicodeString( BoxDataInfo.buyer_name); 
        tmboxData.BuyerIcon = (int)BoxDataInfo.buyer_icon;
        tmboxData.BuyerFaceBookId = BoxDataInfo.buyer_facebook_id;
        tmboxData.BuyerUserId = (int)BoxDataInfo.buyer_user_id;
        // Only a selling box gets a recycle timer, scheduled from the time copied from the
        // message, with RecycleTimeOver as its callback.
        if ( tmboxData.STATUS  == QUABEVEX.COMMODITY_STATUS.COMMODITY_STATUS_SELLING)
        {
          
            if (tmboxData.RecycleTimeDelay != null)
            {
                TimeDelay.DetachTimeDelay(tmboxData.recycleTimeDelay);

            }
            tmboxData.RecycleTimeDelay = TimeDelay.Delay(tmboxData.RecycleTime, new DelayCallback(tmboxData.RecycleTimeOver), null);
        }
        else {
            if (tmboxData.RecycleTimeDelay != null)
            {
                TimeDelay.DetachTimeDelay(tmboxData.RecycleTimeDelay);
      
            }
        }
        
        return tmboxData;
    }

    /// <summary>
    /// Fills only the request fields each action needs, taking them from the box. Adding a product
    /// sends position, product, count and price, while deleting, collecting money and adding a
    /// shelf send the position. Convert.ToUInt32 throws OverflowException on a negative value, and
    /// an action type not listed here gets none of these fields set.
    /// </summary>
    public static QUABEVEX.Client_request_act_trademarket_ticket ConvertToRequestData(QUABEVEX.TRADEMARKET_ACT_SEND_TYPE ActionType, TradeMarketBoxData ActionData) {
        QUABEVEX.Client_request_act_trademarket_ticket sendData = new QUABEVEX.Client_request_act_trademarket_ticket ();
        switch (ActionType)
        {
            case QUABEVEX.TRADEMARKET_ACT_SEND_TYPE.TRADEMARKET_ACT_ADD_PRODUCT:
                {
                    sendData.act_type = ActionType;
                    sendData.position = System.Convert.ToUInt32(ActionData.BoxPostion);
                    sendData.product_id = System.Convert.ToUInt32(ActionData.ProductId);
                    sendData.product_count = System.Convert.ToUInt32(ActionData.ProductCount);
                    sendData.price = System.Convert.ToUInt32(ActionData.price);       
                }
                break;
            case QUABEVEX.TRADEMARKET_ACT_SEND_TYPE.TRADEMARKET_ACT_DELETE_PRODUCT:
                {
                    sendData.act_type = ActionType;
                    sendData.position = System.Convert.ToUInt32(ActionData.BoxPostion);
                }
                break;
            case QUABEVEX.TRADEMARKET_ACT_SEND_TYPE.TRADEMARKET_ACT_GET_MONEY:
                {
                    sendData.act_type = ActionType;
                    sendData.position = System.Convert.ToUInt32(ActionData.BoxPostion);
                    // When BuffType is 2, a price is also sent: a tenth of the box price, rounded
                    // up. A price of 25 gives 2.5, sent as 3, and a price of 0 sends 0. Otherwise
                    // no price is set for this action.
                    if (OperahouseSystem.instance.BuffType == 2) {
                        sendData.price = System.Convert.ToUInt32(Mathf.CeilToInt(ActionData.price*0.1f));
                    }
                }
                break;
            case QUABEVEX.TRADEMARKET_ACT_SEND_TYPE.TRADEMARKET_ACT_ADD_SHELF:
                {
                    sendData.act_type = ActionType;
                    sendData.position = System.Convert.ToUInt32(ActionData.BoxPostion);
                }
                break;
        }
        
        return sendData;
    }
    
  
    /// <summary>
    /// Overload for actions that need only a slot number: Count is sent as the position, so
    /// OnLockMarketBox passes 0, 1 and 2.
    /// </summary>
    public static QUABEVEX.Client_request_act_trademarket_ticket ConvertToRequestData(QUABEVEX.TRADEMARKET_ACT_SEND_TYPE ActionType, int Count)
    {
        return new QUABEVEX.Client_request_act_trademarket_ticket()
        {
            act_type = ActionType,
   
            position = System.Convert.ToUInt32(Count)
        }
        ;
    }
    /// <summary>
    /// Creates the local record for a newly opened slot: idle, with no product, zero price and
    /// time, and empty rather than null buyer strings. STATUS is set to idle just before the check,
    /// so no recycle timer is created.
    /// </summary>
    public static TradeMarketBoxData AddNexBox(int postion) {
        TradeMarketBoxData tmboxData = new TradeMarketBoxData();
        tmboxData.BoxPostion = postion;
        tmboxData.STATUS = QUABEVEX.COMMODITY_STATUS.COMMODITY_STATUS_IDLE;
        tmboxData.ProductId = 0;
        tmboxData.ProductCount = 0;
        tmboxData.price = 0;
        tmboxData.RecycleTime = 0;
        tmboxData.buyerName = string .Empty ;
        tmboxData.BuyerIcon = 0;
        tmboxData.BuyerFaceBookId =string .Empty ;
        tmboxData.BuyerUserId = 0;
        if ( tmboxData.STATUS == QUABEVEX.COMMODITY_STATUS.COMMODITY_STATUS_SELLING)
        {   
            tmboxData.RecycleTimeDelay = TimeDelay.Delay(tmboxData.RecycleTime, new DelayCallback(tmboxData.RecycleTimeOver), null);
        }
        else
        {

            if (tmboxData.RecycleTimeDelay != null)
            {
                TimeDelay.DetachTimeDelay(tmboxData.RecycleTimeDelay);

            }

        }



        return tmboxData;
    }
}
