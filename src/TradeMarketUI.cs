/*
 * Drives the trading-market window. One player lists warehouse goods in up to ten grid slots,
 * takes listings back for a diamond fee, collects coins from sold slots, and buys more slots; the
 * same window also shows another player's market so their listings can be bought. OnCreate builds
 * a normal box and a blocked box for every slot, and Initialize redraws them from TradeMarketModel
 * after each change. Every action runs as a chain of network callbacks. Each step sets NetState to
 * IS_NETING before sending, resets it on reply, and only then updates the models and the grid. The
 * chains hand data forward through buyOtherTemporaryVariable, and each starting handler fills it
 * before the first request goes out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System.Collections.Generic;
using System;
using QUABEVEX;
using RALREREL;
using LitJson;

/// <summary>
/// Listens for UI events through IEventListener; HandleEvent only reacts to the network-error
/// notice by reloading the player's own market.
/// </summary>
public class TradeMarketUI : UGUIUIBase, IEventListener
{

    //====================常量=======================
    public const int BOX_ID_START = 0;
    /// <summary>
    /// Slot ids run from BOX_ID_START to BOX_ID_END inclusive, so ten slots (0–9); OnCreate, OnShow
    /// and HideBothBox all loop over this range and expect a box under every key.
    /// </summary>
    public const int BOX_ID_END = 9;

    /// <summary>
    /// Anchored position of slot 0. Slots step right by START_X_MOVE, and the second row sits
    /// START_Y_MOVE lower; see GetBoxlocationPostion.
    /// </summary>
    public const float START_X_POSTION = 146f;
    public const float START_Y_POSTION = 278f;
    public const float START_X_MOVE = 177.5f;
    public const float START_Y_MOVE = -189f;
    /// <summary>
    /// Seconds between automatic reloads of the player's own market in Update.
    /// </summary>
    public const float REFRESHSELFDATATIME = 60f;

     //====================代买  商店的特殊格子=======================
    public const int NEED_DIAMOND_MOUNT_SOLD_OUT = 2;       // 提货下架货物
    /// <summary>
    /// Diamond cost of one new slot. The same value also serves as the slot count at which the
    /// add-slot button is hidden, and as the upper bound in the price font-size checks.
    /// </summary>
    public const int NEED_DIAMOND_ADD_BOX = 10;            // 购买货位
   
    //====================变量声明======================
    public Button closeUIButton;
    public Button mainPanelUIButton;
    public Text addNewBoxText; // 商店名称
    public Button addNewBoxButton; // 扩充货位推出
    public Text EnterOtherPlayerTitleText; // 进入还行商店的提示

    public Text titleText;// 标题名

    public GameObject otherPlayerGameObject;
    public Text otherPlayerNameText; // 名称
    public Image otherPlayerIconImage; // 图标   
    public Button enterOtherPlayerSenceButton; // 进入商店按键

    public GameObject gridLayoutGroupGameObject; // 格子容器
    public GameObject addNewBoxButtonGameObject; // 扩充格子按键容器
    public Button chooseAnItemGameObject; // 商品选择区的拖动

    public Button closeChooseAnItemButton; // 关闭商品选择界面

    //============商品上架界面====================
    public RectTransform sellKuangGameObject; // 上架的商品 过渡框
    public RectTransform backGroundGameObject; // 过渡的提示界面
    public Text chooseAnItemText; // 上架商品的标题文字
    public Image sellIconImage;  // 上架图标
    public Text sellMountText; // 上架数量
    public Text priceText; // 上架的价格
    public ScrollRect chooseAnItemScrollView; // 商品容器的列表
    public Button sellProuctButton; // 确认上架按键
    public Button addMountButton; // 添加数量
    public Button delMountButton; // 降低数量
    public Button addPriceButton; // 提升价格
    public Button delPriceButton; // 减少价格
    //商品下架提示界面
    public GameObject shelveSpromptGameObject; // 商品下架提示界面
    public Text shelveTitleText; // 商品下架提示标题
    public Image shelveIconImage; // 物品图片
    public Text shelveIconMountText; // 物品数量
    public Text shelveCoinCostGoldText;// 物品价格
    public Button closeShelveUIButton; // 关闭下架界面按键
    public Button shelveConsumptionDiamondButton; // 金币购买按键
    public Text shelveConsumptionDiamondText; // 金币购买数值
    //=========小动画
    public GameObject sqlWaitingImage; // 小动画
    //================
    public UIWrapContent chooseAnItemWarpContent;
    /// <summary>
    /// Normal slot views keyed by slot id 0–9, filled once in OnCreate and reused on every redraw.
    /// </summary>
    private Dictionary<int, TradeMarketBoxBase> tradeMarketBoxDict = new Dictionary<int, TradeMarketBoxBase>(); // 对正常格子的索引
    /// <summary>
    /// Blocked slot views, same keys; Initialize uses them in another player's market for sold
    /// listings and for listings whose unlock level is above the player's level.
    /// </summary>
    private Dictionary<int, TradeMarketBoxBase> tradeMarketBoxForbadeDict = new Dictionary<int, TradeMarketBoxBase>(); // 对屏蔽格子的索引

    /// <summary>
    /// Quantity being listed, kept between 1 and currentMaxMount by ChangeMountitems.
    /// </summary>
    private TssSdtInt currentSellMount = 0; // 当前选定的单次售出数量
    /// <summary>
    /// Upper bound for the listing quantity: the smaller of the item's stack limit and the amount
    /// held.
    /// </summary>
    private TssSdtInt currentMaxMount = 0; // 当前最大的售出数量
    private TssSdtInt maxMumLimit = 0; // 物品堆叠限制
    private TssSdtInt currentbaseGoldMax = 0; // 当前物品的最大售价 限制
    /// <summary>
    /// Per-unit price. It is recomputed as total / quantity after each price change, so it can hold
    /// a fraction.
    /// </summary>
    private TssSdtFloat currentSellGold = 0; // 当前选定一个物品的价格
    private TssSdtInt currentbaseGoldMin = 0; // 当前物品的最小售价限制
    /// <summary>
    /// Step added to or taken from the total price on each price repeat;
    /// StartChangePriceAndMountInit resets it to 1, and LongPressAction raises it by 2 once repeats
    /// are at full speed.
    /// </summary>
    private TssSdtInt currentGoldAddMount = 1; // 当前长按中数量
    /// <summary>
    /// Total asking price for the chosen quantity, which becomes the listing's Price when the goods
    /// are listed.
    /// </summary>
    private TssSdtInt currentUnitBothPrice = 0; // 选定的几个物品的总售价

    /// <summary>
    /// Slot id last pressed or hovered; the delist and list chains read it to find the box they act
    /// on.
    /// </summary>
    private TssSdtInt currentChoiceIndex = 0; // 当前选定的格子
    /// <summary>
    /// Countdown until the next long-press repeat; it starts at waitTime and is reloaded from
    /// waitTimeChange.
    /// </summary>
    private float longPressStartime = 1; // 长安中开始时间
    private float changeLongPressSpeed = 1f; // 变化长按参数的速度
    /// <summary>
    /// Delay before a held button starts repeating.
    /// </summary>
    private float waitTime = 0.25f; // 等待时间
    /// <summary>
    /// Interval between repeats; it shrinks by 0.01 after every repeat.
    /// </summary>
    private float waitTimeChange = 0.1f; // 长按参数的变化
    private bool longPressStart = false; // 开始长按
    /// <summary>
    /// Whether the held button changes quantity (MOUNT_ACTION) or price (GOLD_ACTION); paired with
    /// CURRENT_BUTTON_ACTION, which says add or subtract.
    /// </summary>
    private BUTTON_ACTION_TYPE CURRENT_BUTTON_ACTION_TYPE; // 当前长按类型
    public Sprite[] MarketButtonSprite;
    public Image[] AddButtonAndDelButtonImage;

    private BUTTON_ACTION_TYPE CURRENT_BUTTON_ACTION; // 增加还是 减少数量或价格
    public UIAppearAnimation selfAniamtion;
    public GameObject sqlWaitingGameobject;
    /// <summary>
    /// True once the product detail panel has slid into view; the first item tap plays the slide,
    /// and closing or listing resets it to false.
    /// </summary>
    private bool ChooseAnItemUiMove = false; // 选择栏 界面过度滑动方式打开
    /// <summary>
    /// Pending coin-collection requests keyed by the message id NetMgr.Send returns, so each reply
    /// in CollectCoin finds its own slot even when several are in flight.
    /// </summary>
    private Dictionary<int, TradeMarketBoxData> bothBoxDetection = new Dictionary<int, TradeMarketBoxData>();// 收礼和商品缓存区
    /// <summary>
    /// Snapshot of the slot being bought, listed, delisted or collected; later callbacks in the
    /// same chain read this snapshot rather than the live model.
    /// </summary>
    private TradeMarketBoxData buyOtherTemporaryVariable; // 买卖临时字典
    private float refreshdataTime = 0; // 数据刷新时间
    private bool ScrollerMove = false; // 拖动
    private WarehouseItemData currentChoiceProduct; // 当前选择商品
    /// <summary>
    /// 网络状态
    /// </summary>
    private INTERNE_STATE netState;
    /// <summary>
    /// Setting this also calls GameDef.NetIsLoading, so every request start (IS_NETING) and every
    /// reply (No_NETING) updates the loading state from a single place.
    /// </summary>
    public INTERNE_STATE NetState
    {
        get { return netState; }
        set
        {
            netState = value;
            GameDef.NetIsLoading(netState);
        }
    }

    protected override List<string> FindNames
    {
        get
        {
            return new List<string>();
        }
    }
    private ENTER_TRADE_MARKET_MODE TRADE_MARKET_STATE; // 进入交易所状态



    // Use this for initialization
    void Start()
    {
      
    }

    void Awake()
    {

       UIEventManger.Instance.AttachEventNode(this);
        // Subscribes to the network-error notice that HandleEvent answers; OnDestroy removes both
        // this registration and the node attached above.
        NetMgr.Instance.AttachEventListener((int)UIEvent.HasNetTipErrorNotice, this);
    }

    protected override void OnCreate()
    {
        // The wrap content calls OnInitializeItem for each row of the warehouse list it shows.
        chooseAnItemWarpContent.onInitializeItem = OnInitializeItem;
        titleText.text = TableMgr.GetLanguageValue(274);
        shelveTitleText.text = TableMgr.GetLanguageValue(599);
        chooseAnItemText.text = TableMgr.GetLanguageValue(530);
        EnterOtherPlayerTitleText.text = TableMgr.GetLanguageValue(527);
        // These two positions are the closed layout of the product panel; item taps tween away
        // from them, and closing or listing puts them back.
        backGroundGameObject.anchoredPosition = new Vector2(0, -1f);
        sellKuangGameObject.anchoredPosition = new Vector2(-9f, -15.2f);
        closeUIButton.onClick.AddListener(OnCloseButtonClick);
        mainPanelUIButton.onClick.AddListener(OnCloseButtonClick);
        enterOtherPlayerSenceButton.onClick.AddListener(OnEnterOtherPlayerSenceButtonClick);
        addNewBoxButton.onClick.AddListener(OnAddNewBoxButtonClick);
        sellProuctButton.onClick.AddListener(OnSellProuctClick);
        closeChooseAnItemButton.onClick.AddListener(OnCloseChooseAnItemButtonClick);
        chooseAnItemGameObject.onClick.AddListener(OnCloseChooseAnItemButtonClick);
        closeShelveUIButton.onClick.AddListener(OnCloseShelveUIButtonClick);
        shelveConsumptionDiamondButton.onClick.AddListener(OnShelveConsumptionDiamondButtonClick);
        // Pressing the listing icon or the delist icon shows a product tooltip; releasing hides
        // it.
        EventTriggerListener SellListener = EventTriggerListener.Get(sellIconImage.gameObject);
        SellListener.onDown = SellIconImageDown;
        SellListener.onUp = SellIconImageUp;
        EventTriggerListener shelveListenr = EventTriggerListener.Get(shelveIconImage.gameObject);
        shelveListenr.onDown = SellIconImageDown;
        shelveListenr.onUp = SellIconImageUp;
        //================ 加和减 按键的长按处理
        addMountButton.onClick.AddListener(OnAddMountButtonClick);
        // Each +/- button handles a tap through onClick and a hold through an EventTrigger.
        // Pointer down arms the repeat in LongPressAction, and pointer up (OnButtonUp) stops it.
        EventTrigger Eventtrigger = addMountButton.gameObject.AddComponent<EventTrigger>();
        WelvaroExtend.AddPointerDown(Eventtrigger, OnAddMountButtonDown);
        WelvaroExtend.AddPointerUp(Eventtrigger, OnButtonUp);

        delMountButton.onClick.AddListener(OnDelMountButtonClick);
        Eventtrigger = delMountButton.gameObject.AddComponent<EventTrigger>();
        WelvaroExtend.AddPointerDown(Eventtrigger, OnDelMountButtonDown);
        WelvaroExtend.AddPointerUp(Eventtrigger, OnButtonUp);

        addPriceButton.onClick.AddListener(OnAddPriceButtonClick);
        Eventtrigger = addPriceButton.gameObject.AddComponent<EventTrigger>();
        WelvaroExtend.AddPointerDown(Eventtrigger, OnAddPriceButtonDown);
        WelvaroExtend.AddPointerUp(Eventtrigger, OnButtonUp);

        delPriceButton.onClick.AddListener(OnDelPriceButtonClick);
        Eventtrigger = delPriceButton.gameObject.AddComponent<EventTrigger>();
        WelvaroExtend.AddPointerDown(Eventtrigger, OnDelPriceButtonDown);
        WelvaroExtend.AddPointerUp(Eventtrigger, OnButtonUp);
        // Builds one normal and one blocked box per slot id, parents them to the grid and leaves
        // them hidden until Initialize picks which one to show.
        for (int loop = BOX_ID_START; loop <= BOX_ID_END; loop++)
        { // 生成所有格子container
            TradeMarketBox Boxprefab = (TradeMarketBox)ResMgr.Instance.Load("TradeMarketBox", typeof(TradeMarketBox));

            TradeMarketBox box = Instantiate(Boxprefab);
            box.transform.SetParent(gridLayoutGroupGameObject.transform);
            box.gameObject.SetActive(false);
            tradeMarketBoxDict.Add(loop, box); // id 索引
            // Normal boxes report both press and pointer-enter. Pointer-enter lets a drag across
            // sold slots collect each of them.
            box.Event_RequireBoxPointerDown += Event_RequireBoxPointerDown;
            box.Event_RequireBoxPointerEnter += Event_RequireBoxPointerEnter;
            TradeMarketBoxForbade boxBan = (TradeMarketBoxForbade)ResMgr.Instance.Load("TradeMarketBoxForbade", typeof(TradeMarketBoxForbade));
            TradeMarketBoxForbade boxForbade = Instantiate(boxBan);
            boxForbade.transform.SetParent(gridLayoutGroupGameObject.transform);
            tradeMarketBoxForbadeDict.Add(loop, boxForbade);
            boxForbade.gameObject.SetActive(false);
            // Blocked boxes report only a press, which just shows a notice for sold slots.
            boxForbade.Event_RequireBoxPointerDown += Event_forbadeboxRequireBoxPointerDown;
        }
    }

    protected override void OnShow(object param1)
    {
        SoundMgr.Instance.PlaySound("UI_open");
        // Hides every box first, so nothing from an earlier visit shows while a reload is pending.
        for (int loop = BOX_ID_START; loop <= BOX_ID_END; loop++)
        { // 关闭所有格子的显示
            tradeMarketBoxDict[loop].gameObject.SetActive(false);
            tradeMarketBoxForbadeDict[loop].gameObject.SetActive(false);
        }

        // param1 must be a boxed ENTER_TRADE_MARKET_MODE value; the cast to int here and the cast
        // to the enum below both rely on that.
        if ((int)param1 == (int)ENTER_TRADE_MARKET_MODE.FROM_MAIN_UI)
        { // 从主界面进入 发送获取所有信息请求
            // From the main UI the market is fetched first, and no redraw happens here.
            NetMgr.Instance.SendEvent((int)UIEvent.RequestTradeMarketTicket, null, null);
        }
        else if ((int)param1 == (int)ENTER_TRADE_MARKET_MODE.FROM_PORT_OF_ENTRY || (int)param1 == (int)ENTER_TRADE_MARKET_MODE.SELF)
        { // 从 船坞界面进入
            // From the port screen or self mode, TradeMarketModel is expected to hold data
            // already, so the grid is drawn right away.
            Initialize();
        }
        else if ((int)param1 == (int)ENTER_TRADE_MARKET_MODE.OTHER_PLAYER_SENCE)
        { // 从其他人的景点进入

            // The friend currently being visited; the id is stored in TradeMarketModel.Userid
            // because later purchase and visit requests read it from there.
            int user_id = APFriendIsLandModel.Instance.CurrentActiveFriendId;
            Client_request_other_user_trademarket_ticket request = new Client_request_other_user_trademarket_ticket();

            request.user_id = Convert.ToUInt32(user_id);
            TradeMarketModel.Userid = user_id;
            NetState = INTERNE_STATE.IS_NETING;
            NetMgr.Instance.Send((int)Protocal.Client_request_other_user_trademarket_ticket, request, GetEnterOtherInformation);
        }

        TRADE_MARKET_STATE = (ENTER_TRADE_MARKET_MODE)param1;
        if (TRADE_MARKET_STATE == ENTER_TRADE_MARKET_MODE.OTHER_PLAYER_SENCE)
        {
            // The visit-owner button is hidden when the player is already inside that player's
            // scene.
            enterOtherPlayerSenceButton.gameObject.SetActive(false);
        }
        else
        {
            enterOtherPlayerSenceButton.gameObject.SetActive(true);
        }
        selfAniamtion.PlayAnimation(UIAppearAnimationEnum.BigToScale);
        // Advances the tutorial only when it is waiting at the open-market step.
        if (TutorialModel.GetSectionIndex(TutorialSection.TradeMarket) == TutorialModel.Index_OpenTradeMarket)
        {
            TutorialModel.NextStep(TutorialSection.TradeMarket);
        }
    }


    protected override void OnDestroy()
    {
        NetMgr.Instance.DetachEventListener((int)UIEvent.HasNetTipErrorNotice, this);
        if (UIEventManger.Instance)
        {
            UIEventManger.Instance.DetachEventNode(this);
        }
    }



    // Update is called once per frame
    void Update()
    {
        // Runs the +/- button repeat every frame, before the refresh timer.
        LongPressAction();
        refreshdataTime += Time.deltaTime;
        // The timer is reset only when a refresh is sent. When not in self mode it keeps growing,
        // so the first frame back in self mode reloads at once.
        if (refreshdataTime >= REFRESHSELFDATATIME)
        {
            if (TradeMarketModel.ACTION_STATE == TM_OPENSTATE.SELF)
            {
                refreshdataTime = 0;
                NetState = INTERNE_STATE.IS_NETING;
                NetMgr.Instance.Send((int)Protocal.Client_request_trademarket_ticket, null, InitializeSelf);
            }
        }
    }
    protected override void OnUGUIComponentInit(FindComponent com)
    {
    }

    protected override void OnHide(object param1)
    {
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private  void Initialize()
    { // 初始化 函数

        // Clears both box sets, so slots missing from BoxDict stay hidden.
        HideBothBox();
        if (TradeMarketModel.ACTION_STATE == TM_OPENSTATE.SELF)
        { // 自己
            foreach (var item in TradeMarketModel.BoxDict)
            { // 显示 格子
                int postion = item.Key;
                TradeMarketBoxBase tempbox = tradeMarketBoxDict[postion];
                tempbox.gameObject.SetActive(true);
                // The anchored position places the box in its grid cell; the next two lines force
                // z to 0 and scale to 1, because SetParent in OnCreate keeps the prefab's world
                // transform.
                tempbox.transform.GetComponent<RectTransform>().anchoredPosition = GetBoxlocationPostion(postion);
                tempbox.transform.localPosition = new Vector3(tempbox.transform.localPosition.x, tempbox.transform.localPosition.y, 0);
                tempbox.transform.localScale = Vector3.one;
                tempbox.SelfData = item.Value;
            }
            // At ten or more slots the add-slot button is hidden. Otherwise it goes in the first
            // free cell: with 6 slots it sits at index 6, which is (323.5, 89).
            if (TradeMarketModel.BoxDict.Count >= TradeMarketUI.NEED_DIAMOND_ADD_BOX)
            { // 判断购买按键的作用
                addNewBoxButtonGameObject.gameObject.SetActive(false);
            }
            else
            {
                addNewBoxButtonGameObject.gameObject.SetActive(true);
                addNewBoxButtonGameObject.GetComponent<RectTransform>().anchoredPosition = GetBoxlocationPostion(TradeMarketModel.BoxDict.Count);
            }
            titleText.gameObject.SetActive(true);
            otherPlayerGameObject.gameObject.SetActive(false);
        }
        else if (TradeMarketModel.ACTION_STATE == TM_OPENSTATE.OTHER_PLAYER)
        { // 其他商店
            foreach (var item in TradeMarketModel.BoxDict)
            { // 显示 格子
                // In another player's market a normal box is used for idle slots and for listings
                // the player's level has unlocked; everything else, such as sold or locked
                // listings, gets a blocked box.
                if ((item.Value.STATUS == QUABEVEX.COMMODITY_STATUS.COMMODITY_STATUS_SELLING
                    && TableMgr.Instance.GetProductinInfoById(item.Value.ProductId).UnLevel <= GamePlayerModel.UserData.Level)
                    || item.Value.STATUS == QUABEVEX.COMMODITY_STATUS.COMMODITY_STATUS_IDLE)
                { // 只有玩家等级 大于等于 解锁等级 才可以显示
                    int postion = item.Key;
                    TradeMarketBoxBase tempbox = tradeMarketBoxDict[postion];
                    tempbox.gameObject.SetActive(true);
                    // Resets the world position before the anchored position is applied.
                    tempbox.transform.position = Vector3.zero;
                    tempbox.transform.GetComponent<RectTransform>().anchoredPosition = GetBoxlocationPostion(postion);
                    tempbox.transform.localPosition = new Vector3(tempbox.transform.localPosition.x, tempbox.transform.localPosition.y, 0);
                    tempbox.transform.localScale = Vector3.one;
                    tempbox.SelfData = item.Value;
                }
                else
                {
                    // Blocked boxes get the same placement and data, so the notice on press can
                    // read their status.
                    int postion = item.Key;
                    TradeMarketBoxBase tempbox = tradeMarketBoxForbadeDict[postion];
                    tempbox.gameObject.SetActive(true);
                    tempbox.transform.position = Vector3.zero;
                    tempbox.transform.GetComponent<RectTransform>().anchoredPosition = GetBoxlocationPostion(postion);
                    tempbox.transform.localPosition = new Vector3(tempbox.transform.localPosition.x, tempbox.transform.localPosition.y, 0);
                    tempbox.transform.localScale = Vector3.one;
                    tempbox.SelfData = item.Value;
                }
            }
            // Visitors can't buy slots; the owner's name and head icon replace the title.
            addNewBoxButtonGameObject.gameObject.SetActive(false);
            titleText.gameObject.SetActive(false);
            otherPlayerGameObject.SetActive(true);
            otherPlayerNameText.text = TradeMarketModel.PlayerName;
            IconLoadCache.LoadHeadImage(TradeMarketModel.IconIdex,TradeMarketModel.FackBookSpriteLink,otherPlayerIconImage,"Import_picture_default");
        }
        else
        {
            // Reached only when ACTION_STATE is neither SELF nor OTHER_PLAYER; the grid then stays
            // empty.
            Log.Error("位置UI状态:");
        }
    }

    /// <summary>
    /// 商品下架提示界面
    /// </summary>
    private void InitializeShelveSpromptUI(TradeMarketBoxData SelfData)
    {

        // Fills the delist prompt from the slot's data; Price here is the listing's total price.
        shelveIconMountText.text = "X" + SelfData.ProductCount;
        shelveIconImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(SelfData.ProductId.ToString());
        shelveIconImage.SetNativeSize();
        shelveCoinCostGoldText.text = "X" + SelfData.Price;
        // The delist button shows the fixed diamond fee.
        shelveConsumptionDiamondText.text = NEED_DIAMOND_MOUNT_SOLD_OUT.ToString();
    }
    /// <summary>
    /// 初始化货架 滚动界面函数
    /// </summary>
    private void InitializeItemUI()
    {
        // Scrolls the list back to the top before rebuilding it.
        chooseAnItemWarpContent.content.anchoredPosition = new Vector2(0, 0);
        // Refreshes ShelveBoxData from the warehouse, so the row count below matches the current
        // stock.
        TradeMarketModel.RefreshListWareHouse();
        int dataCount = TradeMarketModel.ShelveBoxData.Count;
        // The second argument is true only when the wrap content had no rows before this call.
        chooseAnItemWarpContent.Init(dataCount, chooseAnItemWarpContent.dataCount == 0);
    }
    /// <summary>
    /// 初始化 商品滚动 items
    /// </summary>
    /// <param name="go"></param>
    /// <param name="dataIndex"></param>
    private void OnInitializeItem(GameObject go, int dataIndex)
    {
        // Rows past the end of ShelveBoxData are left as they are.
        if (TradeMarketModel.ShelveBoxData.Count <= dataIndex)
        {
            return;
        }
        WarehouseItemData theWarehouseItemData = TradeMarketModel.ShelveBoxData[dataIndex];
        TradeShelveBox box = go.GetComponent<TradeShelveBox>();
        box.SelfWareHouseItem = theWarehouseItemData;
        Button button = ComUtil.GetComponentByLocalPath<Button>(go, "OnePanel");
        // Row objects are reinitialised with new indexes, so old listeners are removed first;
        // otherwise one tap would run the handler for every earlier index.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() =>
        {  // 点击 设定上架 对应物品的参数

            // The handler captures dataIndex and reads ShelveBoxData again when tapped, so it
            // picks whatever item sits at that index at that moment.
            currentChoiceProduct = TradeMarketModel.ShelveBoxData[dataIndex];
            SoundMgr.Instance.PlaySound(GameDefine.s_UI_tap);
            // The first tap after opening slides the backdrop left and the detail panel right over
            // 0.3 s; later taps only refill the values.
            if (!ChooseAnItemUiMove)
            { // 界面 过度滑动打开
                backGroundGameObject.anchoredPosition = new Vector2(0, -1f);
                backGroundGameObject.DOAnchorPos(new Vector2(-171f, -1f), 0.3f).SetEase(Ease.InOutBack);
                sellKuangGameObject.anchoredPosition = new Vector2(-9f, -15.2f);
                sellKuangGameObject.DOAnchorPos(new Vector2(306f, -15.2f), 0.3f).SetEase(Ease.InOutBack);
                ChooseAnItemUiMove = true;
            }

            productinfo tempinofo = TableMgr.Instance.GetProductinInfoById(currentChoiceProduct.ID);
            currentbaseGoldMax = (int)tempinofo.baseGoldMax;
            currentbaseGoldMin = (int)tempinofo.baseGoldMin;
            // The starting unit price is the integer midpoint of the item's price range: min 15
            // and max 30 give 22.
            currentSellGold = (int)(currentbaseGoldMax + currentbaseGoldMin) / 2;
            maxMumLimit = tempinofo.stackingLimit;
            // The starting quantity is half the stock, at least 1 and at most the stack limit.
            // Stock 7 with limit 5 gives 3; stock 20 with limit 5 gives 10, capped to 5.
            if (currentChoiceProduct.Count < 2)
            {
                currentSellMount = 1;
            }
            else
            {
                currentSellMount = currentChoiceProduct.Count / 2;
                if (maxMumLimit <= currentSellMount)
                {
                    currentSellMount = maxMumLimit;
                }
            }
            // The largest quantity allowed is the smaller of the stack limit and the stock held.
            if (maxMumLimit <= currentChoiceProduct.Count)
            {
                currentMaxMount = maxMumLimit;
            }
            else
            {
                currentMaxMount = currentChoiceProduct.Count;
            }
            // With only one unit allowed, both quantity buttons are disabled.
            if (currentMaxMount == 1)
            { // 按键状态
                SetButtonInteractable(delMountButton, false, BUTTON_ACTION_TYPE.DEL_ACTION);
                SetButtonInteractable(addMountButton, false, BUTTON_ACTION_TYPE.ADD_ACTION);
            }
            else if (currentSellMount == maxMumLimit)
            {
                // The starting quantity already equals the stack limit, so only decrease is
                // offered.
                SetButtonInteractable(delMountButton, true, BUTTON_ACTION_TYPE.DEL_ACTION);
                SetButtonInteractable(addMountButton, false, BUTTON_ACTION_TYPE.ADD_ACTION);
            }
            else
            {
                SetButtonInteractable(delMountButton, true, BUTTON_ACTION_TYPE.DEL_ACTION);
                SetButtonInteractable(addMountButton, true, BUTTON_ACTION_TYPE.ADD_ACTION);
            }
            // Both price buttons start enabled; ChangePriceitems disables one when a bound is
            // reached.
            SetButtonInteractable(delPriceButton, true, BUTTON_ACTION_TYPE.DEL_ACTION);
            SetButtonInteractable(addPriceButton, true, BUTTON_ACTION_TYPE.ADD_ACTION);
            // 计算价格
            currentUnitBothPrice = (int)currentSellGold * currentSellMount;


            // Font size depends on the digit count: totals from 100 to 999 use 36, totals from
            // 1000 to 9999 use 28, and anything else uses 40.
            if ((int)currentUnitBothPrice / 100 > 0 && ((int)currentUnitBothPrice / 100) < NEED_DIAMOND_ADD_BOX)
            {
                priceText.fontSize = 36;
            }
            else if ((int)currentUnitBothPrice / 1000 > 0 && ((int)currentUnitBothPrice / 1000) < NEED_DIAMOND_ADD_BOX)
            {
                priceText.fontSize = 28;
            }
            else
            {
                priceText.fontSize = 40;
            }
            // END

            priceText.text = currentUnitBothPrice.ToString();
            sellMountText.text = "x" + currentSellMount.ToString();
            sellIconImage.sprite = currentChoiceProduct.Sprite;
            sellIconImage.SetNativeSize();
        }
        );
    }
    /// <summary>
    /// 格子的具体位置
    /// </summary>
    /// <param name="tagertIndex"></param>
    /// <returns></returns>
    private Vector2 GetBoxlocationPostion(int tagertIndex)
    {
        // Indexes 0–4 fill the top row and 5–9 the second. Index 3 maps to (146 + 3 × 177.5, 278)
        // = (678.5, 278); index 7 maps to (146 + 2 × 177.5, 278 − 189) = (501, 89).
        if (tagertIndex <= 4)
        {
            return new Vector2(TradeMarketUI.START_X_POSTION + TradeMarketUI.START_X_MOVE * tagertIndex, TradeMarketUI.START_Y_POSTION);
        }
        else
        {
            return new Vector2(TradeMarketUI.START_X_POSTION + TradeMarketUI.START_X_MOVE * (tagertIndex - 5), TradeMarketUI.START_Y_POSTION + TradeMarketUI.START_Y_MOVE);
        }
    }
    /// <summary>
    /// 游戏内长按作用
    /// </summary>
    private void LongPressAction()
    {
        // While a +/- button is held, the countdown runs down and each expiry applies one step of
        // the held action.
        if (longPressStart)
        {
            // changeLongPressSpeed scales how fast the countdown runs.
            longPressStartime -= Time.deltaTime * changeLongPressSpeed;
            if (longPressStartime < 0)
            {
                if (CURRENT_BUTTON_ACTION_TYPE == BUTTON_ACTION_TYPE.MOUNT_ACTION)
                {
                    ChangeMountitems(CURRENT_BUTTON_ACTION);
                }
                else if (CURRENT_BUTTON_ACTION_TYPE == BUTTON_ACTION_TYPE.GOLD_ACTION)
                {
                    ChangePriceitems(CURRENT_BUTTON_ACTION);
                }
                // Repeats speed up: the first comes after 0.25 s, then the intervals are 0.09,
                // 0.08, 0.07, 0.06 and 0.05 s.
                waitTimeChange -= 0.01f; // 加速
                longPressStartime = waitTimeChange;
                // Once the interval drops below 0.05 s it stays at 0.01 s, and the price step
                // grows by 2 on each repeat from then on; quantity still changes by 1.
                if (longPressStartime < 0.05f)
                {
                    currentGoldAddMount += 2; // 防止加速过快
                    longPressStartime = 0.01f;
                }
            }
        }
    }


    /// <summary>
    /// 长按 价格 数量 初始化
    /// </summary>
    private void StartChangePriceAndMountInit()
    {
        // Called on every pointer down, so each hold starts with the full delay and a price step
        // of 1.
        longPressStartime = waitTime;
        longPressStart = true;
        currentGoldAddMount = 1;
        waitTimeChange = 0.1f;
    }


    /// <summary>
    /// Taps change the value once through onClick; holds repeat through the pointer-down handlers
    /// below.
    /// </summary>
    public void OnAddMountButtonClick()
    {
        ChangeMountitems(BUTTON_ACTION_TYPE.ADD_ACTION);
    }
    public void OnAddMountButtonDown(BaseEventData eventData)
    {
        StartChangePriceAndMountInit();
        CURRENT_BUTTON_ACTION_TYPE = BUTTON_ACTION_TYPE.MOUNT_ACTION;
        CURRENT_BUTTON_ACTION = BUTTON_ACTION_TYPE.ADD_ACTION;
    }
    public void OnDelMountButtonClick()
    {
        ChangeMountitems(BUTTON_ACTION_TYPE.DEL_ACTION);
    }
    public void OnDelMountButtonDown(BaseEventData eventData)
    {
        StartChangePriceAndMountInit();
        CURRENT_BUTTON_ACTION_TYPE = BUTTON_ACTION_TYPE.MOUNT_ACTION;
        CURRENT_BUTTON_ACTION = BUTTON_ACTION_TYPE.DEL_ACTION;
    }

    public void OnAddPriceButtonClick()
    {
        ChangePriceitems(BUTTON_ACTION_TYPE.ADD_ACTION);
    }
    public void OnAddPriceButtonDown(BaseEventData eventData)
    {
        StartChangePriceAndMountInit();
        CURRENT_BUTTON_ACTION_TYPE = BUTTON_ACTION_TYPE.GOLD_ACTION;
        CURRENT_BUTTON_ACTION = BUTTON_ACTION_TYPE.ADD_ACTION;
    }
    public void OnDelPriceButtonClick()
    {
        ChangePriceitems(BUTTON_ACTION_TYPE.DEL_ACTION);
    }
    public void OnDelPriceButtonDown(BaseEventData eventData)
    {
        StartChangePriceAndMountInit();
        CURRENT_BUTTON_ACTION_TYPE = BUTTON_ACTION_TYPE.GOLD_ACTION;
        CURRENT_BUTTON_ACTION = BUTTON_ACTION_TYPE.DEL_ACTION;
    }
    /// <summary>
    /// Releasing any of the four buttons stops the repeat; the step size is reset on the next
    /// press.
    /// </summary>
    public void OnButtonUp(BaseEventData eventData)
    {
        longPressStart = false;
    }



    /// <summary>
    /// 改变数量函数
    /// </summary>
    /// <param name="ACTION_TYPE"></param>
    private void ChangeMountitems(BUTTON_ACTION_TYPE ACTION_TYPE)
    {
        // Add: the quantity goes up by one and is clamped to currentMaxMount. The animation and
        // sound play only when there was room to grow.
        if (ACTION_TYPE == BUTTON_ACTION_TYPE.ADD_ACTION)
        { // 加
            // A maximum of 1 means nothing can change, so both buttons are disabled instead.
            if (currentMaxMount != 1)
            {
                if (currentSellMount < currentMaxMount)
                {
                    sellIconImage.GetComponent<Animator>().SetTrigger("Player");
                }
                // The quantity goes up before the clamp below, so a press at the maximum briefly
                // goes one over and is then set back.
                currentSellMount++;
                if (currentSellMount <= currentMaxMount)
                {
                    SoundMgr.Instance.PlaySound("Add");
                }
                // At the maximum, add is disabled; delete is re-enabled in every case, since one
                // step up always leaves room to go down.
                if (currentSellMount >= currentMaxMount)
                {
                    currentSellMount = currentMaxMount;
                    SetButtonInteractable(addMountButton, false, BUTTON_ACTION_TYPE.ADD_ACTION);
                }
                else
                {
                    SetButtonInteractable(addMountButton, true, BUTTON_ACTION_TYPE.ADD_ACTION);
                }
                SetButtonInteractable(delMountButton, true, BUTTON_ACTION_TYPE.DEL_ACTION);
            }
            else
            {
                SetButtonInteractable(delMountButton, false, BUTTON_ACTION_TYPE.DEL_ACTION);
                SetButtonInteractable(addMountButton, false, BUTTON_ACTION_TYPE.ADD_ACTION);
            }
            // The total is rebuilt from the stored unit price and truncated: a unit price of 15.33
            // with 4 units shows 61.
            priceText.text = ((int)(currentSellGold * currentSellMount)).ToString();
            currentUnitBothPrice = (int)(currentSellGold * currentSellMount);
            sellMountText.text = "x" + currentSellMount.ToString();
        }
        else
        {// 减
            // Delete mirrors add: the floor is 1, reaching it disables delete, and add is
            // re-enabled.
            if (currentMaxMount != 1)
            {
                if (currentSellMount > 1)
                {
                    sellIconImage.GetComponent<Animator>().SetTrigger("Player");
                }
                currentSellMount--;
                if (currentSellMount >= 1)
                {
                    SoundMgr.Instance.PlaySound("Add");
                }
                if (currentSellMount <= 1)
                {
                    currentSellMount = 1;
                    SetButtonInteractable(delMountButton, false, BUTTON_ACTION_TYPE.DEL_ACTION);
                }
                else
                {
                    SetButtonInteractable(delMountButton, true, BUTTON_ACTION_TYPE.DEL_ACTION);
                }
                SetButtonInteractable(addMountButton, true, BUTTON_ACTION_TYPE.ADD_ACTION);
            }
            else
            {
                SetButtonInteractable(delMountButton, false, BUTTON_ACTION_TYPE.DEL_ACTION);
                SetButtonInteractable(addMountButton, false, BUTTON_ACTION_TYPE.ADD_ACTION);
            }
            priceText.text = ((int)(currentSellGold * currentSellMount)).ToString();
            currentUnitBothPrice = (int)(currentSellGold * currentSellMount);
            sellMountText.text = "x" + currentSellMount.ToString();
        }
        // Same font-size steps as in OnInitializeItem, applied to the new total.
        if ((int)currentUnitBothPrice / 100 > 0 && ((int)currentUnitBothPrice / 100) < NEED_DIAMOND_ADD_BOX)
        {
            priceText.GetComponent<Text>().fontSize = 36;
        }
        else if ((int)currentUnitBothPrice / 1000 > 0 && ((int)currentUnitBothPrice / 1000) < NEED_DIAMOND_ADD_BOX)
        {
            priceText.GetComponent<Text>().fontSize = 28;
        }
        else
        {
            priceText.GetComponent<Text>().fontSize = 40;
        }
    }

    /// <summary>
    /// 改变价格
    /// </summary>
    /// <param name="ACTION_TYPE"></param>
    private void ChangePriceitems(BUTTON_ACTION_TYPE ACTION_TYPE)
    {
        // Both price buttons are enabled first; the branch below disables the one whose bound the
        // new total reaches.
        SetButtonInteractable(delPriceButton, true, BUTTON_ACTION_TYPE.DEL_ACTION);
        SetButtonInteractable(addPriceButton, true, BUTTON_ACTION_TYPE.ADD_ACTION);


        if (ACTION_TYPE == BUTTON_ACTION_TYPE.ADD_ACTION)
        { // 加
            // Price steps change the total directly and are clamped to [baseGoldMin × quantity,
            // baseGoldMax × quantity]; with min 10, max 20 and 3 units the total stays between 30
            // and 60.
            currentUnitBothPrice += (int)currentGoldAddMount;
            if (currentUnitBothPrice < ((int)currentbaseGoldMax * (int)currentSellMount))
            {
                SoundMgr.Instance.PlaySound("Add");
            }
            if (currentUnitBothPrice >= ((int)currentbaseGoldMax * (int)currentSellMount))
            {
                currentUnitBothPrice = ((int)currentbaseGoldMax * (int)currentSellMount);
                SetButtonInteractable(addPriceButton, false, BUTTON_ACTION_TYPE.ADD_ACTION);
            }
            else
            {
                SetButtonInteractable(addPriceButton, true, BUTTON_ACTION_TYPE.ADD_ACTION);
            }
            // The unit price is derived back from the total, so a later quantity change keeps the
            // same per-unit level: 46 / 3 = 15.33.
            currentSellGold = (float)(int)currentUnitBothPrice / (int)currentSellMount;
            SetButtonInteractable(delPriceButton, true, BUTTON_ACTION_TYPE.DEL_ACTION);
            priceText.text = currentUnitBothPrice.ToString();
        }
        else
        {// 减
            // Delete subtracts the same growing step, and the total is clamped up to the minimum
            // for the current quantity.
            currentUnitBothPrice -= (int)currentGoldAddMount;
            if (currentUnitBothPrice >= ((int)currentbaseGoldMin * (int)currentSellMount))
            {
                SoundMgr.Instance.PlaySound("Add");
            }
            if (currentUnitBothPrice <= ((int)currentbaseGoldMin * (int)currentSellMount))
            {
                currentUnitBothPrice = (int)currentbaseGoldMin * (int)currentSellMount;
                SetButtonInteractable(delPriceButton, false, BUTTON_ACTION_TYPE.DEL_ACTION);
            }
            else
            {
                SetButtonInteractable(delPriceButton, true, BUTTON_ACTION_TYPE.DEL_ACTION);
            }
            currentSellGold = (float)(int)currentUnitBothPrice / (int)currentSellMount;
            SetButtonInteractable(addPriceButton, true, BUTTON_ACTION_TYPE.ADD_ACTION);
            priceText.text = currentUnitBothPrice.ToString();
        }
        // Font-size thresholds as above.
        if ((int)currentUnitBothPrice / 100 > 0 && ((int)currentUnitBothPrice / 100) < NEED_DIAMOND_ADD_BOX)
        {
            priceText.GetComponent<Text>().fontSize = 36;
        }
        else if ((int)currentUnitBothPrice / 1000 > 0 && ((int)currentUnitBothPrice / 1000) < NEED_DIAMOND_ADD_BOX)
        {
            priceText.GetComponent<Text>().fontSize = 28;
        }
        else
        {
            priceText.GetComponent<Text>().fontSize = 40;
        }
    }
    /// <summary>
    /// 设置数量按键状态以及改变动画
    /// </summary>
    /// <param name="tagertButton"></param>
    /// <param name="change"></param>
    private void SetButtonInteractable(Button tagertButton, bool change, BUTTON_ACTION_TYPE Type)
    {
        // Each button needs a child named "ButtonAnimation" with an Image, and MarketButtonSprite
        // needs at least four entries.
        Image tagerImage = tagertButton.transform.Find("ButtonAnimation").GetComponent<Image>();

        // Sprite indexes: add uses 3 when enabled and 1 when disabled; delete uses 2 when enabled
        // and 0 when disabled.
        if (Type == BUTTON_ACTION_TYPE.ADD_ACTION)
        {
            if (change)
            {
                tagerImage.sprite = MarketButtonSprite[3];
            }
            else
            {
                tagerImage.sprite = MarketButtonSprite[1];
            }
        }
        else
        {
            if (change)
            {
                tagerImage.sprite = MarketButtonSprite[2];
            }
            else
            {
                tagerImage.sprite = MarketButtonSprite[0];
            }
        }
        // Its Animator is switched together with interactable, so disabled buttons stop animating.
        tagertButton.interactable = change;
        tagertButton.GetComponent<Animator>().enabled = change;
        // On disable the image is tweened back to scale 1 over 0.2 s, so it doesn't stay at a
        // mid-animation scale.
        if (!change)
        {
            tagerImage.transform.DOScale(1f, 0.2f);
        }
    }


    /// <summary>
    /// 关闭UI的回调
    /// </summary>
    private void CloseThisUI()
    {
        UIMgr.Instance.HideUI(UIName);
    }

    /// <summary>
    /// 关闭按钮的触发函数
    /// </summary>
    private void OnCloseButtonClick()
    {
        SoundMgr.Instance.PlayOneShot("UI_close");
        // The window is hidden only when the shrink tween finishes; if PlayAnimation returns no
        // tween, CloseThisUI is not called.
        Tweener tween = selfAniamtion.PlayAnimation(UIAppearAnimationEnum.SmallToScale);
        if (tween != null)
        {
            tween.OnComplete(() => { CloseThisUI(); });
        }
    }

    private void OnAddNewBoxButtonClick()
    { // 扩充货位
        SoundMgr.Instance.PlayOneShot(GameDefine.s_UI_tap);
        // The diamond check is done on the client first. The deduction is sent as an
        // important-data request, and the slot itself is requested in AddBoxPostionDelDiamond.
        if (NEED_DIAMOND_ADD_BOX <= GamePlayerModel.UserData.Diamond)
        { // 钻石可以 扩充货位 扣钻石
            NetState = INTERNE_STATE.IS_NETING;
            NetMgr.SendActImportantData(IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND, NEED_DIAMOND_ADD_BOX,
                CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_DEC, CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_TRANSACTION_ADD_SITE,AddBoxPostionDelDiamond);
        }
        else
        {
            // Not enough diamonds: the diamond-shortage popup is raised with this window's
            // transform and the market-shelf scene.
            infoStruct param = new infoStruct(null, 1, transform,DiamondConsumeScenes.BuyTradeMarketShelve);
            UIEventManger.Instance.SendEvent(UIEvent.DiamondNotEnough, param);
        }
    }

    /// <summary>
    /// 关闭商品仓库界面按键 触发函数
    /// </summary>
    private void OnCloseChooseAnItemButtonClick()
    {
        SoundMgr.Instance.PlayOneShot(GameDefine.s_UI_tap);
        // If the detail panel never slid in, it is hidden at once so it doesn't appear while the
        // list shrinks.
        if (!ChooseAnItemUiMove)
        {
            sellKuangGameObject.gameObject.SetActive(false);
        }
        // After the shrink animation on layer 1 ends, the panel goes back to its closed layout and
        // the list is hidden.
        selfAniamtion.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 1).OnComplete(() =>
        {
            ChooseAnItemUiMove = false;
            sellKuangGameObject.gameObject.SetActive(true);
            backGroundGameObject.anchoredPosition = new Vector2(0, -1f);
            sellKuangGameObject.anchoredPosition = new Vector2(-9f, -15.2f);
            chooseAnItemGameObject.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// 进入交易所按键 触发函数
    /// </summary>
    private void OnEnterOtherPlayerSenceButtonClick()
    {
        SoundMgr.Instance.PlayOneShot(GameDefine.s_UI_tap);
        NetState = INTERNE_STATE.IS_NETING;
        // Loads the market owner's game data; on success CloseSelfUI moves to their island.
        NetMgr.Client_Request_Friend_GameData(TradeMarketModel.Userid, CloseSelfUI);
        if (SoundMgr.Instance.IsAloneSources.isPlaying)
        {
            SoundMgr.Instance.IsAloneSources.Stop();
        }
    }
    /// <summary>
    /// On success, closes this window and the port screen, then loads the friend's island from the
    /// returned data.
    /// </summary>
    private void CloseSelfUI(int msgID, object data, bool isSucceed)
    {
        NetState = INTERNE_STATE.No_NETING;
        if (isSucceed)
        {
            UIMgr.Instance.HideUI(UIName);
            UIMgr.Instance.HideUI("PortOfEntryUI");
            GameDef.LoadingFriendIsland((Friend_data)data);
        }
    }

    /// <summary>
    /// 关闭下架界面 触发函数
    /// </summary>
    private void OnCloseShelveUIButtonClick()
    {
        SoundMgr.Instance.PlayOneShot(GameDefine.s_UI_tap);
        selfAniamtion.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 2);
    }
    /// <summary>
    /// 商品下架的确认 触发函数
    /// </summary>
    private void OnShelveConsumptionDiamondButtonClick()
    {
        SoundMgr.Instance.PlayOneShot(GameDefine.s_UI_tap);
        // Snapshots the slot as it is now; ConfirmThData compares it with fresh server data before
        // charging anything.
        TradeMarketBoxData currentBoxData = TradeMarketModel.BoxDict[currentChoiceIndex];
        buyOtherTemporaryVariable = new TradeMarketBoxData();
        buyOtherTemporaryVariable.BoxPostion = currentBoxData.BoxPostion;
        buyOtherTemporaryVariable.ProductCount = currentBoxData.ProductCount;
        buyOtherTemporaryVariable.ProductId = currentBoxData.ProductId;
        buyOtherTemporaryVariable.Price = currentBoxData.Price;
        buyOtherTemporaryVariable.STATUS = currentBoxData.STATUS;
        NetState = INTERNE_STATE.IS_NETING;

        // Disabled so repeated taps can't start more requests; it is enabled again when the delist
        // finishes or when another listed slot is opened.
        shelveConsumptionDiamondButton.interactable = false;
        // Fetches the player's own market again to check the slot's state before delisting.
        NetMgr.Instance.Send((int)Protocal.Client_request_trademarket_ticket, null, ConfirmThData);
    }


    /// <summary>
    /// 确定上架触发函数
    /// </summary>
    private void OnSellProuctClick()
    {
        // Ignored while any request is in flight.
        if (NetState == INTERNE_STATE.No_NETING)
        {
            // Disabled until AddProductReturn finishes, to block double listing; the next
            // idle-slot tap also enables it again.
            sellProuctButton.interactable = false;
            SoundMgr.Instance.PlaySound(GameDefine.s_UI_tap);
            int addNumber = (int)currentSellMount;
            NetState = INTERNE_STATE.IS_NETING;
            // Step one of listing: the chosen quantity is taken from the warehouse on the server;
            // the local warehouse and the market are updated in WarehouseProuctDec.
            NetMgr.SendActWarehouseData((uint)currentChoiceProduct.ID, (uint)addNumber, false,
                CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_DEC, WarehouseProuctDec);
        }
    }

    public void OnBegainDrag(GameObject go)
    {
        ScrollerMove = true;


    }
    public void OnEndDrag(GameObject go)
    {
        ScrollerMove = false;
    }

    #region
    public int EventProority
    {
        get { return 0; }
    }
    /// <summary>
    /// Only the network-error notice is handled: a true param1 reloads the player's own market.
    /// Returning false leaves the event open to other listeners.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case (int)UIEvent.HasNetTipErrorNotice:
                bool click = (bool)param1;
                if (click)
                {
                    NetState = INTERNE_STATE.IS_NETING;
                    NetMgr.Instance.Send((int)Protocal.Client_request_trademarket_ticket, null, InitializeSelf);
                }
                break;
            default:
                break;
        }
        return false;
    }
    #endregion


    /// <summary>
    /// 右侧商店栏的 物品图片 触发函数
    /// </summary>
    /// <param name="go"></param>
    private void SellIconImageDown(GameObject go)
    {
        // The icon sprite's name must be a numeric product id, because it is parsed with int.Parse
        // to look up the tooltip.
        UIEventManger.Instance.SendEvent(UIEvent.showTextTipsPanel, TableMgr.Instance.GetProductinInfoById(int.Parse(go.GetComponent<Image>().sprite.name)), go.transform.position);
    }
    /// <summary>
    /// 右侧商品栏的物品图片 触发函数 执行此回调
    /// </summary>
    /// <param name="go"></param>
    private void SellIconImageUp(GameObject go)
    {
        // Sending null content is how the tooltip is closed.
        UIEventManger.Instance.SendEvent(UIEvent.showTextTipsPanel, null, this.transform);
    }





    /// <summary>
    /// Same loop as at the start of OnShow; used before every redraw.
    /// </summary>
    private void HideBothBox()
    {
        for (int loop = BOX_ID_START; loop <= BOX_ID_END; loop++)
        { // 关闭所有格子的显示
            tradeMarketBoxDict[loop].gameObject.SetActive(false);
            tradeMarketBoxForbadeDict[loop].gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// 请求交易所信息
    /// </summary>
    /// <param name="data"></param>
    private void InitializeSelf(int msgID, object data, bool isSucceed)
    {
        // Reply to a reload of the player's own market, from the timer or the error notice.
        NetState = INTERNE_STATE.No_NETING;
        if (isSucceed)
        { // 收到回调
            // A late reply that arrives while a friend's island is shown is dropped, so it doesn't
            // overwrite the shared TradeMarketModel with the player's own data.
            if (GameData.curPlayerModel != PlayerModel.FirendModel) //有网络死区 这里需要判断身份
            {
                TradeMarketModel.InitDataSelfTrademarket((User_trademarket_ticket_data)data);
                Initialize();
            }
        }
    }

    /// <summary>
    /// 交易所盒子 pointerDown 回调函数
    /// </summary>
    /// <param name="BoxData"></param>
    private void Event_RequireBoxPointerDown(TradeMarketBox BoxData)
    {
        // The pressed slot is remembered before branching, for the delist and list chains.
        currentChoiceIndex = BoxData.SelfData.BoxPostion;
        if (TradeMarketModel.ACTION_STATE == TM_OPENSTATE.SELF)
        { // 判断 交易所主人 自己或盗窃的
            SoundMgr.Instance.PlaySound(GameDefine.s_UI_tap);
            // Own listed slot: opens the delist prompt on animation layer 2.
            if (BoxData.SelfData.STATUS == COMMODITY_STATUS.COMMODITY_STATUS_SELLING)
            { // 物品下架界面 参数传入
                shelveConsumptionDiamondButton.interactable = true;
                selfAniamtion.PlayAnimation(UIAppearAnimationEnum.BigToScale, 2);
                InitializeShelveSpromptUI(BoxData.SelfData);
            }
            else if (BoxData.SelfData.STATUS == COMMODITY_STATUS.COMMODITY_STATUS_IDLE)
            { // 进入商品上架
                // Own idle slot: enables the list button again and opens the warehouse list on
                // layer 1. The detail panel is hidden until the open animation ends.
                sellProuctButton.interactable = true;
                SoundMgr.Instance.PlaySound(GameDefine.s_UI_tap);
                sellKuangGameObject.gameObject.SetActive(false);
                selfAniamtion.PlayAnimation(UIAppearAnimationEnum.BigToScale, 1).OnComplete(() =>
                {
                    sellKuangGameObject.gameObject.SetActive(true);
                });
                InitializeItemUI();
            }
            else if (BoxData.SelfData.STATUS == COMMODITY_STATUS.COMMODITY_STATUS_SELLED)
            { // 盗取
                // Own sold slot: coins are collected. A slot with a collect request already
                // pending is skipped, so hovering again can't send a second request.
                if (IsBoxIDInCached(currentChoiceIndex) == true)
                {
                    return;
                }
                SoundMgr.Instance.PlaySound(GameDefine.s_UI_tap);
                buyOtherTemporaryVariable = new TradeMarketBoxData();
                buyOtherTemporaryVariable.BoxPostion = BoxData.SelfData.BoxPostion;
                buyOtherTemporaryVariable.ProductCount = BoxData.SelfData.ProductCount;
                buyOtherTemporaryVariable.ProductId = BoxData.SelfData.ProductId;
                buyOtherTemporaryVariable.Price = BoxData.SelfData.Price;
                buyOtherTemporaryVariable.postion = BoxData.transform.position;
                // The snapshot also records the box's world position, which CollectCoin uses as
                // the origin of the gold gain.
                Client_request_act_trademarket_ticket request = TradeMarketBoxData.ConvertToRequestData(QUABEVEX.TRADEMARKET_ACT_SEND_TYPE.TRADEMARKET_ACT_GET_MONEY, buyOtherTemporaryVariable);
                int boxMsgID = NetMgr.Instance.Send((int)Protocal.Client_request_act_trademarket_ticket, request, CollectCoin);
                // The pending entry is keyed by the id this Send returned, which is the msgID
                // CollectCoin receives. NetState is not touched, so several collects can run at
                // once.
                bothBoxDetection.Add(boxMsgID, buyOtherTemporaryVariable);
            }
        }
        else if (TradeMarketModel.ACTION_STATE == TM_OPENSTATE.OTHER_PLAYER)
        { // 对方 判断给定的格子类型 确定购买 还是 无法实现

            SoundMgr.Instance.PlaySound(GameDefine.s_UI_tap);
            // In another player's market only listed slots start a purchase; the market is fetched
            // again first so RequestPurchaseThisItem can check the listing hasn't changed.
            if (BoxData.SelfData.STATUS == COMMODITY_STATUS.COMMODITY_STATUS_SELLING)
            {
                buyOtherTemporaryVariable = new TradeMarketBoxData();
                buyOtherTemporaryVariable.BoxPostion = BoxData.SelfData.BoxPostion;
                buyOtherTemporaryVariable.ProductCount = BoxData.SelfData.ProductCount;
                buyOtherTemporaryVariable.ProductId = BoxData.SelfData.ProductId;
                buyOtherTemporaryVariable.Price = BoxData.SelfData.Price;
                Client_request_other_user_trademarket_ticket request = new Client_request_other_user_trademarket_ticket();

                request.user_id = Convert.ToUInt32(TradeMarketModel.Userid);

                NetState = INTERNE_STATE.IS_NETING;
                NetMgr.Instance.Send((int)Protocal.Client_request_other_user_trademarket_ticket, request,
                    RequestPurchaseThisItem);

            }
        }

    }
    /// <summary>
    /// Hovering a sold slot collects it the same way a press does, so one drag can collect several
    /// slots.
    /// </summary>
    private void Event_RequireBoxPointerEnter(TradeMarketBox BoxData)
    {
        currentChoiceIndex = BoxData.SelfData.BoxPostion;
        if (BoxData.SelfData.STATUS == COMMODITY_STATUS.COMMODITY_STATUS_SELLED)
        {
            if (IsBoxIDInCached(currentChoiceIndex) == true)
            {
                return;
            }
            SoundMgr.Instance.PlaySound(GameDefine.s_UI_tap);
            buyOtherTemporaryVariable = new TradeMarketBoxData();
            buyOtherTemporaryVariable.BoxPostion = BoxData.SelfData.BoxPostion;
            buyOtherTemporaryVariable.ProductCount = BoxData.SelfData.ProductCount;
            buyOtherTemporaryVariable.ProductId = BoxData.SelfData.ProductId;
            buyOtherTemporaryVariable.Price = BoxData.SelfData.Price;
            buyOtherTemporaryVariable.postion = BoxData.transform.position;
            Client_request_act_trademarket_ticket request = TradeMarketBoxData.ConvertToRequestData(QUABEVEX.TRADEMARKET_ACT_SEND_TYPE.TRADEMARKET_ACT_GET_MONEY, buyOtherTemporaryVariable);
            int boxMsgID = NetMgr.Instance.Send((int)Protocal.Client_request_act_trademarket_ticket, request, CollectCoin);
            bothBoxDetection.Add(boxMsgID, buyOtherTemporaryVariable);
        }
    }

    /// <summary>
    /// Linear search of the pending collect requests for this slot id; false when none are pending.
    /// </summary>
    private bool IsBoxIDInCached(int BoxPostion)
    {
        foreach (var item in bothBoxDetection.Values)
        {
            if (item.BoxPostion == BoxPostion)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 屏蔽格子的filter触发函数
    /// </summary>
    /// <param name="BoxData"></param>
    private void Event_forbadeboxRequireBoxPointerDown(TradeMarketBoxForbade BoxData)
    {
        // Blocked slots do nothing except show a notice when pressed on a sold slot.
        if (BoxData.SelfData.STATUS == COMMODITY_STATUS.COMMODITY_STATUS_SELLED)
        {
            UIEventManger.Instance.SendEvent(UIEvent.showNoticeLabel,
                TableMgr.GetLanguageValue(529), BoxData.transform.position);
        }
    }

    /// <summary>
    /// 增加格子的钻石处理函数 扣钻石
    /// </summary>
    /// <param name="data"></param>
    private void AddBoxPostionDelDiamond(int msgID, object data, bool isSucceed)
    {
        // Reply to the diamond deduction: the local diamond count goes down, then a new slot is
        // requested at index BoxDict.Count, the next free id.
        NetState = INTERNE_STATE.No_NETING;
        if (isSucceed)
        { // globalPosition
            // The deduction is shown coming from the add-slot button's position.
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -NEED_DIAMOND_ADD_BOX, addNewBoxButton.transform.position); // 扣钻石
            NetState = INTERNE_STATE.IS_NETING;
            Client_request_act_trademarket_ticket request = TradeMarketBoxData.ConvertToRequestData(TRADEMARKET_ACT_SEND_TYPE.TRADEMARKET_ACT_ADD_SHELF, TradeMarketModel.BoxDict.Count);
            NetMgr.Instance.Send((int)Protocal.Client_request_act_trademarket_ticket, request, AddBoxPostionSucceed);
        }
    }
    /// <summary>
    /// 增加格子 发送请求
    /// </summary>
    /// <param name="data"></param>
    private void AddBoxPostionSucceed(int msgID, object data, bool isSucceed)
    {
        // Adds the slot to the model, then redraws, which also moves the add-slot button one cell
        // on.
        NetState = INTERNE_STATE.No_NETING;
        if (isSucceed)
        {
            TradeMarketModel.AddOneBoxPostion();
            Initialize();
        }
    }
    /// <summary>
    /// 打开对方的交易所
    /// </summary>
    /// <param name="data"></param>
    private void BuyCollectActionSucceed(int msgID, object data, bool isSucceed)
    {
        // Reply to the purchase: takes Price (the listing's total) from the player's gold, records
        // achievements and the purchase event, then adds the goods to the warehouse on the server.
        NetState = INTERNE_STATE.No_NETING;
        if (isSucceed)
        {
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, -buyOtherTemporaryVariable.Price, default(Vector3));
            TownHallModel.AddAchievement(AchievementType.Shoppingboom, buyOtherTemporaryVariable.ProductCount);
            TDGAModel.UserDefineEvent(false, buyOtherTemporaryVariable.ProductId);
            TownHallModel.AddAchievement(AchievementType.Shoppingontaobao, buyOtherTemporaryVariable.Price);
            NetState = INTERNE_STATE.IS_NETING;
            NetMgr.SendActWarehouseData((uint)buyOtherTemporaryVariable.ProductId, (uint)buyOtherTemporaryVariable.ProductCount, true,
                CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, BuyWarehouseProuctAdd);
        }
    }

    /// <summary>
    /// 仓库的和交易所的数据处理  获得商品的数量 增加 交易所的 数量清零
    /// </summary>
    /// <param name="data"></param>
    private void BuyWarehouseProuctAdd(int msgID, object data, bool isSucceed)
    {
        // Final step of a purchase: updates daily-task progress, plays the item-fly animation into
        // the warehouse, marks the slot bought in the model and redraws.
        NetState = INTERNE_STATE.No_NETING;
        if (isSucceed)
        {
            DailyTaskDataModel.ChangeTaskProgress(RALREREL.DAILY_TASK_TYPE.BUY_GOODS_IN_PORT, buyOtherTemporaryVariable.ProductCount);
            WarehouseModel.AddItemWithFlyAnimation((int)buyOtherTemporaryVariable.ProductId, buyOtherTemporaryVariable.ProductCount, this.transform.position, default(Vector2));
            int currentChoiceBoxIndex = buyOtherTemporaryVariable.BoxPostion;
            TradeMarketModel.BuyProuctSucceed(buyOtherTemporaryVariable, currentChoiceBoxIndex); // 数据更新
            Initialize();
        }
    }

    /// <summary>
    /// 请求交易交易所的信息
    /// </summary>
    /// <param name="data"></param>
    private void RequestPurchaseThisItem(int msgID, object data, bool isSucceed)
    {
        // Reply to the fresh fetch before a purchase. The model is replaced with current server
        // data, and the purchase goes ahead only if the slot still has the same product, count and
        // price and is still listed.
        NetState = INTERNE_STATE.No_NETING;
        if (isSucceed)
        {
            // BoxDict must contain the snapshot's slot id after this reload; the lookup below
            // throws if it doesn't.
            TradeMarketModel.InitDataOtherUserTrademarket((User_trademarket_ticket_data)data);
            TradeMarketBoxData tempData = TradeMarketModel.BoxDict[buyOtherTemporaryVariable.BoxPostion];
            if (tempData.STATUS == COMMODITY_STATUS.COMMODITY_STATUS_SELLING
                && (tempData.ProductId == buyOtherTemporaryVariable.ProductId)
                && (tempData.ProductCount == buyOtherTemporaryVariable.ProductCount)
                && (tempData.Price == buyOtherTemporaryVariable.Price))
            {
                // Gold must cover the listing's total price.
                if (tempData.Price <= GamePlayerModel.UserData.Gold)
                {
                    // The warehouse must have room: 5 items on top of 96 held with capacity 100
                    // would make 101, so the full-warehouse popup is shown instead.
                    if ((buyOtherTemporaryVariable.ProductCount + WarehouseModel.PlayerItemCount) <= WarehouseModel.Capacity)
                    { // 可以直接 购买
                        NetState = INTERNE_STATE.IS_NETING;
                        Client_request_buy_product request = new Client_request_buy_product();
                        request.trademarket_postion = Convert.ToUInt32(buyOtherTemporaryVariable.BoxPostion);
                        request.user_id = Convert.ToUInt32(TradeMarketModel.Userid);
                        NetMgr.Instance.Send((int)Protocal.Client_request_buy_product, request, BuyCollectActionSucceed);
                    }
                    else
                    { // 可以购买 但 空间不足
                        infoStruct param = new infoStruct(null, 0, transform,0);
                        UIEventManger.Instance.SendEvent(UIEvent.WarehouseIsFull, param);
                    }
                }
                else
                { // 金币不足
                    // Gold shortage raises the same shortage event as diamonds, with the missing
                    // price as the parameter.
                    infoStruct param = new infoStruct(null, 0, transform, tempData.Price);
                    UIEventManger.Instance.SendEvent(UIEvent.DiamondNotEnough, param);
                }
            }
            else
            {
                // The listing changed: the grid is redrawn from the fresh data, and a sold slot
                // shows the sold notice at its box.
                Initialize();
                if (tempData.STATUS == COMMODITY_STATUS.COMMODITY_STATUS_SELLED)
                {
                    UIEventManger.Instance.SendEvent(UIEvent.showNoticeLabel,
                        TableMgr.GetLanguageValue(529), tradeMarketBoxDict[tempData.BoxPostion].transform.position);
                }
                NetState = INTERNE_STATE.No_NETING;
            }
        }
    }

    /// <summary>
    /// 商品上架的 数据处理仓库数量减少
    /// </summary>
    /// <param name="data"></param>
    private void WarehouseProuctDec(int msgID, object data, bool isSucceed)
    {
        // Reply to the warehouse deduction. The local warehouse loses the same quantity, and the
        // listing snapshot is built with the chosen slot, quantity, product and total price.
        NetState = INTERNE_STATE.No_NETING;
        if (isSucceed)
        {
            WarehouseModel.RemoveItem(currentChoiceProduct.ID, (int)currentSellMount);
            buyOtherTemporaryVariable = new TradeMarketBoxData();
            buyOtherTemporaryVariable.BoxPostion = currentChoiceIndex;
            buyOtherTemporaryVariable.ProductCount = currentSellMount;
            buyOtherTemporaryVariable.ProductId = currentChoiceProduct.ID;
            // Price holds the total for the whole quantity, not the unit price.
            buyOtherTemporaryVariable.Price = currentUnitBothPrice;
            TDGAModel.UserDefineEvent(true, currentChoiceProduct.ID);
            DailyTaskDataModel.ChangeTaskProgress(RALREREL.DAILY_TASK_TYPE.SHELVES_GOODS_IN_MARKET, (int)currentSellMount);
            NetState = INTERNE_STATE.IS_NETING;
            // Step two of listing: places the product into the slot on the server.
            Client_request_act_trademarket_ticket request = TradeMarketBoxData.ConvertToRequestData(TRADEMARKET_ACT_SEND_TYPE.TRADEMARKET_ACT_ADD_PRODUCT, buyOtherTemporaryVariable);
            NetMgr.Instance.Send((int)Protocal.Client_request_act_trademarket_ticket, request, AddProductReturn);
        }
    }

    /// <summary>
    /// 增加新商品 处理 
    /// </summary>
    /// <param name="data"></param>
    private void AddProductReturn(int msgID, object data, bool isSucceed)
    {
        // Listing done: the model is updated, and after the list closes on layer 1 the list button
        // is re-enabled and the panel returns to its closed layout.
        NetState = INTERNE_STATE.No_NETING;
        if (isSucceed)
        {
            int boxindexInfo = buyOtherTemporaryVariable.BoxPostion;
            TradeMarketModel.AddProductSucceedChangeData(buyOtherTemporaryVariable, boxindexInfo);
            selfAniamtion.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 1).OnComplete(() =>
            {
                sellProuctButton.interactable = true;
                ChooseAnItemUiMove = false;
                sellKuangGameObject.gameObject.SetActive(true);
                backGroundGameObject.anchoredPosition = new Vector2(0, -1f);
                sellKuangGameObject.anchoredPosition = new Vector2(-9f, -15.2f);
                chooseAnItemGameObject.gameObject.SetActive(false);
            });
            // Redraws at once, without waiting for the close animation.
            Initialize();
        }
    }

    /// <summary>
    /// 点击物品下架按键 的回调的判断函数 是否扣钻石
    /// </summary>
    /// <param name="data"></param>
    private void ConfirmThData(int msgID, object data, bool isSucceed)
    {
        // Reply to the pre-delist fetch. The model is reloaded, and only the slot's status is
        // compared with the snapshot.
        NetState = INTERNE_STATE.No_NETING;

        if (isSucceed)
        {
            TradeMarketModel.InitDataSelfTrademarket((User_trademarket_ticket_data)data);
            TradeMarketBoxData tempData = TradeMarketModel.BoxDict[buyOtherTemporaryVariable.BoxPostion];
            if (tempData.STATUS == buyOtherTemporaryVariable.STATUS)
            {
                // The diamond fee is checked on the client before the delete request is sent; with
                // too few diamonds the shortage popup is shown and nothing is sent.
                if (GamePlayerModel.UserData.Diamond >= NEED_DIAMOND_MOUNT_SOLD_OUT)
                {
                    // The snapshot is rebuilt from the fresh data of the chosen slot, so the
                    // warehouse later gets back the count stored on the server.
                    TradeMarketBoxData currentBoxData = TradeMarketModel.BoxDict[currentChoiceIndex];
                    buyOtherTemporaryVariable = new TradeMarketBoxData();
                    buyOtherTemporaryVariable.BoxPostion = currentBoxData.BoxPostion;
                    buyOtherTemporaryVariable.ProductCount = currentBoxData.ProductCount;
                    buyOtherTemporaryVariable.ProductId = currentBoxData.ProductId;
                    buyOtherTemporaryVariable.Price = currentBoxData.Price;
                    NetState = INTERNE_STATE.IS_NETING;
                    Client_request_act_trademarket_ticket request = TradeMarketBoxData.ConvertToRequestData(TRADEMARKET_ACT_SEND_TYPE.TRADEMARKET_ACT_DELETE_PRODUCT, buyOtherTemporaryVariable);
                    NetMgr.Instance.Send((int)Protocal.Client_request_act_trademarket_ticket, request, ItemsFromTheShelves);
                }
                else
                {
                    infoStruct param = new infoStruct(null, 1, transform, NEED_DIAMOND_MOUNT_SOLD_OUT);
                    UIEventManger.Instance.SendEvent(UIEvent.DiamondNotEnough, param);
                }
            }
            else
            {
                // The status changed, for example the item sold meanwhile: the prompt is closed
                // and the grid redrawn. The delist button stays disabled until another listed slot
                // is opened.
                selfAniamtion.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 2);
                Initialize();
                NetState = INTERNE_STATE.No_NETING;
            }
        }
    }
    /// <summary>
    /// 物品下架商品数量增加
    /// </summary>
    /// <param name="data"></param>
    private void ItemsFromTheShelves(int msgID, object data, bool isSucceed)
    {
        // Delete confirmed: takes the fee from the local diamond count, logs the spend, then
        // returns the goods to the warehouse on the server.
        NetState = INTERNE_STATE.No_NETING;
        if (isSucceed)
        {
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -NEED_DIAMOND_MOUNT_SOLD_OUT, shelveConsumptionDiamondButton.transform.position);
            // The abs of the negated constant logs a positive spend of 2.
            TDGAModel.ExpendDiamondConsume(Mathf.Abs(-NEED_DIAMOND_MOUNT_SOLD_OUT), ExpendDiamondType.SkipTradeMarketShelve);
            NetState = INTERNE_STATE.IS_NETING;
            NetMgr.SendActWarehouseData((uint)buyOtherTemporaryVariable.ProductId, (uint)buyOtherTemporaryVariable.ProductCount, true, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, WarehouseProuctAdd);
        }
    }
    /// <summary>
    /// 物品下架 生成到仓库界面
    /// </summary>
    /// <param name="msgID"></param>
    /// <param name="data"></param>
    /// <param name="isSucceed"></param>
    private void WarehouseProuctAdd(int msgID, object data, bool isSucceed)
    {
        // Final delist step: clears the slot in the model, flies the items into the warehouse,
        // closes the prompt and enables its button again when the animation ends.
        NetState = INTERNE_STATE.No_NETING;
        if (isSucceed)
        {
            int currentChoiceBoxIndexs = buyOtherTemporaryVariable.BoxPostion;
            TradeMarketModel.ItemsFromTheShelveSucceedChangeData(buyOtherTemporaryVariable, currentChoiceBoxIndexs);
            WarehouseModel.AddItemWithFlyAnimation((int)buyOtherTemporaryVariable.ProductId, buyOtherTemporaryVariable.ProductCount, this.transform.position, default(Vector2));
            selfAniamtion.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 2).OnComplete(() =>
            {
                shelveConsumptionDiamondButton.interactable = true;
            });
            Initialize();
        }
    }

    /// <summary>
    /// 收获货品
    /// </summary>
    /// <param name="data"></param>
    private void CollectCoin(int msgID, object data, bool isSucceed)
    {
        // The pending entry is removed before the result is checked, so a failed collect frees the
        // slot for another try. msgID must be a key added by a collect request, or the lookup
        // throws.
        TradeMarketBoxData clientData = bothBoxDetection[msgID];
        bothBoxDetection.Remove(msgID);
        if (isSucceed)
        {
            // The gold gain is shown at the box's saved world position.
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, clientData.Price, clientData.postion);
            TownHallModel.AddAchievement(AchievementType.Crazyshopping, clientData.Price);
            TownHallModel.AddAchievement(AchievementType.bonanza, clientData.ProductCount); // 只发一次
            int currentChoiceBoxIndex = clientData.BoxPostion;
            TradeMarketModel.HarvestProuctSucceed(clientData, currentChoiceBoxIndex); // 数据更新
            Initialize();
        }
    }
    /// <summary>
    /// Reply to the request sent when entering a friend's market; it is applied only while still in
    /// friend mode, the reverse of the check in InitializeSelf.
    /// </summary>
    private void GetEnterOtherInformation(int msgID, object data, bool isSucceed)
    {
        NetState = INTERNE_STATE.No_NETING;
        if (isSucceed && GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            TradeMarketModel.InitDataOtherUserTrademarket((User_trademarket_ticket_data)data);
            Initialize();
        }
    }
}
