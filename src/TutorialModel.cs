/*
 * Holds every tutorial section's current step index and its Lock, Unlock or Finish state, loads
 * them from a saved JSON string, and moves them forward or back as the player acts. InitData must
 * run first: it builds the start and end ranges from the tutorial table, rebuilds the indices from
 * the saved data, refreshes the states from the player's level and buildings, and then pulls any
 * half-finished step back to one that can be shown again. At runtime NextStep, PreviousStep and
 * SetStep change a section's index and keep tutorialIndexDict and tutorialData in step. NextStep
 * and forward SetStep calls then correct indices against live farm, factory and friend data. Each
 * of these three raises the before and after events for the tutorial UI, marks a section Finish
 * once its index passes the table's end index, and sends the whole JSON to the server. Level and
 * prosperity changes reach this class through delegates that InitData subscribes.
 */
using System;
using System.Collections.Generic;
using RALREREL;
using SimpleJson;
using UnityEngine;

/// <summary>
/// 引导系统数据层
/// </summary>
public static class TutorialModel
{
    // 推荐功能界面的下标 为了筛选后刷新好友时关闭它
    public const int RECOMMAND_LIST_PANEL_INDEX = 2;
    
    /// <summary>
    /// 引导完成返回主页后，界面引导将要弹出的界面
    /// </summary>
    public static Action Event_DataInitialized;

    /// <summary>
    /// 引导完成
    /// </summary>
    public static Action<TutorialSection> Event_TutorialComplete;

    #region 引导索引

    /// <summary>
    /// 前一个引导步骤将要结束
    /// </summary>
    public static Action<int> Event_BeforeTutorialIndexChange;
    /// <summary>
    /// 下一个引导步骤将要开始
    /// </summary>
    public static Action<int> Event_AfterTutorialIndexChange;
    #endregion

    /// <summary>
    /// 一键再生资源建筑ID
    /// </summary>
    public static int IntermediaOrderBuildingID = 60004;
    /// <summary>
    /// RefreshTutorialState looks up each of these building ids in the building table, and the
    /// first entry of that building's level list is the player level that unlocks the matching
    /// section.
    /// </summary>
    public static int AppleTreeID = 10002;
    public static int TradeMarketID = 60006;
    public static int AirPortID = 60005;
    public static int OilWellID = 60012;
    public static int BlackMarketID = 60008;
    public static int OperaHouseID = 60011;
    /// <summary>
    /// ExtendTerr and VisitNpcIsland are compared directly with the player level rather than looked
    /// up in the building table.
    /// </summary>
    public static int ExtendTerr = 4;
    public static int VisitNpcIsland = 7;

    // 评価の開始角色等级
    public static int PopRate = 14;
    /// <summary>
    /// AdjustPrimaryOrderIndex compares the task in slot 1 of PrimaryOrderModel.TaskDataDict
    /// against this id before letting the order steps resume.
    /// </summary>
    public static int PrimaryOrderId = 95 ;
    
    #region 各个步骤的索引 方便阅读
    
    // 第一部分：新手指引：游戏的前`75`步, 索引 0到74
    public static int Index_WelcomePlayer = 0; 							// 欢迎来到牧场！
    public static int Index_IntroductPlantingSystem = 1;				// 介绍种植系统
    public static int Index_GotoPlantingField = 2;						// [GotoPlantingField]前往农场
    public static int Index_PlantGuideAnimation = 3; 					// 动画:预览种植的两个按钮
    public static int Index_DragPlanting = 4; 							// [PanelPlanSelectUI]种植小游戏
    public static int Index_PlantField1 = 5; 							// 种植小游戏在1-1 
    public static int Index_PlantField2 = 6;								// 种植小游戏在1-2
    public static int Index_PlantField3 = 7;								// 种植小游戏在2-1
    public static int Index_PlantField4 = 8;								// 种植小游戏在2-2

    public static int Index_CowDlg = 9;									// NPC对白
    public static int Index_GotoCow = 10;									// 前往仙牛
    public static int Index_CowShow = 11;									// 仙牛摆动画
    public static int Index_FeedCowGuidAnimation = 12;					// 动画：预览喂食仙牛
    public static int Index_DragCowFood = 13;								// [PanelFarmingCowSelectUI]拖动饲料到杯子上

    /// <summary>
    /// The three feed steps are consecutive, so ShareAdjustTutorialIndex can set the index to
    /// Index_FeedCow1 plus the number of cows already fed.
    /// </summary>
    public static int Index_FeedCow1 = 14;								// 喂足1头仙牛
    public static int Index_FeedCow2 = 15;								// 喂足2头仙牛
    public static int Index_FeedCow3 = 16;								// 喂足3头仙牛

    public static int Index_IntroSkipCow = 17;							// 介绍加速仙牛
    /// <summary>
    /// Each cow's press, wait and skip steps take three indices, so ShareAdjustTutorialIndex
    /// reaches cow N's press step as Index_PressCow1 + 3 × (N - 1).
    /// </summary>
    public static int Index_PressCow1 = 18;								// 按下1牛的加速
    public static int Index_WaitCow1SkipPanelOpen=19;					// 等待1牛加速面板打开
    public static int Index_SkipCow1 = 20;								// 1牛立刻产奶

    public static int Index_PressCow2 = 21;								// 按下2牛的加速
    public static int Index_WaitCow2SkipPanelOpen = 22;				    // 等待2牛加速面板打开
    public static int Index_SkipCow2 = 23;								// 2牛立刻产奶

    public static int Index_PressCow3 = 24; 								// 按下3牛的加速
    public static int Index_WaitCow3SkipPanelOpen = 25;					// 等待3牛加速面板打开
    public static int Index_SkipCow3 = 26;								// 3牛立刻产奶

    public static int Index_CowNpcReapDlg = 27;							// [NpcReapUI]对话+动画切换
    /// <summary>
    /// These three collect steps are consecutive with the reap dialog's follow-up, so the index can
    /// be set to Index_CollectMilkGuideAnimation plus the number of cows already harvested.
    /// </summary>
    public static int Index_CollectMilkGuideAnimation = 28;			    // 动画：若收货1头仙牛，给出的引导
    public static int Index_CollectMilk2 = 29;							// 动画：若收货2头仙牛，只告诉玩家剩余1头 
    public static int Index_CollectMilk3 = 30;							// 动画：若收货3头仙牛
    
    /// <summary>
    /// 一级种植和一级仙牛引导的过度步骤 
    /// 这个步骤发生时 第1,2级别应该解锁了
    /// </summary>
    public static int Index_WaitForLevelUpInFarm = 31;                 

    public static int Index_CheckField = 32; 							// 查看种植结果

    public static int Index_IntroSkipField = 33;						// 引导 - 介绍加速
    /// <summary>
    /// The four skip steps are consecutive, and FieldAdjustTutorialIndex picks one of them from the
    /// number of ripe plots at runtime.
    /// </summary>
    public static int Index_SkipField1 = 34; 							// 加速1号地
    public static int Index_SkipField2 = 35; 							// 加速2号地
    public static int Index_SkipField3 = 36; 							// 加速3号地
    public static int Index_SkipField4 = 37; 							// 加速4号地

    public static int Index_FieldClick = 38; 							// 点地出来提示
    public static int Index_FieldReap = 39;							// 引导 - 收获介绍
    public static int Index_DragSickle = 40;							// [PanelPlantFarmingFieldAdUI]若未录入
    /// <summary>
    /// The reap steps are consecutive from Index_ReapField1, so at runtime FieldAdjustTutorialIndex
    /// sets the index to Index_ReapField1 plus the number of idle plots.
    /// </summary>
    public static int Index_ReapField1 = 41; 							// 收获地块1 (检查1个地是否结束 ，结束就跳到 44，没结束就跳到42)
    public static int Index_ReapField2 = 42;							// 收获地块2 (检查2个地是否结束 ，结束就跳到 45，没结束就跳到43)
    public static int Index_ReapField3 = 43;							// 收获地块3 (检查3个地是否结束 ，结束就跳到 46)
    public static int Index_ReapField4 = 44; 							// 收获地块4 (检查4个地是否结束 ，结束就跳到 47，没结束就跳到45)
    public static int Index_ReapField5 = 45;							// 收获地块5 ( 检查5个地是否结束 ，结束就跳到 47，没结束就跳到46)
    public static int Index_ReapField6 = 46; 							// 收获地块6 ( 检查6个地是否结束 ，结束就跳到 NpcTalkDlg_5)

    public static int Index_FieldOverDlg = 47;							// NPC对白7:
    public static int Index_OpenBuildingShopForFactory = 48; 			// 引导打开建筑商店按钮
    public static int Index_OpenFactoryPage = 49; 						// [PanelTheShopUI]打开工厂界面
    public static int Index_ChooseWineFactory = 50;					// [PanelTheShopPackageUI]选择酒厂
    public static int Index_PlaceWineFactory = 51; 						// [PanelTheShopGuildLayoutUI]放置酒厂
    public static int Index_ConfirmPlaceWineFactory = 52;				// [PanelTheShopGuildLayoutUI]确定放置订书厂的按钮,引导完成打造步骤

    public static int Index_IntroSkipFactory = 53; 					    // 介绍工厂加速
    public static int Index_SkipFactory = 54; 							// 点击饲料加工厂加速
    public static int Index_IntroFactory1 = 55; 							// [PanelFarmingFactoryUI] 介绍完后可生产面板
    public static int Index_IntroWineFactory = 56;						// [PanelFarmingFactoryUI] 介绍如何生产
    public static int Index_OpenWineFactory = 57; 						// [PanelFarmingFactoryUI] 打开酒厂
    public static int Index_ProduceWineGuideAnimation = 58; 			// [PanelFarmingFactoryUI] 引导动画
    public static int Index_DragRiceToBox = 59;						// [PanelFarmingFactoryUI] 拖大米到面板
    public static int Index_WaitForFactoryBoxAnimation = 60;			// [PanelFarmingFactoryUI][PanelFacatoryProductWineUI]动画
    public static int Index_IntroSkipProduce = 61; 					// [PanelFarmingFactoryUI]
    public static int Index_SkipProduce = 62; 					        // [PanelFarmingFactoryUI] 点击立刻完成生产
    public static int Index_CollectProduct = 63; 						// [PanelFarmingFactoryUI] 点击收获
    
    // 进入第3级：49听的引导上加入了等级判定，如果玩家处于第二级，则跳过49，直接到达50
    public static int Index_WaitForLevelUpInFactory = 64;				
    
    public static int Index_IntroPrimaryOrder1 = 65; 					// [PanelTaskOrderUI]订单引导 (介绍会停留三步)
    public static int Index_IntroPrimaryOrder2 = 66; 					// [PanelTaskOrderUI]订单引导 (介绍会停留三步)
    public static int Index_OpenOrderSquare = 67; 						// [PanelTaskOrderUI]点击订单广场
    public static int Index_EnoughProduct = 68; 						// [PanelTaskOrderUI]翻页到第一个订单, 且该订单可提交
    public static int Index_FinishOrder = 69; 							// [PanelTaskOrderUI]预留 引导结束订单
    public static int Index_IntroFinishOrderReward = 70; 				// [PanelTaskOrderUI]点击结束订单 已结束，若存在未领取则引导领取
  
    public static int Index_IntroTownHall = 71; 							// NPC对白
    public static int Index_OpenTownHall = 72;							// [PanelTownHallUI]打开镇政府界面
    public static int Index_OpenEditNamePanel = 73;						// [PanelTownHallUI]打开修改名字面板
    public static int Index_CloseEditName = 74;							// [PanelModifyPlayerNameUI]修改昵称
    
    /// <summary>
    /// InitAdjustTutorialIndex moves a saved value of 75 one past this step and marks the Limit
    /// section Finish for any value above it.
    /// </summary>
    public static int Index_FinishLimit = 75;								// 结束此段引导
    
    // 第2部分 新手指引 -  扩展种植地
    public static int Index_IntroExtendPlantField = 1000;       // [PanelExpandFoodFarmingFieldUI]介绍：种植地
    /// <summary>
    /// Each later section uses its own range counted in thousands, so an index value names both its
    /// section and its step. The real start and end of each range come from the tutorial table, not
    /// from these constants.
    /// </summary>
    public static int Index_IntroRaiseProsperity = 1001;        // [PanelExpandFoodFarmingFieldUI]介绍：繁荣度
    public static int Index_OpenBuildingShopForDecoration = 1002;	// [PanelExpandFoodFarmingFieldUI]引导打开建筑商店按钮
    public static int Index_OpenDecorationPage = 1003;          // [PanelPlanSelectUI]打开装饰界面
    public static int Index_ChooseWildFlowers = 1004;           // [PanelTheShopPackageUI]选取野花
    public static int Index_IntroBuildWildFlowers = 1005;       // [PanelTheShopGuildLayoutUI]在野花上打造 
    public static int Index_ConfirmBuildWildFlowers = 1006;	    // 确定打造野花
    /// <summary>
    /// PlayerProsperityChanged jumps to this step or to Index_ProsperityNotEnough once the player's
    /// prosperity is checked.
    /// </summary>
    public static int Index_ProsperityEnough = 1007;			// [ 繁荣度 > 1800]
    public static int Index_OpenBuildingShopForFarm = 1008;	    // [PanelExpandFoodFarmingFieldUI]引导打开建筑商店按钮
    public static int Index_OpenFarmPage = 1009;                // [PanelTheShopUI] 打开农场界面
    public static int Index_ChoosePlantField = 1010;		    // [PanelTheShopPackageUI]选择种植地
    public static int Index_IntroBuildPlantField = 1011;	    // [PanelExpandFoodFarmingFieldUI]拖动前往种植地
    public static int Index_ConfirmBuildPlantField = 1012;		// [PanelExpandFoodFarmingFieldUI]确定建造种植地
    public static int Index_ProsperityNotEnough = 1013;		    // [繁荣度 < 1800]

    // 第3部分 新手指引 - 中级订单
    public static int Index_IntroIntermediateOrder = 2000;          // NPC对白：来介绍中级订单的使用方法
    public static int Index_IntroRepairOrderPort = 2001;            // 介绍维修中级订单港口
    public static int Index_RepairOrderPort = 2002;			        // 前往维修中级订单港口
    public static int Index_IntroSkipRepair = 2003;                 // 介绍加速维修
    public static int Index_SkipRepair = 2004;				        // 点击加速建设
    
    
    public static int Index_IntroOpenOrderPort = 2005;              // 介绍中级订单港口
    public static int Index_OpenOrderPort = 2006;			        // 点击中级订单港口
    public static int Index_IntroFillBox = 2007;                    // 介绍中级订单箱
    public static int Index_ChooseIntermediateBox = 2008;           // 点击中级订单
    public static int Index_FillIntermediateBox = 2009;		        // 拖动需求物品到中级订单箱 若无需求物品则给出提示：无法提交中级订单
    public static int Index_IntroSendShip = 2010;                   // 介绍发船
    public static int Index_SendShip = 2011;				        // 填满后 点击发船
    public static int Index_WaitShipBack = 2012;			        // 等待回订单
    public static int Index_IntroShipBack = 2013;                   // 介绍回订单
    public static int Index_OpenOrderPortAfterShipBack = 2014;	   	// 点击中级订单港口,已经回来后
    public static int Index_IntroCollectReward = 2015;              // 介绍领取奖励
    public static int Index_CollectRewardGuideAnimation = 2016;	    // 领取奖励引导动画
    public static int Index_FinishCollectReward = 2017;             // 介绍结算领奖界面
    public static int Index_IntroOtherOrderPort = 2018;          // 介绍还有其他中级订单港口
    /// <summary>
    /// AdjustIntermediateOrderIndex sets the index to one past this step when the ship is already
    /// waiting.
    /// </summary>
    public static int Index_ClickOtherOrderPort = 2019;             // 介绍图鉴


    // 第4部分 新手指引 - 请求好友帮助
    public static int Index_FillBoxItemNotEnough = 3000;          // ItemNotEnoughUI引导：物品不够使用，点击【请求好友帮忙】
    public static int Index_RequestFriendHelp = 3001;             // RequestFriendHelpUI：介绍好友助手
    public static int Index_IntroFriends = 3002;                  // PanelFriendsUI:介绍好友界面 结束引导

    // 第5部分 新手指引 - 升级仓库
    public static int Index_WareHouseIsFull = 4000;             // 首次仓库满，进入npc对白引导。
    public static int Index_GotoWareHouse = 4001;	            // 这个索引没有用 已经删除
    public static int Index_OpenWareHouse = 4002;		        // 点击仓库打开界面
    public static int Index_HowToClearWareHouse = 4003;	        // NPC对白
    public static int Index_UpgradeWareHouse = 4004;	        // 点击仓库升级
    
    // 第6部分 新手 - 工会市场
    public static int Index_IntroTradeMarket = 5000;            // NPC对白：工会介绍
    public static int Index_OpenTradeMarket = 5001;	            // 工会在工会之船处，打开面板
    
    // 第7部分 新手  - 高级订单
    public static int Index_IntroAdvanceOrder1 = 6000;
    public static int Index_IntroAdvanceOrder2 = 6001;
    public static int Index_OpenAdvanceOrder = 6002;
    
    
    // 第8部分 新手 - 油井
    public static int Index_IntroOilWell = 7000;                // NPC对白：来油井介绍
    public static int Index_OpenOilWell = 7001;                // 打开油井

    // 第9部分 新手 - 黑市
    public static int Index_IntroBlackMarket = 8000;            // NPC对白：黑市介绍
    public static int Index_OpenBlackMarket = 8001;           // 打开黑市
    
    // 第10部分 新手 - 解锁扩展土地
    public static int Index_ExtendTerrain = 9000;		        // NPC对白：解锁扩展土地上的地块

    // 第11部分 代表性建筑再生资源
    public static int Index_RenewResourcesTalk1 = 10000;                   // 这有个再生资源的建筑，可以和朋友进行交互！
    public static int Index_ClickRenewResources = 10001;                // 点击提示[ThePlayerCouldInteractWithFriendTip1UI]
    public static int Index_RenewResourcesTalk2 = 10002;                   // 你可以帮助朋友的建筑也会出现像这样的图标
    public static int Index_ClickRenewResourcesHelpButton = 10003;	    // 点击提交帮助（会跳转）
    public static int Index_RenewResourcesTalk3 = 10004;                   // 如果你没有好友，没关系
    public static int Index_ClickAddFriendButton = 10005;               // 前往通讯录添加

    // 第12部分 参观资源岛
    public static int Index_NPCTalk1 = 11000;                           // NPC对白 介绍参观NPC资源岛 
    public static int Index_ClickFriendButton = 11001;                  // 点击好友按钮
    public static int Index_ClickVisitNpcButton = 11002;                // 点击参观NPC按钮

    public static int Index_NPCTalk2 = 11003;                           // 你可以到NPC的田地里，帮助他们加速生产资源
    public static int Index_WaterAnimation = 11004;                     // 引导点击浇肥动作
    public static int Index_FillBoxAnimation = 11005;                   // 引导点击收获动作
    public static int Index_NPCTalk3 = 11006;                           // 通过以上的动作，你已经成功帮助了一次NPC
    public static int Index_ClickBackButton = 11007;                    // 点击返回自己的牧场主岛

    // 第13部分 代表性建筑观光歌剧院
    public static int Index_IntroOperaHouse = 12000;                    // NPC对话 跟我走吧，来观光歌剧院观赏！
    public static int Index_ClickBuildingButton = 12001;                // 点击建造新的建筑
    public static int Index_ClickSpecialBuildingButton = 12002;         // 点击独自建筑
    public static int Index_ClickOperaHouse = 12003;                    // 点击打造观光歌剧院
    public static int Index_ClickEnsureBuildButton = 12004;             // 点击确定打造
    #endregion
    
    
    #region 缓存查表
    /// <summary>
    /// Current step index of each section. A section counts as complete once its value passes the
    /// matching entry in tutorialIndexEndDict.
    /// </summary>
    public static Dictionary<TutorialSection, int> tutorialIndexDict = new Dictionary<TutorialSection, int>();
    /// <summary>
    /// First step index of each section, read once from the tutorial table and used as the default
    /// when saved data has no entry.
    /// </summary>
    public static Dictionary<TutorialSection, int> tutorialIndexStartDict = new Dictionary<TutorialSection, int>();
    /// <summary>
    /// Last step index of each section, read once from the tutorial table. Every completion check
    /// compares against it, and skipping a section writes this value plus one.
    /// </summary>
    public static Dictionary<TutorialSection, int> tutorialIndexEndDict = new Dictionary<TutorialSection, int>();
    /// <summary>
    /// State of each section. InitData rebuilds it, and RefreshTutorialState and
    /// TutorialIndexChangeEnd update it.
    /// </summary>
    public static Dictionary<TutorialSection, TutorialState> tutorialStateDict = new Dictionary<TutorialSection, TutorialState>();
    #endregion

    /// <summary>
    /// Mirror of tutorialIndexDict keyed by the section's enum name. Every step change writes into
    /// it, and its serialized text is what NextStep, PreviousStep and SetStep send to the server.
    /// </summary>
    public static JsonObject tutorialData;

    /// <summary>
    /// 用于请求缓存
    /// </summary>
    public static Dictionary<int ,TutorialSection> requestCacheDict = new Dictionary<int, TutorialSection>();


    /// <summary>
    /// 调试用 跳过所有指引
    /// </summary>
    public static void DebugSkipAllTutorial()
    {
        // Needs tutorialIndexEndDict filled for every section and tutorialData not null, so it is
        // only safe to call after InitData has built the range dictionaries.
        Array sectionList = Enum.GetValues(typeof(TutorialSection));
        foreach (TutorialSection section in sectionList)
        {
            // The index dictionary can be partly filled when this is reached from InitData's catch
            // block, so both the update and the add path are needed.
            if (tutorialIndexDict.ContainsKey(section))
            {
                // Raises the before-change event with the old index so the UI can close that step
                // before the section jumps past its end.
                HideCurrentStep(section);
                // End index plus one is the value that IsTutorialComplete and the other predicates
                // treat as done.
                tutorialIndexDict[section] = tutorialIndexEndDict[section] + 1;
            }
            else
            {
                // An end of 74 for the Limit section, for example, stores 75.
                tutorialIndexDict.Add(section, (tutorialIndexEndDict[section] + 1));
            }
         
            // 同时序列化数据
            tutorialData[section.ToString()] = tutorialIndexEndDict[section] + 1;
            // 标记此section已经完成
            tutorialStateDict[section] = TutorialState.Finish;
        }
    }

    /// <summary>
    /// Step index of the Limit section, or -1 before InitData has filled the index dictionary.
    /// </summary>
    public static int CurrentIndex
    {
        get
        {
            // Checks the key first, so reading this before initialization gives -1 instead of
            // throwing.
            if (tutorialIndexDict.ContainsKey(TutorialSection.Limit))
            {
                return tutorialIndexDict[TutorialSection.Limit];
            }
            // -1 lies below every index the step constants use.
            return -1;
        }
    }

    /// <summary>
    /// 当前正在主页上显示的引导情况
    /// </summary>
    private static TutorialSection currentActiveSection;
    /// <summary>
    /// 当前正在主页上显示的引导情况
    /// </summary>
    public static TutorialSection CurrentActiveSection
    {
        get { return currentActiveSection; }
        set { currentActiveSection = value; }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public static void InitData(string dataString)
    {
        // Removed before the data is rebuilt so that calling InitData again does not subscribe the
        // handlers twice, and so a level or prosperity change cannot reach half-built
        // dictionaries. They are added back at the end.
        GamePlayerModel.UserData.Delegate_LevelChanged -= PlayerLevelChanged;
        GamePlayerModel.UserData.Delegate_ProsperityChanged -= PlayerProsperityChanged;

        // 改变数据也要关闭引导界面
        Array sectionList = Enum.GetValues(typeof(TutorialSection));
        foreach (TutorialSection section in sectionList)
        {
            // Hides the steps using the old indices before they are replaced. On the first call
            // the index dictionary is empty, and HideCurrentStep's key check turns each call into
            // nothing.
            HideCurrentStep(section);
        }

        // The state dictionary was just cleared, so the default-state block below runs on every
        // call to InitData.
        tutorialStateDict.Clear();

        // 初始化SectionIndex Start和End字典
        if (tutorialIndexStartDict.Count == 0)
        {
            // Start and end indices come only from the table, so they are read on the first call
            // and kept for later calls.
            foreach (TutorialSection section in sectionList)
            {
                // Each section's numeric enum value is the key used to look up its range in the
                // tutorial table.
                int sectionIndexStart = TableMgr.Instance.GetTutorialStartIndex((int) section);
                int sectionIndexEnd = TableMgr.Instance.GetTutorialEndIndex((int) section);
                tutorialIndexStartDict.Add(section, sectionIndexStart);
                tutorialIndexEndDict.Add(section, sectionIndexEnd);
            }
        }

        // 初始化state；默认lock,但第一个Limit默认为Unlock；
        if (tutorialStateDict.Count == 0)
        {
            foreach (TutorialSection section in sectionList)
            {
                // The section whose numeric value is 0 gets its entry under the Limit key as
                // Unlock, and every other section starts Locked. RefreshTutorialState later
                // unlocks them by player level and progress.
                if ((int)section == 0)
                {
                    tutorialStateDict.Add(TutorialSection.Limit,TutorialState.Unlock );
                }
                else
                {
                    tutorialStateDict.Add(section, TutorialState.Lock); 
                }
            }
        }

        // 解码tutorialData， 创建tutorialIndex和dict
        if (string.IsNullOrEmpty(dataString))
        {
            // This branch covers a player with no saved tutorial data, and starts every section at
            // its table start index.
            if (tutorialData == null)
            {
                tutorialData = new JsonObject();
            }
            
            // Cleared as well as the index dictionary, because Add on either one would throw on
            // keys left from an earlier call.
            tutorialData.Clear();

            tutorialIndexDict.Clear();

            // 没有数据，创建新的
            foreach (TutorialSection section in sectionList)
            {
                // Both stores start each section at its table start index, for example 0 for Limit
                // if the table starts it there.
                tutorialIndexDict.Add(section, tutorialIndexStartDict[section]);
                tutorialData.Add(section.ToString(),tutorialIndexStartDict[section]);
            }
            
            // 有一些已经在手机上存储的数据，可能会因为缓存清理导致数据丢失，这里做个补偿
            if (GamePlayerModel.UserData.Level != 1) // 引导时无视第一个1级，否则这个检测会引发错误
            {
                // A player above level 1 with no saved data is treated as past all tutorials, and
                // every section is marked done instead of replaying from the start.
                DebugSkipAllTutorial();
            }
           
        }
        else
        {
            try
            {
                // A malformed string throws here and goes to the catch block, which marks every
                // tutorial done.
                tutorialData = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(dataString);

                tutorialIndexDict.Clear();
                foreach (TutorialSection section in sectionList)
                {
                    string key = section.ToString();
                    // Keys are the enum names. Sections missing from older saved data fall back to
                    // their start index, so new sections still begin correctly.
                    if (tutorialData.ContainsKey(key))
                    {
                        // Convert.ToInt32 also throws into the catch block if a stored value is
                        // not numeric.
                        tutorialIndexDict.Add(section, Convert.ToInt32(tutorialData[key]));
                    }
                    else
                    {
                        // The default start index goes only into tutorialIndexDict. tutorialData
                        // gets a key for this section only when a later step writes it.
                        tutorialIndexDict.Add(section, tutorialIndexStartDict[section]);
                    }
                }
                
                // A player at level 3 or higher whose Limit index is still below
                // Index_WaitForLevelUpInFactory (64) has every section skipped. For example, level
                // 5 with a saved index of 40 ends with all sections past their end.
                if (GamePlayerModel.UserData.Level >= 3 && 
                    tutorialIndexDict[TutorialSection.Limit] < Index_WaitForLevelUpInFactory)
                {
                    DebugSkipAllTutorial();
                }
            }
            catch
            {
                // If deserialization itself failed, tutorialData keeps its earlier value, which is
                // null on the first call, so an empty object is created before
                // DebugSkipAllTutorial writes into it.
                if (tutorialData == null)
                {
                    tutorialData = new JsonObject();
                }
                // Skipping everything is the recovery for unreadable saved data. The state
                // dictionary was filled before the try, so the Finish writes have entries to
                // replace.
                DebugSkipAllTutorial();
                // 保存的引导信息解析错误 跳过全部引导
                Log.Warning("引导数据解析错误  格式不对!");
            }
        }

        // 检查Section的解锁状态
        RefreshTutorialState();

        // Runs after RefreshTutorialState because most corrections only apply to sections the
        // refresh left Unlocked and not complete.
        InitAdjustTutorialIndex();

        // 注意，此初始化操作必须放在上面数据初始化之后
        CurrentActiveSection = TutorialSection.Limit;
        // Sections are checked in enum order, and the first one that is Unlocked and not complete
        // becomes the active section. If none qualifies, Limit stays active.
        bool found = false;
        foreach (TutorialSection section in sectionList)
        {
            // The predicate needs every section in the index, end and state dictionaries, which
            // the code above has just ensured.
            if (IsTutorialUnlockAndNotComplete(section))
            {
                if (found == false)
                {
                    found = true;
                    CurrentActiveSection = section;
                }
                // Breaks on the first match, so later unlocked sections do not replace it.
                break;
            }
        }

        // Subscribed only after all data is ready, so level and prosperity callbacks always see
        // complete dictionaries.
        GamePlayerModel.UserData.Delegate_LevelChanged += PlayerLevelChanged;
        GamePlayerModel.UserData.Delegate_ProsperityChanged += PlayerProsperityChanged;
    }

    /// <summary>
    /// 初始化时校正引导索引
    /// </summary>
    private static void InitAdjustTutorialIndex()
    {
        // 玩家限时引导
        if (IsTutorialUnlockAndNotComplete(TutorialSection.Limit))
        {
            // Each block below maps a step that cannot resume in the middle, such as an animation
            // or an open panel, back to the step that starts it. The checks run in order and each
            // sees the value the earlier ones left.
            int currentIndex = tutorialIndexDict[TutorialSection.Limit];
            WelvaroDebug.Log("TutorialModel", "初始时强制引导索引校正前: " + currentIndex, WelvaroDebug.SymbolType.Dash);
            // The row is fetched for the saved index before any correction, so the GridID used by
            // the factory checks below belongs to that saved step.
            TutorialTableData tableData =
                TableMgr.Instance.GetTutorialTableData(currentIndex);

            // 种植地的修正
            if (currentIndex >= Index_IntroductPlantingSystem && currentIndex <= Index_DragPlanting)
            {
                // A saved index of 3 (the planting animation), for example, resumes at 2, the step
                // that goes to the field again.
                currentIndex = Index_GotoPlantingField;
            }

            // 仙牛的修正
            if (currentIndex >= Index_CowDlg && currentIndex < Index_FeedCow1)
            {
                // Saved indices 9 to 13 all restart at 10, the step that goes to the cow.
                currentIndex = Index_GotoCow;
            }
            
            // A saved 19 or 20 returns to 18, the press step for cow 1, because the skip panel is
            // no longer open after a restart. Cows 2 and 3 follow the same pattern.
            if (currentIndex >= Index_WaitCow1SkipPanelOpen && currentIndex <= Index_SkipCow1)
            {
                currentIndex = Index_PressCow1;
            }
            
            if (currentIndex >= Index_WaitCow2SkipPanelOpen && currentIndex <= Index_SkipCow2)
            {
                currentIndex = Index_PressCow2;
            }
            
            if (currentIndex >= Index_WaitCow3SkipPanelOpen && currentIndex <= Index_SkipCow3)
            {
                currentIndex = Index_PressCow3;
            }

            // Resumes at 27, the reap dialog, which plays the collect animation again.
            if (currentIndex == Index_CollectMilkGuideAnimation) 
            {
                currentIndex = Index_CowNpcReapDlg;
            }

            // 等待一级
            if (currentIndex == Index_WaitForLevelUpInFarm && GamePlayerModel.UserData.Level >= 2)
            {
                // The wait-for-level step is passed if the player already reached level 2, so 31
                // becomes 32.
                currentIndex++;
            }

            // 酒厂的修正
            if (currentIndex >= Index_OpenBuildingShopForFactory && currentIndex <= Index_ConfirmPlaceWineFactory)
            {
                // Whether a building exists on the grid named in the table row decides between
                // placing the wine factory again at 48 and skipping its build at 54.
                ExistBuildingInfo buildingInfo = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(tableData.GridID);
                if (buildingInfo == null)
                {
                    // 未建造分支
                    currentIndex = Index_OpenBuildingShopForFactory;
                }
                else
                {
                    // 已建造分支
                    currentIndex = Index_SkipFactory;
                }
            }
            
            //再生酒厂变成快跟前开始提示第六个教程
            if (currentIndex >= Index_IntroFactory1 && currentIndex <= Index_OpenWineFactory)
            {
                // Steps 55 to 57 restart at 55. Because this check runs before the one below, a
                // saved 57 ends at 55 and never reaches 56.
                currentIndex =Index_IntroFactory1;
            }
           

            // 配送
            if (currentIndex >= Index_WaitForFactoryBoxAnimation && currentIndex <= Index_SkipProduce)
            {
                // A saved 60, 61 or 62 resumes at 62, the step that finishes production.
                currentIndex = Index_SkipProduce;
            }

            // Only 58 and 59 can still match here, since 57 was already moved to 55, and both
            // resume at 56.
            if (currentIndex >= Index_OpenWineFactory && currentIndex <= Index_DragRiceToBox)
            {
                currentIndex = Index_IntroWineFactory;
            }

            // Also catches a 54 set by the factory branch above. A factory still being created
            // goes back to 53. A factory that is repairing or already built moves on to 55. Any
            // other state keeps 54.
            if (currentIndex == Index_SkipFactory)
            {
                ExistBuildingInfo buildingInfo = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(tableData.GridID);

                // Reached only when the index is 54, either saved or set above when the building
                // was found.
                if (buildingInfo.mState == BUILD_STATE.BUILD_STATE_CREATING)
                {
                    // 建筑建造中
                    currentIndex = Index_IntroSkipFactory;
                }
                else if (buildingInfo.mState == BUILD_STATE.BUILD_STATE_REPAIRING 
                    || buildingInfo.mState == BUILD_STATE.BUILD_STATE_INBUILDING)
                {
                    // 建筑修理中或已建
                    currentIndex = Index_IntroFactory1;
                }
            }
                

            // 1级
            if (currentIndex == Index_WaitForLevelUpInFactory && GamePlayerModel.UserData.Level >= 3)
            {
                // Passes the second wait-for-level step when the player is already level 3, so 64
                // becomes 65.
                currentIndex++;
            }

            // 自已家的修正
            if (currentIndex >= Index_IntroTownHall && currentIndex <= Index_CloseEditName)
            {
                // Steps 71 to 74 all restart at the town hall dialog, 71.
                currentIndex = Index_IntroTownHall;
            }

            // finish 最后一轮
            if (currentIndex == Index_FinishLimit)
            {
                // A saved 75 (Index_FinishLimit) becomes 76, one past the last Limit step.
                currentIndex++;
            }

            // 那么任何超过Finish的时候 都视为引导完成
            if (currentIndex > Index_FinishLimit)
            {
                // Any Limit index above 75 marks the section finished, even if the table's end
                // index is higher.
                tutorialStateDict[TutorialSection.Limit] = TutorialState.Finish;
            }

            // Both stores are written before FieldAdjustTutorialIndex and
            // ShareAdjustTutorialIndex, because those read the index back from tutorialIndexDict.
            tutorialIndexDict[TutorialSection.Limit] = currentIndex;
            tutorialData[TutorialSection.Limit.ToString()] = currentIndex;
            
            // 整个地块引导修正
            FieldAdjustTutorialIndex(true);
            
            // 共同部分
            ShareAdjustTutorialIndex();

            // Read back because the field and shared passes may have changed the stored value.
            currentIndex = tutorialIndexDict[TutorialSection.Limit];
            WelvaroDebug.Log("TutorialModel", "初始时强制引导索引校正后: " + currentIndex, WelvaroDebug.SymbolType.Dash);
        }

        // 扩展种植地的索引修正
        if (IsTutorialUnlockAndNotComplete(TutorialSection.ExtendPlantField))
        {
            // Both building flows of this section restart at their shop-opening step: 1002 to 1006
            // become 1002, and 1008 to 1012 become 1008.
            int currentIndex = tutorialIndexDict[TutorialSection.ExtendPlantField];
            WelvaroDebug.Log("TutorialModel", "初始时扩展种植地引导索引校正前: " + currentIndex, WelvaroDebug.SymbolType.Dash);

            if (currentIndex >= Index_OpenBuildingShopForDecoration && currentIndex <= Index_ConfirmBuildWildFlowers)
            {
                currentIndex = Index_OpenBuildingShopForDecoration;
            }

            if (currentIndex >= Index_OpenBuildingShopForFarm && currentIndex <= Index_ConfirmBuildPlantField)
            {
                currentIndex = Index_OpenBuildingShopForFarm;
            }

            tutorialIndexDict[TutorialSection.ExtendPlantField] = currentIndex;
            tutorialData[TutorialSection.ExtendPlantField.ToString()] = currentIndex;

            // 共同部分
            ShareAdjustTutorialIndex();
        }

        // 中级订单
        if (IsTutorialUnlockAndNotComplete(TutorialSection.IntermediateOrder))
        {
            // Each rule moves an intro or in-progress step to a nearby step that can be shown
            // after a restart. For example, 2002 goes back to 2001, 2003 goes ahead to 2004, and
            // both 2005 and 2007 land on 2006.
            int currentIndex = tutorialIndexDict[TutorialSection.IntermediateOrder];
            WelvaroDebug.Log("TutorialModel", "初始时中级订单引导索引校正前: " + currentIndex, WelvaroDebug.SymbolType.Dash);

            if (currentIndex == Index_RepairOrderPort)
            {
                currentIndex = Index_IntroRepairOrderPort;
            }

            if (currentIndex == Index_IntroSkipRepair)
            {
                currentIndex = Index_SkipRepair;
            }

            if (currentIndex == Index_IntroOpenOrderPort)
            {
                currentIndex = Index_OpenOrderPort;
            }

            if (currentIndex == Index_IntroFillBox)
            {
                currentIndex = Index_OpenOrderPort;
            }

            if (currentIndex == Index_IntroSendShip)
            {
                currentIndex = Index_SendShip;
            }

            // After the ship returned, 2015 and 2016 resume at 2014, the step that opens the port
            // again.
            if (currentIndex > Index_OpenOrderPortAfterShipBack && currentIndex <= Index_CollectRewardGuideAnimation)
            {
                currentIndex = Index_OpenOrderPortAfterShipBack;
            }
            
            // Checked last, after the earlier rules, none of which produce 2009, so a saved 2009
            // always becomes 2008 and the box is chosen again.
            if (currentIndex == Index_FillIntermediateBox)
            {
                currentIndex =Index_ChooseIntermediateBox;
            }
            

            tutorialIndexDict[TutorialSection.IntermediateOrder] = currentIndex;
            tutorialData[TutorialSection.IntermediateOrder.ToString()] = currentIndex;
            
            // 共同部分
            ShareAdjustTutorialIndex();

            currentIndex = tutorialIndexDict[TutorialSection.IntermediateOrder];
            WelvaroDebug.Log("TutorialModel", "初始时中级订单引导索引校正后: " + currentIndex, WelvaroDebug.SymbolType.Dash);
        }

        // 请求好友帮助
        if (IsTutorialUnlockAndNotComplete(TutorialSection.RequestFriendHelp))
        {
            // This block runs only if RefreshTutorialState unlocked the section, which needs an
            // index above 3000.
            int currentIndex = tutorialIndexDict[TutorialSection.RequestFriendHelp];
            // Every unfinished index, including 3000 itself, resumes at 3001.
            if (currentIndex <= Index_IntroFriends)
            {
                currentIndex = Index_RequestFriendHelp;
            }
            
            // 共同部分
            ShareAdjustTutorialIndex();
            
            // Written after the shared pass, which never touches this section, so the order makes
            // no difference here.
            tutorialIndexDict[TutorialSection.RequestFriendHelp] = currentIndex;
            tutorialData[TutorialSection.RequestFriendHelp.ToString()] = currentIndex;
        }

        // 升级仓库
        if (IsTutorialNotComplete(TutorialSection.UpgradeWarehouse))
        {
            // Uses only the completion check, so this correction also runs while the section is
            // still Locked.
            int currentIndex = tutorialIndexDict[TutorialSection.UpgradeWarehouse];
            WelvaroDebug.Log("TutorialModel", "初始时升级仓库引导索引校正前: " + currentIndex, WelvaroDebug.SymbolType.Dash);

            // A saved 4001 to 4003 returns to 4000, where the warehouse-full dialog starts.
            if (currentIndex > Index_WareHouseIsFull && currentIndex <= Index_HowToClearWareHouse)
            {
                currentIndex = Index_WareHouseIsFull;
            }

            tutorialIndexDict[TutorialSection.UpgradeWarehouse] = currentIndex;
            tutorialData[TutorialSection.UpgradeWarehouse.ToString()] = currentIndex;
            
            // 共同部分
            ShareAdjustTutorialIndex();

            currentIndex = tutorialIndexDict[TutorialSection.UpgradeWarehouse];
            WelvaroDebug.Log("TutorialModel", "初始时升级仓库引导索引校正后: " + currentIndex, WelvaroDebug.SymbolType.Dash);
        }

        // 再生资源
        if (IsTutorialLockAndNotComplete(TutorialSection.RenewResources))
        {
            // This branch runs while the section is Locked, the state RefreshTutorialState gives
            // an unfinished RenewResources once the level is reached.
            int currentIndex = tutorialIndexDict[TutorialSection.RenewResources];
            
            WelvaroDebug.Log("TutorialModel", "再生资源索引校正前: " + currentIndex, WelvaroDebug.SymbolType.Dash);
            
            // Any unfinished index at or below 10005 restarts the section at 10000.
            if (currentIndex <= Index_ClickAddFriendButton)
            {
                currentIndex = Index_RenewResourcesTalk1;
            }
            
            // 共同部分
            ShareAdjustTutorialIndex();
            
            // The shared pass only changes RenewResources while it is Unlocked, so writing the
            // value after that pass loses nothing here.
            tutorialIndexDict[TutorialSection.RenewResources] = currentIndex;
            tutorialData[TutorialSection.RenewResources.ToString()] = currentIndex;

            WelvaroDebug.Log("TutorialModel", "再生资源索引校正后: " + currentIndex, WelvaroDebug.SymbolType.Dash);
        }
        

        //资源岛部分。通讯录添加了好友之后恢复到游戏，要回退一点
        if (IsTutorialUnlockAndNotComplete(TutorialSection.VisitNPCIsland))
        {
            // Resuming after returning from the phone's contacts rolls back by range: below 11003
            // goes to 11000, 11003 or 11004 goes to 11001, and 11005 or above goes to 11007.
            int currentIndex = tutorialIndexDict[TutorialSection.VisitNPCIsland];
            
            if (currentIndex < Index_NPCTalk2)
            {
                currentIndex = Index_NPCTalk1;
            }
            else if (currentIndex < Index_FillBoxAnimation)
            {
                currentIndex = Index_ClickFriendButton;
            }else if (currentIndex >= Index_FillBoxAnimation)
            {
                // The shared pass called just below then moves 11007 one step further.
                currentIndex = Index_ClickBackButton;
            }
            
            tutorialIndexDict[TutorialSection.VisitNPCIsland] = currentIndex;
            tutorialData[TutorialSection.VisitNPCIsland.ToString()] = currentIndex;
            
            // 共同部分
            ShareAdjustTutorialIndex();
            
            WelvaroDebug.Log("TutorialModel", "参观NPC海岛索引校正后: " + currentIndex, WelvaroDebug.SymbolType.Dash);

        }
        
        if (IsTutorialUnlockAndNotComplete(TutorialSection.Operahouse))
        {
            // Any unfinished index at or below 12004 resumes at 12001, the build button step.
            int currentIndex = tutorialIndexDict[TutorialSection.Operahouse];

            WelvaroDebug.Log("TutorialModel", "再生资源索引校正前: " + currentIndex, WelvaroDebug.SymbolType.Dash);

            if (currentIndex <= Index_ClickEnsureBuildButton)
            {
                currentIndex = Index_ClickBuildingButton;
            }
           

            // 共同部分
            ShareAdjustTutorialIndex();

            tutorialIndexDict[TutorialSection.Operahouse] = currentIndex;
            tutorialData[TutorialSection.Operahouse.ToString()] = currentIndex;

            WelvaroDebug.Log("TutorialModel", "再生资源索引校正后: " + currentIndex, WelvaroDebug.SymbolType.Dash);
        }
    }

    /// <summary>
    /// 运行时修正引导索引
    /// </summary>
    private static void RuntimeAdjustTutorialIndex()
    {
        // 玩家限时引导
        int currentIndex = tutorialIndexDict[TutorialSection.Limit];
        // Reads the Limit and IntermediateOrder entries without checks, so both keys must already
        // exist. InitData ensures they do.
        WelvaroDebug.Log("TutorialModel", "运行时强制引导索引校正前: " + currentIndex, WelvaroDebug.SymbolType.Dash);
        
        int intermediateOrderIndex = tutorialIndexDict[TutorialSection.IntermediateOrder];
        WelvaroDebug.Log("TutorialModel", "运行时中级订单引导索引校正前: " + intermediateOrderIndex, WelvaroDebug.SymbolType.Dash);

        // Runs with isInit false, so the field pass uses its runtime rules that follow the plot
        // counts.
        FieldAdjustTutorialIndex(false);

        // 共同部分
        ShareAdjustTutorialIndex();

        // 输出日志
        currentIndex = tutorialIndexDict[TutorialSection.Limit];
        WelvaroDebug.Log("TutorialModel", "运行时强制引导索引校正后: " + currentIndex, WelvaroDebug.SymbolType.Dash);

        intermediateOrderIndex = tutorialIndexDict[TutorialSection.IntermediateOrder];
        WelvaroDebug.Log("TutorialModel", "运行时中级订单引导索引校正后: " + intermediateOrderIndex, WelvaroDebug.SymbolType.Dash);
    }

    /// <summary>
    /// 运行时和初始化时都要修正的索引
    /// </summary>
    private static void ShareAdjustTutorialIndex()
    {
        // 玩家限时引导
        if (IsTutorialUnlockAndNotComplete(TutorialSection.Limit))
        {
            // Applied on every NextStep, on forward SetStep calls, and at the end of each init
            // correction block. Each rule follows the live farm or factory state, so a step that
            // is already done is not shown.
            int currentIndex = tutorialIndexDict[TutorialSection.Limit];

            // The row belongs to the index before any change in this method, and its GridID picks
            // the cow pen or factory that the checks below read.
            TutorialTableData tableData =
              TableMgr.Instance.GetTutorialTableData(currentIndex);

            // 仙牛的修正 【2014】【2015】【2016】喂食仙牛
            if (currentIndex >= Index_FeedCow1 && currentIndex <= Index_FeedCow3)
            {
                // Counts cows in slots 0 to 2 that are no longer idle, meaning they were fed.
                int feedCount = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (FarmDataModel.FarmDataDic[tableData.GridID].BiologyDict[i].BiologyCurrenStatus 
                        != Biological_status.BIOLOGICAL_STATUS_IDLE)
                    {
                        feedCount++;
                    }
                }
                // With two cows fed, the index becomes 14 + 2 = 16. With all three fed it becomes
                // 17, the intro to skipping.
                currentIndex = Index_FeedCow1 + feedCount;
            }

            // 点击加速  新手引导：点击第[X]头牛交互：[点击加速]
            if (currentIndex == Index_PressCow1 || 
                currentIndex == Index_PressCow2 ||
                currentIndex == Index_PressCow3)
            {
                // Counts cows in slots 0 to 2 that are not running.
                int pressCount = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (FarmDataModel.FarmDataDic[tableData.GridID].BiologyDict[i].BiologyCurrenStatus 
                        != Biological_status.BIOLOGICAL_STATUS_RUNNING)
                    {
                        pressCount++;
                    }
                }
                // Steps are three apart per cow. One cow not running gives 18 + 3 = 21 (press cow
                // 2), two give 24, and three give 27, the reap dialog.
                currentIndex = Index_PressCow1 + pressCount * 3;
            }

            // 收获仙牛
            if (currentIndex >= Index_CollectMilkGuideAnimation && currentIndex <= Index_CollectMilk3)
            {
                // Counts cows in slots 0 to 2 that are no longer in the reap state, meaning they
                // were harvested.
                int collectCount = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (FarmDataModel.FarmDataDic[tableData.GridID].BiologyDict[i].BiologyCurrenStatus 
                        != Biological_status.BIOLOGICAL_STATUS_REAP)
                    {
                        collectCount++;
                    }
                }
                // One harvested cow gives 28 + 1 = 29. Three give 31, the wait-for-level step.
                currentIndex = Index_CollectMilkGuideAnimation + collectCount;
            }

            // 酒厂的指引加速
            if (currentIndex == Index_SkipFactory)
            {
                ExistBuildingInfo buildingInfo = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(tableData.GridID);
                
                // A factory already repairing goes straight to the factory intro at 55.
                if (buildingInfo.mState == BUILD_STATE.BUILD_STATE_REPAIRING)
                {
                    currentIndex = Index_IntroFactory1;
                }
            }
            
            // 生产加速的索引
            if (currentIndex == Index_SkipProduce)
            {
                // Reads the factory at the row's grid and looks only at box 0.
                FactoryBuildingData buildingData = FactoryModel.BuildingDataDict[tableData.GridID];
                // An idle box 0 means production already ended, so the collect step 63 comes next.
                if (buildingData.BoxDataList[0].Status == Factory_grid_status.FACTORY_GRID_STATUS_IDLE)
                {
                    currentIndex = Index_CollectProduct;
                }

                // Level 3 or higher overrides the idle result and jumps to the order intro at 65,
                // which also skips the 63 block below.
                if (GamePlayerModel.UserData.Level >= 3)
                {
                    currentIndex = Index_IntroPrimaryOrder1;
                }
            }

            // Also catches a 63 set just above by the idle check.
            if (currentIndex == Index_CollectProduct)
            {
                FactoryBuildingData buildingData = FactoryModel.BuildingDataDict[tableData.GridID];
                // A box still running sends the player back to the finish-production step, 62.
                if (buildingData.BoxDataList[0].Status == Factory_grid_status.FACTORY_GRID_STATUS_RUNNING)
                {
                    currentIndex = Index_SkipProduce;
                }
                else if (GamePlayerModel.UserData.Level >= 3)
                {
                    // A finished box at level 3 or higher moves from 63 to 64.
                    currentIndex++;
                }
            }
            

            // Writes the corrected value to both stores, even when no rule changed it.
            tutorialIndexDict[TutorialSection.Limit] = currentIndex;
            tutorialData[TutorialSection.Limit.ToString()] = currentIndex;
        }

        // 再生资源
        if (IsTutorialUnlockAndNotComplete(TutorialSection.RenewResources))
        {
            int currentIndex = tutorialIndexDict[TutorialSection.RenewResources];

            // At the add-friend step, the step moves on by one when the count the friend system
            // returns for list 2 is zero.
            if (currentIndex == Index_ClickAddFriendButton && PlayerDate.Instance.FriendSystemInstance.ReturnFriendListCount(2) == 0)
            {
                currentIndex++;
            }
            
            tutorialIndexDict[TutorialSection.RenewResources] = currentIndex;
            tutorialData[TutorialSection.RenewResources.ToString()] = currentIndex;
        }
        
        //参观资源岛。为了对接请求好友帮助
        if (IsTutorialUnlockAndNotComplete(TutorialSection.VisitNPCIsland))
        {
            int currentIndex = tutorialIndexDict[TutorialSection.VisitNPCIsland];

            // The back-button step, 11007, is passed automatically whenever this pass runs.
            if (currentIndex == Index_ClickBackButton)
            {
                currentIndex++;
            }
            
            tutorialIndexDict[TutorialSection.VisitNPCIsland] = currentIndex;
            tutorialData[TutorialSection.VisitNPCIsland.ToString()] = currentIndex;
        }
    }

    /// <summary>
    /// 场景修正
    /// </summary>
    private static void FieldAdjustTutorialIndex(bool isInit)
    {
        // 玩家限时引导
        if (IsTutorialUnlockAndNotComplete(TutorialSection.Limit))
        {
            // Only the Limit section's planting steps are corrected here, by counting plot states
            // in PlantingfieldModel.BothPlantDict.
            int currentIndex = tutorialIndexDict[TutorialSection.Limit];
            
            // 统计下列地是否成熟，未成熟的数量
            if (isInit && currentIndex == Index_WaitForLevelUpInFarm)
            {
                // At load the first wait-for-level step goes straight to 32, the step that checks
                // the field.
                currentIndex =Index_CheckField;
            }
            
            // Both counts cover every plot in the dictionary. A plot counts as ripe, as idle, or
            // as neither.
            int ripeCount = 0;
            int idleCount = 0;
            foreach (PlantingData pd in PlantingfieldModel.BothPlantDict.Values)
            {
                if (pd.State == Farmland_status.FARMLAND_STATUS_RIPE)
                {
                    ripeCount++;
                }

                if (pd.State == Farmland_status.FARMLAND_STATUS_IDLE)
                {
                    idleCount++;
                }
            }

            
            // 修正在第三步突然间种子都好了
            if (currentIndex == Index_IntroSkipField && ripeCount == 6)
            {
                // With all six plots ripe during the skip intro, the skip steps are passed and 38
                // comes next.
                currentIndex = Index_FieldClick;
            }

            // At load, steps 34 to 46 are chosen again from the plot counts alone.
            if (isInit)
            {
                // [sort by 引导步骤 2064 字段地块1]
                if (currentIndex >= Index_SkipField1 && currentIndex <= Index_ReapField6)
                {
                    // Fewer than six ripe plots restarts at the skip intro, 33. Six ripe plots go
                    // to 38.
                    if (ripeCount < 6)
                    {
                        currentIndex = Index_IntroSkipField;
                    }
                    else
                    {
                        currentIndex = Index_FieldClick;
                    }
                    
                    // 既然空闲地块都没，那么肯定有收获地块
                    if (idleCount == 6)
                    {
                        // The idle checks run after the ripe check and replace its result. Six
                        // idle plots mean all were reaped, so the field-over dialog, 47, comes
                        // next. Any idle plot gives 38.
                        currentIndex = Index_FieldOverDlg;
                    }else if (idleCount > 0)
                    {
                        currentIndex = Index_FieldClick;
                    }
                }
                
                
            }
            else
            {
                // [转场景修正]

                if (currentIndex >= Index_SkipField1 && currentIndex <= Index_SkipField4)
                {
                    // The skip step follows the ripe count minus two. Four ripe plots, for
                    // example, give 34 + 2 = 36.
                    currentIndex = Index_SkipField1 + (ripeCount - 2);
                }

                if (currentIndex >= Index_ReapField1 && currentIndex < Index_ReapField6)
                {
                    // The reap step follows the idle count. Three idle plots, for example, give 41
                    // + 3 = 44. Index_ReapField6 itself is left unchanged.
                    currentIndex = Index_ReapField1 + idleCount;
                }
            }
        

            // Written back unconditionally so the other passes that read tutorialIndexDict see the
            // result.
            tutorialIndexDict[TutorialSection.Limit] = currentIndex;
            tutorialData[TutorialSection.Limit.ToString()] = currentIndex;
        }
    }

    /// <summary>
    /// 前往种植订单
    /// </summary>
    public static void AdjustPrimaryOrderIndex()
    {
        // The Limit entry is read and changed here without an unlock check.
        int currentIndex = tutorialIndexDict[TutorialSection.Limit];
        // 修正索引
        if (currentIndex >= Index_IntroPrimaryOrder1 && currentIndex <= Index_IntroFinishOrderReward)
        {
            // 把索引指回44刚前往订单上面，如果
            // 如果接受的任务不是引导中设定的任务
            if (currentIndex == Index_FinishOrder &&
                PrimaryOrderModel.TaskDataDict[1].TaskID != PrimaryOrderId)
            {
                // When the order step is reached but the task in slot 1 is not PrimaryOrderId, the
                // order steps are skipped and the town hall dialog, 71, comes next.
                currentIndex = Index_IntroTownHall;
            }

            if (currentIndex >= Index_IntroPrimaryOrder1 && currentIndex <= Index_FinishOrder)
            {
                // Steps 65 to 69 restart at 65. A step of 70 is left as it is.
                currentIndex = Index_IntroPrimaryOrder1;
            }

            tutorialIndexDict[TutorialSection.Limit] = currentIndex;
            tutorialData[TutorialSection.Limit.ToString()] = currentIndex;
        }

        // The event fires on every call, whether or not the index changed.
        if (Event_DataInitialized != null)
        {
            Event_DataInitialized();
        }
    }


    /// <summary>
    /// 进入游戏校正中级订单引导索引
    /// </summary>
    public static void AdjustIntermediateOrderIndex()
    {
        // 中级订单
        if (IsTutorialUnlockAndNotComplete(TutorialSection.IntermediateOrder))
        {
            // Checks run in order, so one state can pass through several rules. A port that is
            // repairing at 2001 first goes to 2004, then on to 2005 in the skip block below.
            int currentIndex = tutorialIndexDict[TutorialSection.IntermediateOrder];
            // The row's GridID names the port building whose build state is checked.
            TutorialTableData tableData = TableMgr.Instance.GetTutorialTableData(currentIndex);

            // 建造中级订单港口
            if (currentIndex == Index_IntroRepairOrderPort || currentIndex == Index_RepairOrderPort )
            {
                // Creating or repairing leads to the skip step, 2004. A port still being designed
                // stays at 2001. A finished port moves on to 2005.
                ExistBuildingInfo buildingInfo = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(tableData.GridID);
                if (buildingInfo.mState == BUILD_STATE.BUILD_STATE_CREATING )
                {
                    // 建筑建造中
                    currentIndex = Index_SkipRepair;
                }
                else if (buildingInfo.mState == BUILD_STATE.BUILD_STATE_REPAIRING)
                {
                    // 建筑修理中
                    currentIndex = Index_SkipRepair;
                }
                else if (buildingInfo.mState == BUILD_STATE.BUILD_STATE_BUILDING)
                {
                    // 建筑设计
                    currentIndex = Index_IntroRepairOrderPort;
                }
                else if (buildingInfo.mState == BUILD_STATE.BUILD_STATE_INBUILDING)
                {
                    // 建筑已建
                    currentIndex = Index_IntroOpenOrderPort;
                }
            }
            
            // 加速修理中级订单港口
            if (currentIndex == Index_IntroSkipRepair || currentIndex == Index_SkipRepair)
            {
                // Repairing or finished ports move past the skip steps to 2005.
                ExistBuildingInfo buildingInfo = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(tableData.GridID);
                if (buildingInfo.mState == BUILD_STATE.BUILD_STATE_REPAIRING 
                    || buildingInfo.mState == BUILD_STATE.BUILD_STATE_INBUILDING)
                {
                    currentIndex = Index_IntroOpenOrderPort;
                }
            }
         
            // 领取奖励之后面板会返回到中级订单界面  UIMgr.Instance.GetCurrentFormName()获取
            if (currentIndex == Index_OpenOrderPortAfterShipBack )
            {
                // Compares by panel name. If the order panel is still open after the reward, the
                // reward intro, 2015, comes next.
                if (UIMgr.Instance.GetCurrentOpenedUIName() == "IntermediateOrderUI")
                {
                    currentIndex = Index_IntroCollectReward;
                }
            }
            
            // 如果在执行时中级订单船已经回来，但是没有显示领取奖励引导，则跳过一部分引导
            if (currentIndex == Index_IntroCollectReward)
            {
                // Looks at ship 0 only. A ship that is still sending goes back to the wait step,
                // 2012.
                if (IntermediateOrderModel.ShipDict[0]
                        .ShipData.ActionType == INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_SENDING)
                {

                    currentIndex = Index_WaitShipBack;
                }

                if (IntermediateOrderModel.ShipDict[0]
                        .ShipData.ActionType == INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_WAITTING)
                {

                    // A waiting ship skips the rest of the reward steps and jumps to 2020.
                    currentIndex = Index_ClickOtherOrderPort + 1;
                }
            }
            

            // Written unconditionally, so this call also saves an unchanged index.
            tutorialIndexDict[TutorialSection.IntermediateOrder] = currentIndex;
            tutorialData[TutorialSection.IntermediateOrder.ToString()] = currentIndex;
        }
    }


    /// <summary>
    /// 使用此方法获取指引步骤 Int
    /// </summary>
    public static int GetSectionIndex(TutorialSection section)
    {
        // Throws if called before InitData has added the section.
        return tutorialIndexDict[section];
    }


    /// <summary>
    /// 判断一个section是未开启了
    /// </summary>
    public static bool IsTutorialLockAndNotComplete(TutorialSection section)
    {
        int currentIndex = tutorialIndexDict[section];
        int endIndex = tutorialIndexEndDict[section];
        // Locked and not past its end. RenewResources is the one section whose init correction
        // relies on this.
        return tutorialStateDict[section] == TutorialState.Lock && currentIndex <= endIndex;
    }


    /// <summary>
    /// 引导Section是否已经解锁且完成了,主要用于限时引导对接种植地引导
    /// </summary>
    public static bool IsTutorialUnlockAndComplete(TutorialSection section)
    {
        int currentIndex = tutorialIndexDict[section];
        int endIndex = tutorialIndexEndDict[section];
        // Past its end while the state still reads Unlock. RefreshTutorialState uses this to turn
        // such sections into Finish.
        return currentIndex > endIndex && tutorialStateDict[section] == TutorialState.Unlock;
    }

    /// <summary>
    /// 引导Section是否已经完成
    /// </summary>
    public static bool IsTutorialComplete(TutorialSection section)
    {
        int currentIndex = tutorialIndexDict[section];
        int endIndex = tutorialIndexEndDict[section];
        // Checks only the index against the end, so the state is ignored.
        return currentIndex > endIndex;
    }

    /// <summary>
    /// 引导Section是否已经完成
    /// </summary>
    public static bool IsTutorialNotComplete(TutorialSection section)
    {
        int currentIndex = tutorialIndexDict[section];
        int endIndex = tutorialIndexEndDict[section];
        return currentIndex <= endIndex;
    }

    /// <summary>
    /// 引导Section是否已经解锁且未完成，主要用于供chip调用
    /// </summary>
    public static bool IsTutorialUnlockAndNotComplete(TutorialSection section)
    {
        int currentIndex = tutorialIndexDict[section];
        int endIndex = tutorialIndexEndDict[section];
        // The usual check before any step is shown or corrected. A Locked or Finished section
        // fails it even if its index is in range.
        return currentIndex <= endIndex && tutorialStateDict[section] == TutorialState.Unlock;
    }

    /// <summary>
    /// 下一步骤
    /// </summary>
    public static void NextStep(TutorialSection section = TutorialSection.Limit)
    {
        // 注意：CurrentIndex在引导界面刷新前就变化了 
        currentActiveSection = section;

        // The UI hides the step at the old index before the increment.
        if (Event_BeforeTutorialIndexChange != null)
        {
            Event_BeforeTutorialIndexChange(tutorialIndexDict[section]);
        }

        // Analytics records the step being left. TutorialIndexChangeEnd records the step that
        // follows.
        TDGAModel.TutorialStaticsStart(section, tutorialIndexDict[section]);
        
        // Increments by one. RuntimeAdjustTutorialIndex may then move it further.
        tutorialIndexDict[section]++;
      
        tutorialData[section.ToString()] = tutorialIndexDict[section];
        
        // Corrects several sections, not only the one just advanced, so other sections can also
        // change on this call.
        RuntimeAdjustTutorialIndex();

        WelvaroDebug.Log("TutorialModel",
            "NextStep，当前值为：" + tutorialIndexDict[section], WelvaroDebug.SymbolType.None);

        // Runs after the correction, so the after-change event or the completion check sees the
        // final index.
        TutorialIndexChangeEnd(section);

        // Sends the whole tutorial JSON with message id 513 after every step change.
        NetMgr.Instance.Send(513, tutorialData.ToString(), null);
    }

    /// <summary>
    /// 上一步骤
    /// </summary>
    public static void PreviousStep(TutorialSection section = TutorialSection.Limit)
    {
        // Unlike NextStep, this neither sets the active section nor runs the runtime correction,
        // so the index lands exactly one step back.
        if (Event_BeforeTutorialIndexChange != null)
        {
            Event_BeforeTutorialIndexChange(tutorialIndexDict[section]);
        }

        TDGAModel.TutorialStaticsStart(section, tutorialIndexDict[section]);
        
        tutorialIndexDict[section]--;
        
        tutorialData[section.ToString()] = tutorialIndexDict[section];

        WelvaroDebug.Log("TutorialModel",
            "PreviousStep，当前值为：" + tutorialIndexDict[section], WelvaroDebug.SymbolType.None);
        
        TutorialIndexChangeEnd(section);

        NetMgr.Instance.Send(513, tutorialData.ToString(), null);
    }

    /// <summary>
    /// 设置步骤
    /// </summary>
    public static void SetStep(int newIndex , TutorialSection section = TutorialSection.Limit)
    {
        
        if (Event_BeforeTutorialIndexChange != null)
        {
            Event_BeforeTutorialIndexChange(tutorialIndexDict[section]);
        }

        TDGAModel.TutorialStaticsStart(section, tutorialIndexDict[section]);
        
        // Only a forward move runs the runtime correction, so setting an earlier index is stored
        // exactly as given.
        int deta =  newIndex - tutorialIndexDict[section];
        
        tutorialData[section.ToString()] = newIndex;
        tutorialIndexDict[section] = newIndex;
        // For example, SetStep(48) from 47 runs the correction, while SetStep(40) from 47 does
        // not.
        if (deta > 0)
        {
            RuntimeAdjustTutorialIndex();
        }
        
        WelvaroDebug.Log("TutorialModel",
            "SetStep，当前值为：" + tutorialIndexDict[section], WelvaroDebug.SymbolType.None);
        
        TutorialIndexChangeEnd(section);

        NetMgr.Instance.Send(513, tutorialData.ToString(), null);
    }

    private static void TutorialIndexChangeEnd(TutorialSection section)
    {
        // Analytics records the step the section ends on after the change.
        TDGAModel.TutorialStaticsOver(section, tutorialIndexDict[section]);
        
        // While still in range, the UI is told to show the new step. Past the end, the section
        // becomes Finish and the complete event fires.
        if (tutorialIndexDict[section] <= tutorialIndexEndDict[section])
        {
            if (Event_AfterTutorialIndexChange != null)
            {
                Event_AfterTutorialIndexChange(tutorialIndexDict[section]);
            }
        }
        else
        {
            // After this the section fails IsTutorialUnlockAndNotComplete, so no later correction
            // or step display touches it.
            tutorialStateDict[section] = TutorialState.Finish;

            if (Event_TutorialComplete != null)
            {
                Event_TutorialComplete(section);
            }
        }
    }


    /// <summary>
    /// 刷新当前步骤
    /// </summary>
    public static void ShowCurrentStep(TutorialSection section)
    {
        // Checks the key, so this can be called before InitData without throwing.
        if (Event_AfterTutorialIndexChange != null && tutorialIndexDict.ContainsKey(section))
        {
            Event_AfterTutorialIndexChange(tutorialIndexDict[section]);
        }
    }

    /// <summary>
    /// 隐藏当前步骤
    /// </summary>
    public static void HideCurrentStep(TutorialSection section)
    {
        // Checks the key, which lets InitData call it on the first run while the index dictionary
        // is still empty.
        if (Event_BeforeTutorialIndexChange != null && tutorialIndexDict.ContainsKey(section))
        {
            Event_BeforeTutorialIndexChange(tutorialIndexDict[section]);
        }
    }


    public static void LockTutorial(TutorialSection section)
    {
        tutorialStateDict[section] = TutorialState.Lock;
    }

    public static void UnLockTutorial(TutorialSection section)
    {
        // 有时服务器没有反馈引导解锁信息，只是Index发生变化，但此时显示界面的接口已经失效了无法显示
        // 所以这里调用ShowCurrentStep再调用一次，去强制显示界面
        if (tutorialStateDict[section] == TutorialState.Lock)
        {
            // Only a Locked section is unlocked and shown. A Finished section keeps its state.
            tutorialStateDict[section] = TutorialState.Unlock;
            ShowCurrentStep(section);
        }
    }
    
    /// <summary>
    /// 弹出好评系统
    /// </summary>
    public static void CheckToShowRateGame()
    {
        // 14级进入都给一次机会
        if (GamePlayerModel.UserData.Level == 14 && !PlayerProfile.LoadRateGameDisplayed())
        {
            // 本地记录弹出评价界面
            PlayerProfile.SaveRateGameDisplayed(true);

            // 弹出评价界面
            UIMgr.Instance.ShowUI<PanelRateUICtrl>("PanelRateUI");
        }
    }

    public static void CheckToShowSavePlayerAccountPanel()
    {
    }


    /// <summary>
    /// 检查引导状态
    /// </summary>
    private static void RefreshTutorialState()
    {
        // 首先处理解锁状态
        // 限时引导
        if (IsTutorialUnlockAndComplete(TutorialSection.Limit))
        {
            // States only move forward here for most sections: Lock to Unlock by level or index,
            // and Unlock to Finish once past the end.
            tutorialStateDict[TutorialSection.Limit] = TutorialState.Finish;
        }

        // 请求好友帮助
        if (GetSectionIndex(TutorialSection.RequestFriendHelp) > Index_FillBoxItemNotEnough)
        {
            // The request-help section unlocks as soon as its index has moved past 3000.
            tutorialStateDict[TutorialSection.RequestFriendHelp] = TutorialState.Unlock;
        }

        if (IsTutorialComplete(TutorialSection.RequestFriendHelp))
        {
            // Completion is checked after the unlock, so a section already past its end ends as
            // Finish.
            tutorialStateDict[TutorialSection.RequestFriendHelp] = TutorialState.Finish;
        }

        // 升级仓库
        if ((GetSectionIndex(TutorialSection.UpgradeWarehouse) > Index_WareHouseIsFull))
        {
            // Same pattern as the request-help section, using the warehouse-full step 4000.
            tutorialStateDict[TutorialSection.UpgradeWarehouse] = TutorialState.Unlock;
        }

        if (IsTutorialComplete(TutorialSection.UpgradeWarehouse))
        {
            tutorialStateDict[TutorialSection.UpgradeWarehouse] = TutorialState.Finish;
        }

        //扩展土地
        if (IsTutorialComplete(TutorialSection.ExtendTerrain))
        {
            // Only the finish state is set here. No level rule unlocks this section in this
            // method.
            tutorialStateDict[TutorialSection.ExtendTerrain] = TutorialState.Finish;
        }
    
        // 除了新手主线引导的其他功能引导
        int playerLevel = GamePlayerModel.UserData.Level;

        // At level 4 or higher, a Locked ExtendPlantField becomes Unlocked, then Finish if its
        // index is already past the end.
        if (playerLevel >= ExtendTerr)
        {
            // 扩展种植地
            if (tutorialStateDict[TutorialSection.ExtendPlantField] == TutorialState.Lock)
            {
                // Only a Locked section changes, so a Finished one is never reopened.
                tutorialStateDict[TutorialSection.ExtendPlantField] = TutorialState.Unlock;
            }

            // 检查完成状态
            if (IsTutorialUnlockAndComplete(TutorialSection.ExtendPlantField))
            {
                tutorialStateDict[TutorialSection.ExtendPlantField] = TutorialState.Finish;
            }
        }

        // The first entry of the building's level list is the unlock level. Level 5 against a
        // level list starting at 5, for example, unlocks the intermediate order section.
        buildinginfo info = TableMgr.Instance.GetBuildingInfoByBuildingId(IntermediaOrderBuildingID);
        // Indexes entry 0, so every building id used here needs at least one level in the table.
        if (playerLevel >= info.level[0])
        {
            // 中级订单
            if (tutorialStateDict[TutorialSection.IntermediateOrder] == TutorialState.Lock)
            {
                tutorialStateDict[TutorialSection.IntermediateOrder] = TutorialState.Unlock;
            }

            // 检查完成状态
            if (IsTutorialUnlockAndComplete(TutorialSection.IntermediateOrder))
            {
                tutorialStateDict[TutorialSection.IntermediateOrder] = TutorialState.Finish;
            }
        }

        
        // Unlike the other gates, this one sets Lock rather than Unlock while unfinished, and the
        // init correction for RenewResources runs only in that Lock state.
        buildinginfo appinfo = TableMgr.Instance.GetBuildingInfoByBuildingId(AppleTreeID);
        if (playerLevel >= appinfo.level[0])
        {
            // 再生资源
            if (IsTutorialComplete(TutorialSection.RenewResources))
            {
                tutorialStateDict[TutorialSection.RenewResources] = TutorialState.Finish;
            }
            else
            {
                // Also replaces an Unlock with Lock each time this method runs.
                tutorialStateDict[TutorialSection.RenewResources] = TutorialState.Lock;
            }
        }

        // 参观资源岛
        if (playerLevel >= VisitNpcIsland)
        {
            
            if (IsTutorialComplete(TutorialSection.VisitNPCIsland))
            {
                tutorialStateDict[TutorialSection.VisitNPCIsland] = TutorialState.Finish;
            }
            else
            {
                // Reassigned on every refresh, so the state follows the current level in both
                // directions.
                tutorialStateDict[TutorialSection.VisitNPCIsland] = TutorialState.Unlock;
            }
        }
        else
        {
            // Below the level, the section is Locked again even if it was Unlocked before.
            tutorialStateDict[TutorialSection.VisitNPCIsland] = TutorialState.Lock;
        }

        // The trade market, airport, oil well and black market gates below all follow one pattern:
        // unlock from Lock when the building's unlock level is reached, then mark Finish if
        // already past the end.
        buildinginfo tmp = TableMgr.Instance.GetBuildingInfoByBuildingId(TradeMarketID);
        if (playerLevel >= tmp.level[0])
        {
            // 工会市场
            if (tutorialStateDict[TutorialSection.TradeMarket] == TutorialState.Lock)
            {
                tutorialStateDict[TutorialSection.TradeMarket] = TutorialState.Unlock;
            }

            // 检查完成状态
            if (IsTutorialUnlockAndComplete(TutorialSection.TradeMarket))
            {
                tutorialStateDict[TutorialSection.TradeMarket] = TutorialState.Finish;
            }
        }

        // The airport building's level gates the advanced order section.
        buildinginfo airPortInfo = TableMgr.Instance.GetBuildingInfoByBuildingId(AirPortID);
        if (playerLevel >= airPortInfo.level[0])
        {
            // 高级订单
            if (tutorialStateDict[TutorialSection.AdvancedOrder] == TutorialState.Lock)
            {
                tutorialStateDict[TutorialSection.AdvancedOrder] = TutorialState.Unlock;
            }

            // 检查完成状态
            if (IsTutorialUnlockAndComplete(TutorialSection.AdvancedOrder))
            {
                tutorialStateDict[TutorialSection.AdvancedOrder] = TutorialState.Finish;
            }
        }

        // Same gate pattern for the oil well section.
        buildinginfo oilWellInfo = TableMgr.Instance.GetBuildingInfoByBuildingId(OilWellID);
        if (playerLevel >= oilWellInfo.level[0])
        {
            // 油井
            if (tutorialStateDict[TutorialSection.OilWell] == TutorialState.Lock)
            {
                tutorialStateDict[TutorialSection.OilWell] = TutorialState.Unlock;
            }

            // 检查完成状态
            if (IsTutorialUnlockAndComplete(TutorialSection.OilWell))
            {
                tutorialStateDict[TutorialSection.OilWell] = TutorialState.Finish;
            }
        }

        // Same gate pattern for the black market section.
        buildinginfo blackMarketInfo = TableMgr.Instance.GetBuildingInfoByBuildingId(BlackMarketID);
        if (playerLevel >= blackMarketInfo.level[0])
        {
            // 黑市
            if (tutorialStateDict[TutorialSection.BlackMarket] == TutorialState.Lock)
            {
                tutorialStateDict[TutorialSection.BlackMarket] = TutorialState.Unlock;
            }

            // 检查完成状态
            if (IsTutorialUnlockAndComplete(TutorialSection.BlackMarket))
            {
                tutorialStateDict[TutorialSection.BlackMarket] = TutorialState.Finish;
            }
        }

        // 观光歌剧院引导
        // 读取缓存的数据，判断玩家是否拥有建筑
        ExistBuildingInfo data = PlayerDate.Instance.FarmingBuildingMode.GetBuildingDataByBuildingID(OperaHouseID);
        // The opera house check is last in this method, so returning early below skips nothing
        // else.
        buildinginfo opearaInfo = TableMgr.Instance.GetBuildingInfoByBuildingId(OperaHouseID);

        // Below the unlock level the opera state is left as it was.
        if (playerLevel < opearaInfo.level[0])
        {
            return;
        }


        // Null here means no opera house is in the player's cached building data.
        if (data == null)
        {
            // 解锁opera引导   没有这个引导可以被解锁
            if (tutorialStateDict[TutorialSection.Operahouse] == TutorialState.Lock)
            {
                // Unlocks only from Lock, as with the other building gates.
                tutorialStateDict[TutorialSection.Operahouse] = TutorialState.Unlock;
            }

            // 在引导自动完成后 设置其状态
            if (IsTutorialUnlockAndComplete(TutorialSection.Operahouse))
            {
                // A section already past its end moves from Unlock to Finish.
                tutorialStateDict[TutorialSection.Operahouse] = TutorialState.Finish;
            }
        }
        else
        {
            //  如果玩家已经拥有了 则仅仅不用解锁引导
            tutorialStateDict[TutorialSection.Operahouse] = TutorialState.Finish;
        }
    }


    #region 监听玩家数据变化
    /// <summary>
    /// 玩家等级变化
    /// </summary>
    private static void PlayerLevelChanged(int level)
    {
        // A level change can unlock sections, so their states are refreshed. Indices are left
        // alone.
        RefreshTutorialState();
    }

    /// <summary>
    /// 玩家繁荣度变化
    /// </summary>
    private static void PlayerProsperityChanged(int prosperity)
    {
        // 扩展种植地索引
        if (IsTutorialUnlockAndNotComplete(TutorialSection.ExtendPlantField))
        {
            // Only steps 1002 to 1006 of this section react to prosperity.
            int currentIndex = tutorialIndexDict[TutorialSection.ExtendPlantField];

            // Once prosperity changes while the decoration flow is under way, the flow jumps to
            // the enough or not-enough step, whichever the current prosperity gives.
            if (currentIndex >= Index_OpenBuildingShopForDecoration && currentIndex < Index_ProsperityEnough)
            {
                // 是否满足繁荣度
                buildinginfo plantFiledBuildingID = TableMgr.Instance.GetBuildingInfoByBuildingId(10001);
                // The required prosperity is read from the prosperity list of the building info
                // fetched for 10001, at the position given by how many of that product the player
                // already has. With 2 owned, for example, entry 2 is the threshold.
                if (GamePlayerModel.UserData.Prosperity >= plantFiledBuildingID.prosperity[PanelTheShopModel.GetProductShopData(10001).ExistCount])
                {
                    currentIndex = Index_ProsperityEnough;
                }
                else
                {
                    // Below the threshold, the not-enough step, 1013, comes next.
                    currentIndex = Index_ProsperityNotEnough;
                }

                // 隐藏引导
                HideCurrentStep(TutorialSection.ExtendPlantField);

                // 变量修改
                tutorialIndexDict[TutorialSection.ExtendPlantField] = currentIndex;
                // The old step is hidden before the index changes, because HideCurrentStep reports
                // the index stored at the time it is called.
                tutorialData[TutorialSection.ExtendPlantField.ToString()] = currentIndex;

                // 重新弹出界面
                UIMgr.Instance.PopToHomePage();
                // Returns to the home page first, then asks the tutorial UI to show whichever step
                // is now current.
                TutorialUICtrl.Instance.CheckToShowTutorial();
            }
        }
    }
    #endregion

}
