// Event ids passed to EventNode.SendEvent/AttachEventListener. A sender and its listeners must use the
// same number: where the other side of an event uses a literal or another name (the buildings' 1-61,
// UIManager's 75-92, 110-126, 143-145, NetManager's 5020-5043) the id equals it; the others take
// distinct numbers from 6000 up, clear of the literals, NetManager (5001+), UIManager (75-97) and
// TableDataManager (99-107).

/// <summary>Building and main-UI events.</summary>
public static class GlobalEvent
{
    /// <summary>
    /// Many names share 43: UpdateBuildingStage, SetBuildingState, SetFishingBuildingState,
    /// IntermediateBuildingTurnState, Building_Animatior_State_Change, RENEWSTATECHANGE,
    /// BUILDING_OBSTACLE_REMOVE_ and Event_Lottery_collectOil. FarmUICtrl.ChangeState also sends 43
    /// as a literal, so renumbering any one of these names splits it off from that single id.
    /// </summary>
    public const ushort BuildingSending = 43;
    public const ushort BuildingClickCallBack = 45;
    /// <summary>
    /// 5 is shared with ID_CLOSE_PLANTINGFIELDUI, CloseSkipPlantingType and
    /// Command.CancelBuildingColorChange.
    /// </summary>
    public const ushort DestationBuildingState = 5;
    public const ushort FunctionBuilding = 143;
    public const ushort OilObServation = 41;
    /// <summary>
    /// Numbers from 6000 up belong to the tables below, so a new id needs a number in that space
    /// that no table here has taken.
    /// </summary>
    public const ushort BuildingAllowsChange = 6000;
    public const ushort ID_HIDE_TOPANIMATION = 125;
    public const ushort ID_PLAY_TOPANIMATION = 6002;
    public const ushort ID_UPDATA_ICONSTATE = 6003;
    public const ushort ID_GET_GAMEDATA = 6004;
    /// <summary>
    /// FunctionBuilding, this id and ID_MAINUI_PLAY_OPERAHOUSE_IDLE fill UIManager's block of 143
    /// to 145.
    /// </summary>
    public const ushort ID_SET_REVENUE = 144;
    public const ushort ID_DECREASE_COMPONET_PLAYERDATA = 6006;
    /// <summary>
    /// 120, like 125 and 126 here, lies in UIManager's range of 110 to 126.
    /// </summary>
    public const ushort ID_ADVANCEDORDER_GET_COUNT = 120;
    public const ushort ID_SET_MAIN_TASKLISTMARK_ICON = 6008;
    /// <summary>
    /// 126 is also MainUIEvent.CreateTipFly, Event_Tips.TipsActiveFly and
    /// EventConst.BACK_ACHIEVE_ICON.
    /// </summary>
    public const ushort ID_PLAY_MAIN_TIP_FLY_ANIMATION = 126;
    public const ushort ID_MAINUI_PLAY_OPERAHOUSE_IDLE = 145;
    public const ushort ID_IDLE_ACTIVITY = 6011;
    public const ushort ID_CLOSE_PLANTINGFIELDUI = 5;
    /// <summary>
    /// The number comes from ENUM_ACT_TDATA_TYPE.ATTRIBUTE_NPC_PLOT at compile time. Because
    /// constant conversions are checked, a member value outside 0 to 65535 would stop the build.
    /// </summary>
    public const ushort ID_BACKTOHOME = (ushort)ENUM_ACT_TDATA_TYPE.ATTRIBUTE_NPC_PLOT;
    public const ushort ID_PLAY_BOTTOM_ANIMATION_OUT = 6014;
}

/// <summary>Map editing and loading events of TerrMap.</summary>
public static class UIEventDefineEnum
{
    /// <summary>
    /// 5021 lies in NetManager's block of 5020 to 5043, one above EventEnum.LoginServerResume.
    /// </summary>
    public const ushort InitializeObjOver = 5021;
    public const ushort ObjInitializeProgress = 6020;
    public const ushort ShopPlaceOneBuildingSucceed = 6021;
    /// <summary>
    /// 21 equals EntrancePanelEvent.DECORATE_OPEN_GAME_EDITOR_SENCE.
    /// </summary>
    public const ushort CreatOnePlaceItem = 21;
    public const ushort ChangeTerrian = 6023;
    public const ushort ChangePanel = 6024;
    /// <summary>
    /// This name and the aliases after it copy their numbers from EventID, EventOrder and EventId.
    /// For example, ShopIsCheckPlace is 6096 through EventID.Shop_PlaceItemMapInput, so senders and
    /// listeners can use either name.
    /// </summary>
    public const ushort ShopIsCheckPlace = EventID.Shop_PlaceItemMapInput;
    public const ushort ShopIsRotate = EventOrder.Building_Rotation;
    /// <summary>
    /// ShopConfirmPlaceItem is 6151 through SwitchFarmingFieldToPlantField, and the next line is
    /// 6150 through SwitchPlantFieldToFarmingField.
    /// </summary>
    public const ushort ShopConfirmPlaceItem = EventOrder.SwitchFarmingFieldToPlantField;
    public const ushort ClearCreatingOneBuilding = EventOrder.SwitchPlantFieldToFarmingField;
    public const ushort EditBulidingMove = EventID.BuildingMode_SetFocusBuilding;
    public const ushort EditorOperationMove = EventID.HomePageMode_HandleStateSwitch_ShowNowMovableBuilding;
    public const ushort EditObjectRotate = EventOrder.Building_Edit_Rotation;
    public const ushort EditorMoveBuilding = 28;
    /// <summary>
    /// This is 6118, the same id as EventId.RefreshIncome.
    /// </summary>
    public const ushort EditorOperationRecycle = EventId.RefreshIncome;
    public const ushort designatedPosition = EventId.EditBuildingOKHandle;
    public const ushort canclePosition = EventId.EditBuildingOptionCancelHandle;
    public const ushort CheckPlaceBuildingIsCorrect = 6036;
    /// <summary>
    /// OprBuildingChanged is 6112 through EventId.RefreshGameEditorUIState, and HideGameEditor is
    /// the literal 27 through EventId.CloseGameEditorUI.
    /// </summary>
    public const ushort OprBuildingChanged = EventId.RefreshGameEditorUIState;
    public const ushort HideGameEditor = EventId.CloseGameEditorUI;
    public const ushort ReturnLoginScene = 6039;
    public const ushort BuildingPosChange = 6040;
    public const ushort CreatOneBuildingIsTip = 6041;
    /// <summary>
    /// 80 is also EventTypeEnum.OpenCostPanel, UIEvent.DiamondNotEnough,
    /// EventTypes.SkectionOpenEventId and UI_EVENTS.CONDITION_NOT_MATCH.
    /// </summary>
    public const ushort ChangeCoverTip = 80;
    /// <summary>
    /// 92 equals EventTypeEnum.OpenEnoughStuff.
    /// </summary>
    public const ushort OPENGETPOOL = 92;
}

/// <summary>Events of the info panel (PanelInfoUICtrlCtrl); numbers of UIManager where the senders use them.</summary>
public enum EventTypeEnum
{
    /// <summary>
    /// The members are ints; ExIntValue below turns one into the ushort id.
    /// </summary>
    OpenPanelInfo = 78,
    EnoughStuffContinue = 79,
    OpenCostPanel = 80,
    RefreshWareUpOrRe = 81,
    OpenDeletePannel = 83,
    DeleteSelf = 84,
    OpenInfoPanel = 86,
    CloseAllPower = 89,
    /// <summary>
    /// The ids from 6050 up belong to this enum alone, while FriendDestroyBuilding takes 82 in the
    /// middle of that run.
    /// </summary>
    OpenShowAnimation = 6050,
    KillShowAnimation = 6051,
    ClearOpenPanel = 6052,
    ExitPanelInfo = 6053,
    RefreshPanelInfoButton = 6054,
    FriendDestroyBuilding_Stuff = 6055,
    FriendDestroyBuilding = 82,
    ShowGuideGift = 6057,
    OpenEnoughStuff = 92,
}

public static class EventTypeEnumExtend
{
    /// <summary>
    /// Returns the member as a ushort. Outside a checked context, a value above 65535 would keep
    /// only its low 16 bits, so 65536 would give 0; every member declared here fits.
    /// </summary>
    public static ushort ExIntValue(this EventTypeEnum value)
    {
        return (ushort)value;
    }
}

/// <summary>UI requests and building events raised from UI code.</summary>
public static class UIEvent
{
    /// <summary>
    /// Several of these repeat other tables' ids: 45 is BuildingClickCallBack, 82 is
    /// FriendDestroyBuilding and 143 is FunctionBuilding.
    /// </summary>
    public const ushort EntranceSceneClickStart = 45;
    public const ushort OKUnLockBuilding = 82;
    public const ushort EventAddFactory = 143;
    public const ushort DiamondNotEnough = 80;
    public const ushort showTextTipsPanel = 86;
    public const ushort HasNetTipErrorNotice = 5043;
    /// <summary>
    /// An alias of GlobalEvent.ID_SET_MAIN_TASKLISTMARK_ICON, which is 6008.
    /// </summary>
    public const ushort PlayerFriendShow = GlobalEvent.ID_SET_MAIN_TASKLISTMARK_ICON;
    public const ushort ChangeBuildCamse = 6071;
    /// <summary>
    /// showNoticeLabel, GetTextPromptPanel, TIPS_PROPLACK and Prompt all hold 77. So do
    /// UIEventType.NoticeMsg, UIEventID.UIMgr_TipCtrl_AddNewTip, EventDefine.ePushification and
    /// EventTypes.IntermediatePlayRewardAni.
    /// </summary>
    public const ushort showNoticeLabel = 77;
    public const ushort GetTextPromptPanel = 77;
    public const ushort BuildingPrompUI = 81;
    public const ushort MAIN_BUTTON_FRIEND = 6075;
    public const ushort CollectionBuildingClicked = 61;
    public const ushort TIPS_PROPLACK = 77;
    public const ushort EntranceScenCloseAllUI = 89;
    /// <summary>
    /// 5042 and 5043 come from NetManager's block of 5020 to 5043.
    /// </summary>
    public const ushort RequestTradeMarketTicket = 5042;
    public const ushort WarehouseIsFull = 81;
    public const ushort Prompt = 77;
}

/// <summary>Map input events of MapMgr and the screens it drives.</summary>
public static class EventID
{
    /// <summary>
    /// The MapMgr ids run from 6090 to 6099, apart from the literal listener numbers 46 and 1.
    /// </summary>
    public const ushort MapMgr_SetMapOperationAsDragMap = 6090;
    public const ushort MapMgr_SetMapOperationAsDragObject = 6091;
    public const ushort MapMgr_CheckAndPopNewBuilding = 6092;
    public const ushort HomePage_HomePageScreenClicked = 46;
    public const ushort CommonClick_HomePage = 1;
    public const ushort PlantingRelated_TouchTerrain_HomePage = 6095;
    public const ushort Shop_PlaceItemMapInput = 6096;
    public const ushort BuildingMode_SetFocusBuilding = 6097;
    public const ushort HomePageMode_HandleStateSwitch_ShowNowMovableBuilding = 6098;
    public const ushort GMMgr_GetEditBuilding = 6099;
    public const ushort BOX_PRODUCE_OVER = 134;
    public const ushort UP_DATE_HARVEST_NUMBER = 48;
    public const ushort Id_Event_Warehouse_Update = 6102;
    public const ushort Id_Event_Mission_PanelDailyMission = 6103;
    public const ushort ID_SHOW_UPGRADECONDITIONUICTRL = 81;
}

/// <summary>Events of the game editor screen.</summary>
public static class EventId
{
    /// <summary>
    /// The ids 6110 to 6119 belong to this table; only CloseGameEditorUI takes a literal, 27.
    /// </summary>
    public const ushort RefreshGameEditorUIMenu = 6110;
    public const ushort CloseGameEditorUI = 27;
    public const ushort RefreshGameEditorUIState = 6112;
    public const ushort ShowTipHandle = 6113;
    public const ushort close_hand = 6114;
    public const ushort EditBuildingOptionCancelHandle = 6115;
    public const ushort leftBg_new = 6116;
    public const ushort EditBuildingOKHandle = 6117;
    public const ushort RefreshIncome = 6118;
    public const ushort ShowTipUIAndBuy = 6119;
}

/// <summary>Events of fences, roads and renewable obstacles (HandleEvent switches on (EventName)id).</summary>
public enum EventName
{
    /// <summary>
    /// Handlers cast the incoming ushort back with (EventName)id, so each member's value must equal
    /// the number that is sent.
    /// </summary>
    UpdateBuildingStage = 43,
    ShowRenewBuilding = 45,
    ExitAdvertiseBuilding = 47,
    /// <summary>
    /// Takes 46 through EventID.HomePage_HomePageScreenClicked.
    /// </summary>
    AdvertiseBuilding = EventID.HomePage_HomePageScreenClicked,
    GetFenceLogic = 6130,
    GetRoadLogic = 6131,
    MouseDown = 6132,
    MouseOut = 6133,
    /// <summary>
    /// The touch ids are small literals and are not in declaration order: Out is 2, Over is 3 and
    /// Down is 4.
    /// </summary>
    GetTouch_Over = 3,
    GetTouch_Out = 2,
    GetTouch_Down = 4,
}

/// <summary>Activity and friend screen events.</summary>
public static class EventDefine
{
    public const ushort ACTIVITY_DATE_UPDATE = 6140;
    public const ushort ACTIVITY_BUY_DATE_UPDATE = 6141;
    public const ushort eFriend_BackToHome = 6142;
    public const ushort eFriend_AddFriendComplete = 84;
    public const ushort eFriend_AddFriendFresh = 83;
    public const ushort ePushification = 77;
    public const ushort DRefreshBuildTipText = 6146;
    public const ushort DShowUI_Common_Tip_Oil = 6147;
}

/// <summary>Orders the game editor screen gives to the map.</summary>
public static class EventOrder
{
    /// <summary>
    /// The ids run from 6150 to 6157, and UIEventDefineEnum aliases several of them.
    /// </summary>
    public const ushort SwitchPlantFieldToFarmingField = 6150;
    public const ushort SwitchFarmingFieldToPlantField = 6151;
    public const ushort PlayParticle = 6152;
    public const ushort RecordTheTerrainBeforeChange = 6153;
    public const ushort hideMarker = 6154;
    public const ushort HideBuildingOutlineAtlasForHideGameEditorUI = 6155;
    public const ushort Building_Rotation = 6156;
    public const ushort Building_Edit_Rotation = 6157;
}

/// <summary>Events of the intermediate order (ship) screen.</summary>
public static class EventTypes
{
    public const ushort ShowItemInfo = 86;
    public const ushort OnIntermediateBoxFilled = 79;
    public const ushort IntermediateSendShipConfirmed = 84;
    public const ushort IntermediateShowConfirmPanel = 83;
    public const ushort SkectionOpenEventId = 80;
    public const ushort IntermediatePlayRewardAni = 77;
    public const ushort IntermediateAskForDiamond = 78;
    public const ushort WarehouseFullOpenEventId = 81;
}

/// <summary>Events of the primary order screen.</summary>
public static class UI_EVENTS
{
    public const ushort ITEM_INFO_ON = 86;
    public const ushort CONDITION_NOT_MATCH = 80;
    public const ushort UI_EVENTS_SOLD_MONUMENT = 79;
    public const ushort UI_EVENTS_PRIMARY_DELETE = 84;
    public const ushort SHOW_WAREHOUSENOTENOUGH_MSGBOX = 78;
    public const ushort UI_EVENTS_DELETE_PRIMARY = 83;
}

/// <summary>Planting screen requests.</summary>
public static class EntranceScene_Event
{
    /// <summary>
    /// 39 lies among the buildings' literal numbers.
    /// </summary>
    public const ushort ReqUIShowPlant = 39;
    /// <summary>
    /// This name and the next share 44 with BuildEventType.NotifiyFarmingField_Update, so all three
    /// send one id.
    /// </summary>
    public const ushort ReqUIShowPlant_IdleToActive = 44;
    public const ushort ReqUIShowPlant_MatureToIdle = 44;
    public const ushort ReqUIShowPlant_Type = 3;
    public const ushort CloseSkipPlantingType = 5;
}

public static class BuildEventType
{
    public const ushort NotifiyFarmingField_Update = 44;
}

/// <summary>Build finished (7) and completion handled (8), as the other buildings send them.</summary>
public static class EntranceEvent
{
    /// <summary>
    /// Equals Command.Building_Finished, and CratComplete equals
    /// Command.Building_CompletionHandling.
    /// </summary>
    public const ushort FinisherCratEvent = 7;
    public const ushort CratComplete = 8;
}

public static class UIEventType
{
    public const ushort NoticeMsg = 77;
    public const ushort ChangeCostToUpgradeCost = 6201;
    public const ushort ChangeUpgradeConditions = 6202;
    public const ushort ChangePlaceStaticUI = 6203;
    public const ushort ShowShopGoods = 6204;
}

public static class UIEvents
{
    public const ushort Event_TheShopUI_Open = 6210;
    public const ushort Event_TheShopUI_Close = 6211;
}

public static class UIEventID
{
    public const ushort UIMgr_TipCtrl_AddNewTip = 77;
}

public static class MainUIEvent
{
    public const ushort CreateTipFly = 126;
    public const ushort CreateDelateLable = 6221;
}

public static class LackProperEvent
{
    public const ushort DeclaredToLack = 81;
}

/// <summary>Order screen news for the drama model (APDramaModel's ENUM_ACT_TDATA_TYPE).</summary>
public static class GAME_EVENTS
{
    /// <summary>
    /// All three numbers follow ENUM_ACT_TDATA_TYPE members, so renumbering that enum moves them.
    /// </summary>
    public const ushort EVENT_NPC_FAVORITY_CHANGED = (ushort)ENUM_ACT_TDATA_TYPE.ATTRIBUTE_NPC_LINKING;
    public const ushort EVENT_PLAYER_UPLEVEL = (ushort)ENUM_ACT_TDATA_TYPE.ATTRIBUTE_NPC_PLOT_UNLOCK;
    public const ushort EVENT_ORDER_FINISHED = (ushort)ENUM_ACT_TDATA_TYPE.ATTRIBUTE_CURRENT_PLOT;
}

public static class PlayerEvent
{
    public const ushort RateUs = 6235;
}

/// <summary>Action codes passed as param1 to GamePlayerModel.AddOrDeleteDataBack.</summary>
public static class PlayerActionEvent
{
    /// <summary>
    /// This is an int action code, not a ushort event id, so it stands outside the id numbering.
    /// </summary>
    public const int PlayerDataAddOrDele = 1;
}

public static class Event_Tips
{
    public const ushort TipsActiveFly = 126;
}

public static class EventConst
{
    public const ushort BACK_ACHIEVE_ICON = 126;
}

public static class EntrancePanelEvent
{
    public const ushort DECORATE_OPEN_GAME_EDITOR_SENCE = 21;
}

public static class UIEventDefine
{
    public const ushort UI_HIDE_NEWER_GUIDE = 6255;
}

/// <summary>Plane and ship building state (43, grid, state) and plane return time (75).</summary>
public static class InfoEventWithCallBack
{
    /// <summary>
    /// The plane sends SetBuildingState with an APFarmingBuildingStateType code and the ship sends
    /// SetFishingBuildingState with an APFishingBuildingStateType code; both ids are 43.
    /// </summary>
    public const ushort SetBuildingState = 43;
    public const ushort SetFishingBuildingState = 43;
    /// <summary>
    /// 75 is the bottom of UIManager's range of 75 to 97.
    /// </summary>
    public const ushort BackTime = 75;
}

public static class InitialBuildingEventType
{
    public const ushort IntermediateBuildingTurnState = 43;
}

/// <summary>Building events as the buildings' literal listeners number them.</summary>
public static class Command
{
    public const ushort CancelBuildingColorChange = 5;
    public const ushort Building_Finished = 7;
    public const ushort Building_CompletionHandling = 8;
    public const ushort Server_HandleResponse_Success = 41;
    public const ushort Building_Animatior_State_Change = 43;
}

public static class Global
{
    public enum REGISTER_EVENT
    {
        ADVENTURE_BUILDING_CREATE_INSTANCE_BACK = 6260,
        REFRESH_WIDGET_INFORMATION = 6261,
    }

    public enum BUILDING_TIME_CALLBACK
    {
        /// <summary>
        /// Shares 43 with the building-state events.
        /// </summary>
        BUILDING_OBSTACLE_REMOVE_ = 43,
        BUILDING_HELP_REFRESH = 6265,
    }

    public enum GAME_OTHER_ENUM
    {
        PLAYERPREFS_WRITE_STRING = 6270,
    }
}

public static class WorldExpoModel
{
    public enum WorldExpoEventId
    {
        Event_Lottery_collectOil = 43,
    }
}

/// <summary>State codes of the advanced order plane building, sent with SetBuildingState.</summary>
public enum APFarmingBuildingStateType
{
    /// <summary>
    /// Uses the same codes, 3 and 4, as APFishingBuildingStateType.
    /// </summary>
    AdvancePlaneCanFill = 3,
    AdvancedPlaneWorking = 4,
}

/// <summary>State codes of the advanced order ship building, sent with SetFishingBuildingState.</summary>
public enum APFishingBuildingStateType
{
    AdvancePlaneCanFill = 3,
    AdvancedPlaneWorking = 4,
}

public static class Tutorial_Infos
{
    public enum Event_Enum
    {
        Building_Plant_Harvest_Showing = 40,
        Building_Plant_Harvest_Opened = 6281,
    }
}

public static class Warehouse_Data
{
    public enum Event_Enum
    {
        Warehouse_Data_Chanage = 6285,
    }
}

public static class SkipPlanting
{
    public enum Event_Enum
    {
        Skip_Planting_ReqNet = 6290,
    }
}

public static class BuildingMode
{
    public enum Event_Enum
    {
        /// <summary>
        /// 2 equals EventName.GetTouch_Out.
        /// </summary>
        Building_Type_Not_Show = 2,
    }
}

namespace GameEvent
{
    /// <summary>Building manager events; the renewable ones carry the numbers the renewable screen sends.</summary>
    public static class EventEnum
    {
        /// <summary>
        /// 41 equals GlobalEvent.OilObServation and Command.Server_HandleResponse_Success.
        /// </summary>
        public const ushort CREATEBUILDING = 41;
        public const ushort RENEWSTATECHANGE = 43;
        /// <summary>
        /// These are the renewable screen's numbers, 56 to 61; 61 also equals
        /// UIEvent.CollectionBuildingClicked.
        /// </summary>
        public const ushort NEWSTARESOURCE = 56;
        public const ushort FLOWERINGRESOURCE = 57;
        public const ushort GROWYRESOURCE = 58;
        public const ushort OBSTACLERESOURCE = 59;
        public const ushort DIRTYRESOURCE = 60;
        public const ushort UPDATELOGARITHM = 61;
        public const ushort LoginServerResume = 5020;
        /// <summary>
        /// This is 6021 through UIEventDefineEnum.ShopPlaceOneBuildingSucceed.
        /// </summary>
        public const ushort CREATEBUILDING_SUCCED = UIEventDefineEnum.ShopPlaceOneBuildingSucceed;
        public const ushort ENTERBUILD = 6300;
        /// <summary>
        /// 48 equals EventID.UP_DATE_HARVEST_NUMBER.
        /// </summary>
        public const ushort OILWELLEXTEND = 48;
        public const ushort UPGRADESAFE = 51;
        public const ushort BUILDINGCLICK = 45;
        public const ushort EDIT_TOWN_ENTER_MAP = 6304;
        public const ushort EDIT_TOWN_LEAVE_MAP = 6305;
        public const ushort UPDATE_MAINUI_TWEENSTATE = 6306;
    }
}
