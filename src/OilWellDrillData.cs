/*
 * Holds the state of one drill: its position index, status, absolute finish timestamp, countdown
 * timer and level. Assigning a status raises Event_DrillTypeChanged. Both factories create a
 * running drill whose TimeDelay calls OilWellDataModel.ProductOver with the grid ID and position
 * index, and those values must match the well's dictionary keys.
 */
using RALREREL;
using System;
using UnityEngine;

public class OilWellDrillData
{
    #region 字段与属性
    /// <summary>
    /// 钻头位置索引
    /// </summary>
    private int drillPosIndex;

    public int DrillPosIndex
    {
        get
        {
            return drillPosIndex;
        }
        set
        {
            drillPosIndex = value;
        }
    }

    /// <summary>
    /// 钻头当前的状态
    /// </summary>
    private Drill_status currentDrillStatus;

    public Drill_status CurrentDrillStatus
    {
        get
        {
            return currentDrillStatus;
        }
        set
        {
            // The event fires on every assignment, even when the new status equals the old one.
            currentDrillStatus = value;
            // 改变钻头产品生产状态
            if (Event_DrillTypeChanged != null)
            {
                Event_DrillTypeChanged(this);
            }
        }
    }

    /// <summary>
    /// 产品可产出时间
    /// </summary>
    private long drillProductOverTime;

    public long DrillProductOverTime
    {
        get
        {
            return drillProductOverTime;
        }
        set
        {
            drillProductOverTime = value;
        }
    }

    /// <summary>
    /// 产品倒计时器
    /// </summary>
    private TimeDelayData productDelayTimer;

    public TimeDelayData ProductDelayTimer
    {
        get
        {
            return productDelayTimer;
        }
        set
        {
            productDelayTimer = value;
        }
    }

    /// <summary>
    /// 油井等级
    /// </summary>
    private int drillLevel;

    /// <summary>
    /// 油井等级
    /// </summary>
    public int DrillLevel
    {
        get
        {
            return drillLevel;
        }
        set
        {
            drillLevel = value;
        }
    }
    #endregion

    /// <summary>
    /// 根据接收到的服务端发送的数据解析成钻油数据类
    /// </summary>
    /// <param name="drillProInfo"></param>
    /// <param name="drillInfo"></param>
    /// <returns></returns>
    public static OilWellDrillData ParseFromProtobuffData(Game_data_drill_pro_info drillProInfo, int _gridID, biologicalinfo drillInfo)
    {
        OilWellDrillData data = new OilWellDrillData();
        data.DrillPosIndex = (int)drillProInfo.only_id;
        // On a freshly built object no listener is attached yet, so this assignment raises no
        // event.
        data.CurrentDrillStatus = drillProInfo.status;
        data.DrillProductOverTime = drillProInfo.time;
        data.DrillLevel = (int)drillProInfo.level;
        // 在生产中的钻头重新加载时间倒计时
        if (data.CurrentDrillStatus == Drill_status.DRILL_STATUS_RUNNING)
        {
            int time = GameData.mServerTimestamp;
            // The remaining seconds come from the server finish time. This is zero or negative
            // when that time has already passed.
            int cutTime = (int)(data.DrillProductOverTime - time);
            int[] param = new int[] { _gridID, data.DrillPosIndex };
            if (data.ProductDelayTimer != null)
            {
                TimeDelay.DetachTimeDelay(data.ProductDelayTimer);
            }
            data.ProductDelayTimer = TimeDelay.Delay(cutTime, OilWellDataModel.ProductOver, param, false);
        }
        return data;
    }

    /// <summary>
    /// 创建新的钻头数据
    /// </summary>
    /// <param name="_newPosIndex">新钻头图片放置位置索引</param>
    /// <param name="_productTime">产品的生产时间</param>
    /// <param name="_gridID">油井所在地的位置ID</param>
    public static OilWellDrillData CreateNewDrill(int _newPosIndex, int _productTime, int _gridID)
    {
        OilWellDrillData data = new OilWellDrillData();
        data.DrillPosIndex = _newPosIndex;
        data.CurrentDrillStatus = Drill_status.DRILL_STATUS_RUNNING;
        // The finish time is stored as an absolute server timestamp, for example a production time
        // of 300 at timestamp 2000 gives 2300.
        data.DrillProductOverTime = _productTime + GameData.mServerTimestamp;
        data.DrillLevel = 1;
        int[] param = new int[] { _gridID, _newPosIndex };
        data.ProductDelayTimer = TimeDelay.Delay(_productTime, OilWellDataModel.ProductOver, param, false);
        return data;
    }

    /// <summary>
    /// 钻头状态发生改变时通知
    /// </summary>
    public Action<OilWellDrillData> Event_DrillTypeChanged;
}
