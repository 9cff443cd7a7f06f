// Game enums and constant holders the scripts name. Values the code implies are noted; the rest only
// need to be distinct.

/// <summary>
/// Building state kept in BuildingBase.buildingState. Lock is 1 (MapMgr: state 1 below the unlock level
/// is refused; locked airports and warehouses restore with mState 1), a placed building is created
/// with state 2 (CREATEBUILDING_SUCCED), finishing adds one (buildingState++), usual states are 4 and
/// up (MapMgr, Building_TradeMarket: buildingState &gt;= 4).
/// </summary>
public enum InitialBuildingState
{
    NonactivatedStatus = 0,
    LockStatus = 1,
    BeginBuiltStatus = 2,
    FinishedStatus = 3,
    UsualStatus = 4,
    WorkingStatus = 5,
    FactoryIsWorking = WorkingStatus,
}

/// <summary>
/// Building kinds. Farm, Factory, Decoration and Opera are the shop's table buildingType codes
/// (PanelTheShopModel: Farming_Type 1, Factory_Type 2, Decorate_Type 5, Special_Type 6), as is
/// Build_REWARD; the other Build_* members are uiType codes; the Building_* members are the
/// BuildingBase subclass kinds.
/// </summary>
public enum BuildingType
{
    Farm = 1,
    Factory = 2,
    Building_MakingResources = 3,
    Building_NomallyBuilding = 4,
    Decoration = 5,
    Opera = 6,
    Build_REWARD = 5,
    Build_FARTERING = 1,
    Build_Gree = 2,
    Build_LABORATORY = 4,
    Build_DECORATION = 6,
    Building_Road = 101,
    Building_Fence,
    Building_Factory,
    Building_Farming,
    Building_Fisher,
    Building_Warehouse,
    Building_TradeMarket,
    Building_BlackMarket,
    Building_OrderAirport,
    Building_OrderPort,
    Building_OrderSquare,
    Building_ImportPort,
    Building_Oil,
    Building_Casino,
    Building_OperaHouse,
    Building_TownHall,
    Building_TerrExtend,
    Building_Obstacle,
    Building_DecoraTionSkeleton,
    Building_DecoraTionClickEffect,
    Building_PlantingResources,
    Housing,
    Tian,
}

/// <summary>
/// uiType codes of the building table that pick the facility a building runs (NetMgr sends 1 as plant,
/// 2 reproducible, 3 livestock, 4 factory, 18 drill; 0 roads, 5 fences and 6 decorations are decorate).
/// </summary>
public enum FacilityType
{
    Crop = 1,
    Fruit = 2,
    Animal = 3,
    Factory = 4,
    Crafting = 7,
    Temp = 8,
    HarvestMachine = 9,
    Oil = 18,
}

/// <summary>uiType codes of roads (0) and fences (5), which open no menu and do not bounce on a tap.</summary>
public enum CommonUiType
{
    CommonUiType_NoForUI = 0,
    CommonUiType_ClickForUI = 5,
}

/// <summary>uiType codes the editor offers no rotation for: roads and fences are never mirrored (TerrMap).</summary>
public enum EvraRixMenuUI
{
    PlantMenuUI = 0,
    DecMenuUI = 5,
}

/// <summary>uiType codes that skip the squash effect on a tap: reproducible resources (2) and stores.</summary>
public enum BuildingUITYPE
{
    Resource = 2,
    BuildingStore = 19,
}

public enum GameState
{
    HomePage,
    OpenUI,
    EditBuilding,
    PlaceShopItem,
    EditTerrain,
    EditTerrain_Drag,
    PlantingAndHarvest,
    CaptureScreen,
    GMEdit,
}

/// <summary>Achievement kinds; the number is the type of the town hall achievement rows.</summary>
public enum AchievementType
{
    Abumperharvest = 1,
    Amazingefficiency,
    Theultimatesales,
    AcePilot,
    GoodPerson,
    SeniorCaptain,
    Socialtalent,
    Lucktest,
    Fateplayed,
    Infinitefertileland,
    ScienceAndTechnology,
    LandscapeArchitecture,
    SpendGold,
    Beefingup,
    ManufacturingTycoon,
    Honorarycitizenof,
    LotsOfMilk,
    LotsOfSilk,
    SweetLife,
    PearlIsland,
    CrabWalkFight,
    Shrimping,
    Fishing,
    BlackMarketer,
    Nuanced,
    Shoppingboom,
    Shoppingontaobao,
    Crazyshopping,
    bonanza,
    CustomerService,
    Hardwork,
    Prosperous,
    Richman,
    Lookrichagain,
    Entrepreneurs,
    Theblazers,
}

/// <summary>Player values changed through GamePlayerModel.ChangePlayerData (fields of GamePlayerData).</summary>
public enum APPlayerDaterEnum
{
    gold,
    diamond,
    exp,
    maxExp,
    friendshipPoint,
    prosperity,
    maxProsperity,
    activityMonetary,
    user_headUrl,
    user_Name,
    HalloweenCandy,
}

public enum BlockType
{
    Normol,
    BalckObstacle,
    Path,
    Filling,
}

public enum BackgroundBlockType
{
    Grass,
    Stone,
}

public enum MiningGameType
{
    None,
    Shovel,
    ExplosiveBucket,
    RemoteBomb,
}

public enum MiningOperatingType
{
    Normol,
    Normal = Normol,
    SkillUse,
    Editor,
    PlayerMoving,
    PlayerMovingErrorTip,
}

/// <summary>Random.Range(0, 2) picks one of the two.</summary>
public enum ChoiceDer
{
    HorizontalFirst,
    VerticalFirst,
}

public enum EmailState
{
    Unread,
    Read,
    Unreceived,
    Received,
}

public enum EmailType
{
    SystemEmail,
}

public enum INTERNE_STATE
{
    No_NETING,
    IS_NETING,
    Is_NETING = IS_NETING,
}

public enum BUTTON_ACTION_TYPE
{
    ADD_ACTION,
    DEL_ACTION,
    MOUNT_ACTION,
    GOLD_ACTION,
}

public enum MainUIButtonTipEnum
{
    btn_coin,
    btn_diamond,
    btn_friendpoint,
    btn_advertise,
    btn_setting,
    btn_character,
    btn_friends,
    btn_ranking,
    btn_editTerrain,
    btn_junOrder,
    btn_midOrder,
    btn_senOrder,
    btn_building,
    btn_activity,
    btn_dailyMission,
    btn_picture,
}

public enum IsPlace_Building
{
    None,
    IsLock,
    TakeUp,
    OnlyLand,
    OnlyWater,
}

/// <summary>Set from an int (OilBase).</summary>
public enum AnimalState
{
    Normal,
    Hungry,
    Full,
}

public enum CloseState
{
    normal,
    toBuildingShop,
    toPiecesShop,
    movetoPiecesBuilding,
    toRankUI,
}

/// <summary>
/// ExistBuildingInfo.mState of buildings with a lock, as the tutorial reads them (the server's
/// FACTORY_STATUS: 1 lock, 2 building, 3 waiting to open, 4 idle).
/// </summary>
public static class BUILD_STATE
{
    public const int BUILD_STATE_BUILDING = 1;
    public const int BUILD_STATE_CREATING = 2;
    public const int BUILD_STATE_REPAIRING = 3;
    public const int BUILD_STATE_INBUILDING = 4;
}

/// <summary>
/// Drama model events on PlayerDate (APDramaModel). The unlock check is the level-up event LevelUpUI
/// sends (64); the others take numbers clear of the other ids.
/// </summary>
public enum ENUM_ACT_TDATA_TYPE
{
    ATTRIBUTE_NPC_PLOT = 6330,
    ATTRIBUTE_NPC_PLOT_UNLOCK = 64,
    ATTRIBUTE_NPC_LINKING = 6332,
    ATTRIBUTE_CURRENT_PLOT = 6333,
}

public enum ENTER_TRADE_MARKET_MODE
{
    SELF,
    OTHER_PLAYER_SENCE,
    FROM_MAIN_UI,
    FROM_PORT_OF_ENTRY,
}

/// <summary>Grid click kinds sent to the scene controller by the tutorial.</summary>
public enum GridClickType
{
    Field = 45,
}

/// <summary>
/// Opera house buff codes (OperahouseSystem.GetBuffType_Value and its icons: 2 coin gain, 3 exp gain,
/// 4 building cost, 5 product time, 6 building time, 7 plane/ship time).
/// </summary>
public enum BuffType
{
    BloodTimerSpeeder = 7,
    GoldAdd = 2,
    ExpAdd = 3,
}

public static class OperahouseBuffType
{
    public const int BuildingPrice = 4;
}

/// <summary>Time buffs: 6 takes 0.05 of the build time off, 5 shortens oil production.</summary>
public static class BuildingFunctionType
{
    public const int CasinoDwellingSpeedup = 6;
    public const int OilIncreased = 5;
}

public enum Fontlanguage
{
    Chinese,
    Chinesetraditional,
    English,
}

/// <summary>Parameter 1 of the building finished events (7, 8), as the buildings send it (2).</summary>
public enum SpriteAnimatorStateOrLockColor
{
    None = 2,
}

/// <summary>Field states sent in the field update (44): TianState numbers, seeding 2 and idle 1.</summary>
public enum Building_Changestate
{
    Planting_state = 2,
    Harvest_state = 1,
}

/// <summary>Record kinds of APRenewableResourcesModel.recordRenewInfo (3, clearing, removes the resource).</summary>
public static class KeywordState
{
    public const int ReapKeyword = 0;
    public const int WaterKeyword = 1;
    public const int NewGrowthKeyword = 2;
    public const int CleanKeyword = 3;
}

public enum BiologicaType
{
    Oil,
}

public enum DailyRewardEnum
{
}

/// <summary>Terrain type codes of the map (RALREREL.TERRAIN_TYPE: sea 1, land 3, snow 6).</summary>
public enum TerrainType
{
    WAter = 1,
    LAnd = 3,
    TerrainType_Snow = 6,
}

public enum TERRAIN_CHANGE
{
    WATER = 1,
    LAND = 3,
}

public enum TerrainAttribute
{
    isLock,
    isLocal,
    isNatural,
}

public enum BuildingDir
{
    left,
}

/// <summary>Building states compared with buildingState (InitialBuildingState numbers).</summary>
public enum BuildingState
{
    BeginBuiltState = InitialBuildingState.BeginBuiltStatus,
    CountDownING = InitialBuildingState.BeginBuiltStatus,
}

public enum FarmingStat
{
    FinishedStatus = InitialBuildingState.FinishedStatus,
}

/// <summary>Construction plan states of TerrMap.returnConstructState.</summary>
public enum APConstructionPlanStates
{
    AlreadyBuilt = 3,
}

/// <summary>A harvested field goes back to TianState.idle (1).</summary>
public enum BuildState
{
    NONE = 1,
}

/// <summary>Id of the upgrade/repair panel's infoStruct (81): 0 warehouse upgrade, 1 building repair.</summary>
public enum CONDITION_TYPY
{
    WAREHOUSE = 0,
}

public enum TextPrompEnum
{
    BuidlingBuildCost = 1,
}

public enum TipDefine
{
    Exist = 1,
}

public enum RenewBuildingInteractionTpye
{
    TutorialByFrienHelp = 1,
}

public enum OperateaeEnum
{
    GoldBuildCost = OperahouseBuffType.BuildingPrice,
    GoldupFactoryTime = BuildingFunctionType.CasinoDwellingSpeedup,
}

public enum EventNodeProoritys
{
    NORMAL,
}

/// <summary>Types of the information popup (last number of its parameter array).</summary>
public enum InformUI
{
    AbnormalInteraction = 1,
    VersionValidation = 2,
}

public static class Define
{
    public const int b_false = 0;
}

public static class Currency
{
    public const int Gold = (int)ProductID.Gold;
}

public static class BuildingID
{
    public const int Warehouse = 60002;
}

public static class BuildingIdEnum
{
    public const int ID_Fertile_lands = 10001;
}

/// <summary>Reasons of diamond gains, logged by name (TDGAModel.GetDiamondStatistics).</summary>
public enum GetDiamondType
{
    NpcSend,
    achPlane,
    randomReward,
    casioReward,
    everyReward,
    buildingConstruction,
    achAccomplishment,
    friendShipSend,
    levelUpReward,
    facebookshare,
    facebookLoginAward,
}

/// <summary>Diamond spending, logged by name (TDGAModel.ExpendDiamondConsume).</summary>
public enum ExpendDiamondType
{
    SkipPlantTime,
    SkipCreateTime,
    SkipFishTime,
    SpecialStuff,
    SkipImmdiateReturnTime,
    SkipHighWaiteTime,
    BuyNewBox,
    SkipPrimaryTime,
    SkipBuiltBuilding,
    HighOrderUseDiamond,
    CasinoUseDiamond,
    BuiltBuilding,
    SkipTradeMarketShelve,
    SkipPrimaryNoEnough,
    SkipFishing,
    SkipRenewGrowTime,
}

public static class GameDefine
{
    public const string s_UI_tap = "UI_tap";
}

public static class SoundConfig
{
    public const string SND_DEC_COVER = "dec_cover";
}

public static class SpineClipTitle
{
    public const string SpineClip_working = "working";
}

/// <summary>Pooled effect names, as EntranceSceneCtrl loads them.</summary>
public static class ModuleRes
{
    public const string Effect_SmallKing_Built = "Effect_SmallKing_Built";
    public const string BuildFinish_33 = "BuildFinish_33";
}

/// <summary>Fourth infoStruct value of the trade market shelf purchase.</summary>
public static class DiamondConsumeScenes
{
    public const int BuyTradeMarketShelve = 0;
}

/// <summary>Language table ids of main screen texts (rows 90001 and up of the language table).</summary>
public static class GameLanguageType
{
    public const int DailyTask = 90001;
    public const int level_txt = 90002;
    public const int Village_prosperity_detail = 90003;
    public const int Like_Button_your_game373 = 90004;
    public const int Operahouse_Gold = 90005;
    public const int Operahouse_Exp = 90006;
    public const int Operahouse_Building = 90007;
    public const int take_days = 90008;
    public const int take_hours = 90009;
}

/// <summary>Language table ids of the rating screen.</summary>
public static class LanguageEnum
{
    public const int RateTips1 = 90011;
    public const int RateTips2 = 90012;
    public const int RateTips3 = 90013;
    public const int RateTips4 = 90014;
}

public static class PB_TABLE_NAME
{
    /// <summary>Language table ids of the limited order screens.</summary>
    public static class LANGUAGE_CODE
    {
        public const int _limit_free_order = 90021;
        public const int _limit_order_start_title_ = 90022;
        public const int _limit_order_start_button_ = 90023;
        public const int _limt_order_reward_title_ = 90024;
    }
}

/// <summary>Nested state names used by Building_TerrExtend (TerrainInfo codes).</summary>
public static class BaseGridItemInfo
{
    public static class TerrainType
    {
        public const int Terrain_Lock = (int)RALREREL.TERRAIN_TYPE.TERRAUN_TYPE_SEA;
        public const int Terrain_Unlock = (int)RALREREL.TERRAIN_TYPE.TERRAIN_TYPE_BEACH;
    }

    public static class TerrainAttribute
    {
        public const int normal = 0;
        public const int occupation = 1;
    }
}
