/*
 * Routes building-creation and renewable-resource events to the data models that track each grid
 * cell's facility. Awake publishes the component as a static singleton. Start attaches it to the
 * entrance scene controller's event node and registers one listener for a fixed list of event ids,
 * and OnDestroy unregisters the same list. HandleEvent dispatches on the id: building events add a
 * per-type record (crop, fruit tree, animal farm, factory, oil well), while resource events move a
 * RenewableResourcesStruct through growth, flowering, obstacle, water and cleanup states and
 * announce each change with RENEWSTATECHANGE. Fruit-tree timers call back into this class, which
 * then sends GROWYRESOURCE and RENEWSTATECHANGE.
 */
using GameEvent;
using UnityEngine;


public class BuildingManager : EventNode,IEventListener
{
   
    /// <summary>
    /// Set in Awake and cleared in OnDestroy. The FLOWERINGRESOURCE case sends its follow-up events
    /// through this reference.
    /// </summary>
    public static BuildingManager Instance { get; private set; }
    public const int BUILDINGTYPE = 2;
    private void Awake()
    {
        Instance = this;
    }
    void Start () {

        // Awake runs before any Start in the scene, so this relies on the scene controller having
        // set its Instance by then. The id list here must match the one in OnDestroy, or a
        // registration is left behind.
        EntranceSceneCtrl.Instance.AttachEventNode(this);
        AttachEventListener(new ushort[] { EventEnum.CREATEBUILDING, EventEnum.CREATEBUILDING_SUCCED, EventEnum.ENTERBUILD, EventEnum.OILWELLEXTEND, 49, EventEnum.UPGRADESAFE, 50, 52, 53
            , EventEnum.NEWSTARESOURCE , EventEnum.GROWYRESOURCE , EventEnum.OBSTACLERESOURCE , EventEnum.FLOWERINGRESOURCE , EventEnum.UPDATELOGARITHM , EventEnum.DIRTYRESOURCE } , this);
    }

    void OnDestroy()
    {
        // Uses the same id array as Start. Any id added to one list has to be added to the other.
        DetachEventListener(new ushort[] { EventEnum.CREATEBUILDING, EventEnum.CREATEBUILDING_SUCCED, EventEnum.ENTERBUILD, EventEnum.OILWELLEXTEND, 49, EventEnum.UPGRADESAFE, 50, 52, 53
            , EventEnum.NEWSTARESOURCE , EventEnum.GROWYRESOURCE , EventEnum.OBSTACLERESOURCE , EventEnum.FLOWERINGRESOURCE , EventEnum.UPDATELOGARITHM , EventEnum.DIRTYRESOURCE } , this);
        // During teardown the scene controller may already be destroyed, so Unity's object truth
        // test guards the detach.
        if (EntranceSceneCtrl.Instance) {
            EntranceSceneCtrl.Instance.DetachEventNode(this);

        }
        if (Instance)
        {
            Instance = null;
        }
    }
    public int EventProority
    {
        get { return 0; }
    }

    /// <summary>
    /// The meaning of param1 and param2 depends on the id. It is a grid int for CREATEBUILDING,
    /// OILWELLEXTEND, ENTERBUILD, NEWSTARESOURCE and GROWYRESOURCE, a BuildingBase for
    /// CREATEBUILDING_SUCCED, and a RenewableResourcesStruct for the remaining resource ids. Wrong
    /// types throw at the casts. The method returns false for every id, handled or not.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {

        switch (id)
        {
            case GameEvent.EventEnum.CREATEBUILDING:
                // The record for the grid is dereferenced without a null check, so the grid must
                // already exist in the building model.
                ExistBuildingInfo farming1 = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData((int)param1);
                switch (farming1.mData.uiType)
                {
                    case (int)FacilityType.Crop:
                        AddPlanting(farming1);
                        break;
                    case (int)FacilityType.Fruit:
                        AddFruitTreeInit(farming1);
                        break;
                    case (int)FacilityType.Animal:
                        FarmDataModel.AddNewFarm(farming1.mGrid);
                        // Animal, factory and oil report their initial state at once. Crop and
                        // fruit send no state event here.
                        SendEvent(EventEnum.RENEWSTATECHANGE, farming1.mGrid, MyClass.FarmState(farming1.mGrid));
                        break;
                    case (int)FacilityType.Factory:
                        FactoryModel.AddFactoryBuildingData(farming1);
                        SendEvent(EventEnum.RENEWSTATECHANGE, farming1.mGrid, InitialBuildingState.UsualStatus);
                        break;
                    case (int)FacilityType.Oil:
                        OilWellDataModel.AddNewOilWell(farming1.mGrid);
                        SendEvent(EventEnum.RENEWSTATECHANGE, farming1.mGrid, MyClass.GetOilState(farming1.mGrid));
                        break;
                    default:
                        break;
                }
                break;

            case GameEvent.EventEnum.CREATEBUILDING_SUCCED:

                BuildingBase emp1 = param1 as BuildingBase;
                // Builds the record from the placed entity. The end time is the entity's mTime
                // plus the server timestamp, so mTime 60 at timestamp 1000 gives 1060. The record
                // is added to the model before the switch reads emp.mData.uiType.
                ExistBuildingInfo emp = new ExistBuildingInfo(emp1.mGridId, emp1.mBuildingInfo.buildingId, emp1.mDir, emp1.allowsNumber, 2, emp1.mTime + GameData.mServerTimestamp, new System.Collections.Generic.List<int>());
                emp.buildingEntity = emp1;
                PlayerDate.Instance.FarmingBuildingMode.AddBuilding(emp);
                switch (emp.mData.uiType)
                {
                    //农田
                    case (int)FacilityType.Crop:
                        AddPlanting(emp);
                        // The AnimatiorChange argument varies by type: 1 for crop, fruit, crafting
                        // and temp; 2 for animal, factory and any other type; 4 for the harvest
                        // machine. Oil wells make no call.
                        emp1.AnimatiorChange(1);
                        break;
                    //果树
                    case (int)FacilityType.Fruit:
                        AddFruitTreeInit(emp);
                        emp1.AnimatiorChange(1);
                        break;
                    //养殖场
                    case (int)FacilityType.Animal:
                        FarmDataModel.AddNewFarm(emp.mGrid);
                        emp1.AnimatiorChange(2);
                        break;
                    //工厂
                    case (int)FacilityType.Factory:
                        // Here a factory goes through AddFactoryBuildingDataInit. The
                        // CREATEBUILDING path uses AddFactoryBuildingData instead.
                        AddFactroyBoxInit(emp);
                        emp1.AnimatiorChange(2);
                        break;
                    case (int)FacilityType.Crafting:
                    case (int)FacilityType.Temp:
                        emp1.AnimatiorChange(1);
                        break;
                    case (int)FacilityType.HarvestMachine:
                        emp1.AnimatiorChange(4);
                        break;
                    //油井
                    case (int)FacilityType.Oil:
                        OilWellDataModel.AddNewOilWell(emp.mGrid);
                        break;
                    default:
                        emp1.AnimatiorChange(2);
                        break;
                }
                break;
            case GameEvent.EventEnum.OILWELLEXTEND:
                // Animal and oil extensions are requested from the server with their request type.
                // A factory extension is applied locally through AddFactroyBox. Other types are
                // ignored.
                ExistBuildingInfo farming2 = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData((int)param1);
                switch (farming2.mData.uiType)
                {
                    case (int)FacilityType.Animal:
                        NetMgr.Client_Request_Extend(farming2.mGrid,RALREREL.CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_LIVESTOCK, false, RequsetLivestockExtendCallBack);
                        break;
                    case (int)FacilityType.Factory:
                        AddFactroyBox(farming2);
                        break;
                    case (int)FacilityType.Oil:
                        NetMgr.Client_Request_Extend(farming2.mGrid, RALREREL.CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DRILL, false, RequsetDrillExtendCallBack);
                        break;
                    default:
                        break;
                }
                break;

            case GameEvent.EventEnum.ENTERBUILD:
                int grid1 = (int)param1;
                // Forwards the same grid to the scene controller as BUILDINGCLICK.
                EntranceSceneCtrl.Instance.SendEvent(GameEvent.EventEnum.BUILDINGCLICK, grid1, null);
                break;




            case GameEvent.EventEnum.NEWSTARESOURCE:
                System.Collections.Generic.List<RenewableResourcesStruct> result = PlayerDate.Instance.RenewableResourcesInstance.GetBioData((int)param1);
                // Only the first entry for the grid is used. An empty list throws here.
                RenewableResourcesStruct curInfo = result[0];
                int num = 0;
                // Passes ResourcesCallBack and DelayPhaseCallBack so later growth phases report
                // back through this class. On success the grid is announced as Flowering.
                if (PlayerDate.Instance.RenewableResourcesInstance.ChangeFarmingAnimalData(curInfo.mGird, curInfo.onlyId, RenewState.Growth, ref num, ResourcesCallBack, DelayPhaseCallBack, false, false,curInfo))
                {
                    SendEvent(EventEnum.RENEWSTATECHANGE, curInfo.mGird, ObstacleState.Flowering);
                }
                break;
            case GameEvent.EventEnum.GROWYRESOURCE:
                RenewableResourcesStruct curInfo1 = PlayerDate.Instance.RenewableResourcesInstance.GetBioData((int)param1)[0];
                if (PlayerDate.Instance.RenewableResourcesInstance.ChangeFarmingAnimalMatureData(curInfo1.mGird, curInfo1.onlyId, RenewState.Maturity , curInfo1.isWater))
                {
                    // param2 must be a non-null bool. ResourcesCallBack always passes false, so
                    // timer-driven maturity is not recorded under NewGrowthKeyword.
                    if ((bool)param2 == true)
                    {
                        PlayerDate.Instance.RenewableResourcesInstance.recordRenewInfo(KeywordState.NewGrowthKeyword, (bool)param2, curInfo1.mGird, 0);

                    }

                    SendEvent(EventEnum.RENEWSTATECHANGE, curInfo1.mGird, ObstacleState.Maturity);
                }
                break;
            case GameEvent.EventEnum.FLOWERINGRESOURCE:
                // Requires an int reap count in param2; a null param2 makes the event do nothing.
                // The reap is recorded whatever the result.
                if (param2 != null)
                {
                    RenewableResourcesStruct curInfo5 = (RenewableResourcesStruct)param1;
                    bool? haveReapCount = PlayerDate.Instance.RenewableResourcesInstance.ChangeFarmingAnimalData(curInfo5.mGird, curInfo5.onlyId, curInfo5.mTime, (int)param2,curInfo5.isWater);
                    PlayerDate.Instance.RenewableResourcesInstance.recordRenewInfo(KeywordState.ReapKeyword, false, curInfo5.mGird , (int)param2);
                    // The three-valued result picks the next step. True restarts growth by sending
                    // NEWSTARESOURCE with the grid, null sends OBSTACLERESOURCE with the struct,
                    // and false ends the chain.
                    if (haveReapCount == true)
                    {
                        Instance.SendEvent(GameEvent.EventEnum.NEWSTARESOURCE, curInfo5.mGird);
                    }
                    else if(haveReapCount == null)
                    {
                        Instance.SendEvent(GameEvent.EventEnum.OBSTACLERESOURCE, curInfo5);
                    }
                }
                break;
            case GameEvent.EventEnum.OBSTACLERESOURCE:

                RenewableResourcesStruct curInfo2 = (RenewableResourcesStruct)param1;
                if (PlayerDate.Instance.RenewableResourcesInstance.ChangeFarmingAnimalData(curInfo2.mGird, curInfo2.onlyId, RenewState.Obstacle,curInfo2.isWater))
                {
                    // The tutorial unlocks only for non-water resources, and only while its
                    // section is locked and not complete. The grid's bio data is stored for the
                    // tutorial before the unlock.
                    if (TutorialModel.IsTutorialLockAndNotComplete(TutorialSection.RenewResources) && curInfo2.isWater == false)
                    {
                        PlayerDate.Instance.RenewableResourcesInstance.tutorialRenewStruct = PlayerDate.Instance.RenewableResourcesInstance.GetBioData(curInfo2.mGird);
                        TutorialModel.UnLockTutorial(TutorialSection.RenewResources); //设置newbie引导
                    }
                    SendEvent(EventEnum.RENEWSTATECHANGE, curInfo2.mGird, ObstacleState.Obstacle);
                }
                break;
            case GameEvent.EventEnum.UPDATELOGARITHM:
                // param2 is only tested for null; its value is not read.
                if (param2 != null) {
                    RenewableResourcesStruct param = (RenewableResourcesStruct)param1;
                    if (PlayerDate.Instance.RenewableResourcesInstance.ChangeFarmingAnimalData(param.mGird, param.onlyId, RenewState.WaitWater, true))
                    {
                        PlayerDate.Instance.RenewableResourcesInstance.recordRenewInfo(KeywordState.WaterKeyword, true, param.mGird, 0);
                        SendEvent(EventEnum.RENEWSTATECHANGE, param.mGird, ObstacleState.WaitWater);
                    }
                    
                }
                break;

            case GameEvent.EventEnum.DIRTYRESOURCE:
                RenewableResourcesStruct curInfo4 = (RenewableResourcesStruct)param1;
                if (PlayerDate.Instance.RenewableResourcesInstance.ChangeFarmingAnimalData(curInfo4.mGird, curInfo4.onlyId, RenewState.ClenaUp, false))
                {
                    // param2 is cast to bool here, so a null param2 throws once the state change
                    // succeeds.
                    PlayerDate.Instance.RenewableResourcesInstance.recordRenewInfo(KeywordState.CleanKeyword, (bool)param2, curInfo4.mGird, 0);
                    SendEvent(EventEnum.RENEWSTATECHANGE, curInfo4.mGird, ObstacleState.ClenaUp);
                }
                break;
            default:
                break;
        }

        return false;
    }

    private void RequsetDrillExtendCallBack(int msgID, object obj, bool isSucceed)
    {
    }

    private void RequsetLivestockExtendCallBack(int msgID, object obj, bool isSucceed)
    {
    }

    public void FellOver(object obj)
    {
        // Expects an int array of at least two elements. Elements 0 and 1 become the UPGRADESAFE
        // parameters.
        int[] param = obj as int[];

        EntranceSceneCtrl.Instance.SendEvent(GameEvent.EventEnum.UPGRADESAFE, param[0], param[1]);

    }

    public void ResourcesCallBack(object obj)
    {
        // obj is the grid handed to TimeDelay.Delay in AddFruitTreeInit. False in param2 keeps
        // GROWYRESOURCE from recording growth.
        SendEvent(GameEvent.EventEnum.GROWYRESOURCE, obj, false);
    }

    public void DelayPhaseCallBack(object param1, int param2)
    {
        // Maps the phase index to a display state. For example, param2 1 sends Growth for grid
        // param1. Indexes other than 0, 1 and 2 send nothing.
        if (param2 == 0)
        {
            SendEvent(GameEvent.EventEnum.RENEWSTATECHANGE, (int)param1, ObstacleState.Seeding);
        }
        else if (param2 == 1)
        {
            SendEvent(GameEvent.EventEnum.RENEWSTATECHANGE, (int)param1, ObstacleState.Growth);
        }
        else if (param2 == 2)
        {
            SendEvent(GameEvent.EventEnum.RENEWSTATECHANGE, (int)param1, ObstacleState.Flowering);
        }
    }

    public void AddFactroyBox(ExistBuildingInfo exist)
    {

        // Raises the count on the shared record before the model call, so the model sees the new
        // value. For example, 3 becomes 4.
        exist.mAllowsNumber += 1;
        FactoryModel.AddFactoryBuildingBoxData(exist);
    }

    public void AddFactroyBoxInit( ExistBuildingInfo exist)
    {
        FactoryModel.AddFactoryBuildingDataInit(exist);
   }

    public void AddPlanting(ExistBuildingInfo exist)
    {
        // Skips grids that already have a field, so reaching this for one grid from both creation
        // events creates only one.
        if (PlantingfieldModel.BothPlantDict.ContainsKey(exist.mGrid) == false)
        {
            PlantingfieldModel.builtOneNewPlaneFishery(exist.mGrid);          
        }       
    }

    public void AddFruitTreeInit(ExistBuildingInfo exist)
    {
        // Builds a fruit-tree entry only when the grid has none, which keeps a running timer from
        // being replaced.
        if (PlayerDate.Instance.RenewableResourcesInstance.IsHaveBiologicalDic(exist.mGrid) == false)
        {
            RenewableResourcesStruct curInfo = new RenewableResourcesStruct();
            curInfo.mGird = exist.mGrid;
            curInfo.state = RenewState.Growth;
            // The resource config is looked up by the building's biologicalId. Its productId then
            // selects the production row whose outPut seeds curCount.
            curInfo.data = TableMgr.Instance.GetRenewableResourceInfoDataByGrid(exist.mData.biologicalId);
            curInfo.curCount = TableMgr.Instance.GetProductinInfoById(curInfo.data.productId).outPut;
            curInfo.isWater = false;
            // Schedules the growth timer for data.time. On completion ResourcesCallBack receives
            // the grid, and DelayPhaseCallBack reports the intermediate phases.
            curInfo.td = TimeDelay.Delay(curInfo.data.time, ResourcesCallBack, exist.mGrid, false, DelayPhaseCallBack, 4);
            // Stores the absolute end time. For example, time 300 at server timestamp 1000 gives
            // 1300.
            curInfo.mTime = curInfo.data.time + GameData.mServerTimestamp;
            curInfo.curReap = curInfo.data.getNumber;
            PlayerDate.Instance.RenewableResourcesInstance.AddBiologicalBase(exist.mGrid, curInfo);
        }
    }
}
