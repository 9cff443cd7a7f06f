using UnityEngine;
using System;

public class ObstacleBlockData
{
    /// <summary>
    ///  障碍物 事件
    /// </summary>
    public Action<ObstacleBlockData> Event_LifeChanged;
    /// <summary>
    /// 障碍物 方格 位置
    /// </summary>
    IntPostion postion;
    /// <summary>
    /// 障碍物 生命值
    /// </summary>
    int life;

    /// <summary>
    /// Gets or sets the life.
    /// </summary>
    /// <value>The life.</value>
    public int Life
    {
        get
        {
            return life;
        }
        // Every assignment raises the event, even when the value is unchanged.
        set
        {
            life = value;
            if (Event_LifeChanged != null)
            {
                Event_LifeChanged(this);
            }

        }
    }

    /// <summary>
    /// Gets or sets the postion.
    /// </summary>
    /// <value>The postion.</value>
    public IntPostion Postion
    {
        get
        {
            return postion;
        }
        set
        {
            postion = value;
        }
    }
}
