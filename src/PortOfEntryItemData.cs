/*
 * Holds one trader's market entry: id, decoded name, Facebook icon link, icon index, and the
 * trader's boxes keyed by position. Only the BoxDict setter raises Event_PortOfEntryDataChanged. A
 * bound PortOfEntryItem therefore redraws when the whole dictionary is replaced, but not when
 * other properties change or entries are added to it. ParseFromProtobuffData builds an instance
 * from a User_trademarket_list message.
 */
using UnityEngine;
using System;
using QUABEVEX;
using System.Collections.Generic;

public class PortOfEntryItemData
{
    public Action<PortOfEntryItemData> Event_PortOfEntryDataChanged;

    private int userId;                                                                     //玩家Id
    private string userName;                                                                //玩家名字
    private string faceBookLink;                                                            //玩家Facebook地址
    private int iconIndex;                                              
    private Dictionary<int, TradeMarketBoxData> boxDict;                                    //历史上或者当前时候的所有商品信息
    #region Property
    public int UserId
    {
        get
        {
            return userId;
        }
        set
        {
            userId = value;
        }
    }
    public string UserName
    {
        get
        {
            return userName;
        }
        set
        {
            userName = value;
        }
    }
    public string FaceBookLink
    {
        get
        {
            return faceBookLink;
        }
        set
        {
            faceBookLink = value;
        }
    }
    public int IconIndex
    {
        get
        {
            return iconIndex;
        }
        set
        {
            iconIndex = value;
        }
    }
    public Dictionary<int, TradeMarketBoxData> BoxDict
    {
        get
        {
            return boxDict;
        }
        set
        {
            boxDict = value;
            if (Event_PortOfEntryDataChanged != null)
            {
                Event_PortOfEntryDataChanged(this);
            }
        }
    }
    #endregion

    public static PortOfEntryItemData ParseFromProtobuffData(User_trademarket_list tradeMemberInfo)
    {
        PortOfEntryItemData ed = new PortOfEntryItemData();
        ed.UserId = (int)tradeMemberInfo.user_id;
        ed.UserName = ComUtil.ParseUnicodeString(tradeMemberInfo.name);
        ed.FaceBookLink = tradeMemberInfo.facebook_icon;
        ed.IconIndex = (int)tradeMemberInfo.icon_index;
        // The setter fires on a fresh instance that has no subscribers, and the Add calls below
        // fill the same dictionary without raising the event. Keys run 0..Count-1 in message
        // order, which PortOfEntryItem relies on.
        ed.BoxDict = new Dictionary<int, TradeMarketBoxData>(tradeMemberInfo.list.Count);

        for (int i = 0; i < tradeMemberInfo.list.Count; i++)
        {
            ed.BoxDict.Add(i, TradeMarketBoxData.ParseFromProtobuffData(tradeMemberInfo.list[i]));
        }
        return ed;
    }
}
