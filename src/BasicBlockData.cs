/*
 * Plain data for one grid cell: its position, type, remaining life, decoration id and treasure
 * state. Its Life and TreasureEnum setters push each change to subscribers such as BasicBlock.
 */
using System;


/// <summary>
/// 方块数据
/// </summary>
public class BasicBlockData
{

    public Action<BasicBlockData> Event_LifeChanged;

    public IntPostion postion;
    public BlockType type;
    /// <summary>
    /// 这个方块最多能接受的撞击次数
    /// </summary>
    private int life;
    /*  建筑Start */
    /// <summary>
    /// 修饰建筑ID
    /// </summary>
    public int pyramidObjectID;

    /// <summary>
    /// 点亮状态
    /// </summary>
    private TreasureBoxEnum treasureEnum;
    public Action<TreasureBoxEnum> Event_ChangeTreasureState;


    public BasicBlockData(IntPostion _postion, BlockType _type, int _life, int _pyramidObjectID)
    {
        postion = _postion;
        type = _type;
        // Goes through the Life property, but nothing can be subscribed yet during construction,
        // so no event fires.
        Life = _life;
        pyramidObjectID = _pyramidObjectID;
    }

    public BasicBlockData()
    {
    }

    public int Life
    {
        get
        {
            return life;
        }

        set
        {
            // Notifies on every assignment, even when the value is unchanged. Setting Life to 0
            // twice fires the event twice.
            life = value;
            if (Event_LifeChanged!=null)
            {
                Event_LifeChanged(this);
            }
        }
    }

      

    public TreasureBoxEnum TreasureEnum
    {
        get
        {
            return treasureEnum;
        }

        set
        {
            // Like Life, this raises Event_ChangeTreasureState on every assignment, even when the
            // value is unchanged.
            treasureEnum = value;
            if (Event_ChangeTreasureState != null)
            {
                Event_ChangeTreasureState(treasureEnum);
            }
        }
    }

}
