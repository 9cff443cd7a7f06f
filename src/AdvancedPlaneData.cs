/*
 * Holds one advanced order's state: grid, order, helpers, countdown, status and six cargo boxes.
 * It converts that state from and to Highorder_info messages. Setting PlaneState raises
 * Event_ActionTypeChanged. Parsing also rebuilds AdvancedOrderModel.BothBoxData from the same box
 * objects, so both views share one set of boxes.
 */
using UnityEngine;
using System.Collections.Generic;
using PRITANIA;
using System;

public class AdvancedPlaneData {

    //事件相关
    public Action<AdvancedPlaneData> Event_ActionTypeChanged;

    //格子ID
    private int gridID;
    //订单ID
    private int orderID;
    //帮助人数
    private int helpCount;
    //倒计时结束时间
    private long endTime;
    //上次订单单是否完成，1.完成，0.未完成
    private int lastOrderIsFinish;
    //观看视频次数
    private int watchVideoCount;

    //飞机状态字段
    private PlaneState planeState;

    //订单货箱数据
    private Dictionary<int, AdvancedBoxData> boxDict;

    //倒计时处理类
    private TimeDelayData endTimeDelay;

    //高级订单数据
    private SeniorOrder orderData;

    public int GridID
    {
        get
        {
            return gridID;
        }

        set
        {
            gridID = value;
        }
    }

    public int OrderID
    {
        get
        {
            return orderID;
        }

        set
        {
            orderID = value;
            // The setter also looks up the matching SeniorOrder, so OrderData follows OrderID only
            // when the property is used rather than the field.
            orderData = TableMgr.Instance.SeniorOrderFun(orderID);
        }
    }

    public int HelpCount
    {
        get
        {
            return helpCount;
        }

        set
        {
            helpCount = value;
        }
    }

    public long EndTime
    {
        get
        {
            return endTime;
        }

        set
        {
            endTime = value;
        }
    }

    public int LastOrderIsFinish
    {
        get
        {
            return lastOrderIsFinish;
        }

        set
        {
            lastOrderIsFinish = value;
        }
    }

    public int WatchVideoCount
    {
        get
        {
            return watchVideoCount;
        }

        set
        {
            watchVideoCount = value;
        }
    }

    public PlaneState PlaneState
    {
        get
        {
            return planeState;
        }
        set
        {
            // Every assignment raises the event, even when the value does not change.
            planeState = value;
            if (Event_ActionTypeChanged != null)
            {
                Event_ActionTypeChanged(this);
            }
        }
    }

    public Dictionary<int, AdvancedBoxData> BoxDict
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

    public TimeDelayData EndTimeDelay
    {
        get
        {
            return endTimeDelay;
        }

        set
        {
            endTimeDelay = value;
        }
    }

    public SeniorOrder OrderData
    {
        get
        {
            return orderData;
        }
    }

    //解析协议高级订单协议数据
    public static AdvancedPlaneData ParseFromProtobuffData(Highorder_info highOrderInfo)
    {
        AdvancedPlaneData data = new AdvancedPlaneData();

        //彻底清空六个箱子数据
        AdvancedOrderModel.BothBoxData.Clear();
        AdvancedOrderModel.InitBoxBothData();

        //六个箱子数据
        data.GridID=PlayerDate.Instance.FarmingBuildingMode.GetGridIdByBuildingID(60005);
        data.BoxDict = new Dictionary<int, AdvancedBoxData>(highOrderInfo.box_list.Count);
        // Reads exactly the first six entries of box_list, so BoxDict and BothBoxData get keys 0
        // to 5.
        for (int i = 0; i < 6; i++)
        {
            AdvancedBoxData box = new AdvancedBoxData();
            box.BoxType = highOrderInfo.box_list[i].type;
            box.IsRequestHelp = highOrderInfo.box_list[i].is_required_help;
            // These are plain casts, so an unsigned value above int.MaxValue wraps to a negative
            // int.
            box.HelperID = (int)highOrderInfo.box_list[i].helper_id;
            box.HelperIcon = (int)highOrderInfo.box_list[i].helper_icon;
            box.HelperName = ComUtil.ParseUnicodeString(highOrderInfo.box_list[i].helper_name);
            box.HelperUrl = highOrderInfo.box_list[i].helper_url;
            box.ThanksFlag = highOrderInfo.box_list[i].thanks_flag;

            data.BoxDict[i] = box;

            // 两边共用一个数据
            AdvancedOrderModel.BothBoxData[i] = box;
        }

        // The order ID is set through the property, which triggers the table lookup. PlaneState
        // and EndTimeDelay stay at their defaults.
        data.OrderID = (int)highOrderInfo.order_id;
        data.HelpCount = (int)highOrderInfo.help_count;
        data.EndTime = (long)highOrderInfo.expire_time;
        data.LastOrderIsFinish = (int)highOrderInfo.last_is_finish;
        data.WatchVideoCount = (int)highOrderInfo.count;

        return data;
    }

    //将高级订单数据，解析为protobuff数据
    public static Highorder_info ConvertToProtobuffData(AdvancedPlaneData planeData)
    {
        Highorder_info highorder_info = new Highorder_info();
        Highorder_items_info items_info = new Highorder_items_info();
        // Indexes BoxDict by 0 to Count-1, so the keys must run contiguously from 0, as Parse
        // builds them.
        for (int i = 0; i < planeData.BoxDict.Count; i++)
        {
            items_info = new Highorder_items_info();
            // The box's key becomes its grid number in the message.
            items_info.grid = Convert.ToUInt32(i);
            items_info.type=planeData.BoxDict[i].BoxType;
            items_info.is_required_help=planeData.BoxDict[i].IsRequestHelp;
            // Convert.ToUInt32 throws OverflowException for a negative value, for example a
            // HelperID of -1. Convert.ToUInt64 below does the same for a negative EndTime.
            items_info.helper_id = Convert.ToUInt32(planeData.BoxDict[i].HelperID);
            items_info.helper_name = planeData.BoxDict[i].HelperName;
            items_info.helper_icon = Convert.ToUInt32(planeData.BoxDict[i].HelperIcon);
            items_info.helper_url = planeData.BoxDict[i].HelperUrl;
            items_info.thanks_flag = planeData.BoxDict[i].ThanksFlag;
            highorder_info.box_list.Add(items_info);
        }
        highorder_info.last_is_finish = Convert.ToUInt32(planeData.LastOrderIsFinish);
        highorder_info.order_id = Convert.ToUInt32(planeData.OrderID);
        highorder_info.count = Convert.ToUInt32(planeData.WatchVideoCount);
        highorder_info.help_count = Convert.ToUInt32(planeData.HelpCount);
        // Status is written from PlaneState, but ParseFromProtobuffData does not read it back.
        highorder_info.status = Convert.ToUInt32((int)planeData.PlaneState);
        highorder_info.expire_time = Convert.ToUInt64(planeData.EndTime);

        return highorder_info;
    }
}
