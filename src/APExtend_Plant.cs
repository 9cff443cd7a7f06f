/*
 * Gives the plant extension an IMode implementation that holds no state, plus a record that pairs
 * grid, state, time and id fields with a table row fetched lazily by that id.
 */
using System;
using protos.game_protobuf;

public class APExtend_Plant : EventNode, IMode
{
    /// <summary>
    /// 是否可以请求数据
    /// </summary>
    public bool IsLoginDatatOk
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// 清除游戏核心的临时数据
    /// </summary>
    public void OnClear()
    {
    }

    /// <summary>
    /// 初始化玩家自己的游戏数据
    /// </summary>
    /// <param name="obj">Object.</param>
    public void OnInitData(object obj)
    {
    }

    /// <summary>
    /// 游戏数据通知
    /// </summary>
    public void OnLogin()
    {
    }

    /// <summary>
    /// 保存游戏数据
    /// </summary>
    public void OnSave()
    {
    }
}

public class Extend_Plant_Record
{
    public int mGird = 0;
    public int mState = 0;
    public int mTime = 0;
    public int mOnlyId = 0;
    private TerrainExtensionTable data;

    /// <summary>
    /// The row is fetched by mOnlyId on first read and then cached, so changing mOnlyId after that
    /// first read does not change the row returned.
    /// </summary>
    public TerrainExtensionTable mData
    {
        get
        {
            if (data == null)
            {
                data = TableMgr.Instance.GetTerrainExtensionTableDataInfo(mOnlyId);
            }
            return data;
        }
    }
}
