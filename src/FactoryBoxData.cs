/*
 * Holds the client-side state of one factory production slot and converts it to and from protobuf
 * messages. The setters for index, product id, status and maturation time each raise a matching
 * change event, passing the box itself, so views can react. InitBoxData and ParseFromProtobuffData
 * build new boxes, and ConvertToProtobuffData builds the request for a slot in a given building
 * grid.
 */
using RALREREL;

public class FactoryBoxData
{
    /// <summary>
    /// Each event passes the changed box and fires on every set, even when the value is unchanged.
    /// </summary>
    public System.Action<FactoryBoxData> Event_FactoryBoxIndex_Changed;
    public System.Action<FactoryBoxData> Event_FactoryProId_Changed;
    public System.Action<FactoryBoxData> Event_FactoryStatus_Changed;
    public System.Action<FactoryBoxData> Event_FactoryMaturationTime_Changed;

    private int boxId;
    /// <summary>
    /// 当前生产的商品的生产进度
    /// </summary>
    private int maturationTime;
    private RALREREL.Factory_grid_status status;
    private int index;
    private int proId;
    private bool isDiamond;
    private bool isStart;
    private TimeDelayData completeTimeDelay;

    public int BoxId { get { return boxId; } set { boxId = value; } }
    public int MaturationTime
    {
        get { return maturationTime; }
        set { maturationTime = value; if (Event_FactoryMaturationTime_Changed != null) { Event_FactoryMaturationTime_Changed(this); } }
    }
    public RALREREL.Factory_grid_status Status
    {
        get { return status; }
        set { status = value; if (Event_FactoryStatus_Changed != null) { Event_FactoryStatus_Changed(this); } }
    }
    /// <summary>
    /// 盒子在工厂界面的显示位置
    /// </summary>
    public int Index
    {
        get { return index; }
        set { index = value; if (Event_FactoryBoxIndex_Changed != null) { Event_FactoryBoxIndex_Changed(this); } }
    }
    public int ProId { get { return proId; }
        set { proId = value; if (Event_FactoryProId_Changed != null) { Event_FactoryProId_Changed(this); } }
    }
    /// <summary>
    /// IsDiamond, CompleteTimeDelay and IsStart raise no events.
    /// </summary>
    public bool IsDiamond { get { return isDiamond; } set { isDiamond = value; } }
    public TimeDelayData CompleteTimeDelay { get { return completeTimeDelay; } set { completeTimeDelay = value; } }
    public bool IsStart { get { return isStart; } set { isStart = value; } }

    void Awake()
    {
    }

    /// <summary>
    /// 初始化盒子数据
    /// </summary>
    public static FactoryBoxData InitBoxData(int _boxId, RALREREL.Factory_grid_status _status, int _time, int _index, int _product_id)
    {
        // The fields are set directly, so no change events fire; a new box has no subscribers in
        // any case.
        FactoryBoxData _boxdata = new FactoryBoxData
        {
            boxId = _boxId,
            status = _status,
            maturationTime = _time,
            index = _index,
            proId = _product_id
        };
        return _boxdata;
    }

    /// <summary>
    /// 从Protobuff数据结构转化为本地数据
    /// </summary>
    public static FactoryBoxData ParseFromProtobuffData(RALREREL.Game_data_factory_pro_info _info, bool _isStart)
    {
        // Properties are used here, but a freshly built box has no subscribers, so no events reach
        // anyone.
        FactoryBoxData _box = new FactoryBoxData();
        _box.BoxId = (int)_info.only_id;
        _box.Status = _info.status;
        _box.MaturationTime = (int)_info.time;
        // Idle slots get the fixed index 999 instead of the server's index; every other slot takes
        // the server's index.
        if (_box.status == RALREREL.Factory_grid_status.FACTORY_GRID_STATUS_IDLE)
        {
            _box.Index = 999;
        }
        else
        {
            _box.index = (int)_info.index;
        }
        _box.ProId = (int)_info.product_id;

        return _box;
    }
    
    public static RALREREL.Client_request_process_factory_pro_info ConvertToProtobuffData(int grid, FactoryBoxData _data)
    {
        RALREREL.Client_request_process_factory_pro_info _info = new RALREREL.Client_request_process_factory_pro_info();
        _info.grid = (uint)grid;
        _info.only_id = (uint)_data.boxId;
        _info.index = (uint)_data.index;
        _info.product_id = (uint)_data.proId;
        _info.time = (uint)_data.maturationTime;
        // use_diamond carries IsDiamond, and the grid comes from the caller rather than from the
        // box.
        _info.use_diamond = _data.isDiamond;

        return _info;
    }
}
