/*
 * Acts as the hub for player data. Awake creates every data model as a component on the same
 * GameObject, and Start registers for network messages 5006, 5018 and 5019 plus local event 5021.
 * HandleEvent stores the user id on 5018 and initializes player data on 5019. On 5006 it keeps the
 * game data, rebuilds buildings and terrain and raises 5020, and on 5021 it feeds the kept data to
 * the remaining models. The 5021 branch therefore needs a 5006 message first, and it ends with a
 * ticket request whose reply fills the order models.
 */
using System;
using RALREREL;
using protos.game_protobuf;
using UnityEngine;

public class PlayerDate : EventNode, IEventListener
{
    public static PlayerDate Instance { get; private set; }
    public static Action Event_ResetUI;
    public static uint USER_ID;
    private RALREREL.Game_data gameData;

    public int EventProority
    {
        get
        {
            return 0;
        }
    }
    #region Property
    /// <summary>
    /// 植物
    /// </summary>
    /// <value>The extend_ plant model.</value>
    public APExtend_Plant Extend_PlantModel { get; private set; }
    /// <summary>
    /// 造物数据模块
    /// </summary>
    /// <value>The farming building mode.</value>
    public APBuildingModel FarmingBuildingMode { get; private set; }
    /// <summary>
    /// The operahouse instance.
    /// </summary>
    /// <value>The operahouse instance.</value>
    public OperahouseSystem OperahouseInstance { get; private set; }

    /// <summary>
    /// The activityinterface system instance.
    /// </summary>
    /// <value>The activityinterface system instance.</value>
    public ActivityinterfaceSystem ActivityinterfaceSystemInstance { get; private set; }
    /// <summary>
    /// 好友海岛数据缓存类
    /// </summary>
    /// <value>The m friend is land model.</value>
    public APFriendIsLandModel mFriendIsLandModel { get; private set; }

    /// <summary>
    /// The renewable resources instance.
    /// </summary>
    /// <value>The renewable resources instance.</value>
    public APRenewableResourcesModel RenewableResourcesInstance { get; private set; }
    public APCasinoModel CasinoResourcesInstance { get; private set; }
    public APRandomRewardModel RandomResourcesInstance { get; private set; }
    public APDramaModel DramaResourcesInstance { get; private set; }
    public APFriendModel FriendSystemInstance { get; private set; }
    #endregion
    /// <summary>
    /// Each AddComponent runs that component's Awake when the GameObject is active, so
    /// APFriendIsLandModel.Instance is set before this Awake returns.
    /// </summary>
    void Awake()
    {
        Instance = this;
        Extend_PlantModel = gameObject.AddComponent<APExtend_Plant>();
        FarmingBuildingMode = gameObject.AddComponent<APBuildingModel>();
        OperahouseInstance = gameObject.AddComponent<OperahouseSystem>();
        RenewableResourcesInstance = gameObject.AddComponent<APRenewableResourcesModel>();
        CasinoResourcesInstance = gameObject.AddComponent<APCasinoModel>();
        RandomResourcesInstance = gameObject.AddComponent<APRandomRewardModel>();
        DramaResourcesInstance = gameObject.AddComponent<APDramaModel>();
        ActivityinterfaceSystemInstance = gameObject.AddComponent<ActivityinterfaceSystem>();
        FriendSystemInstance = gameObject.AddComponent<APFriendModel>();
        mFriendIsLandModel = gameObject.AddComponent<APFriendIsLandModel>();
    }

    void Start()
    {
        // Registration happens in Start, after every Awake, and EntranceSceneCtrl.Instance must
        // exist by then.
        EntranceSceneCtrl.Instance.AttachEventNode(this);

        NetMgr.Instance.AttachEventListenerNow(5006, this);
        NetMgr.Instance.AttachEventListenerNow(5018, this);
        NetMgr.Instance.AttachEventListenerNow(5019, this);

        AttachEventListener(new ushort[] { 5021 }, this);
    }
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {


        switch (id)
        {
            case 5018: // 登录成功
                {
                    // The as cast yields null for any other type, and reading user_id would then
                    // throw.
                    protos.game_protobuf.Login_reply reply = param1 as protos.game_protobuf.Login_reply;
                    USER_ID = reply.user_id;
                    // A newly created user is recorded in statistics as 20 diamonds of type
                    // NpcSend.
                    if (reply.status == protos.game_protobuf.Login_Status.LOGIN_CREATE_USER)
                    {
                        TDGAModel.GetDiamondStatistics(20, GetDiamondType.NpcSend);
                    }
                    GamePlayerModel.CreatUserData((int)reply.user_id);
                    WelvaroDebug.Log("PlayerData", string.Format("登陆成功 UID: {0}", USER_ID), WelvaroDebug.SymbolType.Dash);

                }
                break;
            case 5019:
                GamePlayerModel.InitializeData(param1);
                CheckFacebookHealIsHD();
                break;
            case 5006:
                // Kept for the 5021 branch, which reads it later.
                gameData = (Game_data)param1;
                // 好友格子数据切换
                if (GameData.curPlayerModel == PlayerModel.FirendModel)
                {
                    // Leaving the friend island first restores grid terrain from TableMgr's
                    // current table, before SetInitializeTerrainData below replaces that table.
                    APFriendIsLandModel.Instance.QuitFriendIsLand();
                    GameData.curPlayerModel = PlayerModel.None;
                    FarmingBuildingMode.ShowBuildingTip();
                    PanelMainUICtrl.instance.InitMainUI();
                }
                FarmingBuildingMode.OnInitData(param1);
                TownHallModel.InitData(gameData.achivement);
                TableMgr.Instance.SetInitializeTerrainData(gameData.terrain);
                // Raised after buildings and terrain are set; this class does not handle 5020.
                SendEvent(5020);
                break;
            case 5021:
                // The shop needs the building list that FarmingBuildingMode built during 5006.
                PanelTheShopModel.InitializeData(FarmingBuildingMode.GetAllBuildingInfo(), gameData.recyle_info);
                Extend_PlantModel.OnInitData(gameData.extend_plant);
                FactoryModel.InitData(gameData.factory);
                WarehouseModel.InitData(gameData.warehouse);
                BackpackModel.InitData(gameData.backpack);
                object[] plantingPacketParam = new object[] { gameData.plant, gameData.fisher };
                PlantingfieldModel.InitDataBothDater(plantingPacketParam);
                FarmDataModel.OnInitFarmData(gameData.livestock);
                OilWellDataModel.OnInitDrillWellData(gameData.drill);
                RenewableResourcesInstance.OnInitData(gameData.reproducible);
                DramaResourcesInstance.OnInitData(null);
                FriendSystemInstance.OnInitData(null);
                OperahouseInstance.OnInitData(gameData.theatre);
                TutorialModel.InitData(gameData.guidance_info);
                PrimaryOrderModel.ResetData();
                AdvancedOrderModel.ResetData();
                DailyTaskDataModel.InitDailyTask(true);
                CasinoResourcesInstance.OnInitData((int)gameData.free_gambling_count);
                EmailModel.InitializeData();
                // The ticket request returns through a callback, so the order models are filled in
                // RequestTickInfoFinish rather than within this branch.
                NetMgr.Instance.Send(305, null, RequestTickInfoFinish);
                // 任务数据分发
                EntranceSceneCtrl.Instance.SendEvent(112);
                // OnInitData only sets the count and subscribes, so the tip for the loaded data is
                // computed here.
                Instance.CasinoResourcesInstance.CasinoTip();
                if (Event_ResetUI != null)
                {
                    Event_ResetUI();
                }
                // Set only after every model above has been initialized.
                isGetGamedata = true;
                break;
        }

        // Returns false for every id, whether handled or not.
        return false;
    }
    public bool isGetGamedata = false;
    void CheckFacebookHealIsHD()
    {
        // A head url containing 50x50 triggers a request through the SDK bridge for another head
        // url, using the stored account id.
        if (GamePlayerModel.UserData.HeadUrl.Contains("50x50"))
        {
            SdkToU3d.GetFacebookHeadUrlInfo(PlayerProfile.LoadFaceBookID());
        }
    }

    void RequestTickInfoFinish(int msgID, object data, bool isSucceed)
    {
        // A failed request leaves every order model unchanged.
        if (isSucceed)
        {
            Ticket_info ticketInfo = (Ticket_info)data;
            NetMgr.Instance.SendEvent(5035, null, ticketInfo.black_ticket_list);
            RandomResourcesInstance.InitData(ticketInfo.random_ticket_list);
            PrimaryOrderModel.InitData(ticketInfo.primary_ticket_list);
            if (ticketInfo.ship_list != null)
            {
                IntermediateOrderModel.InitData(ticketInfo.boat_list);
            }
            // The high ticket, plot ticket and black market lists are each used only when
            // non-null.
            if (ticketInfo.high_ticket_list != null)
            {
                AdvancedOrderModel.InitData(ticketInfo.high_ticket_list);
            }
            if (ticketInfo.plot_ticket_list != null)
            {
                NetMgr.Instance.SendEvent(5036, null, ticketInfo.plot_ticket_list);
            }
            if (ticketInfo.black_market_list != null)
            {
                BlackMarketModel.InitializeData(ticketInfo.black_market_list.black_market);
            }
            // Tutorial indexes are adjusted last, after the order data they refer to has been
            // loaded.
            TutorialModel.AdjustPrimaryOrderIndex();
            TutorialModel.AdjustIntermediateOrderIndex();
        }

    }
}
