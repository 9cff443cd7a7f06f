/*
 * Holds a ground cell's position, type, decoration code and decoration sprite index, and raises a
 * matching event from each property setter so a bound TerrainBlock can redraw.
 */
using System;
public class TerrainBlockData
{
    /// <summary>
    /// 4种事件--type1  位置修改
    /// </summary>
    public Action<TerrainBlockData> Event_SelfPostionChanged;
    /// <summary>
    ///  4种事件-- -type2路面修改还是石头修改
    /// </summary>
    public Action<TerrainBlockData> Event_SelfTypeChanged;
    /// <summary>
    /// 4种事件--type3是否改变地面的修饰
    /// </summary>
    public Action<TerrainBlockData> Event_PictureCodeChanged;
    /// <summary>
    /// 4种事件 --- type4 改变修饰图片
    /// </summary>
    public Action<TerrainBlockData> Event_SpriteIndexChanged;

    /// <summary>
    /// 地面格子本身的数据
    /// </summary>
    IntPostion selfPostion;
    BackgroundBlockType selfType;
    int pictureCode;
    int spriteIndex;
    /// <summary>
    /// 地面格子自己的数据坐标
    /// </summary>
    public IntPostion SelfPostion
    {
        get
        {
            return selfPostion;
        }
        set
        {
            // Each setter stores the value first and then raises its event with this, so handlers
            // read the new value. The event fires even when the value is unchanged, and is skipped
            // when nothing is subscribed through += as TerrainBlock's BlockData setter does.
            selfPostion = value;
            if (Event_SelfPostionChanged != null)
            {
                Event_SelfPostionChanged(this);
            }
        }
    }
    /// <summary>
    /// 地面的类型
    /// </summary>
    public BackgroundBlockType SelfType
    {
        get
        {
            return selfType;
        }
        set
        {
            selfType = value;
            if (Event_SelfTypeChanged != null)
            {
                Event_SelfTypeChanged(this);
            }
        }
    }
    /// <summary>
    /// 地面修饰类型
    /// </summary>
    public int PictureCode
    {
        get
        {
            return pictureCode;
        }
        set
        {
            pictureCode = value;
            // TerrainBlock treats a PictureCode of 0 as no decoration and leaves the sprite index
            // alone in that case.
            if (Event_PictureCodeChanged != null)
            {
                Event_PictureCodeChanged(this);
            }
        }
    }
    /// <summary>
    /// 地面修饰对应图片的索引
    /// </summary>
    public int SpriteIndex
    {
        get
        {
            return spriteIndex;
        }
        set
        {
            spriteIndex = value;
            if (Event_SpriteIndexChanged != null)
            {
                Event_SpriteIndexChanged(this);
            }
        }
    }
}
