/*
 * Drives the home-screen HUD: the currency and experience counters, the order and feature buttons,
 * the opera-house buff indicator, the daily-task markers and the reward icons that fly into them.
 * OnCreate hooks up buttons, press-and-hold tooltips, many static model events and a UIEventManger
 * listener, then seeds the counters through InitializeAllMainUIData. OnDestroy detaches the same
 * set. Model events and HandleEvent cases refresh button markers and play animations through the
 * shared GameMainAnimation. PlayTipFlyAnimation sends an icon to a fixed target, and
 * TipFlyAnimationOver updates the matching counter through UpdateOneMainUIData when the icon
 * lands. The shouldPlayBottomButtonAnimation flag is set when certain panels open over the info
 * float, and ShowBottomButton clears it after one use.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;

/// <summary>
/// A UI panel (UGUIUIBase) that also receives global event ids through IEventListener; HandleEvent
/// and EventProority near the end of the class are that interface's members.
/// </summary>
public class PanelMainUICtrl : UGUIUIBase, IEventListener
{
    #region Definition
	/// <summary>
	/// Passed to ReturnFriendListCount in RefreshFriendRedPoint; a count of zero for this list
	/// keeps the friend red dot hidden.
	/// </summary>
	public const int RECOMMAND_LIST_PANEL_INDEX = 2;      // 好友推荐列表在这个面板的下标
	/// <summary>
	/// Static, so it outlives any panel instance; OnCreate adds TipFlyAnimationOver and OnDestroy
	/// removes it, and that pairing keeps a destroyed panel from still receiving fly-end calls.
	/// </summary>
	public static Action<TipFlyMessage> Event_TipFlyMoveOver;
    /// <summary>
    /// Set in Awake to the panel that awoke most recently; other code can reach the HUD through it.
    /// </summary>
    public static PanelMainUICtrl instance;
    #endregion

    #region Public Field
    public GameObject mProsperityComponent;
    public Animator LevelImage;                                                                   // 玩家头像旁的动画
    public Button pepleIconGameObjectButton;
    public Image peopleIconImage;
    public Text likeFewText;

    public Image LevelBGImage;                                                                    // 经验界面  
    public Image ProsperityBGImage;                                                               // 人气界面
    public Image likeImage;                                                                       // 点赞界面

    public Button RankButton;
    public Text coinText;                                                                         // 金币        
    public Text diamondText;                                                                      // 钻石
    public Text friendshipText;                                                                   // 交友点
    public Button SetButton;                                                                      // 设置按钮
    public GameObject StorymissionsComponent;
    public Button WanShengjieButton;

    public Button editterrainButton;
    public Button theprimaryorderButton;                                                          // 初级的订单按钮              
    public Button intermediateordersButton;                                                       // 中级的订单按钮  
    public Button highorderButton;                                                                // 高级的订单按钮
    public Button buildingthestoreButton;                                                         // 建造商店
    public Button addCoinButton;
    public Button AddDiamondButton;
    public Button addFriendshipButton;
    public Button storymissionsButton;
    public Button buildtimeButton;                                                                // 歌剧院建造时间buff
    public Button dailyTaskButton;
    public Text dailyTaskText;
    /// <summary>
    /// Besides being the harvest fly target, this transform holds the "Text" child for the item
    /// count and the "Image2" animator, and OnShow raises its Canvas sorting order.
    /// </summary>
    public Transform warehousegetitems;                                                           // 飞行点 收获物
    public Button friendButton;
    /// <summary>
    /// Its width is set by RefreshWarehouseInfo between 20 and 202 according to how full the
    /// warehouse is, with a fixed height of 33.
    /// </summary>
    public Transform articlewarehousecapacityImage;                                               // 物品仓库容量
    public Text BuffText;                                                                         // 歌剧院Buff
    public Image BuffImage;                                                                       // 歌剧院Buff图片
    public Transform expFlyPosition;                                                              // 飞行点 经验
    public Transform coinFlyPostion;                                                              // 飞行点 金币
    public Transform diamondFlyPostion;                                                           // 飞行点 钻石
    public Transform friendshipFlyPosition;                                                       // 飞行点 友谊点
    public Transform warehouseGetItemFlyPosition;                                                 // 飞行点 收获
    public Transform  wanshengjieFlyPosition;
    public Transform operateGetBuffPosition;                                                      // 歌剧院广告BUFF飞行点
    public Transform prosperityFlyPosition;                                                       // 飞行点 人气

    /// <summary>
    /// outline and outline1 are the two parents the opera-house buff container moves between:
    /// OperaHouseCanLookVideoBuff puts it under outline, while the active-buff paths put it under
    /// outline1.
    /// </summary>
    public RectTransform outline;
    public RectTransform outline1;
    /// <summary>
    /// mBuildtimeComponent (buff timer) and mLookVideoComponent (watch-video offer) are switched so
    /// that one is active and the other inactive on each path that touches them.
    /// </summary>
    public GameObject mBuildtimeComponent;

    public GameObject mLookVideoComponent;

    public GameObject friendRedPoint;
    #endregion 

    #region Private Field
    public Button EnterOperahouseUIButton;
    /// <summary>
    /// Public, but OnCreate overwrites it with the GameMainAnimation found on this object.
    /// </summary>
    public GameMainAnimation SelfMainAnimaion;

    /// <summary>
    /// SelfDialog is the single tooltip shared by the level, prosperity, like and buff press
    /// handlers; each press moves it under the pressed element.
    /// </summary>
    private UIAppearAnimation SelfAnimation;
    private RectTransform SelfDialog;
    #endregion

    public float Unitschedule = 2.5f;

    #region MonoBehaviour
    // Awake每个类都先执行Awake在执行Start的
    public void Awake()
    {
        instance = this;
        // Both HUD containers get the iPhone X layout adjustment in Awake; the bool argument
        // differs between the two calls.
        GameData.AdjustUILayoutOnIPhoneX(outline,false);
        GameData.AdjustUILayoutOnIPhoneX(outline1,true);
    }

    public void Start()
    {
        // Sends the warehouse part of the top HUD out as soon as the panel starts.
        SelfMainAnimaion.PlayOneAnimatorOut((int)GameMainAnimation.AnimatorChild.Mainuitopwarehouse);
        // These UIMgr subscriptions let OnUIShow and OnUIHide see every panel that opens or
        // closes, which is what re-shows the bottom order buttons.
        UIMgr.Instance.Event_UIShow+=OnUIShow;
		UIMgr.Instance.Event_UIHide+=OnUIHide;

    }

    public Animator dailyTaskAnimation;                                                             // 日常任务按钮动画

    public DynamicSlider dynamicSlider;                                                             // 经验值界面值
    public DynamicNumber goldDynamicNumber;                                                         // 玩家金币
    public DynamicNumber diamondDynamicNumber;                                                      // 玩家钻石
    public DynamicNumber prosperityDynamicNumber;                                                   // 玩家人气
    public DynamicNumber friendPointDynamicNumber;                                                  // 玩家交友点

    public Text  activityTimeText;                                                                  // 活动时间
    public GameObject[] threeGreenPoint = new GameObject[3];                                        // 日常任务完成状态
    public GameObject[]  threeParticle= new GameObject[3];                                          // 日常任务特效动画

    /// <summary>
    /// Countdown in seconds; Update lowers it by the frame time only while it is positive and
    /// writes it to BuffText.
    /// </summary>
    private float DaoJishi;
    public void Update()
    {
        if (DaoJishi > 0)
        {
            // Built from the value before this frame's decrement and truncated to whole seconds,
            // so 3725.6 shows 01:02:05.
            TimeSpan timeSpans1 = new TimeSpan(0, 0, (int)DaoJishi);
            DaoJishi -= Time.deltaTime;
            BuffText.text = string.Format("{0:00}:{1:00}:{2:00}",
                timeSpans1.Hours,
                timeSpans1.Minutes,
                timeSpans1.Seconds);
        }




    }

    #endregion 

    #region PanelBase
    //订单界面按钮上的标记
    public GameObject highOrderPoint;
    /// <summary>
    /// Filled by RefreshHighOrderButtonState, which always sets it to an empty string; the dot
    /// alone shows that a high order can be filled.
    /// </summary>
    public Text highOrderFillableCountText;

    private Image  NPCIMAGE;
    protected override void OnUGUIComponentInit(FindComponent com)
    {

    }
    /// <summary>
    /// Backing list for FindNames; it is empty, so the base class gets no names to look up.
    /// </summary>
    private List<string> mFindNames = new List<string>();
    protected override List<string> FindNames
    {
        get
        {
            return mFindNames;
        }
    }

	/// <summary>
	/// Cached in OnCreate and toggled by RefreshIntermediateOrderButtonState to show that some ship
	/// can be filled.
	/// </summary>
	private GameObject intermediateShipFillable;
    private Image primaryButtonOverlayImage;
    /// <summary>
    /// Ship id from IntermediateOrderModel.GetAnFillableShipID; a negative value means none, and
    /// the value is passed to IntermediateOrderUI when its button is clicked.
    /// </summary>
    private int fillableIntermedaiteShipIndex;
    /// <summary>
    /// Task position handed to PrimaryOrderUI on click; RefreshPrimaryOrderButtonState sets it to 1
    /// when no task can be done.
    /// </summary>
    private int canBeDonePrimaryTaskPosition;
    /// <summary>
    /// Holds the bool returned by AdvancedOrderModel.JudgeFillableOrder, not a count.
    /// </summary>
    private bool canBeDoneHighOrderBoxCount;

    /// <summary>
    /// Set when a panel opened over the info float should bring back the bottom buttons on close;
    /// ShowBottomButton resets it after one replay.
    /// </summary>
    private bool shouldPlayBottomButtonAnimation;
    
    // 玩家旧数据(用于判断数字滚动)
    int oldExpLevel;
    /// <summary>
    /// oldExp is the base the exp case in UpdateOneMainUIData adds to, so it has to be seeded by
    /// InitializeAllMainUIData before any exp update arrives.
    /// </summary>
    int oldExp;
    int oldGold;
    int oldDiamond;
    int oldProsperity;
    int oldFriendPoint;

    // 打开UI
    protected override void OnCreate()
    {
        // Runs before any event is hooked up, so the level-gated buttons are correct before a
        // model event can refresh them.
        InitUIAccording(GamePlayerModel.UserData.Level);
        // The node has to be attached to UIEventManger before the id list below is registered;
        // HandleEvent then receives those ids.
        UIEventManger.Instance.AttachEventNode(this);

        // Eleven ids are registered; ids that have no case in HandleEvent arrive there and change
        // nothing.
        AttachEventListener(new ushort[] {
            GlobalEvent.ID_PLAY_TOPANIMATION,
            GlobalEvent.ID_HIDE_TOPANIMATION,
            GlobalEvent.ID_UPDATA_ICONSTATE,
            GlobalEvent.ID_GET_GAMEDATA,
            GlobalEvent.ID_SET_REVENUE,
            GlobalEvent.ID_DECREASE_COMPONET_PLAYERDATA,
            GlobalEvent.ID_ADVANCEDORDER_GET_COUNT,
            GlobalEvent.ID_SET_MAIN_TASKLISTMARK_ICON,
            GlobalEvent.ID_PLAY_MAIN_TIP_FLY_ANIMATION,
            GlobalEvent.ID_MAINUI_PLAY_OPERAHOUSE_IDLE,
            GlobalEvent.ID_IDLE_ACTIVITY
        }, this);

        dailyTaskText.text = TableMgr.GetLanguageValue(GameLanguageType.DailyTask);
        SelfAnimation = GetComponent<UIAppearAnimation>();
        // The shared tooltip is the second entry of the UIAppearAnimation target list and has to
        // exist for the press handlers to work.
        SelfDialog = GetComponent<UIAppearAnimation>().Tagerttransform[1].GetComponent<RectTransform>();
        SelfMainAnimaion = GetComponent<GameMainAnimation>();
        // SelfMainAnimaion is replaced here before any animation call in OnCreate, so the
        // inspector value is only used before OnCreate.
        SelfMainAnimaion.InitBothUISort();

        // OnCreate passes this panel's transform with ID_IDLE_ACTIVITY, while OnShow sends the
        // same id with null.
        PlayerDate.Instance.SendEvent(GlobalEvent.ID_IDLE_ACTIVITY, transform);

        pepleIconGameObjectButton.onClick.AddListener(PepleHeadIconButtonClick);

        // The three order buttons start hidden; only the ID_ADVANCEDORDER_GET_COUNT case of
        // HandleEvent shows them and places them in slots.
        theprimaryorderButton.transform.parent.gameObject.SetActive(false);
        intermediateordersButton.transform.parent.gameObject.SetActive(false);
        highorderButton.transform.parent.gameObject.SetActive(false);
        // The shop's new-unlock badge starts hidden until RefreshBuildingCount finds a positive
        // total.
        buildingthestoreButton.transform.Find("ButtonAnimation/Image/BuildingthestoreImage").gameObject.SetActive(false);

		// Both overlay objects are cached here, before the order-model events below are
		// subscribed, because the refresh methods those events call write to them.
		primaryButtonOverlayImage = theprimaryorderButton.transform.Find("ButtonAnimation/TheprimaryorderOverImage").GetComponent<Image>();
		intermediateShipFillable = intermediateordersButton.transform.Find("ButtonAnimation/IntermediateordersImage").gameObject;
	
		// 基本按钮
        SetButton.onClick.AddListener(OnSetButtonClick);
        WanShengjieButton.onClick.AddListener(OnAcyicityClick);
        editterrainButton.onClick.AddListener(OnEditterrainButtonClick);
        theprimaryorderButton.onClick.AddListener(OnTheprimaryorderButtonClick);                        
        intermediateordersButton.onClick.AddListener(OnIntermediateordersButtonClick);
        highorderButton.onClick.AddListener(OnHighorderButtonClick);
        buildingthestoreButton.onClick.AddListener(OnBuildingthestoreButtonClick);
        friendButton.onClick.AddListener(OnFriendsButtonClick);
        addCoinButton.onClick.AddListener(OnAddCoinButtonClick);
        AddDiamondButton.onClick.AddListener(OnAddDiamondButtonClick);
        addFriendshipButton.onClick.AddListener(OnAddFriendshipButtonClick);
        storymissionsButton.onClick.AddListener(OnStorymissionsButtonClick);
        dailyTaskButton.onClick.AddListener(OnDailyTaskClick);

		// 歌剧院按钮
        EnterOperahouseUIButton.onClick.AddListener(()=>{

            UIMgr.Instance.PopToHomePage();
            UIMgr.Instance.ShowUI("PanelOperahouseUI",typeof(PanelOperahouseUICtrl));
            TDGAModel.MianUITipEvent(MainUIButtonTipEnum.btn_advertise);
            OperaHouseLookVideoOver();
        });

        // 初始化好友排名按钮
        RankButton.onClick.AddListener(OnRankButtonTip);

        // 点击详细信息
		EventTriggerListener listener00 = EventTriggerListener.Get(LevelBGImage.gameObject);
        listener00.onDown = OnLevelButtonDown;
        listener00.onUp = OnLevelButtonUp;

		EventTriggerListener listener01 = EventTriggerListener.Get(ProsperityBGImage.gameObject);
        listener01.onDown = OnProsperityButtonDown;
        listener01.onUp = OnProsperityButtonUp;

		EventTriggerListener listener02 = EventTriggerListener.Get(likeImage.gameObject);
        listener02.onDown = OnLikeImageDown;
        listener02.onUp = OnLikeImageUp;

		EventTriggerListener listener03 = EventTriggerListener.Get(buildtimeButton.gameObject);
        listener03.onDown = OnBuildtimeButtonClickDown;
        listener03.onUp = OnBuildtimeButtonClickUp;

        // The town hall's avatar toggle sets whether the experience slider shows the avatar.
        TownHallUICtrl.Event_choiceToggleTip += Response_IsShowAvatar;
        // 监听需要
        GamePlayerModel.Event_InitializeMainUIData  += InitializeAllMainUIData;
        // Level, icon and head-url changes come from delegates on the current UserData object;
        // OnDestroy removes them only if UserData is not null.
        GamePlayerModel.UserData.Delegate_LevelChanged += Player_Event_LevelChanged;
        GamePlayerModel.UserData.Delegate_IconChanged += Delegate_IconChanged;
        GamePlayerModel.UserData.Delegate_HeadUrlChanged += Delegate_HeadUrlChanged;
        // UpdateOneMainUIData is subscribed to two separate player-data events here and at the
        // later line, and both are removed in OnDestroy.
        GamePlayerModel.Event_PlayerDataChangedNoneAnimation += UpdateOneMainUIData;
        ActivityMode.instance.Event_TimeOver += Event_ActivityTimeOver;
        ActivityMode.instance.Event_DataInitialized += Event_ActivityDataInitialized;
        ActivityMode.instance.Event_UpdateTime += Event_ActivityUpdateTime;

		PrimaryOrderModel.Event_DataInitialized += RefreshPrimaryOrderButtonState;		
		PrimaryOrderModel.Event_TaskListStateChanged += PrimaryOrderModel_Event_TaskListStateChanged;
		IntermediateOrderModel.Event_DataInitialized += RefreshIntermediateOrderButtonState;
		AdvancedOrderModel.Event_RefreshHighOrderButtonState += RefreshHighOrderButtonState;

		
        WarehouseModel.Event_ItemCountChanged += Warehouse_Event_ItemCountChange;
        WarehouseModel.Event_LevelUp += Warehouse_Event_LevelUp;
        
		LoadingUI.Event_RECONNECTION += Reconnection_Event_Update;


        PanelTheShopModel.Event_OnTipCountChanged += RefreshBuildingCount;
        floatCtrl.Event_DeleteAnimationOver += DeleteAnimationOver;
        PlayerDate.Instance.FriendSystemInstance.Event_RefreshMainUIFriendRedPoint += RefreshFriendRedPoint;
		Event_TipFlyMoveOver += TipFlyAnimationOver;
        PlantingfieldUICtrl.Event_PlantingTypeChange += Event_PlantingTypeChange;
        GamePlayerModel.Event_PlayerDataChangeWithOutAnimation += UpdateOneMainUIData;
        DailyTaskDataModel.Event_RefreshGreenPointAfterFinishOneTask += RefreshGreenPoint;
        DailyTaskDataModel.Event_InitMainUIDailyTaskButton += PlayDailyTaskButtonAnim;
        DailyTaskDataModel.Event_HideDailyTaskButton += HideDailyTaskButton;
        // The daily-task button and its green dots are set up once here; later changes come
        // through the DailyTaskDataModel events subscribed just above.
        PlayDailyTaskButtonAnim();
        RefreshGreenPoint();

        // Called with no arguments, so the count and the bar are read from WarehouseModel.
        RefreshWarehouseInfo();
        // Seeds the old* baselines and the counters from the current UserData before the first
        // animated update can arrive.
        InitializeAllMainUIData();
        // OperahouseSystem.ToMianUI is deferred by half a second through Timer rather than called
        // during creation.
        Timer.AddDelayFunc(0.5f,delegate {OperahouseSystem.instance.ToMianUI();},true);
    }

    private void Response_IsShowAvatar(bool isShow)
    {
        // Forwards the town hall's avatar toggle to the experience slider display.
        dynamicSlider.SetSliderUI(isShow);
    }

    /// <summary>
    /// The UIEventManger listeners and the static and model events attached in OnCreate are
    /// detached.
    /// </summary>
    protected override void OnDestroy()
    {
        // The base teardown runs first; each detach below matches a subscription made in OnCreate.
        base.OnDestroy();
        TownHallUICtrl.Event_choiceToggleTip -= Response_IsShowAvatar;
        GamePlayerModel.Event_InitializeMainUIData -= InitializeAllMainUIData;
        // UserData, ActivityMode.instance, PlayerDate's friend system and UIEventManger may
        // already be gone during teardown, so their detaches are guarded by null checks.
        if (GamePlayerModel.UserData != null)
        {
            GamePlayerModel.UserData.Delegate_LevelChanged -= Player_Event_LevelChanged;
            GamePlayerModel.UserData.Delegate_IconChanged -= Delegate_IconChanged;
            GamePlayerModel.UserData.Delegate_HeadUrlChanged -= Delegate_HeadUrlChanged;
        }
        GamePlayerModel.Event_PlayerDataChangedNoneAnimation -= UpdateOneMainUIData;
        if (ActivityMode.instance != null)
        {
            ActivityMode.instance.Event_TimeOver -= Event_ActivityTimeOver;
            ActivityMode.instance.Event_DataInitialized -= Event_ActivityDataInitialized;
            ActivityMode.instance.Event_UpdateTime -= Event_ActivityUpdateTime;
        }
        PrimaryOrderModel.Event_DataInitialized -= RefreshPrimaryOrderButtonState;
        PrimaryOrderModel.Event_TaskListStateChanged -= PrimaryOrderModel_Event_TaskListStateChanged;
        IntermediateOrderModel.Event_DataInitialized -= RefreshIntermediateOrderButtonState;
        AdvancedOrderModel.Event_RefreshHighOrderButtonState -= RefreshHighOrderButtonState;
        WarehouseModel.Event_ItemCountChanged -= Warehouse_Event_ItemCountChange;
        WarehouseModel.Event_LevelUp -= Warehouse_Event_LevelUp;
        LoadingUI.Event_RECONNECTION -= Reconnection_Event_Update;
        PanelTheShopModel.Event_OnTipCountChanged -= RefreshBuildingCount;
        floatCtrl.Event_DeleteAnimationOver -= DeleteAnimationOver;
        if (PlayerDate.Instance != null && PlayerDate.Instance.FriendSystemInstance != null)
        {
            PlayerDate.Instance.FriendSystemInstance.Event_RefreshMainUIFriendRedPoint -= RefreshFriendRedPoint;
        }
        Event_TipFlyMoveOver -= TipFlyAnimationOver;
        PlantingfieldUICtrl.Event_PlantingTypeChange -= Event_PlantingTypeChange;
        GamePlayerModel.Event_PlayerDataChangeWithOutAnimation -= UpdateOneMainUIData;
        DailyTaskDataModel.Event_RefreshGreenPointAfterFinishOneTask -= RefreshGreenPoint;
        DailyTaskDataModel.Event_InitMainUIDailyTaskButton -= PlayDailyTaskButtonAnim;
        DailyTaskDataModel.Event_HideDailyTaskButton -= HideDailyTaskButton;
        if(UIEventManger.Instance != null)
        {
            DetachEventListener(new ushort[]{
                GlobalEvent.ID_PLAY_TOPANIMATION,
                GlobalEvent.ID_HIDE_TOPANIMATION,
                GlobalEvent.ID_SET_REVENUE,
                GlobalEvent.ID_GET_GAMEDATA,
                GlobalEvent.ID_UPDATA_ICONSTATE,
                GlobalEvent.ID_DECREASE_COMPONET_PLAYERDATA,
                GlobalEvent.ID_ADVANCEDORDER_GET_COUNT,
                GlobalEvent.ID_SET_MAIN_TASKLISTMARK_ICON,
                GlobalEvent.ID_PLAY_MAIN_TIP_FLY_ANIMATION,
                GlobalEvent.ID_MAINUI_PLAY_OPERAHOUSE_IDLE,
                GlobalEvent.ID_IDLE_ACTIVITY
        }, this);

            UIEventManger.Instance.DetachEventNode(this);
        }
    }

    // 每次打开界面都调用
    protected override void OnShow(object param1)
    {
        // The harvest target's canvas goes onto the "UI" sorting layer at order 1000, so that part
        // is drawn above lower orders on that layer.
        warehousegetitems.GetComponent<Canvas>().sortingLayerName = "UI";
        warehousegetitems.GetComponent<Canvas>().sortingOrder = 1000;
        // InitMainUI runs on every show, not just on creation, so the opera-house offer is checked
        // again each time the HUD returns.
        InitMainUI();

        PlayerDate.Instance.SendEvent(GlobalEvent.ID_IDLE_ACTIVITY, null);


        // 主界面大按钮特效tips显示
        RefreshOrderButtonState();
        PanelTheShopModel.UpdateNewUnlockTipCount();


        //  进主界面设置好友Info
        PlayerDate.Instance.DramaResourcesInstance.ShowCurrentNpcID();
    }

    public void InitMainUI()
    {
        // Both HUD animations are restarted before the opera-house check below.
        SelfMainAnimaion.EnterOtherPlayerSenceAnimation();
        SelfMainAnimaion.PlayInitAnimation();

        // In friend mode, which is used when looking at another player, the opera-house offer is
        // never shown.
        if (GameData.curPlayerModel != PlayerModel.FirendModel)
        {
            // The offer also requires the trade-market tip query for this building id to be true.
            if (PlayerDate.Instance.FarmingBuildingMode.GetTrademarketTip(60011) == true)
            {
                // The offer shows when there is no JiShiOpen timer or when its remaining time is
                // at most one second.
                if (OperahouseSystem.instance.JiShiOpen == null || OperahouseSystem.instance.JiShiOpen != null && OperahouseSystem.instance.JiShiOpen.GetRemainingTime() <= 1)
                {
                    // No offer is shown while the game state is CaptureScreen.
                    if (GameData.GameState != GameState.CaptureScreen)
                    {
                        OperaHouseCanLookVideoBuff();
                    }
                }
            }

        }
        return;
    }

    // 每次关闭界面都调用
    protected override void OnHide(object param1)
    {

    }
    #endregion

    #region Public Method
    public void OnPublicClick(GameObject go)
    {
    }
    void OnPublicPress(GameObject go, bool state)
    {
    }
    void CloseThisUI(GameObject go)
    {
        // Hides this panel through UIMgr by its own UIName.
        UIMgr.Instance.HideUI(UIName);
    }
    #endregion
    #region 按钮注册方法
    // 增加金币
    private void OnAddCoinButtonClick()
    {
        // Each button handler here first returns when MapMgr.IsBuildingLongPress is set, so a tap
        // that ends a building long-press on the map opens nothing.
        if (MapMgr.IsBuildingLongPress)
        {
            return;
        }
        TDGAModel.MianUITipEvent(MainUIButtonTipEnum.btn_coin);
        UIMgr.Instance.PopToHomePage();
        SendEvent(GlobalEvent.ID_HIDE_TOPANIMATION, transform);
        // The second element picks the buy-shop page: 0 from the coin button, 1 from diamond and 2
        // from friendship point.
        object[] param = { null, 0 };
        UIMgr.Instance.ShowUI("PanelBuyShopUICtrl", typeof(PanelBuyShopUICtrlCtrl), param);
    }
    // 增加钻石
    private void OnAddDiamondButtonClick()
    {
        if (MapMgr.IsBuildingLongPress)
        {
            return;
        }
        TDGAModel.MianUITipEvent(MainUIButtonTipEnum.btn_diamond);
        UIMgr.Instance.PopToHomePage();
        object[] param = { null, 1 };
        SendEvent(GlobalEvent.ID_HIDE_TOPANIMATION, transform);
        UIMgr.Instance.ShowUI("PanelBuyShopUICtrl", typeof(PanelBuyShopUICtrlCtrl), param);

    }
    // 增加友谊点
    private void OnAddFriendshipButtonClick()
    {
        if (MapMgr.IsBuildingLongPress)
        {
            return;
        }
        TDGAModel.MianUITipEvent(MainUIButtonTipEnum.btn_friendpoint);
        UIMgr.Instance.PopToHomePage();
        object[] param = { null, 2 };
        UIMgr.Instance.ShowUI("PanelBuyShopUICtrl", typeof(PanelBuyShopUICtrlCtrl), param);
        SendEvent(GlobalEvent.ID_HIDE_TOPANIMATION, transform);

    }
    // 玩家等级按钮
    private void OnLevelButtonDown(GameObject go)
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");
        // The tooltip is moved under the pressed element and its x-scale set to -1, while its text
        // keeps scale one; the buff handler uses the opposite pair.
        SelfDialog.transform.SetParent(go.transform);
        SelfDialog.transform.localScale = new Vector3(-1, 1, 1);
        SelfDialog.transform.Find("DialogImage/DescribeText").transform.localScale = Vector3.one;
        // Remaining exp to the next level with a leading space, e.g. MaxExp 500 and Exp 320 give "
        // 180", placed into the level language string.
        string describetext = " " + (GamePlayerModel.UserData.MaxExp - GamePlayerModel.UserData.Exp).ToString();
        // GetTextHight gets the final tooltip text and is called before the dialog is positioned
        // and animated in.
        SelfDialog.GetComponent<Dialogadaptation>().GetTextHight(string.Format(TableMgr.GetLanguageValue(GameLanguageType.level_txt), describetext));
        // Each anchor has its own hard-coded local offset; this one places the bubble beside the
        // level bar.
        SelfDialog.transform.localPosition = new Vector3(215f, 4.9f, 0);
        SelfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, new Vector3(-1, 1, 1), 1);

    }
    // 等级按钮结束
    private void OnLevelButtonUp(GameObject go)
    {
        // Release only plays the shrink animation; the dialog stays under the last pressed element
        // until the next press moves it.
        SelfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, new Vector3(-1, 1, 1), 1);

    }
    private void OnProsperityButtonDown(GameObject go)
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");
        SelfDialog.transform.SetParent(go.transform);
        SelfDialog.transform.localScale = new Vector3(-1, 1, 1);
        SelfDialog.transform.Find("DialogImage/DescribeText").transform.localScale = Vector3.one;
        SelfDialog.GetComponent<Dialogadaptation>().GetTextHight(TableMgr.GetLanguageValue(GameLanguageType.Village_prosperity_detail));
        SelfDialog.transform.localPosition = new Vector3(123f, 4.9f, 0);
        SelfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, new Vector3(-1, 1, 1), 1);
    }
    private void OnProsperityButtonUp(GameObject go)
    {
        SelfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, new Vector3(-1, 1, 1), 1);
    }
    private void OnLikeImageDown(GameObject go)
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");
        SelfDialog.transform.SetParent(go.transform);
        SelfDialog.transform.localScale = new Vector3(-1, 1, 1);
        SelfDialog.transform.Find("DialogImage/DescribeText").transform.localScale = Vector3.one;
        // The like tooltip puts UserData.AppCount into its language string, the same value shown
        // in likeFewText.
        SelfDialog.GetComponent<Dialogadaptation>().GetTextHight(string.Format(TableMgr.GetLanguageValue(GameLanguageType.Like_Button_your_game373), GamePlayerModel.UserData.AppCount));
        SelfDialog.transform.localPosition = new Vector3(83f, 5.8f, 0);
        SelfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, new Vector3(-1, 1, 1), 1);
    }
    private void OnLikeImageUp(GameObject go)
    {
        SelfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, new Vector3(-1, 1, 1), 1);
    }
    // 歌剧院Buff
    private void OnBuildtimeButtonClickDown(GameObject go)
    {
        // Unlike the other tooltip handlers, the buff tooltip also returns early during a building
        // long-press.
        if (MapMgr.IsBuildingLongPress)
        {
            return;
        }
        SoundMgr.Instance.PlayOneShot("UI_tap");
        SelfDialog.transform.SetParent(go.transform);
        // Here the dialog keeps scale one and its text gets x-scale -1, the opposite of the stat
        // tooltips.
        SelfDialog.transform.localScale = Vector3.one;
        SelfDialog.transform.Find("DialogImage/DescribeText").transform.localScale = new Vector3(-1, 1, 1);

        var _describetext = string.Empty;

        // BuffType 2, 3 and 4 each pick a buff text; any other value leaves the tooltip text
        // empty.
        if (OperahouseSystem.instance.BuffType == 2)
        {
            _describetext = TableMgr.GetLanguageValue(GameLanguageType.Operahouse_Gold);
        }
        else if (OperahouseSystem.instance.BuffType == 3)
        {
            _describetext = TableMgr.GetLanguageValue(GameLanguageType.Operahouse_Exp);
        }
        else if (OperahouseSystem.instance.BuffType == 4)
        {
            _describetext = TableMgr.GetLanguageValue(GameLanguageType.Operahouse_Building);

        }

        SelfDialog.GetComponent<Dialogadaptation>().GetTextHight(_describetext);
        SelfDialog.transform.localPosition = new Vector3(-33f, 5f, 0);
        SelfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, Vector3.one, 1);
    }
    private void OnBuildtimeButtonClickUp(GameObject go)
    {
        SelfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, Vector3.one, 1);
    }
    // PanelSettingUI
    private void OnSetButtonClick()
    {
        if (MapMgr.IsBuildingLongPress)
        {
            return;
        }
        // Analytics is logged before the UI stack is reset and the top bar hidden.
        TDGAModel.MianUITipEvent(MainUIButtonTipEnum.btn_setting);
        UIMgr.Instance.PopToHomePage();
        SendEvent(GlobalEvent.ID_HIDE_TOPANIMATION, transform);
        UIMgr.Instance.ShowUI("PanelSettingUI", typeof(PanelSettingUICtrl), null);
    }
    // AppassItemUI
    private void OnStorymissionsButtonClick()
    {
        if (MapMgr.IsBuildingLongPress)
        {
            return;
        }
        TDGAModel.MianUITipEvent(MainUIButtonTipEnum.btn_character);
        // The story button hides only its own animator, then sends ID_BACKTOHOME through
        // EntranceSceneCtrl instead of opening a panel.
        SelfMainAnimaion.PlayOneAnimatorOut((int)GameMainAnimation.AnimatorChild.Storymissions);
        EntranceSceneCtrl.Instance.SendEvent(GlobalEvent.ID_BACKTOHOME, null);
    }



    // 好友按钮
    private void OnFriendsButtonClick()
    {
        if (MapMgr.IsBuildingLongPress)
        {
            return;
        }
        TDGAModel.MianUITipEvent(MainUIButtonTipEnum.btn_friends);
        UIMgr.Instance.PopToHomePage();
        // The planting field panel is asked to close before another panel opens over the map.
        BuildingManager.Instance.SendEvent(GlobalEvent.ID_CLOSE_PLANTINGFIELDUI, null);
        SoundMgr.Instance.PlayOneShot("UI_tap");

        SendEvent(GlobalEvent.ID_HIDE_TOPANIMATION, transform);

        // During the VisitNPCIsland tutorial, while its index has not passed
        // Index_ClickFriendButton, the step is moved to Index_ClickVisitNpcButton before the
        // friend panel opens.
        if (TutorialModel.IsTutorialUnlockAndNotComplete(TutorialSection.VisitNPCIsland)
            && TutorialModel.GetSectionIndex(TutorialSection.VisitNPCIsland) <= TutorialModel.Index_ClickFriendButton)  // 防正引导重复进入的特殊处理
        {
            TutorialModel.SetStep(TutorialModel.Index_ClickVisitNpcButton, TutorialSection.VisitNPCIsland);
        }
        UIMgr.Instance.ShowUI("PanelFriendUI", typeof(PanelFriendUICtrl), null);


    }

    // 好友排名按钮
    private void OnRankButtonTip()
    {
		if (MapMgr.IsBuildingLongPress)
        {
            return;
        }
        TDGAModel.MianUITipEvent(MainUIButtonTipEnum.btn_ranking);
        UIMgr.Instance.PopToHomePage();
        BuildingManager.Instance.SendEvent(GlobalEvent.ID_CLOSE_PLANTINGFIELDUI, null);
        SoundMgr.Instance.PlayOneShot("UI_tap");
        SendEvent(GlobalEvent.ID_HIDE_TOPANIMATION, transform);

        // The ranking panel is shown first, and its last type and clicked label are read from
        // PanelRankingUICtrl.Instance afterwards.
        var _rankingui=   UIMgr.Instance.ShowUI<PanelRankingUICtrl>("PanelRankingUI");
        // Defaults used when the ranking panel holds no current data or clicked image: the daily
        // mission score type and the global label.
        var _Type = RankType.Ranking_everydaymission_score_icon;
        if (PanelRankingUICtrl.Instance.currentData != null)
        {
           _Type = PanelRankingUICtrl.Instance.currentData.curType;
        }

        var _ClickObjName = RankingLableType.GlobalButton.ToString();
        if (PanelRankingUICtrl.Instance.currentClickImage!=null)
        {
            _ClickObjName =PanelRankingUICtrl.Instance.currentClickImage.name;
        }
            
        // InitData receives the restored or default type and label, so the ranking panel reopens
        // on the tab last used.
        _rankingui.InitData(_Type, _ClickObjName);





    }

    // 编辑地形按钮
    private void OnEditterrainButtonClick()
    {
        if (MapMgr.IsBuildingLongPress)
        {
            return;
        }
        TDGAModel.MianUITipEvent(MainUIButtonTipEnum.btn_editTerrain);
        UIMgr.Instance.PopToHomePage();
        BuildingManager.Instance.SendEvent(GlobalEvent.ID_CLOSE_PLANTINGFIELDUI, null);
        SoundMgr.Instance.PlayOneShot("UI_tap");
        // The editor panel receives GameState.EditTerrain as its only parameter, choosing terrain
        // editing mode.
        UIMgr.Instance.ShowUI("PanelGameEditorUI", typeof(PanelGameEditorUICtrl), new object[] { GameState.EditTerrain });


    }
    // 初级订单按钮
    private void OnTheprimaryorderButtonClick()
    {
        if (MapMgr.IsBuildingLongPress)
        {
            return;
        }
        TDGAModel.MianUITipEvent(MainUIButtonTipEnum.btn_junOrder);
        UIMgr.Instance.PopToHomePage();
        BuildingManager.Instance.SendEvent(GlobalEvent.ID_CLOSE_PLANTINGFIELDUI, null);
        SoundMgr.Instance.PlayOneShot("UI_tap");
        SendEvent(GlobalEvent.ID_HIDE_TOPANIMATION, transform);
        var primaryOrderUI = UIMgr.Instance.ShowUI<PrimaryOrderUICtrl>("PrimaryOrderUI");
        // Initialize gets the task position from the last primary refresh; when nothing could be
        // done, that is the fallback 1.
        primaryOrderUI.Initialize(canBeDonePrimaryTaskPosition, true);
    }
    // 中级订单按钮
    private void OnIntermediateordersButtonClick()
    {
        if (MapMgr.IsBuildingLongPress)
        {
            return;
        }
        TDGAModel.MianUITipEvent(MainUIButtonTipEnum.btn_midOrder);
        UIMgr.Instance.PopToHomePage();
        BuildingManager.Instance.SendEvent(GlobalEvent.ID_CLOSE_PLANTINGFIELDUI, null);
        SoundMgr.Instance.PlayOneShot("UI_tap");
        SendEvent(GlobalEvent.ID_HIDE_TOPANIMATION, transform);
        // The ship id from the last intermediate refresh is passed on even when it is negative.
        UIMgr.Instance.ShowUI("IntermediateOrderUI", typeof(IntermediateOrderUICtrl), fillableIntermedaiteShipIndex);
    }
    // 高级订单按钮
    private void OnHighorderButtonClick()
    {
        if (MapMgr.IsBuildingLongPress)
        {
            return;
        }
        TDGAModel.MianUITipEvent(MainUIButtonTipEnum.btn_senOrder);
        UIMgr.Instance.PopToHomePage();
        BuildingManager.Instance.SendEvent(GlobalEvent.ID_CLOSE_PLANTINGFIELDUI, null);
        SoundMgr.Instance.PlayOneShot("UI_tap");
        SendEvent(GlobalEvent.ID_HIDE_TOPANIMATION, transform);
        UIMgr.Instance.ShowUI("AdvancedOrderUI", typeof(AdvancedUICtrl), null);
    }
    //建建筑商店按钮
    private void OnBuildingthestoreButtonClick()
    {
        if (MapMgr.IsBuildingLongPress)
        {
            return;
        }
        TDGAModel.MianUITipEvent(MainUIButtonTipEnum.btn_building);
        UIMgr.Instance.PopToHomePage();
        BuildingManager.Instance.SendEvent(GlobalEvent.ID_CLOSE_PLANTINGFIELDUI, null);
        SoundMgr.Instance.PlayOneShot("UI_tap");
        SendEvent(GlobalEvent.ID_HIDE_TOPANIMATION, transform);
        UIMgr.Instance.ShowUI("PanelTheShopUICtrl", typeof(PanelTheShopUICtrl), "zz");
    }

    private void OnAcyicityClick()
    {

        if (MapMgr.IsBuildingLongPress)
        {
            return;
        }
        TDGAModel.MianUITipEvent(MainUIButtonTipEnum.btn_activity);
        SendEvent(GlobalEvent.ID_HIDE_TOPANIMATION, transform);
        UIMgr.Instance.PopToHomePage();
        BuildingManager.Instance.SendEvent(GlobalEvent.ID_CLOSE_PLANTINGFIELDUI, null);
        SoundMgr.Instance.PlaySound("UI_tap");

        UIMgr.Instance.ShowUI("PanelActivityUI", typeof(ActivityUICtrl), null);
        // Opening the activity panel is also logged as the purchase-activity user event.
        TDGAModel.UserDefineEvent(SelfEvent.openPurchaseActivityPanel);
        
    }

	// 日常任务按钮
	private void OnDailyTaskClick()
	{
		if (MapMgr.IsBuildingLongPress)
        {
            return;
        }
		TDGAModel.MianUITipEvent(MainUIButtonTipEnum.btn_dailyMission);
		UIMgr.Instance.PopToHomePage();
		BuildingManager.Instance.SendEvent(GlobalEvent.ID_CLOSE_PLANTINGFIELDUI, null);
		SoundMgr.Instance.PlaySound("UI_tap");
		SendEvent(GlobalEvent.ID_HIDE_TOPANIMATION, transform);
		// Opening the daily task panel logs its own user event in addition to the button tap.
		TDGAModel.UserDefineEvent(SelfEvent.openDailyTaskUI);

		UIMgr.Instance.ShowUI("DailyTaskUI", typeof(DailyTaskUI), null);

	}
    #endregion
    /// <summary>
    /// Shows or hides HUD elements by player level in tiers: 5 and up, 4, 3, 2 and 1. A level below
    /// 1 matches no branch and changes nothing. Called from OnCreate and on each exp update outside
    /// friend mode.
    /// </summary>
    public void InitUIAccording(int Level)
    {
        if (Level >= 5)
        {
            // At level 5 and above only the counters, settings, friends, terrain, shop and rank
            // buttons are switched on; the order buttons are left to ID_ADVANCEDORDER_GET_COUNT.
            friendshipText.transform.parent.gameObject.SetActive(true);
            mProsperityComponent.gameObject.SetActive(true);
            SetButton.transform.parent.gameObject.SetActive(true);
            friendButton.transform.parent.gameObject.SetActive(true);
            editterrainButton.transform.parent.gameObject.SetActive(true);
            buildingthestoreButton.transform.parent.gameObject.SetActive(true);
            RankButton.transform.gameObject.SetActive(true);

        }
        else if (Level >= 4)
        {
            // Level 4 hides the intermediate and high order buttons and shows everything else in
            // the list, including rank.
            intermediateordersButton.transform.parent.gameObject.SetActive(false);
            highorderButton.transform.parent.gameObject.SetActive(false);
            friendshipText.transform.parent.gameObject.SetActive(true);
            mProsperityComponent.gameObject.SetActive(true);
            SetButton.transform.parent.gameObject.SetActive(true);
            friendButton.transform.parent.gameObject.SetActive(true);
            editterrainButton.transform.parent.gameObject.SetActive(true);
            RankButton.transform.gameObject.SetActive(true);

            highorderButton.transform.parent.gameObject.SetActive(false);
            buildingthestoreButton.transform.parent.gameObject.SetActive(true);
            RankButton.transform.gameObject.SetActive(true);



        }
        else if (Level >= 3)
        {
            // Level 3 matches level 4 except that the rank button is hidden.
            intermediateordersButton.transform.parent.gameObject.SetActive(false);
            highorderButton.transform.parent.gameObject.SetActive(false);
            friendshipText.transform.parent.gameObject.SetActive(true);
            mProsperityComponent.gameObject.SetActive(true);
            SetButton.transform.parent.gameObject.SetActive(true);
            // Only the level 3 tier sets "Enter" on the settings button's animator.
            SetButton.transform.parent.GetComponent<Animator>().SetBool("Enter", true);
            friendButton.transform.parent.gameObject.SetActive(true);
            editterrainButton.transform.parent.gameObject.SetActive(true);
            buildingthestoreButton.transform.parent.gameObject.SetActive(true);
            highorderButton.transform.parent.gameObject.SetActive(false);  // 初始化
            RankButton.transform.gameObject.SetActive(false);

        }
        else if (Level >= 2)
        {
            // Level 2 shows only prosperity and the shop, hiding all three order buttons,
            // friendship, settings, friends, terrain and rank.
            theprimaryorderButton.transform.parent.gameObject.SetActive(false);
            intermediateordersButton.transform.parent.gameObject.SetActive(false);
            highorderButton.transform.parent.gameObject.SetActive(false);

            friendshipText.transform.parent.gameObject.SetActive(false);
            mProsperityComponent.gameObject.SetActive(true);
            SetButton.transform.parent.gameObject.SetActive(false);
            friendButton.transform.parent.gameObject.SetActive(false);
            editterrainButton.transform.parent.gameObject.SetActive(false);
            buildingthestoreButton.transform.parent.gameObject.SetActive(true);
            RankButton.transform.gameObject.SetActive(false);




        }
        else if (Level >= 1)
        {
            // Level 1 hides every element this method manages.
            theprimaryorderButton.transform.parent.gameObject.SetActive(false);
            intermediateordersButton.transform.parent.gameObject.SetActive(false);
            highorderButton.transform.parent.gameObject.SetActive(false);
            friendshipText.transform.parent.gameObject.SetActive(false);
            mProsperityComponent.gameObject.SetActive(false);
            SetButton.transform.parent.gameObject.SetActive(false);
            friendButton.transform.parent.gameObject.SetActive(false);
            editterrainButton.transform.parent.gameObject.SetActive(false);
            buildingthestoreButton.transform.parent.gameObject.SetActive(false);
            RankButton.transform.gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// A change in item count can change which orders can be filled, so order markers are refreshed
    /// along with the warehouse text and bar.
    /// </summary>
    private void Warehouse_Event_ItemCountChange(int currentMount, int maxMount)
    {
        RefreshOrderButtonState();
        // The count passed by the event is used for the text, while the bar still reads
        // WarehouseModel.
        RefreshWarehouseInfo(currentMount, maxMount);
    }
    private void Warehouse_Event_LevelUp(int newLevel)
    {
        // After a warehouse level-up the text and bar are read again from WarehouseModel, picking
        // up the new capacity.
        RefreshWarehouseInfo();
    }
    private void Reconnection_Event_Update()
    {
        // After reconnecting, all three order markers are recalculated from their models.
        RefreshOrderButtonState();
    }
    #region RefreshButtonState
    /// <summary>
    /// Refreshes the primary, intermediate and high order markers in that order; ShowBottomButton
    /// and several events call it.
    /// </summary>
    private void RefreshOrderButtonState()
    {
        RefreshPrimaryOrderButtonState();
        RefreshIntermediateOrderButtonState();
        RefreshHighOrderButtonState();
    }
    #endregion

    public void Player_Event_LevelChanged(int level)
    {
        // The activity button appears on a level change only once the player reaches
        // ActivityMode's level and the activity can open; it is never hidden here.
        if (GamePlayerModel.UserData.Level >= ActivityMode.instance.Level && ActivityMode.instance.IsCanOpenActivity)
        {
            WanShengjieButton.gameObject.SetActive(true);
            SelfMainAnimaion.PlayOneAnimatorLightUp((int)GameMainAnimation.AnimatorChild.Activity, 1);
        }
    }

    public void Event_ActivityTimeOver()
    {
        // When the activity time ends, the activity animator goes out.
        SelfMainAnimaion.PlayOneAnimatorOut((int)GameMainAnimation.AnimatorChild.Activity);
    }

    public void Event_ActivityDataInitialized(bool isOpen, int currentTime)
    {
        // An open activity shows the button only at or above ActivityMode's level; otherwise it is
        // deactivated.
        if (isOpen && GamePlayerModel.UserData.Level >= ActivityMode.instance.Level)
        {
            WanShengjieButton.gameObject.SetActive(true);
            SelfMainAnimaion.PlayOneAnimatorLightUp((int)GameMainAnimation.AnimatorChild.Activity, 1);
        }
        else
        {
            WanShengjieButton.gameObject.SetActive(false);
        }

    }


    public void Event_ActivityUpdateTime(int currentTime)
    {
        // currentTime is seconds left; 90061 shows days and hours, 3725 shows 01:02:05, and 65
        // shows 01:05.
        TimeSpan timeSpan = new TimeSpan(0, 0, currentTime);
        if (timeSpan.Days >= 1)
        {
            // At one day or more, days and hours are shown with their language suffixes; minutes
            // and seconds are dropped.
            activityTimeText.text = timeSpan.Days.ToString() + TableMgr.GetLanguageValue(GameLanguageType.take_days) + " " + timeSpan.Hours.ToString() + TableMgr.GetLanguageValue(GameLanguageType.take_hours);
        }
        else if (timeSpan.Hours >= 1)
        {
            activityTimeText.text = string.Format("{0:00}:{1:00}:{2:00}",
                    timeSpan.Hours,
                    timeSpan.Minutes,
                    timeSpan.Seconds);
        }
        else
        {
            activityTimeText.text = string.Format("{0:00}:{1:00}",
                timeSpan.Minutes,
                timeSpan.Seconds);
        }


    }


    public void Event_PlantingTypeChange(int type)
    {
        var _OpenedUI = UIMgr.Instance.GetCurrentOpenedUI();

        // Arms the bottom-button replay only when the planting field panel is the current UI and
        // its UIType is not -1.
        if (PlantingfieldUICtrl.UIType != -1 && _OpenedUI.UIName == "PlantingfieldUI")
        {
            shouldPlayBottomButtonAnimation = true;
            // The close listener fires once, calling ShowBottomButton when the planting panel
            // closes.
            _OpenedUI.AddOneShotCloseListener(HomeTopUICloseListener);
        }
    }

    #region 刷新订单按钮 
    public  void RefreshPrimaryOrderButtonState()
    {
		// A position of 0 or more means some task can be done.
		canBeDonePrimaryTaskPosition = PrimaryOrderModel.GetCanBeDoneTaskPosition();

		// Handle overlay image sprite
		if (canBeDonePrimaryTaskPosition >= 0)
		{
			primaryButtonOverlayImage.gameObject.SetActive(true);
			// The overlay shows a check icon when a task can be done.
			primaryButtonOverlayImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Game_order_check_icon");
		}
		else
		{
			// With nothing doable, the stored position falls back to 1 for the next click, and the
			// overlay shows only if plot tasks exist.
			canBeDonePrimaryTaskPosition = 1;
            
			var isHasAllPlotTask = PrimaryOrderModel.IsHasPlotTask();
            primaryButtonOverlayImage.gameObject.SetActive(isHasAllPlotTask);	
            primaryButtonOverlayImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("JunOrder_story_icon");
		}
        // Called after the button is updated, on every refresh.
        PrimaryOrderModel.CheckAnyTaskCanBeDoneState();
    }

    public void  PrimaryOrderModel_Event_TaskListStateChanged(bool isTaskListEmpty)
    {
        RefreshPrimaryOrderButtonState();
    }

    public void RefreshIntermediateOrderButtonState()
    {
        // Any id of 0 or more turns the fillable marker on; a negative id turns it off.
        fillableIntermedaiteShipIndex = IntermediateOrderModel.GetAnFillableShipID();
        if (fillableIntermedaiteShipIndex >= 0)
        {
            intermediateShipFillable.SetActive(true);
        }
        else
        {
			intermediateShipFillable.SetActive(false);
        }
    }

    public void RefreshHighOrderButtonState()
    {
        // The red dot follows JudgeFillableOrder, and the count text is emptied in both branches.
        canBeDoneHighOrderBoxCount = AdvancedOrderModel.JudgeFillableOrder();
        if (canBeDoneHighOrderBoxCount)
        {
            highOrderPoint.SetActive(true);
            highOrderFillableCountText.text = string.Empty;
        }
        else
        {
            highOrderFillableCountText.text = string.Empty;
            highOrderPoint.SetActive(false);
        }
    }
    #endregion


    // 刷新好友红点
	public void RefreshFriendRedPoint()
	{
	    // When the profile flag for today's recommended friends is set, the dot is hidden whatever
	    // the list holds.
	    if (PlayerProfile.LoadIsShowTodayReccommandFriends())
	    {
		    friendRedPoint.SetActive(false);
	    }
	    else
	    {
			// Otherwise the dot shows only if the recommendation list holds at least one entry.
			if (PlayerDate.Instance.FriendSystemInstance.ReturnFriendListCount(RECOMMAND_LIST_PANEL_INDEX) == 0)
			{
				friendRedPoint.SetActive(false);
			}
			else
			{
				friendRedPoint.SetActive(true);
			}
	    }

		// 主动刷新好友推荐列表界面上的红点
		if (PanelFriendMainUICtrl.instance != null)
		{
			// The friend panel's own dot is refreshed too, but only while that panel exists.
			PanelFriendMainUICtrl.instance.RefreshFriendRedPoint();
		}
	}

	// 播放日常任务按钮动画
	public void PlayDailyTaskButtonAnim()
    {
        // Friend mode leaves the daily task button untouched.
        if (GameData.curPlayerModel != PlayerModel.FirendModel)
        {
            // At level 6 and up the button animates in only when DailyTaskDataModel says to show
            // it; below 6 "out" is set.
            if (GamePlayerModel.UserData.Level >= 6)
            {
                if (!dailyTaskAnimation.gameObject)
                {
                    dailyTaskAnimation.gameObject.SetActive(true);
                }
                if (DailyTaskDataModel.ShowMainUIDailyTaskButton())
                {
                    dailyTaskAnimation.SetBool("out", false);
                }
            }
            else
            {
                dailyTaskAnimation.SetBool("out", true);
            }
        }
    }

    // 刷新任务条目完成后日常任务按钮上的绿点
    public void RefreshGreenPoint()
    {
        // Below level 6 every green dot and particle is turned off.
        if (GamePlayerModel.UserData.Level >= 6)
        {
            // The first completedCount dots are lit and the rest are off.
            int completedCount = DailyTaskDataModel.ReturnCompletedTaskCount();
            // showParticle marks the slots whose dot is off, and only those slots can show a
            // particle.
            bool[] showParticle = new bool[threeGreenPoint.Length];
            for (int i = 0; i < threeGreenPoint.Length; i++)
            {
                if (i < completedCount)
                {
                    threeGreenPoint[i].SetActive(true);
                    showParticle[i] = false;
                }
                else
                {
                    threeGreenPoint[i].SetActive(false);
                    showParticle[i] = true;
                }
            }
            // A particle shows where the slot index is below canBeCompleteCount and its dot is
            // off. With completed 1 and completable 2 over three slots, only slot 1 gets a
            // particle.
            int canBeCompleteCount = DailyTaskDataModel.ReturnCanbeCompleteTaskCount();
            // The loop bound is threeGreenPoint's length while threeParticle is indexed, so both
            // arrays need the same length.
            for (int j = 0; j < threeGreenPoint.Length; j++)
            {
                if (j < canBeCompleteCount)
                {
                    threeParticle[j].SetActive(showParticle[j]);
                }
                else
                {
                    threeParticle[j].SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < threeGreenPoint.Length; i++)
            {
                threeGreenPoint[i].SetActive(false);
                threeParticle[i].SetActive(false);
            }
        }
    }
    // 隐藏日常任务按钮
    public void HideDailyTaskButton()
    {
        // Sets "out" on the daily task button animator with no level or mode check.
        dailyTaskAnimation.SetBool("out", true);
    }

    private void OnUIShow(string arg1, UIBase arg2)
    {
		// The name of the UI under the new current one decides whether the bottom buttons will be
		// replayed when the new UI closes.
		var currentUI = UIMgr.Instance.GetCurrentOpenedUI();
		string previousUIName = UIMgr.Instance.GetPreviousUI(currentUI).UIName;
		// Only panels opened directly over the info float arm the replay.
		if (previousUIName == "PanelInfoFloatUICtrl")
		{
			switch (currentUI.UIName)
			{
			case "PlantingfieldUI":
				// The planting field arms the replay only when its UIType is not -1.
				if (PlantingfieldUICtrl.UIType != -1)
				{
					shouldPlayBottomButtonAnimation = true;
					currentUI.AddOneShotCloseListener(HomeTopUICloseListener);
				}
				break;
			case "PanelRenewResourcesUI":
				// The renew resources panel arms it only when its first bio entry is not in the
				// Growth state.
				if (PanelRenewResourcesUICtrl.BioInfo[0].state != RenewState.Growth)
				{
					shouldPlayBottomButtonAnimation = true;
					currentUI.AddOneShotCloseListener(HomeTopUICloseListener);
				}
				break;
			default:
				// Any other panel first sends the bottom animation out, then arms the replay for
				// its close.
				EntranceSceneCtrl.Instance.SendEvent(GlobalEvent.ID_PLAY_BOTTOM_ANIMATION_OUT, null);
				shouldPlayBottomButtonAnimation = true;
				currentUI.AddOneShotCloseListener(HomeTopUICloseListener);
				break;
			}

		}

    }

    private void OnUIHide(string arg1, UIBase arg2)
    {
		// Whenever any UI hides and the stack is back at the home page, a pending bottom-button
		// replay is run.
		if (UIMgr.Instance.IsInHomePage())
		{
			ShowBottomButton();
		}
    }

    // 监听home页面关闭
	private void HomeTopUICloseListener(UIBase homeTopUI)
	{
	    // Runs once when the panel that armed the replay closes.
	    ShowBottomButton();
	}

	// 安全的显示底部大按钮的方法，应该在退出到主页的时候再显示
	private void ShowBottomButton()
	{
	    // The flag lets the close listener and OnUIHide both call this with only the first doing
	    // anything.
	    if(shouldPlayBottomButtonAnimation)
	    {
		    shouldPlayBottomButtonAnimation = false;
		    // Order markers are refreshed before the bottom buttons animate back in.
		    RefreshOrderButtonState();
		    SelfMainAnimaion.StartPlayAnimatiom((int)GameMainAnimation.AnimatorChild.BottomButton);
	    }
	  
    }

    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        // Handles the registered ids it has cases for and returns false for every id.
        switch (id)
        {
            case GlobalEvent.ID_PLAY_TOPANIMATION:
                {
					// 顶部动画
                    SelfMainAnimaion.StartPlayAnimatiom((int)GameMainAnimation.AnimatorChild.TopButton);
                    break;
                }
			case GlobalEvent.ID_HIDE_TOPANIMATION:
				{
					if (GameData.curPlayerModel != PlayerModel.FirendModel)
					{
						// StartPlayAnimatiom is given -1 to hide the top bar, except in friend
						// mode.
						SelfMainAnimaion.StartPlayAnimatiom(-1);
					}
					break;
				}
            case GlobalEvent.ID_UPDATA_ICONSTATE:
                {
                    if (GameData.curPlayerModel != PlayerModel.FirendModel)
                    {
                        // 玩家icon界面动画
                        SelfMainAnimaion.StartPlayAnimatiom((int)GameMainAnimation.AnimatorChild.Mainuitopgold);
                    }
                    break;
                }

            case GlobalEvent.ID_MAINUI_PLAY_OPERAHOUSE_IDLE:
                {
                    // Both opera-house cases cast param1 to OperahouseSystemStruct and read
                    // JiShiOpen without a null check.
                    var _OperahouseSystemStruct = (OperahouseSystemStruct)param1;
                    // When the timer has run out the watch-video offer is shown; else, when
                    // Continuous is 0 or less, the buff animator goes out.
                    if (OperahouseSystem.instance.JiShiOpen.GetRemainingTime() <= 0)
                    {
                        OperaHouseCanLookVideoBuff();
                    }
                    else if ((int)_OperahouseSystemStruct.Continuous <= 0)
                    {
                        SelfMainAnimaion.PlayOneAnimatorOut((int)GameMainAnimation.AnimatorChild.OperahouseBuff);
                    }
                    break;
                }
            // 刷新歌剧院Buff
            case GlobalEvent.ID_SET_REVENUE:
                {
                    var _OperahouseSystemStruct = (OperahouseSystemStruct)param1;


                    // The buff sprite comes from the event payload, and Continuous seconds give
                    // the timer text, e.g. 5400 shows 01:30:00.
                    BuffImage.sprite = _OperahouseSystemStruct.SpriteString;

                    TimeSpan timeSpans1 = new TimeSpan(0, 0, (int)_OperahouseSystemStruct.Continuous);

                    // The buff container's parent is activated before either display path below
                    // uses it.
                    if (!mBuildtimeComponent.transform.parent.gameObject.activeSelf)
                    {
                        mBuildtimeComponent.transform.parent.gameObject.SetActive(true);
                    }

                    // When JiShiOpen has no time left, the offer replaces the timer; otherwise the
                    // container goes under outline1 with the timer showing and the offer hidden.
                    if (OperahouseSystem.instance.JiShiOpen.GetRemainingTime() <= 0)
                    {
                        OperaHouseCanLookVideoBuff();
                    }
                    else
                    {
                        mBuildtimeComponent.transform.parent.SetParent(outline1, false);
                        if (!mBuildtimeComponent.activeSelf)
                        {
                            mBuildtimeComponent.SetActive(true);
                        }
                        if (mLookVideoComponent.activeSelf)
                        {
                            mLookVideoComponent.SetActive(false);
                        }
                    }
                    // The timer text is written on both paths, even when the offer is what is
                    // displayed.
                    BuffText.text = string.Format("{0:00}:{1:00}:{2:00}",
                        timeSpans1.Hours,
                        timeSpans1.Minutes,
                        timeSpans1.Seconds);

                    break;
                }


            case GlobalEvent.ID_PLAY_MAIN_TIP_FLY_ANIMATION:
                {
					// param1 has to be a TipFlyMessage; flying and the counter update are done by
					// PlayTipFlyAnimation and TipFlyAnimationOver.
					PlayTipFlyAnimation((TipFlyMessage)param1);
                    break;
                }

            //刷新可完成订单标记
            case GlobalEvent.ID_SET_MAIN_TASKLISTMARK_ICON:
                {
                    // The story mission button lights up, and its image shows the NPC whose id
                    // arrives in param1.
                    SelfMainAnimaion.PlayOneAnimatorLightUp((int)GameMainAnimation.AnimatorChild.Storymissions, 1);
                    var _NPCID = (int)param1;
                    // The NPC image is looked up by path on first use and cached in NPCIMAGE.
                    if (NPCIMAGE == null)
                    {
                        NPCIMAGE = StorymissionsComponent.transform.Find("StorymissionsButton/ButtonAnimation/Image/Image").GetComponent<Image>();
                    }
                    // The sprite name is the NPC id with "_1" appended, e.g. 12 gives "12_1"; it
                    // is then made circular and set to native size.
                    NPCIMAGE.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(_NPCID + "_1");
                    NPCIMAGE.GetComponent<ChangeSpriteMater>().ChangeSpriteCircle();
                    NPCIMAGE.SetNativeSize();
                    break;
                }

			case GlobalEvent.ID_ADVANCEDORDER_GET_COUNT:
                {
                    // param1 is the order layout code; each case moves buttons into
                    // RightGamePsotion slots 0 to 2 and zeroes their local position so they sit at
                    // the slot's origin.
                    var _MainAnimation=  GetComponent<GameMainAnimation>();

                    // Code 1 puts only the primary button in slot 2.
                    if (((int)param1) ==1)
                    {
                        theprimaryorderButton.transform.parent.gameObject.SetActive(true);
                        theprimaryorderButton.transform.parent.SetParent(_MainAnimation.RightGamePsotion[2].transform, false);
                        theprimaryorderButton.transform.parent.localPosition = Vector3.zero;
                    }
                    else if (((int)param1) == 2)
                    {
                        // Code 2 puts primary in slot 1 and intermediate in slot 2.
                        theprimaryorderButton.transform.parent.gameObject.SetActive(true);
                        theprimaryorderButton.transform.parent.SetParent(_MainAnimation.RightGamePsotion[1].transform, false);
                        theprimaryorderButton.transform.parent.localPosition = Vector3.zero;


                        intermediateordersButton.transform.parent.gameObject.SetActive(true);
                        intermediateordersButton.transform.parent.SetParent(_MainAnimation.RightGamePsotion[2].transform, false);
                        intermediateordersButton.transform.parent.localPosition = Vector3.zero;
                    }
                    else if (((int)param1) == 3)
                    {
                        // Code 3 uses all three slots: primary 0, intermediate 1, high 2.
                        theprimaryorderButton.transform.parent.gameObject.SetActive(true);
                        theprimaryorderButton.transform.parent.SetParent(_MainAnimation.RightGamePsotion[0].transform, false);
                        theprimaryorderButton.transform.parent.localPosition = Vector3.zero;

                        intermediateordersButton.transform.parent.gameObject.SetActive(true);
                        intermediateordersButton.transform.parent.SetParent(_MainAnimation.RightGamePsotion[1].transform, false);
                        intermediateordersButton.transform.parent.localPosition = Vector3.zero;

                        highorderButton.transform.parent.SetParent(_MainAnimation.RightGamePsotion[2].transform, false);
                        highorderButton.transform.parent.gameObject.SetActive(true);
                        highorderButton.transform.parent.localPosition = Vector3.zero;

                    }
                    else if (((int)param1) == 4)
                    {
                        // Code 4 puts primary in slot 1 and high in slot 2 and leaves intermediate
                        // as it is; any other code changes nothing.
                        theprimaryorderButton.transform.parent.gameObject.SetActive(true);
                        theprimaryorderButton.transform.parent.SetParent(_MainAnimation.RightGamePsotion[1].transform, false);
                        theprimaryorderButton.transform.parent.localPosition = Vector3.zero;

                        highorderButton.transform.parent.SetParent(_MainAnimation.RightGamePsotion[2].transform, false);
                        highorderButton.transform.parent.gameObject.SetActive(true);
                        highorderButton.transform.parent.localPosition = Vector3.zero;
                    }

                    break;
                }
        }
        // false is returned for every id, handled or not.
        return false;
    }

	/// <summary>
	/// Always 0 as this listener's priority.
	/// </summary>
	public int EventProority
	{
		get
		{
			return 0;
		}
	}

	#region PanelMainUIRefresh
	// 仓库信息刷新
	private void RefreshWarehouseInfo(int currentMount = 0, int maxMount = 0)
	{
		// 显示数量
		if (maxMount != 0)
		{
			// A non-zero maxMount shows the counts passed in; otherwise the text is read from
			// WarehouseModel.
			warehousegetitems.Find("Text").GetComponent<Text>().text = string.Format("{0}/{1}", currentMount, maxMount);
		}
		else
		{
			warehousegetitems.Find("Text").GetComponent<Text>().text = string.Format("{0}/{1}", WarehouseModel.PlayerItemCount, WarehouseModel.Capacity);
		}


		// 显示容量
		var dis = Mathf.Clamp((WarehouseModel.PlayerItemCount * 1.0f) / (WarehouseModel.Capacity), 0, 1);
		const float MIN_POSITION_X = 20;    // 进度条在x方向上的最小值
		const float MAX_POSITION_X = 202;   // 进度条在x方向上的最大值
		// The fill ratio is clamped to 0..1 and mapped to width; 50 items of 100 gives 0.5 and a
		// width of 111.
		float currentX = Mathf.Lerp(MIN_POSITION_X, MAX_POSITION_X, dis);
		// Only the width changes; the height stays fixed at 33.
		articlewarehousecapacityImage.GetComponent<RectTransform>().sizeDelta = new Vector2(currentX, 33);
		return;
	}

    private void RefreshBuildingCount()
    {
        // A null dictionary and a total of zero both hide the badge.
        if (PanelTheShopModel.NewUnlockTipCount != null)
        {
            var _number = 0;
            // Sums the new-unlock counts over all entries, e.g. 2 and 3 put 5 on the badge.
            foreach (int i in PanelTheShopModel.NewUnlockTipCount.Values)
            {
                _number += i;
            }
            if (_number > 0)
            {
                buildingthestoreButton.transform.Find("ButtonAnimation/Image/BuildingthestoreImage").gameObject.SetActive(true);
                buildingthestoreButton.transform.Find("ButtonAnimation/Image/BuildingthestoreImage/Text").GetComponent<Text>().text = _number.ToString();
            }
            else
            {
                buildingthestoreButton.transform.Find("ButtonAnimation/Image/BuildingthestoreImage").gameObject.SetActive(false);

            }
        }
        else
        {
            buildingthestoreButton.transform.Find("ButtonAnimation/Image/BuildingthestoreImage").gameObject.SetActive(false);

        }
    }

	// 更新单一界面数据
    private void UpdateOneMainUIData(APPlayerDaterEnum type,int value)
    {
		// Only the exp case uses value; the other cases show the current UserData field and store
		// it in the matching old* field.
		switch (type)
		{
			case APPlayerDaterEnum.prosperity:
				prosperityDynamicNumber.AddData(GamePlayerModel.UserData.Prosperity);
				oldProsperity = GamePlayerModel.UserData.Prosperity;
				break;
			case APPlayerDaterEnum.exp:
				if (GameData.curPlayerModel != PlayerModel.FirendModel)
				{
					// Each exp update reapplies the level tiers, except in friend mode.
					InitUIAccording(GamePlayerModel.UserData.Level);
				}
				// The new exp is the stored baseline plus the gained amount, and its level comes
				// from the table, e.g. oldExp 90 plus 20 gives 110.
				var currentExp = oldExp + value;
			    var currentLevel= TableMgr.Instance.GetLevelByCurExp(currentExp);
				// The slider is updated and the baseline moved only when exp was gained or the
				// level differs; a zero gain at the same level changes nothing.
				if (value != 0 || oldExpLevel != currentLevel)
				{
                    var maxExpSlider = TableMgr.Instance.GetMaxSliderByCurrentExp(currentExp);

                    dynamicSlider.AddData(currentLevel, maxExpSlider);
				    oldExpLevel = currentLevel;
				    oldExp = currentExp;
				    
				}

			
				break;
			case APPlayerDaterEnum.gold:
				goldDynamicNumber.AddData (GamePlayerModel.UserData.Gold);
				oldGold = GamePlayerModel.UserData.Gold;
				break;
			case APPlayerDaterEnum.diamond:
				diamondDynamicNumber.AddData(GamePlayerModel.UserData.Diamond);
				oldDiamond = GamePlayerModel.UserData.Diamond;
				break;
			case APPlayerDaterEnum.friendshipPoint:
				friendPointDynamicNumber.AddData(GamePlayerModel.UserData.FriendshipPoint);
				oldFriendPoint = GamePlayerModel.UserData.FriendshipPoint;
				break;
			default:
				break;
		}

      
    }

    // 不带动画减少材料
    private void DeleteAnimationOver(DeleteMessage message)
    {
        // These are the same ids PlayTipFlyAnimation sends to the coin, diamond, friendship and
        // prosperity targets; the count is forwarded, but only exp uses it, so these counters show
        // the model value.
        if(message.stuffID==int.Parse("150016"))
        {
            UpdateOneMainUIData(APPlayerDaterEnum.gold, message.count);
        }
        else if (message.stuffID == int.Parse("150017"))
        {
             UpdateOneMainUIData(APPlayerDaterEnum.diamond, message.count);
        }
        else if (message.stuffID == int.Parse("150099"))
        {
            UpdateOneMainUIData(APPlayerDaterEnum.friendshipPoint, message.count);
        }
        else if (message.stuffID == int.Parse("150027"))
        {
            UpdateOneMainUIData(APPlayerDaterEnum.prosperity, message.count);
        }
        else
        {
            // Any other stuff id is only logged with its count.
            Log.Debug("减少玩家数据我，出现未知类型---图片名字:"+ message.stuffID+"---减少数量:"+message.count);

        }
    }

	// 播放飞行动画
	public void PlayTipFlyAnimation(TipFlyMessage message)
	{
	    // buffer is the buff multiplier minus one, the extra share that a second fly carries.
	    float buffer =0;
	    int number = 0;
		WelvaroDebug.Log("", "播放飞行动画 " + message.name, WelvaroDebug.SymbolType.Dash);

		// Player-type messages are sent by name to their counter; a name with no branch here is
		// not flown.
		if (message.flyType == TipFlyMessage.FlyType.Player)
		{
			// 显示类型
			// 经验
		    if (message.name == "150028")
		    {
		        // The exp multiplier comes from buff type 3; the base amount flies first, before
		        // any bonus.
		        buffer = OperahouseSystem.instance.GetBuffType_Value(3) - 1;
                message.endPosition = expFlyPosition.position;
			    SelfMainAnimaion.PlayOneAnimatorLightUp(0);
		        TipFlyManager.PlayTipFlyAnimation(message);
                // Only a multiplier above 1 adds a second fly, which carries the bonus part in the
                // same message object.
                if (OperahouseSystem.instance.GetBuffType_Value(3) > 1)
                {


                    // The bonus rounds up when its first decimal digit is non-zero: 25 times 0.5
                    // is 12.5, digit 5, so 13 flies; 20 times 0.5 is exactly 10.
                    number = (int)((message.mount * (buffer)) * 10) % 10;


                    if (number > 0)
                    {
                        message.mount = (int)(message.mount * (buffer)) + 1;

                    }
                    else
                    {
                        message.mount = (int)(message.mount * (buffer));
                    }
                    SelfMainAnimaion.PlayOneAnimatorLightUp(0);
                    TipFlyManager.PlayTipFlyAnimation(message);
                }
			}
            else if (message.name == "150016"|| message.name == "Store_coin_4")
		    {
                // Coins use buff type 2; the bonus fly applies only to the first coin name, so the
                // store coin name flies once.
                buffer = OperahouseSystem.instance.GetBuffType_Value(2) - 1;
                message.endPosition = coinFlyPostion.position;

		        TipFlyManager.PlayTipFlyAnimation(message);


                if (OperahouseSystem.instance.GetBuffType_Value(2) > 1&& message.name == "150016")
                {

                    number = (int)((message.mount * (buffer)) * 10) % 10;
                    if (number > 0)
                    {
                        message.mount = (int)(message.mount * (buffer)) + 1;

                    }
                    else
                    {
                        message.mount = (int)(message.mount * (buffer));
                    }
                    TipFlyManager.PlayTipFlyAnimation(message);
                }
			}
            else if (message.name == "150027")
            {
                // Prosperity, diamond, the wanshengjie item and friendship points fly once to
                // their fixed targets, with no buff bonus.
                message.endPosition = prosperityFlyPosition.position;
                TipFlyManager.PlayTipFlyAnimation(message);
            }
            else if (message.name == "150017"|| message.name == "Store_diamond_2")
		    {
				message.endPosition = diamondFlyPostion.position;
				TipFlyManager.PlayTipFlyAnimation(message);
			}
            else if (message.name == "150031")
            {
                message.endPosition = wanshengjieFlyPosition.position;
                TipFlyManager.PlayTipFlyAnimation(message);
            }
            else if (message.name == "150099")
			{
				message.endPosition = friendshipFlyPosition.position;
				TipFlyManager.PlayTipFlyAnimation(message);
			}
		}
		// 收获物品
		else if (message.flyType == TipFlyMessage.FlyType.Warehouse)
		{
			// Warehouse items fly to the harvest target and light up the warehouse part of the top
			// bar.
			message.endPosition = warehouseGetItemFlyPosition.position;
			SelfMainAnimaion.PlayOneAnimatorLightUp((int)(GameMainAnimation.AnimatorChild.Mainuitopwarehouse));
			TipFlyManager.PlayTipFlyAnimation(message);
		}
		// 歌剧院广告BUFF
		else if (message.flyType == TipFlyMessage.FlyType.Theater)
		{
		    // A theater message first moves the buff container under outline1 and swaps the offer
		    // for the timer before its icon flies to the buff target.
		    mBuildtimeComponent.transform.parent.SetParent(outline1, false);

		    mBuildtimeComponent.SetActive(true);
            mLookVideoComponent.SetActive(false);

            message.endPosition = operateGetBuffPosition.position;
            SelfMainAnimaion.PlayOneAnimatorLightUp((int)(GameMainAnimation.AnimatorChild.OperahouseBuff),1);
            TipFlyManager.PlayTipFlyAnimation(message);
        }
	}

	// 飞行动画结束关闭
	private void TipFlyAnimationOver(TipFlyMessage message)
	{
		// 显示类型
		if (message.flyType == TipFlyMessage.FlyType.Player)
		{
            // When the fly ends, the target icon's "Player" trigger plays and the counter is
            // updated, so the numbers change as the icon lands.
            if (message.name == "150028")
			{
				LevelImage.SetTrigger("Player");
				// For exp the landed mount is added to oldExp inside UpdateOneMainUIData.
				UpdateOneMainUIData(APPlayerDaterEnum.exp,message.mount);

			}
            else if (message.name == "150016" || message.name == "Store_coin_4")
			{
                    // Store coin landings update the gold counter the same way as regular coins.
                    coinText.transform.Find("ImageIcon").GetComponent<Animator>().SetTrigger("Player");
					UpdateOneMainUIData(APPlayerDaterEnum.gold, message.mount);

            }
            else if (message.name == "150027")
            {
                mProsperityComponent.transform.Find("Prosperity/ProsperityImage").GetComponent<Animator>().SetTrigger("Player");
                UpdateOneMainUIData(APPlayerDaterEnum.prosperity, message.mount);

            }
            else if (message.name == "150017" || message.name == "Store_diamond_2")
            {
					diamondText.transform.Find("ImageIcon").GetComponent<Animator>().SetTrigger("Player");
					UpdateOneMainUIData(APPlayerDaterEnum.diamond, message.mount);

            }
            else if (message.name == "150099")
			{
					friendshipText.transform.Find("ImageIcon").GetComponent<Animator>().SetTrigger("Player");
					UpdateOneMainUIData(APPlayerDaterEnum.friendshipPoint, message.mount);

			}
		}
		// 收获物品
		else if (message.flyType == TipFlyMessage.FlyType.Warehouse)
		{
			// Harvest landings only play the warehouse icon's trigger; the count text changes
			// through the warehouse item-count event.
			warehousegetitems.Find("Image2").GetComponent<Animator>().SetTrigger("Player");
		}
		// 歌剧院广告BUFF
		else if (message.flyType == TipFlyMessage.FlyType.Theater)
		{
		 
		}
	}


	// 初始化主页UI数据
    private void InitializeAllMainUIData()
    {
		// Copies every displayed value from UserData into the old* baselines; later updates, above
		// all exp, build on these.
		oldExpLevel = GamePlayerModel.UserData.Level;
		oldExp = GamePlayerModel.UserData.Exp;
		oldGold = GamePlayerModel.UserData.Gold;
		oldDiamond = GamePlayerModel.UserData.Diamond;
        oldProsperity = GamePlayerModel.UserData.Prosperity;
		oldFriendPoint = GamePlayerModel.UserData.FriendshipPoint;
        likeFewText.text = GamePlayerModel.UserData.AppCount.ToString();
        // The slider is given the saved avatar switch, the level and the slider maximum for the
        // current exp.
        dynamicSlider.InitData(PlayerProfile.LoadTownHallAvatarIconSwitch(), oldExpLevel, TableMgr.Instance.GetMaxSliderByCurrentExp(oldExp));
        goldDynamicNumber.InitData(oldGold, APPlayerDaterEnum.gold);
        diamondDynamicNumber.InitData(oldDiamond, APPlayerDaterEnum.diamond);
        prosperityDynamicNumber.InitData(oldProsperity, APPlayerDaterEnum.prosperity);
        friendPointDynamicNumber.InitData(oldFriendPoint, APPlayerDaterEnum.friendshipPoint);
        // The head icon is reloaded at the end, so a full data refresh also picks up icon changes.
        RefreshPlayerIcon();
    }

	// 刷新玩家头像
	private void RefreshPlayerIcon()
	{
		// Loads from the icon index and head url, using "picture_default" as the fallback sprite.
		IconLoadCache.LoadHeadImage(GamePlayerModel.UserData.Icon, GamePlayerModel.UserData.HeadUrl, peopleIconImage, "picture_default");
	}


    // 开启可以看广告Buff
    public void OperaHouseCanLookVideoBuff()
    {
        // The container's parent is activated if needed, then the container goes under outline
        // with the offer showing instead of the timer.
        if (!mBuildtimeComponent.transform.parent.gameObject.activeSelf)
        {
            mBuildtimeComponent.transform.parent.gameObject.SetActive(true);
        }
        mBuildtimeComponent.transform.parent.SetParent(outline, false);
        mBuildtimeComponent.SetActive(false);
        mLookVideoComponent.SetActive(true);
        // The buff animator lights up so the offer is visible.
        SelfMainAnimaion.PlayOneAnimatorLightUp((int)(GameMainAnimation.AnimatorChild.OperahouseBuff), 1);

    }
  
    // 关闭可看广告BUFF
    public void OperaHouseLookVideoOver()
    {

        // Only the buff animator goes out; the two buff components keep their active states.
        SelfMainAnimaion.PlayOneAnimatorOut((int)(GameMainAnimation.AnimatorChild.OperahouseBuff));
    }
   

    /// <summary>
    /// Icon index and head url changes both reload the head image the same way.
    /// </summary>
    public void Delegate_IconChanged(int index)
    {
        RefreshPlayerIcon();
    }

    public void Delegate_HeadUrlChanged(string url)
    {
        RefreshPlayerIcon();
    }

 
    private void PepleHeadIconButtonClick()
    {
        if (MapMgr.IsBuildingLongPress)
        {
            return;
        }

        TDGAModel.MianUITipEvent(MainUIButtonTipEnum.btn_picture);
        UIMgr.Instance.PopToHomePage();
        // The town hall is opened and its avatar editor is started at once.
        var _TownHallUICtrl =UIMgr.Instance.ShowUI<TownHallUICtrl>("TownHallUI");
        _TownHallUICtrl.OnEditAvatarButtonClick();
    }
	#endregion
}
