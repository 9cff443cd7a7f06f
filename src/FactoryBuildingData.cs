/*
 * Holds one factory building's data: its grid, its ids, its number of slots, the product ids it
 * can make, the slot data and the matching view boxes. It is built either from a placed building,
 * with every slot idle, or from the server's factory message, with slots parsed from it. Both
 * builders then look up the building's table info by building id. ConvertToProtobuffData wraps a
 * single slot into the process request.
 */
using RALREREL;
using System.Collections.Generic;

public class FactoryBuildingData
{
    private int grid;
    
    /// <summary>
    /// 工厂建筑Id
    /// </summary>
    private int buildingId;
    /// <summary>
    /// View boxes are kept alongside the data list; nothing here fills this list, so callers assign
    /// it.
    /// </summary>
    private List<FactoryBox> boxList = new List<FactoryBox>();
    private List<FactoryBoxData> boxDataList = new List<FactoryBoxData>();
    private int onlyId;
    /// <summary>
    /// 工厂建筑对应的允许动画栏
    /// </summary>
    private int allowsNumber;

    private List<int> proList = new List<int>();

    private buildinginfo factoryInfo;

    public buildinginfo FactoryInfo { get { return factoryInfo; } }

    /// <summary>
    /// 盒子显示列表
    /// </summary>
    public List<FactoryBox> BoxList { get { return boxList; } set { boxList = value; } }
    /// <summary>
    /// 盒子数据列表
    /// </summary>
    public List<FactoryBoxData> BoxDataList { get { return boxDataList; } }
    public int Grid
    {
        get { return grid; }
        set { grid = value; }
    }
    public int OnlyId
    {
        get { return onlyId; }
    }
    public int BuildingId
    {
        get { return buildingId; }
    }
    public int AllowsNumber { get { return allowsNumber; } set { allowsNumber = value; } }
    /// <summary>
    /// 工厂可生产商品Id列表
    /// </summary>
    public List<int> ProList { get { return proList; } set { proList = value; } }
    /// <summary>
    /// 服务器协议对象转换为工厂建筑数据
    /// </summary>
    public static FactoryBuildingData AddFactoryBuildingData(ExistBuildingInfo _info)
    {
        FactoryBuildingData _factoryBuildingData = new FactoryBuildingData();
        _factoryBuildingData.grid = _info.mGrid;
        _factoryBuildingData.onlyId = _info.mOnlyId;
        _factoryBuildingData.buildingId = _info.mBuildingId;
        _factoryBuildingData.allowsNumber = _info.mAllowsNumber;
        _factoryBuildingData.boxDataList.Clear();
        // One idle slot is created per allowed number, with box id and index both set to the loop
        // counter and product 0; e.g. allowsNumber 3 gives slots 0, 1 and 2.
        for (int i = 0; i < _factoryBuildingData.allowsNumber; i++)
        {
            _factoryBuildingData.boxDataList.Add(FactoryBoxData.InitBoxData(i, RALREREL.Factory_grid_status.FACTORY_GRID_STATUS_IDLE, 0, i, 0));
        }
        _factoryBuildingData.factoryInfo = TableMgr.Instance.GetBuildingInfoByBuildingId(_factoryBuildingData.buildingId);
        return _factoryBuildingData;
    }

    /// <summary>
    /// 服务器协议对象转换为工厂协议对象
    /// </summary>
    public static FactoryBuildingData ParseFromProtobuffData(RALREREL.Game_data_factory_info _info)
    {
        FactoryBuildingData _factoryBuildingData = new FactoryBuildingData();

        _factoryBuildingData.grid = (int)_info.grid;
        _factoryBuildingData.onlyId = (int)_info.only_id;
        _factoryBuildingData.buildingId = (int)_info.id;
        _factoryBuildingData.allowsNumber = (int)_info.count;

        // Product ids arrive as uint and are cast to int one by one.
        int[] _proList = System.Array.ConvertAll(_info.product_list.ToArray(), new System.Converter<uint, int>(delegate (uint s) { return (int)s; }));
        _factoryBuildingData.proList = new List<int>(_proList);

        foreach (RALREREL.Game_data_factory_pro_info _item in _info.grid_list)
        {
            // Slots are added in the server's order; the start flag passed is false only when
            // exactly six products are listed.
            _factoryBuildingData.boxDataList.Add(FactoryBoxData.ParseFromProtobuffData(_item, _factoryBuildingData.proList.Count == 6 ? false : true));
        }
        
        _factoryBuildingData.factoryInfo = TableMgr.Instance.GetBuildingInfoByBuildingId(_factoryBuildingData.buildingId);

        return _factoryBuildingData;
    }

    public static RALREREL.Client_request_process_factory_pro ConvertToProtobuffData(int _boxId, FactoryBuildingData _data)
    {
        RALREREL.Client_request_process_factory_pro _protobuffBuildingData = new RALREREL.Client_request_process_factory_pro();
        // _boxId is used as a position in BoxDataList, not matched against BoxId, so it must be
        // within the list's range or the lookup throws; the building's grid goes into the slot
        // message.
        _protobuffBuildingData.list.Add(FactoryBoxData.ConvertToProtobuffData(_data.grid, _data.BoxDataList[_boxId]));
        return _protobuffBuildingData;
    }
}
