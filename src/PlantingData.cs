/*
 * Holds one grid's production record, shared by crop fields and fishing boats, and converts it to
 * and from the server's protobuf messages. Factory methods build a record from server data or for
 * a newly built grid. Each factory ends with RestartTimer, which detaches any old countdown and
 * then either schedules a new one (planting) or notifies the building of the current state. The
 * state-change methods update the fields, send BuildingManager events carrying {productID,
 * status}, and rely on RestartTimer to keep the countdown in step. When the countdown ends,
 * PlantTimeOver marks the grid ripe.
 */
using System;
using RALREREL;
using UnityEngine;

//种植的一些数据，与解析数据
public class PlantingData
{
    //倒计时结束后的响应的操作
    public static Action<PortOfEntryTradeMemberData> Event_TimeOverClose;
    //倒计时结束后的响应的操作(在两个阶段之间的响应)
    public static Action<PortOfEntryTradeMemberData> Event_PhaseTimeOverClose;
    private int grid;
    private int productID;
    private Farmland_status state;
    /// <summary>
    /// For a planting grid this is the absolute finish time, in the same units as
    /// GameData.mServerTimestamp, not a remaining duration; it is zero otherwise.
    /// </summary>
    private int processingTime;
    /// <summary>
    /// Handle of the countdown scheduled by RestartTimer. It is kept so the countdown can be
    /// detached before a new one starts, or when the store is rebuilt or the grid moves.
    /// </summary>
    private TimeDelayData jishiTime;

    /// <summary>
    /// Tells field and fishing-boat records apart, and so picks the diamond request type used for
    /// this grid.
    /// </summary>
    public PLANTDATATYPE DATA_TYPE;

    public PlantingData()
    {

    }

    public int Grid
    {
        set
        {
            grid = value;
        }
        get
        {
            return grid;
        }
    }
    public int ProductID
    {
        set { productID = value; }
        get { return productID; }
    }

    public Farmland_status State
    {
        set { state = value; }
        get { return state; }
    }
    public int ProcessingTime
    {
        set { processingTime = value; }
        get { return processingTime; }
    }
    public TimeDelayData JishiTime
    {
        set { jishiTime = value; }
        get { return jishiTime; }
    }

    ///创建一个新的数据(告诉服务器种植一个新的农作物)
    public static PlantingData BuiltNewPlantOrFish(int grid)
    {
        // A grid already held by either a field or a boat is refused and null is returned.
        if (PlantingfieldModel.BothPlantDict.ContainsKey(grid))
        {
            Log.Error("这个ID在渔场与田地已经存在");
            return null;
        }
        PlantingData data = new PlantingData();
        data.Grid = grid;
        data.ProductID = 0;
        data.State = Farmland_status.FARMLAND_STATUS_IDLE;
        data.ProcessingTime = 0;
        // State is IDLE here, so this only sends an IDLE update for the grid.
        data.RestartTimer();
        int buildingID = PlayerDate.Instance.FarmingBuildingMode.GetBuildingId(grid);
        // The building id at the grid picks the type: 10001 gives PLANET and 10007 gives FISH. Any
        // other id only logs and leaves DATA_TYPE at its default.
        if (buildingID == 10001)
        {
            data.DATA_TYPE = PLANTDATATYPE.PLANET;
        }
        else if (buildingID == 10007)
        {
            data.DATA_TYPE = PLANTDATATYPE.FISH;
        }
        else
        {
            Log.Error("不能区别类型");
        }
        return data;
    }

    ///解析农田生产数据
    public static PlantingData PlantParseFromProtobuffData(Game_data_plant_info bothPlantData)
    {
        PlantingData fishingBoat = new PlantingData();
        fishingBoat.Grid = (int)bothPlantData.grid;
        fishingBoat.ProductID = (int)bothPlantData.product_id;
        fishingBoat.State = bothPlantData.status;
        fishingBoat.ProcessingTime = (int)bothPlantData.time;
        fishingBoat.DATA_TYPE = PLANTDATATYPE.PLANET;
        // Server data may arrive mid-growth. RestartTimer resumes the countdown from
        // ProcessingTime, or just notifies for idle and ripe grids.
        fishingBoat.RestartTimer();
        return fishingBoat;
    }
    ///解析渔船生产数据
    public static PlantingData FishParseFromProtobuffData(Game_data_fisher_info bothFishData)
    {
        PlantingData fishingBoat = new PlantingData();
        fishingBoat.Grid = (int)bothFishData.grid;
        fishingBoat.ProductID = (int)bothFishData.product_id;
        fishingBoat.State = bothFishData.status;
        fishingBoat.ProcessingTime = (int)bothFishData.time;
        fishingBoat.DATA_TYPE = PLANTDATATYPE.FISH;
        fishingBoat.RestartTimer();
        return fishingBoat;
    }
    ///种植转换成请求的结构体
    public static Client_request_plant PlantConvertToRequestData(Client_request_cmd ActionType, PlantingData ActionData)
    {
        // Planting sends a finish time computed now as the product's putTime plus the server
        // timestamp; harvest needs only the grid. Any other command returns null.
        if (ActionType == Client_request_cmd.CLINET_REQUEST_CMD_PLANT_OR_PROCESSING)
        {
            Client_request_plant pack = new Client_request_plant();
            Client_request_plant_info plant_info = new Client_request_plant_info();
            plant_info.cmd = ActionType;
            plant_info.grid = Convert.ToUInt32(ActionData.grid);
            plant_info.time = Convert.ToUInt64(TableMgr.Instance.GetProductinInfoById(ActionData.productID).putTime + GameData.mServerTimestamp);
            plant_info.product_id = Convert.ToUInt32(ActionData.ProductID);
            pack.list.Add(plant_info);
            return pack;
        }
        else if (ActionType == Client_request_cmd.CLINET_REQUEST_CMD_HARVEST)
        {
            Client_request_plant pack = new Client_request_plant();
            Client_request_plant_info plant_info = new Client_request_plant_info();
            plant_info.cmd = ActionType;
            plant_info.grid = Convert.ToUInt32(ActionData.grid);
            pack.list.Add(plant_info);
            return pack;
        }
        return null;
    }
    ///渔船转换成请求的结构体
    public static Client_request_fisher FishConvertToRequestData(Client_request_cmd ActionType, PlantingData ActionData, bool useDiamond = false)
    {
        if (ActionType == Client_request_cmd.CLINET_REQUEST_CMD_PLANT_OR_PROCESSING)
        {
            Client_request_fisher pack = new Client_request_fisher();
            Client_request_fisher_info fish_info = new Client_request_fisher_info();
            fish_info.cmd = ActionType;
            fish_info.grid = Convert.ToUInt32(ActionData.grid);
            // Same finish-time rule as for fields. use_diamond is only set on planting requests.
            fish_info.time = Convert.ToUInt64(TableMgr.Instance.GetProductinInfoById(ActionData.productID).putTime + GameData.mServerTimestamp);
            fish_info.product_id = Convert.ToUInt32(ActionData.ProductID);
            fish_info.use_diamond = useDiamond;
            pack.list.Add(fish_info);
            return pack;
        }
        else if (ActionType == Client_request_cmd.CLINET_REQUEST_CMD_HARVEST)
        {
            Client_request_fisher pack = new Client_request_fisher();
            Client_request_fisher_info fish_info = new Client_request_fisher_info();
            fish_info.cmd = ActionType;
            fish_info.grid = Convert.ToUInt32(ActionData.grid);
            pack.list.Add(fish_info);
            return pack;
        }
        return null;
    }

    ///发起一次使用钻石的请求
    public static Client_request_use_diamond UseDiamondConvertToRequestData(PlantingData ActionData)
    {
        Client_request_use_diamond pack = new Client_request_use_diamond();
        Client_request_use_diamond_info DiamondInfo = new Client_request_use_diamond_info();
        // An unknown DATA_TYPE is logged and leaves the request type at its default, but the grid
        // is still sent.
        if (ActionData.DATA_TYPE == PLANTDATATYPE.FISH)
        {
            DiamondInfo.type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_FISHER;
        }
        else if (ActionData.DATA_TYPE == PLANTDATATYPE.PLANET)
        {
            DiamondInfo.type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_PLANT;
        }
        else
        {
            Log.Error("未发现此钻石加速在种植与渔船的类型");
        }
        DiamondInfo.grid = Convert.ToUInt32(ActionData.grid);

        pack.list.Add(DiamondInfo);
        return pack;
    }

    ///农作物成熟的时间倒数的执行响应，成熟了
    private void PlantTimeOver(object gridCome)
    {
        // Called by the countdown once ProcessingTime is reached; the grid becomes ripe with no
        // time left.
        State = Farmland_status.FARMLAND_STATUS_RIPE;
        ProcessingTime = 0;

        //种植田的收获信息发送
        if (TutorialModel.CurrentIndex >= TutorialModel.Index_SkipField1
            && TutorialModel.CurrentIndex <= TutorialModel.Index_SkipField4)
        {
            // While the tutorial sits between the field-skip steps, a crop ripening advances it
            // one step.
            TutorialModel.NextStep(TutorialSection.Limit);
        }

        if (PlantingfieldUICtrl.instance != null)
        {
            if (PlantingfieldUICtrl.instance.skipImage != null)
            {
                PlantingfieldUICtrl.instance.skipImage.gameObject.SetActive(false);
            }
        }
        int[] phaseValue = new int[] { productID, (int)Farmland_status.FARMLAND_STATUS_RIPE };

        //加工状态结束
        BuildingManager.Instance.SendEvent((int)BuildEventType.NotifiyFarmingField_Update, Grid, phaseValue);

        // The field panel is closed only when it is the one currently open and is showing this
        // grid.
        if (UIMgr.Instance.GetCurrentOpenedUIName() == "PlantingfieldUI")
        {
            PlantingfieldUICtrl currentUI = UIMgr.Instance.GetUI<PlantingfieldUICtrl>("PlantingfieldUI");
            if (currentUI.CurrentGridID == Grid)
            {
                UIMgr.Instance.HideUI("PlantingfieldUI");
            }
        }
    }

    ///农作物阶段生长的时间倒数的执行响应，过渡1个时间段了
    private void PlantPhaseTimeOver(object gridCome, int state)
    {
        // Sent for each growth phase. The status is PLANTING's integer value plus the phase index,
        // so phase 2 reports PLANTING + 2.
        int[] phaseValue = new int[] { productID, (int)Farmland_status.FARMLAND_STATUS_PLANTING + state };
        BuildingManager.Instance.SendEvent((int)BuildEventType.NotifiyFarmingField_Update, Grid, phaseValue);
    }

    ///初始化计时器
    public void RestartTimer()
    {
        //如果是加工状态
        if (State == Farmland_status.FARMLAND_STATUS_PLANTING)
        {
            // Detaching first keeps two countdowns from firing for the same grid.
            if (JishiTime != null)
            {
                TimeDelay.DetachTimeDelay(JishiTime);
            }

            // The delay is the time left. With putTime 60 started at timestamp 1000,
            // ProcessingTime is 1060, and a restart at 1030 schedules 30. PlantPhaseTimeOver is
            // passed as the phase callback together with the product's putTime.
            jishiTime = TimeDelay.Delay(ProcessingTime - GameData.mServerTimestamp, PlantTimeOver, Grid, false,
                new DelayCallbackPhase(PlantPhaseTimeOver), 4, TableMgr.Instance.GetProductinInfoById(productID).putTime);
        }
        else if (State == Farmland_status.FARMLAND_STATUS_IDLE)
        {
            if (JishiTime != null)
            {
                TimeDelay.DetachTimeDelay(JishiTime);
            }
            int[] IdleValue = new int[] { ProductID, (int)Farmland_status.FARMLAND_STATUS_IDLE };
            BuildingManager.Instance.SendEvent((int)BuildEventType.NotifiyFarmingField_Update, Grid, IdleValue);
        }
        else if (State == Farmland_status.FARMLAND_STATUS_RIPE)
        {
            if (JishiTime != null)
            {
                TimeDelay.DetachTimeDelay(JishiTime);
            }
            int[] IdleValue = new int[] { ProductID, (int)Farmland_status.FARMLAND_STATUS_RIPE };
            BuildingManager.Instance.SendEvent((int)BuildEventType.NotifiyFarmingField_Update, Grid, IdleValue);
        }

    }
    //Idle状态改加工状态
    public void IdleToActiveChangeState(int keyProduct)
    {
        // The fields are set before RestartTimer runs, because it needs both the PLANTING state
        // and productID to look up putTime and schedule the countdown.
        state = Farmland_status.FARMLAND_STATUS_PLANTING;
        productID = keyProduct;
        ProcessingTime = TableMgr.Instance.GetProductinInfoById(keyProduct).putTime + GameData.mServerTimestamp;

        int[] stringPlantTime = new int[] { ProductID, (int)Farmland_status.FARMLAND_STATUS_PLANTING };
        BuildingManager.Instance.SendEvent((int)BuildEventType.NotifiyFarmingField_Update, Grid, stringPlantTime);
        RestartTimer();
    }
    //成熟状态改Idle
    public void MatureToIdleChangeState()
    {
        // Product and time are cleared; RestartTimer in IDLE state detaches the countdown and
        // sends an IDLE update.
        state = Farmland_status.FARMLAND_STATUS_IDLE;
        productID = 0;
        ProcessingTime = 0;
        RestartTimer();
        int[] plantTime = new int[] { ProductID, (int)Farmland_status.FARMLAND_STATUS_IDLE };
        BuildingManager.Instance.SendEvent((int)BuildEventType.NotifiyFarmingField_Update, Grid, plantTime);
    }
    //农作物加工成熟状态
    public void PlantingToMatureChangeState()
    {
        // ProductID is kept so the ripe grid still knows what it yields at harvest.
        state = Farmland_status.FARMLAND_STATUS_RIPE;
        RestartTimer();
        int[] plantTime = new int[] { ProductID, (int)Farmland_status.FARMLAND_STATUS_RIPE };
        BuildingManager.Instance.SendEvent((int)BuildEventType.NotifiyFarmingField_Update, Grid, plantTime);
    }
}
