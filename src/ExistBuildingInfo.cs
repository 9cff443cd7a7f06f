/*
 * Record of one placed building: its grid, type id, direction, state, build time, harvest list,
 * and the tips and entity attached to it, with its table row loaded on demand.
 */
using System.Collections.Generic;

public class ExistBuildingInfo
{
    public int mGrid;
    public int mBuildingId;
    /// <summary>
    /// Not set by either constructor; BeginBuiltBase uses it as an index into comTime.
    /// </summary>
    public int mOnlyId;
    public int mDir;
    public int mAllowsNumber;
    public int mState;
    public int builtTime;
    public List<int> mWaitHarvestDic;
    private buildinginfo info;
    public BuildingProcutionTip isHaveTip;
    public HouseTip isHouseTip;
    public TownHallAndBuiltTip townHallAndBuiltTip;
    public Pool_OrderTip orderTip;
    public CasinoTip casinoTip;
    public BuildingBase buildingEntity;
    public ExistBuildingInfo() { }
    public ExistBuildingInfo(int _grid, int _buildingId, int _dir, int allowsNumber, int _stat, int time, List<int> harvestList)
    {
        mGrid = _grid;
        mBuildingId = _buildingId;
        mDir = _dir;
        mAllowsNumber = allowsNumber;
        mState = _stat;
        builtTime = time;
        mWaitHarvestDic = harvestList;
    }
    /// <summary>
    /// Looks the row up by mBuildingId on first read and caches it. A null result is retried on the
    /// next read, and changing mBuildingId later does not refresh a cached row.
    /// </summary>
    public buildinginfo mData
    {
        get
        {
            if (info == null)
            {
                info = TableMgr.Instance.GetBuildingInfoByBuildingId(mBuildingId);
            }
            return info;
        }
    }
}
