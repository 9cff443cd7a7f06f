/*
 * Runs the order-port screen for one ship at a time. It lays out that ship's box slots and lets
 * the player fill boxes, ask friends for help, thank helpers, collect rewards, send the ship, pay
 * to skip its return and move between ships; in friend mode it lets the player fill a friend's
 * boxes instead. Before each server request is sent, the ship and box data are stored in two
 * dictionaries keyed by the returned message id. The matching callback reads those entries,
 * applies the result to the models and the view, and then removes them. While any entry is
 * pending, the guard helpers block further input. OnCreate builds the widgets once; OnShow picks a
 * ship and calls Initialize, which positions the boxes through RegistrationBoxMessage; SendBoxOut
 * and ReceiveBoxIn slide the box row and drive IsBoxMoving.
 */
using System;
using System.Collections.Generic;
using RALREREL;
using PRITANIA;


using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Listens to two UI events through HandleEvent (diamond fill confirmed and send-ship confirmed)
/// and subscribes to IntermediateOrderModel static events in OnCreate.
/// </summary>
public class IntermediateOrderUICtrl : UGUIUIBase, IEventListener
{
    /// <summary>
    /// Raised with the tapped box's BoxID, or with -1 when the box tip is closed or a friend fill
    /// is rejected, so listeners can clear their selection.
    /// </summary>
    public static System.Action<int> Event_IntermediatePointerDown;
    /// <summary>
    /// Raised before the panel closes, before the box row starts sliding in or out, and twice in
    /// CloseSelfUI before loading a friend's island.
    /// </summary>
    public static System.Action Event_IntermediatePointerDownEnter;
    /// <summary>
    /// Raised when the open animation finishes and when ReceiveBoxIn completes, which is the point
    /// where the box row is back on screen.
    /// </summary>
    public static System.Action Event_IntermediatePointerDownOut;

    /// <summary>
    /// Friendship points credited locally when a thanks request succeeds; OnCreate also shows this
    /// value as "+20" in rewardText.
    /// </summary>
    public const int LIKE_MOUNT = 20;                                 // 赞数暂定值20
    /// <summary>
    /// Box ids run from BOX_ID_START to BOX_ID_END inclusive, so there are six slots (0 to 5), and
    /// every loop over slots uses &lt;= BOX_ID_END.
    /// </summary>
    public const int BOX_ID_START = 0;
    public const int BOX_ID_END = 5;
    /// <summary>
    /// Horizontal distance between neighbouring box centres; RegistrationBoxMessage multiplies it
    /// by each box's offset from the row's middle.
    /// </summary>
    public const int BOX_SPACE = 159;
    public const int ARRIVAL_SPACE = 110;
    /// <summary>
    /// Duration in seconds of the box row slide in SendBoxOut and ReceiveBoxIn; it matches the
    /// 2-second gear rotation that runs alongside it.
    /// </summary>
    public const int BOX_IN_OUT_ANIM_TIME = 2;
    public const int SHIP_ID_START = 0;
    /// <summary>
    /// Assigned in Start; this is the last instance that started.
    /// </summary>
    public static IntermediateOrderUICtrl instance;
    /// <summary>
    /// Offset added to each box's position to place its reward reel, which lives under
    /// boxGroupTransformReel rather than under the box.
    /// </summary>
    public static Vector3 INITPOSTION = new Vector3(-16, -62, 0);
    /// <summary> 箱子在屏幕左侧以外的坐标 </summary>
    public static readonly Vector3 sBoxLayoutHidePos = (Vector3)new Vector2(-1160f, -81f);

    /// <summary> 箱子显示时的坐标 </summary>
    public static readonly Vector3 sBoxLayoutShowPos = (Vector3)new Vector2(-2.19f, -81f);
    /// <summary>
    /// Static selection state shared across instances; lastTimeChoiceBoxId is reset to -1 in
    /// OnCreate and whenever SwitchShip actually changes ships.
    /// </summary>
    public static int currentChoiceBoxId = 0;
    public static int lastTimeChoiceBoxId = 0;

    public Button panelButton;
    public Text rewardRateText;
    public Text rewardDescText;
    public RectTransform rewardDescImage;
    public RectTransform shipBackInTip;
    public Text arrivalNameText;
    public Text arrivalTimeText;
    public Text arrivalSkipCostText;
    public Image arrivalSkipCostImage;
    public Button arrivalSkipButton;
    public Image arrivalSkipButtonImage;
    public Button sendShipButton;
    public Image sendShipButtonImage;
    public Text sendShipButtonText;
    public IntermediateBoxTip boxTip;
    public Button boxTipCloseButton;
    public Button selfFillButton;
    public Button requestHelpButton;
    public Button leftButton;
    public Button rightButton;
    public Text titleText;
    public RectTransform boxGroupTransform;
    public RectTransform boxGroupTransformReel;
    public RectTransform intermediateBoard;
    public UIAppearAnimation selfAnimation;
    public Transform gearImageLeft;
    public Transform gearImageRight;
    public Button closeButton;
    public Button thanksFriendButton;
    public Button accessFriendButton;
    public Text accessText;
    public Text thanksText;
    public Image thanksTextImage;//文字旁边的小图片
    public Image thanksImage;
    public Text rewardText;
    public Transform ArrivalImageIconPostion;
    /// <summary>
    /// Filled in OnCreate with keys 0..5. Initialize and RegistrationBoxMessage index all six keys,
    /// so OnCreate must run before either is called.
    /// </summary>
    private Dictionary<int, IntermediateBox> boxDict = new Dictionary<int, IntermediateBox>(BOX_ID_END - BOX_ID_START + 1);
    /// <summary>
    /// The single running box-row slide. Each new slide kills or completes the previous one first
    /// so that two tweens never move boxGroupTransform at the same time.
    /// </summary>
    private Tweener boxLayoutTweener;
    private IntermediateShip currentShip;
    private IntermediateBox currentBox;
    /// <summary>
    /// Computed when the skip button is tapped and reused in RequestArrivalSkipFinish, so the
    /// diamonds deducted are the cost quoted at tap time, not the cost when the reply arrives.
    /// </summary>
    private int arrivalSkipCost;
    private int fillBoxExistItemCount;
    private Tweener shipBackInTipTweener;
    /// <summary>
    /// Controls whether sending a ship that is not full first shows a confirm panel. It is loaded
    /// from PlayerPrefs in Start and turned off for good once the player confirms.
    /// </summary>
    private bool shouldShowNotFullWarning = true;
    private bool isBoxMoving;
    private bool isShipSwitching;
    /// <summary>
    /// The ship whose send request last succeeded; SendShipFinish compares it with currentShip to
    /// learn whether the player is still viewing that ship after the 2-second slide.
    /// </summary>
    private IntermediateShip sendingShip;
    /// <summary>
    /// One-shot flag: the next PlayShipBackInTipDropDown or PlayShipBackInTipHide call animates
    /// only if it is true, and that call clears it. It is set by SwitchShip, SendShipFinish and
    /// ShipTimeUp.
    /// </summary>
    private bool shipBackInTipAnimEnabled;
    /// <summary>
    /// True while the tip-hide tween from PlayShipBackInTipHide is running; during that time
    /// RegistrationBoxMessage leaves the arrival reward icons untouched.
    /// </summary>
    public bool isPlayEnterAnimation;
    private INTERNE_STATE netState;
    /// <summary>
    /// Ship shown by this panel: taken from OnShow's parameter or picked there when that parameter
    /// is negative, and reused by the friend-mode callbacks and Event_NetOver.
    /// </summary>
    private int currentShipID;
    // 请求更新箱子内物品后的回调需要用到这两个值
    private Dictionary<int, IntermediateShipData> requestCachedShipDataDict = new Dictionary<int, IntermediateShipData>();
    private Dictionary<int, IntermediateBoxData> requestCachedBoxDataDict = new Dictionary<int, IntermediateBoxData>();

    //临时添加：处理接收到指派订单的动画
    public Tweener uItweener;
    /// <summary>
    /// Reward icons shown under the arrival tip, one per non-empty box, keyed 0..5 and created in
    /// OnCreate.
    /// </summary>
    private Dictionary<int, intermediateArrivalImage> ArrivalImageDict = new Dictionary<int, intermediateArrivalImage>();
    /// <summary>
    /// Returns an empty list on every call, so the base class is given no names.
    /// </summary>
    protected override List<string> FindNames { get { return new List<string>(); } }

    
    #region 属性

    /// <summary>
    /// Exposes the live dictionary, not a copy; the tutorial path in RequestNeedFriendHelpFinish
    /// reads box data through it.
    /// </summary>
    public Dictionary<int, IntermediateBox> BoxDict { get { return boxDict; } }

    #region public properties
    public int EventProority { get { return 0; } }
    /// <summary>
    /// Sliding boxes hide the arrow buttons. When sliding stops, the arrows are refreshed only
    /// outside friend mode, because friend mode keeps them hidden. OnShow writes the field directly
    /// and so skips this side effect.
    /// </summary>
    public bool IsBoxMoving
    {
        get
        {
            return isBoxMoving;
        }

        private set
        {
            isBoxMoving = value;
            if (isBoxMoving)
            {
                HideLeftRightButton();
            }
            else
            {
                if (GameData.curPlayerModel != PlayerModel.FirendModel)
                {
                    RefreshLeftRightButton();
                }
            }
        }
    }
    /// <summary>
    /// Unlike IsBoxMoving, clearing this flag always refreshes the arrows, friend mode included;
    /// SwitchShip is the only code that sets it.
    /// </summary>
    public bool IsShipSwitching
    {
        get
        {
            return isShipSwitching;
        }

        private set
        {
            isShipSwitching = value;
            if (isShipSwitching)
            {
                HideLeftRightButton();
            }
            else
            {
                RefreshLeftRightButton();
            }
        }
    }
    /// <summary>
    /// Every assignment is forwarded to GameDef.NetIsLoading, so setting NetState is what shows or
    /// hides the loading indicator.
    /// </summary>
    public INTERNE_STATE NetState
    {
        get
        {
            return netState;
        }

        set
        { 
            netState = value;
            GameDef.NetIsLoading(netState);
        }
    }
    public IntermediateShip CurrentShip { get { return currentShip; } }
    #endregion //public properties


    #endregion //属性

    #region MonoBehavior
    /// <summary>
    /// Runs once when the component starts: records the instance, hides the box tip with no
    /// animation, loads the not-full warning preference and subscribes to the two events that
    /// HandleEvent processes.
    /// </summary>
    private void Start()
    {
        instance = this;

        HideBoxTip(false);
        // PlayerPrefs returns the default of 1 when the key is absent, so the warning stays on
        // until HandleEvent stores 0.
        shouldShowNotFullWarning = PlayerPrefs.GetInt("OneNoMan", 1) == 1;
        UIEventManger.Instance.AttachEventListener(new ushort[] { (ushort)EventTypes.OnIntermediateBoxFilled, (ushort)EventTypes.IntermediateSendShipConfirmed }, this);
    }


    // Update is called once per frame
    private void Update()
    {
        // Only raises the loading state while the model is loading; clearing it is left to the
        // callbacks, HideLoading, IsHaveCached and Event_NetOver.
        if (IntermediateOrderModel.NetIsLoading)
        {
            NetState = INTERNE_STATE.IS_NETING;
        }
        // Runs every frame only while the current ship is away, so the countdown and the skip cost
        // track the remaining time.
        if (currentShip != null && currentShip.ShipData.ActionType == INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_SENDING)
        {
            RefreshShipBackInfo();
        }
    }
    #endregion //MonoBehavior

    #region public methods

    /// <summary>
    /// Makes shipID the current ship and rebuilds the panel for it. The previous ship's handler is
    /// unsubscribed first so that repeated calls do not stack OnShipBoxFilled handlers.
    /// </summary>
    public void Initialize(int shipID)
    {
        if (currentShip != null)
        {
            currentShip.Event_OneBoxFilled -= OnShipBoxFilled;
        }
        currentShip = IntermediateOrderModel.ShipDict[shipID];
        currentShip.Event_OneBoxFilled += OnShipBoxFilled;

        // Finishes any pending box-row slide at its end state before the row is repositioned
        // below, so a half-finished slide cannot overwrite the new position.
        if (boxLayoutTweener != null)
        {
            boxLayoutTweener.Complete();
            boxLayoutTweener = null;
        }

        // A ship that is away shows the return countdown tip and parks its boxes off-screen at
        // sBoxLayoutHidePos; a waiting ship hides the tip and places the boxes at
        // sBoxLayoutShowPos.
        if (currentShip.ShipData.ActionType == INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_SENDING)
        {
            PlayShipBackInTipDropDown();
            boxGroupTransform.anchoredPosition = sBoxLayoutHidePos;
            RefreshShipBackInfo();
        }
        else
        {
            PlayShipBackInTipHide();
            boxGroupTransform.anchoredPosition = sBoxLayoutShowPos;
        }

        // The boxes are laid out before the buttons are refreshed; RefreshSendShipButton only
        // reads currentShip, so its result does not depend on this order.
        RegistrationBoxMessage();

        RefreshLeftRightButton();
        RefreshSendShipButton();

        // Applied last in friend mode so that it overrides the tip and arrow state chosen above.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            PlayShipBackInTipHide();
            HideLeftRightButton();
        }
        // While the tutorial waits on ship 0 at either port-opening step, its current step is
        // hidden during the open animation; OnShow's completion callback then advances it.
        if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_OpenOrderPort)
        {
            if (currentShip.ShipData.ShipID == 0)
            {
                TutorialModel.HideCurrentStep(TutorialSection.IntermediateOrder);
            }
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_OpenOrderPortAfterShipBack)
        {
            if (currentShip.ShipData.ShipID == 0)
            {
                TutorialModel.HideCurrentStep(TutorialSection.IntermediateOrder);
            }
        }
    }
    /// <summary>
    /// 处理订单界面的箱子的信息
    /// </summary>
    public void RegistrationBoxMessage()
    {
        // Shows one widget per box the ship has and hides the rest. Each visible box is centred on
        // the row at offset j - Count/2 + 0.5 slots. With 4 boxes, half is 2, so box 0 sits at
        // -1.5 × 159 = -238.5 and box 3 at +238.5. Non-empty boxes are also collected so their
        // reward icons can be arranged under the tip.
        float rewardCount = 0;
        List<IntermediateBoxData> rewardData = new List<IntermediateBoxData>();
        for (int i = BOX_ID_START; i <= BOX_ID_END; ++i)
        {
            int j = i;
            // Assumes the ship's BoxDict is keyed 0..Count-1, because slot i reads
            // ShipData.BoxDict[i].
            if (j < currentShip.ShipData.BoxDict.Count)
            {
                boxDict[i].gameObject.SetActive(true);
                float halfCount = currentShip.ShipData.BoxDict.Count / 2f;
                float num = j - halfCount + .5f;
                boxDict[i].BoxData = currentShip.ShipData.BoxDict[i];
                boxDict[i].transform.localPosition = new Vector3(num * BOX_SPACE, 0, 0);
                boxDict[i].selfReelData.transform.localPosition = new Vector3(num * BOX_SPACE, 0, 0) + INITPOSTION;
                boxDict[i].selfReelData.SelfData = currentShip.ShipData.BoxDict[i];
                // Each non-empty box adds one reward icon; empty boxes are skipped, so icon k is
                // not necessarily box k.
                if (!currentShip.ShipData.BoxDict[i].IsEmpty)
                {
                    
                    rewardData.Add(currentShip.ShipData.BoxDict[i]);
                    rewardCount++;
                  
                }
            }
            else
            {
                boxDict[i].gameObject.SetActive(false);
            }
            // All six icons are hidden first, and the loop below then re-enables the first
            // rewardCount icons.
            if (isPlayEnterAnimation == false)
            {
                ArrivalImageDict[i].gameObject.SetActive(false);   
            }
        }
        // While the tip-hide tween is running, the icons keep their current state and no new
        // layout is applied.
        if (isPlayEnterAnimation)
        {
            return;
        }
        // Fixed layouts by icon count. 1 is centred. 2 sit at ±55. 3 have one centred and two at
        // ±110. 4 sit at ±55 and ±165. 5 have one centred and four at x ±110, y ±33. 6 have two
        // stacked in the centre at y ±33 and four at x ±110. At most six boxes exist, so no other
        // count can occur.
        for (int k = 0; k < rewardCount; k++)
        {
            ArrivalImageDict[k].gameObject.SetActive(true);
            ArrivalImageDict[k].SelfData = rewardData[k];

            if (rewardCount == 1)
            {
                ArrivalImageDict[k].transform.localPosition = Vector3.zero;
                continue;

            }
            if (rewardCount == 2)
            {
                if (k == 0)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(-55, 0, 0);
                }
                if (k == 1)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(55, 0, 0);
                }
                continue;

            }
            if (rewardCount == 3)
            {
                if (k == 0)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(0, 0, 0);
                }
                if (k == 1)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(-110, 0, 0);
                }
                if (k == 2)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(110, 0, 0);
                }
                continue;

            }
            if (rewardCount == 4)
            {
                if (k == 0)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(-55, 0, 0);
                }
                if (k == 1)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(55, 0, 0);
                }
                if (k == 2)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(-165, 0, 0);
                }
                if (k == 3)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(165, 0, 0);
                }
                continue;

            }
            if (rewardCount == 5)
            {
                if (k == 0)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(0, 0, 0);
                }
                if (k == 1)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(-110, -33, 0);
                }
                if (k == 2)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(-110, 33, 0);
                }
                if (k == 3)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(110, 33, 0);
                }
                if (k == 4)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(110, -33, 0);
                }
                continue;

            }
            if (rewardCount == 6)
            {
                if (k == 0)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(0, 33, 0);
                }
                if (k == 1)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(0, -33, 0);
                }
                if (k == 2)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(-110, -33, 0);
                }
                if (k == 3)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(-110, 33, 0);
                }
                if (k == 4)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(110, 33, 0);
                }
                if (k == 5)
                {
                    ArrivalImageDict[k].transform.localPosition = new Vector3(110, -33, 0);
                }
                continue;

            }

        }
    }
    #endregion //public methods

    #region IEventListener implementation
    /// <summary>
    /// Handles the two UI events this panel subscribes to and always returns false.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            #region 完成感谢箱子
            // Fired after the player agrees to pay diamonds for the missing items. The request is
            // built from currentBox, not from param1, which is only type-checked; the last
            // argument true marks the fill as paid with diamonds.
            case (int)EventTypes.OnIntermediateBoxFilled:
            {
                if (param1 is IntermediateBoxData)
                {
                    //物品不足需钻石购买
                    int msgID = 0;
                    // Clears the loading state before sending, as OnStartFillBox does; the
                    // callbacks clear it again when the reply arrives.
                    NetState = INTERNE_STATE.No_NETING;
                    if (GameData.curPlayerModel == PlayerModel.FirendModel)
                    {
                        #region 钻石填充

                        // Friend mode fills the friend's box through the help-friend command: id
                        // is the ship id, sub_id the box id, and use_diamond = 1 selects diamond
                        // payment.
                        PRITANIA.Clinet_request_help_friend helpFriendCmd = new PRITANIA.Clinet_request_help_friend();
                        helpFriendCmd.dest_user_id = Convert.ToUInt32(APFriendIsLandModel.Instance.CurrentActiveFriendId);
                        helpFriendCmd.type = PRITANIA.CLIENT_REQUEST_HELP_TYPE.CLIENT_REQUEST_HELP_TYPE_INTERMEDIATE_NEW;
                        helpFriendCmd.id = (uint)currentShip.ShipData.ShipID;
                        helpFriendCmd.sub_id = (uint)currentBox.BoxData.BoxID;
                        helpFriendCmd.use_diamond = 1;

                        msgID = NetMgr.Instance.Send((int)PRITANIA.CMDID.CLIENT_REQUEST_HELP_FRIEND, helpFriendCmd, RequestAddFriendBoxSucceedUseDiamond);

                        #endregion //钻石填充           
                    }
                    else
                    {
                        #region 自己填充订单

                        Intermediate_Ticket_Request updateRquestData = IntermediateShipData.ConvertToRequestData(currentShip.ShipData, currentBox.BoxData.BoxID, INTERMEDIATE_TICKET_REQUEST_TYPE.INTERMEDIATE_REQUEST_TYPE_FILL, true);
                        msgID = NetMgr.Instance.Send((int)CMDGame.APPCMD_CLIENT_INTERMEDIATE_TICKET_REQUEST, updateRquestData, RequestUpdateOrderDataFinishUseDiamond);

                        #endregion //自己填充订单
                    }
                    // Daily-task progress is counted when the request is sent, not when the reply
                    // confirms it.
                    DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.FINISH_INTERMEDIATE_ORDER_BOX, 1);

                    // The cached entries hold the live box and ship data objects; the callback
                    // reads BoxID and rewards from them.
                    requestCachedBoxDataDict.Add(msgID, currentBox.BoxData);
                    requestCachedShipDataDict.Add(msgID, currentShip.ShipData);
                }
            }
                break;
            #endregion //完成感谢箱子

            #region 航船20分钟内确认
            case (int)EventTypes.IntermediateSendShipConfirmed:
                // The confirm panel echoes back the transform passed in OnSendShipButtonClick, so
                // only a confirm raised by this panel is acted on. param2 is true when the player
                // agreed.
                if ((Transform)param1 == transform)
                {
                    if ((bool)param2)
                    {
                        // Stores 0 under the same key that Start reads, so the not-full warning
                        // stays off in later sessions too.
                        PlayerPrefs.SetInt("OneNoMan", 0);
                        shouldShowNotFullWarning = false;

                        DoSendShip();
                    }
                }
                break;
            #endregion
            default:
            break;
        }
        return false;
    }
    #endregion

    #region method
    /// <summary>
    /// One-time setup: localised labels, button listeners, six box and reel widgets with their
    /// reward icons, and model event subscriptions.
    /// </summary>
    protected override void OnCreate()
    {
        lastTimeChoiceBoxId = -1;
        titleText.text = TableMgr.GetLanguageValue(271);
        rewardRateText.text = TableMgr.GetLanguageValue(520);
        rewardDescText.text = TableMgr.GetLanguageValue(519);
        arrivalNameText.text = TableMgr.GetLanguageValue(521);
        sendShipButtonText.text = TableMgr.GetLanguageValue(522);
        // The description label is sized to its text. The background is then sized to 130 plus
        // both label widths, so that it fits both localised strings.
        rewardDescText.rectTransform.sizeDelta = new Vector2(rewardDescText.preferredWidth, rewardDescText.rectTransform.sizeDelta.y);
        rewardDescImage.sizeDelta = new Vector2(130f + rewardRateText.preferredWidth + rewardDescText.preferredWidth, rewardDescImage.sizeDelta.y);
        accessText.text = TableMgr.GetLanguageValue(527);
        rewardText.text = "+" + LIKE_MOUNT;

        panelButton.onClick.AddListener(OnCloseButtonClick);
        sendShipButton.onClick.AddListener(OnSendShipButtonClick);
        arrivalSkipButton.onClick.AddListener(OnArrivalSkipButtonClick);
        leftButton.onClick.AddListener(OnLeftButtonClick);
        rightButton.onClick.AddListener(OnRightButtonClick);
        closeButton.onClick.AddListener(OnCloseButtonClick);
        selfFillButton.onClick.AddListener(OnSelfFillButtonClick);
        requestHelpButton.onClick.AddListener(OnRequestHelpButtonClick);
        boxTipCloseButton.onClick.AddListener(OnBoxTipCloseButtonClick);
        thanksFriendButton.onClick.AddListener(OnThanksFriendButtonClick);
        accessFriendButton.onClick.AddListener(OnAccessFriendButtonClick);
        // Each slot gets a box, a reel parented under the reel group and starting inactive, and an
        // arrival icon under ArrivalImageIconPostion. The box keeps a reference to its reel
        // through selfReelData.
        for (int i = BOX_ID_START; i <= BOX_ID_END; ++i)
        {
            IntermediateBox boxPrefabs = (IntermediateBox)ResMgr.Instance.Load("IntermediateBox", typeof(IntermediateBox));
            IntermediateRwardReel rwardReelPrefabs = (IntermediateRwardReel)ResMgr.Instance.Load("IntermediateRwardReel", typeof(IntermediateRwardReel));

            IntermediateBox box = Instantiate<IntermediateBox>(boxPrefabs);
            IntermediateRwardReel rwardReel = Instantiate<IntermediateRwardReel>(rwardReelPrefabs);

            box.transform.SetParent(boxGroupTransform);
            rwardReel.transform.SetParent(boxGroupTransformReel);
           
            rwardReel.gameObject.SetActive(false);

            box.transform.localScale = Vector3.one;
            box.selfReelData = rwardReel;

            // The same three handlers are shared by all boxes; each box passes itself as the
            // argument.
            box.Event_RequireBoxPointerDown += OnRequireBoxPointerDown;
            box.Event_RewardBoxPointerDown += OnRewardBoxPointerDown;
            box.Event_RewardBoxPointerEnter += OnRewardBoxPointerEnter;

            boxDict.Add(i, box);
             intermediateArrivalImage pictPreferb = (intermediateArrivalImage)ResMgr.Instance.Load("InterArrival", typeof(intermediateArrivalImage));
             intermediateArrivalImage pictImage = Instantiate<intermediateArrivalImage>(pictPreferb);
             pictImage.transform.SetParent(ArrivalImageIconPostion);
             pictImage.gameObject.SetActive(false);
             ArrivalImageDict.Add(i, pictImage);
        }

        // These subscriptions to static model events are added here and never removed in this
        // class, so each created panel stays subscribed.
        IntermediateOrderModel.Event_RefreshNewOrderSuccess += Event_RefreshNewOrderSuccess;
        IntermediateOrderModel.Event_NetOver += Event_NetOver;
        IntermediateOrderModel.Event_ShipTimeUp += ShipTimeUpNaturally;
        // When a friend's fill succeeds elsewhere, listeners are told the selection is cleared and
        // animated part 1 is shrunk.
        IntermediateOrderModel.Event_FriendFillBoxSuccessful += () =>
        {
            if (Event_IntermediatePointerDown != null)
            {
                Event_IntermediatePointerDown(-1);
            }
            selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 1);//删除订单界面的奖励木材
        };
        boxTip.Event_OnRequireItemPointerEnter += OnRequireItemEnter;
        boxTip.Event_OnRequireItemPointerExit += OnRequireItemExit;


        // Lets the tutorial press the request-help button through OnRequestHelpButtonClickByEvent,
        // whose callback skips the tutorial branch that the normal callback contains.
        TutorialUICtrl.Instance.Even_FillIntermediaOrder0RequestHelpBox += OnRequestHelpButtonClickByEvent;
    }

    /// <summary>
    /// param1 must be an int ship id, or negative to let the panel choose one. Nothing happens
    /// while the model is still loading; Event_NetOver calls OnShow again once loading ends.
    /// </summary>
    protected override void OnShow(object param1)//指派订单后的处理
    {
        base.OnShow(param1);




        isPlayEnterAnimation = false;
        // Reparents the reels under the box group so that they slide together with the boxes.
        boxGroupTransformReel.SetParent(boxGroupTransform);


        currentShipID = (int)param1;
        if (!IntermediateOrderModel.NetIsLoading)
        {
            if (boxLayoutTweener != null)
            {
                boxLayoutTweener.Kill();
            }
            // Writes the field directly, so the arrows are not refreshed here; Initialize
            // refreshes them later.
            isBoxMoving = false;
            SoundMgr.Instance.PlaySound("UI_open");
            // Hides every box; Initialize re-enables only the slots the chosen ship actually uses.
            for (int i = 0; i <= BOX_ID_END - BOX_ID_START; ++i)
            {

                boxDict[i].gameObject.SetActive(false);
            }
            shipBackInTipAnimEnabled = false;
            // Picks the first ship in ShipIDList order that is neither full nor away, and
            // otherwise the smallest id. For example, with ids [2, 0, 1] where 2 is full and 0 is
            // waiting and not full, ship 0 is chosen; if none qualifies, 0 is chosen as the
            // minimum.
            if (currentShipID < 0)
            {
                int minID = int.MaxValue;
                foreach (int id in IntermediateOrderModel.ShipIDList)
                {
                    if (minID > id)
                        minID = id;

                    // The currentShipID < 0 test keeps the first match, while the loop still runs
                    // to the end so that minID covers all ids.
                    if (currentShipID < 0 && !IntermediateOrderModel.ShipDict[id].ShipData.IsFull
                            && IntermediateOrderModel.ShipDict[id].ShipData.ActionType == INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_WAITTING)
                    {
                        currentShipID = id;
                    }
                }

                if (currentShipID < 0)
                {
                    currentShipID = minID;
                }
            }


            rewardDescImage.gameObject.SetActive(false);
            // Friend mode hides sending, navigation and the return tip, because only box filling
            // is allowed on a friend's ships.
            if (GameData.curPlayerModel == PlayerModel.FirendModel)
            {
                sendShipButton.gameObject.SetActive(false);
                leftButton.gameObject.SetActive(false);
                rightButton.gameObject.SetActive(false);
                shipBackInTip.gameObject.SetActive(false);

                uItweener = selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale).OnComplete(()=>
                    {
                        SoundMgr.Instance.PlayAloneSound("wharf", true, null);
                        if (Event_IntermediatePointerDownOut != null)
                        {
                            Event_IntermediatePointerDownOut();
                        }

                    });
                Initialize(currentShipID);

                // When the friend's ship no longer accepts help, its help marker at GridID is
                // cleared.
                if (!IntermediateOrderModel.ShipDict[currentShipID].ShipData.IsCanHelp)
                {
                    APFriendIsLandModel.Instance.ClearOrderHelpData(IntermediateOrderModel.ShipDict[currentShipID].ShipData.GridID, false);
                }
            }
            else
            {
                // After the open animation, the ship-0 tutorial advances from either port-opening
                // step, or steps back if it was waiting on the fill step.
                uItweener = selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 0, null, delegate()
                {
                    if (Event_IntermediatePointerDownOut != null)
                    {
                        Event_IntermediatePointerDownOut();
                    }
                    SoundMgr.Instance.PlayAloneSound("wharf", true, null);

                    if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_OpenOrderPort)
                    {
                        if (currentShip.ShipData.ShipID == 0)
                        {
                            TutorialModel.NextStep(TutorialSection.IntermediateOrder);
                        }
                    }
                    if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_OpenOrderPortAfterShipBack)
                    {
                        if (currentShip.ShipData.ShipID == 0)
                        {
                            TutorialModel.NextStep(TutorialSection.IntermediateOrder);
                        }
                    }
                    if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_FillIntermediateBox)
                    {
                        if (currentShip.ShipData.ShipID == 0)
                        {
                            TutorialModel.PreviousStep(TutorialSection.IntermediateOrder);
                        }
                    }
                }, 0);
                sendShipButton.gameObject.SetActive(true);
                leftButton.gameObject.SetActive(true);
                rightButton.gameObject.SetActive(true);
                shipBackInTip.gameObject.SetActive(true);
                Initialize(currentShipID);
            }
            

        }
    }

    /// <summary>
    /// Runs the model's send check first, then resets box motion and tip state, stops box fill
    /// animations, rolls back tutorial steps that need the panel open, and kills the open-animation
    /// tween.
    /// </summary>
    protected override void OnHide(object param1)
    {
        IntermediateOrderModel.ShipCanSend();//退出订单界面后判断订单是否可以完成
        base.OnHide(param1);

        // Uses the property setter, so outside friend mode the arrows are refreshed as well as the
        // flag being cleared.
        IsBoxMoving = false;
        HideBoxTip(false);
        foreach (IntermediateBox box in boxDict.Values)
        {
            box.StopFillBoxAnimation();
        }

        // Leaving during the intro-fill or fill step on ship 0 steps the tutorial back. Leaving
        // during reward collection moves it to the step that reopens the port after the ship
        // returns.
        if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_IntroFillBox)
        {
            if (currentShip.ShipData.ShipID == 0)
            {
                TutorialModel.PreviousStep(TutorialSection.IntermediateOrder);
            }
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_FillIntermediateBox)
        {
            if (currentShip.ShipData.ShipID == 0)
            {
                TutorialModel.PreviousStep(TutorialSection.IntermediateOrder);
            }
        }
        if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_CollectRewardGuideAnimation)
        {
            if (currentShip.ShipData.ShipID == 0)
            {
                TutorialModel.SetStep(TutorialModel.Index_OpenOrderPortAfterShipBack, TutorialSection.IntermediateOrder);
            }
        }

        #region 临时
            if (uItweener != null)
            {
                uItweener.Kill();
            }

        #endregion //临时
    }
    /// <summary>
    /// Ignored while any request is pending or the row is moving. A sendable ship that is not full
    /// asks for confirmation first while the warning is on; HandleEvent then calls DoSendShip when
    /// the confirmation arrives.
    /// </summary>
    private void OnSendShipButtonClick()
    {
        if (IsHaveCached())
        {
            return;
        }
        if (isBoxMoving || isShipSwitching || IsShipIDInCache(currentShip.ShipData.ShipID))
        {
            return;
        }
        if (currentShip.ShipData.IsCanSend)
        {
            if (!currentShip.ShipData.IsFull && shouldShowNotFullWarning)
            {
                SoundMgr.Instance.PlayOneShot("UI_tap");
                UIEventManger.Instance.SendEvent(EventTypes.IntermediateShowConfirmPanel, transform, true);
            }
            else
            {
                DoSendShip();
            }
        }
    }
    /// <summary>
    /// Quotes the skip price from the remaining return time. If the player has enough diamonds, a
    /// SKIP request is sent; otherwise an event is raised carrying the missing cost. Box id 0 is
    /// passed because the skip applies to the whole ship.
    /// </summary>
    private void OnArrivalSkipButtonClick()
    {
        if (IsHaveCached())
        {
            return;
        }
        if (isBoxMoving || isShipSwitching || IsShipIDInCache(currentShip.ShipData.ShipID))
        {
            return;
        }
        SoundMgr.Instance.PlayOneShot("UI_tap");
        // Remaining time is truncated to whole seconds before pricing, so the same seconds value
        // feeds ComUtil.GetSkipDiamondByTime here and in RefreshShipBackInfo.
        TimeSpan boxTime = new TimeSpan(0, 0, (int)(currentShip.ShipData.BackInTimeDelay.GetRemainingTime()));
        arrivalSkipCost = ComUtil.GetSkipDiamondByTime((int)boxTime.TotalSeconds);
        if (arrivalSkipCost <= GamePlayerModel.UserData.Diamond)
        {
            // 请求
            Intermediate_Ticket_Request updateRquestData = IntermediateShipData.ConvertToRequestData(currentShip.ShipData, 0, INTERMEDIATE_TICKET_REQUEST_TYPE.INTERMEDIATE_REQUEST_TYPE_SKIP, false);
            int msgID = NetMgr.Instance.Send((int)CMDGame.APPCMD_CLIENT_INTERMEDIATE_TICKET_REQUEST, updateRquestData, RequestArrivalSkipFinish);
            // The arrows stay hidden until the reply arrives; ShipTimeUp or a later refresh brings
            // them back.
            HideLeftRightButton();
            requestCachedShipDataDict.Add(msgID, currentShip.ShipData);
            NetState = INTERNE_STATE.IS_NETING;
        }
        else
        {
            infoStruct info = new infoStruct(null, 1, transform, arrivalSkipCost);
            UIEventManger.Instance.SendEvent(EventTypes.SkectionOpenEventId, info, null);
        }
    }
    /// <summary>
    /// Asks friends to help with currentBox, so a box tip must have been opened first. When the
    /// tutorial is at its request-help step in own mode (the enum value 0), the tap only advances
    /// the tutorial and no request is sent.
    /// </summary>
    private void OnRequestHelpButtonClick()
    {
        if (isBoxMoving || isShipSwitching || IsBoxIDInCached(currentBox.BoxData.BoxID))
        {
            return;
        }
        SoundMgr.Instance.PlayOneShot("UI_tap");
        if (currentShip.ShipData.IsCanRequestHelp)
        {
            if ((int)GameData.curPlayerModel == 0 && TutorialModel.GetSectionIndex(TutorialSection.RequestFriendHelp) == TutorialModel.Index_RequestFriendHelp)
            {
                TutorialModel.NextStep(TutorialSection.RequestFriendHelp);
            }
            else
            {
                // A clone flagged as needing help is cached, while the live box data stays
                // unchanged until RequestNeedFriendHelpFinish marks it through the model.
                IntermediateBoxData newBox = currentBox.BoxData.Clone();
                newBox.IsRequireFriendHelp = true;
                NetState = INTERNE_STATE.IS_NETING;
                // 发出索求帮助的请求
                Intermediate_Ticket_Request updateRquestData = IntermediateShipData.ConvertToRequestData(currentShip.ShipData, currentBox.BoxData.BoxID, INTERMEDIATE_TICKET_REQUEST_TYPE.INTERMEDIATE_REQUEST_TYPE_HELP, false);
                int msgID = NetMgr.Instance.Send((int)CMDGame.APPCMD_CLIENT_INTERMEDIATE_TICKET_REQUEST, updateRquestData, RequestNeedFriendHelpFinish);

                requestCachedBoxDataDict.Add(msgID, newBox);
                requestCachedShipDataDict.Add(msgID, currentShip.ShipData);
            }
        }
    }

    /// <summary>
    /// Same as OnRequestHelpButtonClick but triggered by the tutorial event; its callback only
    /// marks the box and closes the tip.
    /// </summary>
    private void OnRequestHelpButtonClickByEvent()
    {

        if (isBoxMoving || isShipSwitching || IsBoxIDInCached(currentBox.BoxData.BoxID))
        {
            return;
        }
        SoundMgr.Instance.PlayOneShot("UI_tap");
        if (currentShip.ShipData.IsCanRequestHelp)
        {
            if ((int)GameData.curPlayerModel == 0 && TutorialModel.GetSectionIndex(TutorialSection.RequestFriendHelp) == TutorialModel.Index_RequestFriendHelp)
            {
                TutorialModel.NextStep(TutorialSection.RequestFriendHelp);
            }
            else
            {
                IntermediateBoxData newBox = currentBox.BoxData.Clone();
                newBox.IsRequireFriendHelp = true;
                NetState = INTERNE_STATE.IS_NETING;
                // 发出索求帮助的请求
                Intermediate_Ticket_Request updateRquestData = IntermediateShipData.ConvertToRequestData(currentShip.ShipData, currentBox.BoxData.BoxID, INTERMEDIATE_TICKET_REQUEST_TYPE.INTERMEDIATE_REQUEST_TYPE_HELP, false);
                int msgID = NetMgr.Instance.Send((int)CMDGame.APPCMD_CLIENT_INTERMEDIATE_TICKET_REQUEST, updateRquestData, RequestNeedFriendHelpFinishByEvent);

                requestCachedBoxDataDict.Add(msgID, newBox);
                requestCachedShipDataDict.Add(msgID, currentShip.ShipData);
            }
        }
    }

    /// <summary>
    /// Moves to the previous ship in ShipIDList. Nothing happens on the first ship; at index 0 the
    /// left arrow is already hidden by RefreshLeftRightButton.
    /// </summary>
    private void OnLeftButtonClick()
    {
        if (IsHaveCached())
        {
            return;
        }
        if (isBoxMoving || isShipSwitching)
        {
            return;
        }
        SoundMgr.Instance.PlayOneShot("UI_tap");
        int index = IntermediateOrderModel.ShipIDList.IndexOf(currentShip.ShipData.ShipID);
        if (index > 0)
        {
            index--;
            int shipID = IntermediateOrderModel.ShipIDList[index];
            SwitchShip(shipID);
        }
    }
    /// <summary>
    /// Moves to the next ship, stopping at the last one; during the reward-collection tutorial step
    /// the current tutorial hint is hidden first.
    /// </summary>
    private void OnRightButtonClick()
    {
        if (IsHaveCached())
        {
            return;
        }
        if (isBoxMoving || isShipSwitching)
        {
            return;
        }
        SoundMgr.Instance.PlayOneShot("UI_tap");
        int index = IntermediateOrderModel.ShipIDList.IndexOf(currentShip.ShipData.ShipID);
        if (index < IntermediateOrderModel.ShipIDList.Count - 1)
        {
            if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_CollectRewardGuideAnimation)
            {
                TutorialModel.HideCurrentStep(TutorialSection.IntermediateOrder);
            }
            index++;
            int shipID = IntermediateOrderModel.ShipIDList[index];
            SwitchShip(shipID);
        }
    }
    /// <summary>
    /// The close sound plays even when pending requests keep the panel open. The panel hides only
    /// when the shrink animation finishes; if PlayAnimation returns null, no close is scheduled.
    /// </summary>
    private void OnCloseButtonClick()
    {

        SoundMgr.Instance.PlayOneShot("UI_close");
        if (IsHaveCached())
        {
            return;
        }
        if (Event_IntermediatePointerDownEnter != null)
        {
            Event_IntermediatePointerDownEnter();
        }
        Tweener uITweener1 = selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale);
        HideBoxTip(true);
        if (uITweener1 != null)
        {
            if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_IntroFillBox)
            {
                if (currentShip.ShipData.ShipID == 0)
                {
                    TutorialModel.PreviousStep(TutorialSection.IntermediateOrder);
                }
            }
            if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_FillIntermediateBox)
            {
                if (currentShip.ShipData.ShipID == 0)
                {
                    TutorialModel.PreviousStep(TutorialSection.IntermediateOrder);
                }
            }
            if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_CollectRewardGuideAnimation)
            {
                if (currentShip.ShipData.ShipID == 0)
                {
                    TutorialModel.SetStep(TutorialModel.Index_OpenOrderPortAfterShipBack, TutorialSection.IntermediateOrder);
                }
            }
            uITweener1.OnComplete(CloseThisUI);
        }
    }
    /// <summary>
    /// Tapping a box opens its tip only when it is empty and not sent out, and in friend mode only
    /// if the friend asked for help. A filled own box that a friend helped opens the thanks panel
    /// instead.
    /// </summary>
    private void OnRequireBoxPointerDown(IntermediateBox box)
    {
        if (isBoxMoving || isShipSwitching)
        {
            return;

        }
        if (Event_IntermediatePointerDown != null)
        {
            Event_IntermediatePointerDown(box.BoxData.BoxID);
        }
        SoundMgr.Instance.PlaySound("UI_tap");
        if (GameData.curPlayerModel == PlayerModel.FirendModel)//好友
        {
            if (!box.BoxData.IsSendOut && box.BoxData.IsEmpty && box.BoxData.IsRequireFriendHelp)
            {

                
                currentBox = box;
                ShowBoxTip();
                boxTip.transform.position = box.transform.position;
                // The second argument says whether the tip may offer the help button: it is always
                // false for a friend's box and follows the ship's IsCanRequestHelp for the
                // player's own box.
                boxTip.RefreshContent(box, false);
                    
            }
        }
        else
        {
            if (!box.BoxData.IsSendOut && box.BoxData.IsEmpty)
            {
                currentBox = box;
                ShowBoxTip();
                boxTip.transform.position = box.transform.position;
                boxTip.RefreshContent(box, currentShip.ShipData.IsCanRequestHelp);

                // The request-help tutorial is unlocked the first time the player opens a box they
                // cannot complete, once the order tutorial has reached the send step and the ship
                // allows help.
                if (!box.BoxData.IsCanComplete && TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) >= TutorialModel.Index_SendShip && TutorialModel.IsTutorialLockAndNotComplete(TutorialSection.RequestFriendHelp) && currentShip.ShipData.IsCanRequestHelp)
                {

                    TutorialModel.UnLockTutorial(TutorialSection.RequestFriendHelp);
                }

                if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_ChooseIntermediateBox)
                {
                    IntermediateOrderUICtrl ui = UIMgr.Instance.GetUI<IntermediateOrderUICtrl>("IntermediateOrderUI");

                    if (ui.CurrentShip.ShipData.ShipID == 0)
                    {
                        TutorialModel.NextStep(TutorialSection.IntermediateOrder);
                    }

                }

            }
            else
            {
                // HelperId 0 means no friend filled this box, so no thanks panel is shown.
                if (box.BoxData.HelperId != 0)
                {
                   
                    currentBox = box;
                    selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale,2);
                    selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale,1);
                    // An already thanked box shows the thanked label on a greyed, disabled button;
                    // otherwise the button is enabled and its label is shifted left to make room
                    // for the small icon.
                    if (box.BoxData.Thanks_flag)
                    {
                        thanksText.text = TableMgr.GetLanguageValue(673);
                        thanksImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_03_unav");
                        thanksFriendButton.enabled = false;
                        thanksText.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
                        thanksTextImage.gameObject.SetActive(false);
                    }
                    else
                    {
                        thanksImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_03");
                        thanksFriendButton.enabled = true;
                        thanksText.text = TableMgr.GetLanguageValue(674);
                        thanksText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50f, 0f);
                        thanksTextImage.gameObject.SetActive(true);
                    }
                    // Moves animated part 2, the thanks panel, over the tapped box.
                    selfAnimation.Tagerttransform[2].transform.position = box.transform.position;
                }
            }
        }
    }
    /// <summary>
    /// Collection runs on both pointer-down and pointer-enter, so dragging across reward boxes
    /// collects each one; CollectBox's pending-box check stops a box from being requested twice.
    /// </summary>
    private void OnRewardBoxPointerDown(IntermediateBox box)
    {
        CollectBox(box);
    }
    private void OnRewardBoxPointerEnter(IntermediateBox box)
    {
        CollectBox(box);
    }
    /// <summary>
    /// In friend mode the friend's order data is fetched again first, and the fill goes ahead only
    /// if RequestIntermediateDataToMatchFriend finds the box still unfilled; the player's own boxes
    /// go straight to OnStartFillBox.
    /// </summary>
    private void OnSelfFillButtonClick()
    {
        if (IsBoxIDInCached(currentBox.BoxData.BoxID))
        {
            return;
        }
        SoundMgr.Instance.PlayOneShot("UI_tap");

        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            #region 好友帮忙
            NetState = INTERNE_STATE.IS_NETING;
            RALREREL.Client_request_friend_help_data requestFriendPara = IntermediateOrderModel.ConvertToProtobuffData(APFriendIsLandModel.Instance.CurrentActiveFriendId);
            int msgIDNew = NetMgr.Instance.Send((int)CMDGame.FRIEND_2_DATA, requestFriendPara, RequestIntermediateDataToMatchFriend);
            requestCachedBoxDataDict.Add(msgIDNew, currentBox.BoxData);
            requestCachedShipDataDict.Add(msgIDNew, currentShip.ShipData);
                    
            #endregion //好友帮忙
        }
        else
        {
            OnStartFillBox();
        }
    }

    /// <summary>
    /// Shows the info popup for the required product next to the tip's item image;
    /// OnRequireItemExit sends null to hide it.
    /// </summary>
    private void OnRequireItemEnter()
    {
        UIEventManger.Instance.SendEvent(EventTypes.ShowItemInfo, TableMgr.Instance.GetProductinInfoById(currentBox.BoxData.NeedProductId), boxTip.requiredItemImage.transform.position);
    }
    private void OnRequireItemExit()
    {
        UIEventManger.Instance.SendEvent(EventTypes.ShowItemInfo, null, boxTip.requiredItemImage.transform.position);
    }
    private void OnBoxTipCloseButtonClick()
    {
        if (Event_IntermediatePointerDown != null)
        {
            Event_IntermediatePointerDown(-1);
        }
        HideBoxTip(true);

        if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_FillIntermediateBox)
        {
            if (currentShip.ShipData.ShipID == 0)
            {
                TutorialModel.PreviousStep(TutorialSection.IntermediateOrder);
            }
        }
    }

    /// <summary>
    /// Sends a THANKS request for currentBox. The button is disabled only in the callback, so a
    /// second tap before the reply adds another request.
    /// </summary>
    private void OnThanksFriendButtonClick()
    {
            SoundMgr.Instance.PlayOneShot("UI_tap");
            NetState = INTERNE_STATE.IS_NETING;
            Intermediate_Ticket_Request thanksFriendData = IntermediateShipData.ConvertToRequestData(currentShip.ShipData, currentBox.BoxData.BoxID, INTERMEDIATE_TICKET_REQUEST_TYPE.INTERMEDIATE_REQUEST_TYPE_THANKS, false);
            int msgIDThanks = NetMgr.Instance.Send((int)CMDGame.APPCMD_CLIENT_INTERMEDIATE_TICKET_REQUEST, thanksFriendData, RequestThanksFriendFinish);
            requestCachedBoxDataDict.Add(msgIDThanks, currentBox.BoxData);
            requestCachedShipDataDict.Add(msgIDThanks, currentShip.ShipData);
    }

    /// <summary>
    /// Requests the helper's island data; CloseSelfUI receives the reply and either switches to
    /// that island or only clears the loading state.
    /// </summary>
    private void OnAccessFriendButtonClick()
    {
        GameDef.NetIsLoading(INTERNE_STATE.IS_NETING);
        SoundMgr.Instance.PlayOneShot("UI_tap");
        //访问好友岛屿
        NetMgr.Client_Request_Friend_GameData(currentBox.BoxData.HelperId, CloseSelfUI);

        if (SoundMgr.Instance.IsAloneSources.isPlaying)
        {
            SoundMgr.Instance.IsAloneSources.Stop();
        }
    }

    /// <summary>
    /// Clears the loading state on any outcome. On success, animated parts 2, 1 and 0 are shrunk
    /// and the friend's island is loaded from data, which must be a Friend_data.
    /// </summary>
    private void CloseSelfUI(int msgID, object data, bool isSucceed)
    {
        GameDef.NetIsLoading(INTERNE_STATE.No_NETING);
        if (isSucceed)
        {
            if (Event_IntermediatePointerDownEnter != null)
            {
                Event_IntermediatePointerDownEnter();
            }

            selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 2, null, null);



            selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 1, null, null);

            selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0, null,null);

            if (Event_IntermediatePointerDownEnter != null)
            {
                Event_IntermediatePointerDownEnter();
            }
            GameDef.LoadingFriendIsland((RALREREL.Friend_data)data);
        }
    }
    /// <summary>
    /// Success path for filling an own box with warehouse items: the items and the experience are
    /// applied locally, one analytics event is sent by reward type, the box is marked filled and
    /// animated, and the tip is closed. The cache entries are removed on failure too, which
    /// releases the input guards.
    /// </summary>
    private void RequestUpdateOrderDataFinish(int msgID, object data, bool isSucceed)
    {
        NetState = INTERNE_STATE.No_NETING;
        if (isSucceed)
        {
        
            IntermediateBoxData boxData = requestCachedBoxDataDict[msgID];

            IntermediateShipData shipData = requestCachedShipDataDict[msgID];

           
            WarehouseModel.RemoveItem(boxData.NeedProductId, boxData.NeedProductCount);
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, boxData.RewardExp, boxDict[boxData.BoxID].transform.position);
            // 150016 and 150017 are the product ids that RequestGetReward credits as gold and
            // diamonds; any other id is a warehouse item.
            if (boxData.RewardProductId == 150016)
            {
                TDGAModel.UserDefineEvent(SelfEvent.finishGoldShipBox);
            }
            else if (boxData.RewardProductId == 150017)
            {
                TDGAModel.UserDefineEvent(SelfEvent.finishDiamondShipBox);
            }
            else
            {
                TDGAModel.UserDefineEvent(SelfEvent.finishStuffShipBox);
            }

            IntermediateOrderModel.FillBox(shipData.ShipID, boxData.BoxID, true);
            boxDict[boxData.BoxID].PlayBoxFilledAnimation();
            HideBoxTip(true);
            IntermediateOrderModel.BoxCanBeDone();
            if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_FillIntermediateBox)
            {
                if (currentShip.ShipData.ShipID == 0)
                {
                    TutorialModel.NextStep(TutorialSection.IntermediateOrder);
                }
            }
        }
        requestCachedBoxDataDict.Remove(msgID);
        requestCachedShipDataDict.Remove(msgID);
    }
    /// <summary>
    /// Diamond-paid variant of RequestUpdateOrderDataFinish: no warehouse items are removed here,
    /// and a second ByDiamond analytics event is sent for each reward type.
    /// </summary>
    private void RequestUpdateOrderDataFinishUseDiamond(int msgID, object data, bool isSucceed)
    {
        NetState = INTERNE_STATE.No_NETING;
        if (isSucceed)
        {
            IntermediateBoxData boxData = requestCachedBoxDataDict[msgID];
            IntermediateShipData shipData = requestCachedShipDataDict[msgID];
         
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, boxData.RewardExp, boxDict[boxData.BoxID].transform.position);
            if (boxData.RewardProductId == 150016)
            {
                TDGAModel.UserDefineEvent(SelfEvent.finishGoldShipBox);
                TDGAModel.UserDefineEvent(SelfEvent.finishGoldShipBoxByDiamond);
            }
            else if (boxData.RewardProductId == 150017)
            {
                TDGAModel.UserDefineEvent(SelfEvent.finishDiamondShipBox);
                TDGAModel.UserDefineEvent(SelfEvent.finishDiamondShipBoxByDiamond);
            }
            else
            {
                TDGAModel.UserDefineEvent(SelfEvent.finishStuffShipBox);
                TDGAModel.UserDefineEvent(SelfEvent.finishStuffShipBoxByDiamond);
            }

            IntermediateOrderModel.FillBox(shipData.ShipID, boxData.BoxID, true);
            boxDict[boxData.BoxID].PlayBoxFilledAnimation();
            HideBoxTip(true);
            IntermediateOrderModel.BoxCanBeDone();

            if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_FillIntermediateBox)
            {
                if (currentShip.ShipData.ShipID == 0)
                {
                    TutorialModel.NextStep(TutorialSection.IntermediateOrder);
                }
            }

        }
        requestCachedBoxDataDict.Remove(msgID);
        requestCachedShipDataDict.Remove(msgID);
    }
    /// <summary>
    /// Success path for filling a friend's box with the player's own items: warehouse items are
    /// removed and experience and friendship points are granted. On failure, the friend's order
    /// data is fetched again and the panel is rebuilt through RequestIntermediateData.
    /// </summary>
    private void RequestAddFriendBoxSucceed(int msgID, object data, bool isSucceed)
    {
        NetState = INTERNE_STATE.No_NETING;
            if (isSucceed)
            {
                #region 成功

                IntermediateBoxData boxData = requestCachedBoxDataDict[msgID];
                IntermediateShipData shipData = requestCachedShipDataDict[msgID];



                WarehouseModel.RemoveItem(boxData.NeedProductId, boxData.NeedProductCount);
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, boxData.RewardExp, boxDict[boxData.BoxID].transform.position);
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.friendshipPoint, boxData.RewardFriendPoint, boxDict[boxData.BoxID].transform.position);

                if (boxData.RewardProductId == 150016)
                {
                    TDGAModel.UserDefineEvent(SelfEvent.finishGoldShipBox);
                }
                else if (boxData.RewardProductId == 150017)
                {
                    TDGAModel.UserDefineEvent(SelfEvent.finishDiamondShipBox);
                }
                else
                {
                    TDGAModel.UserDefineEvent(SelfEvent.finishStuffShipBox);
                }

                TDGAModel.UserDefineEvent(SelfEvent.finishImmediateOrder);
                TDGAModel.UserDefineEvent(SelfEvent.finishHelpOrderByDiamond);

                TownHallModel.AddAchievement(AchievementType.GoodPerson, 1);

                // The panel is rebuilt before FillBox marks the box, and the box fill animation
                // then plays on the rebuilt widget.
                Initialize(currentShipID);

                IntermediateOrderModel.FillBox(shipData.ShipID, boxData.BoxID, false);

                APFriendIsLandModel.Instance.ClearOrderHelpData(IntermediateOrderModel.ShipDict[currentShipID].ShipData.GridID, true);
                boxDict[boxData.BoxID].PlayBoxFilledAnimation();
                HideBoxTip(true);

                #endregion //成功
            }
            else
            {
                #region 失败

                NetState = INTERNE_STATE.IS_NETING;

                // 重发匹配好友数据且继续->通过
                Client_request_friend_help_data repeatRequestFriendHelpData = IntermediateOrderModel.ConvertToProtobuffData(APFriendIsLandModel.Instance.CurrentActiveFriendId);
                NetMgr.Instance.Send((int)CMDGame.FRIEND_2_DATA, repeatRequestFriendHelpData, RequestIntermediateData);

                #endregion //失败
            }
            requestCachedBoxDataDict.Remove(msgID);
            requestCachedShipDataDict.Remove(msgID);
    }

    /// <summary>
    /// Diamond-paid variant of RequestAddFriendBoxSucceed: no warehouse items are removed, and the
    /// analytics events include the ByDiamond variants.
    /// </summary>
    private void RequestAddFriendBoxSucceedUseDiamond(int msgID, object data, bool isSucceed)
    {
        NetState = INTERNE_STATE.No_NETING;
       
            if (isSucceed)
            {
                #region 成功
                IntermediateBoxData boxData = requestCachedBoxDataDict[msgID];
                IntermediateShipData shipData = requestCachedShipDataDict[msgID];
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, boxData.RewardExp, boxDict[boxData.BoxID].transform.position);
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.friendshipPoint, boxData.RewardFriendPoint, boxDict[boxData.BoxID].transform.position);
                if (boxData.RewardProductId == 150016)
                {
                    TDGAModel.UserDefineEvent(SelfEvent.finishGoldShipBox);
                    TDGAModel.UserDefineEvent(SelfEvent.finishGoldShipBoxByDiamond);
                }
                else if (boxData.RewardProductId == 150017)
                {
                    TDGAModel.UserDefineEvent(SelfEvent.finishDiamondShipBox);
                    TDGAModel.UserDefineEvent(SelfEvent.finishDiamondShipBoxByDiamond);
                }
                else
                {
                    TDGAModel.UserDefineEvent(SelfEvent.finishStuffShipBox);
                    TDGAModel.UserDefineEvent(SelfEvent.finishStuffShipBoxByDiamond);
                }

                TDGAModel.UserDefineEvent(SelfEvent.finishImmediateOrder);

                TownHallModel.AddAchievement(AchievementType.GoodPerson, 1);

                Initialize(currentShipID);

               
                IntermediateOrderModel.FillBox(shipData.ShipID, boxData.BoxID, false);
               
               
                APFriendIsLandModel.Instance.ClearOrderHelpData(IntermediateOrderModel.ShipDict[currentShipID].ShipData.GridID, true);
                boxDict[boxData.BoxID].PlayBoxFilledAnimation();
                HideBoxTip(true);
                

                #endregion //成功
            }
            else
            {
                #region 失败

                NetState = INTERNE_STATE.IS_NETING;

                // 重发匹配好友数据且继续->通过
                RALREREL.Client_request_friend_help_data repeatRequestFriendHelpData = IntermediateOrderModel.ConvertToProtobuffData(APFriendIsLandModel.Instance.CurrentActiveFriendId);
                NetMgr.Instance.Send((int)CMDGame.FRIEND_2_DATA, repeatRequestFriendHelpData, RequestIntermediateData);

                #endregion //失败
            }
            requestCachedBoxDataDict.Remove(msgID);
            requestCachedShipDataDict.Remove(msgID);
       
    }
    /// <summary>
    /// Callback for the second HELP request sent during the request-help tutorial. It marks the
    /// cached clone's box as filled and, outside friend mode, plays the fill animation and closes
    /// the tip.
    /// </summary>
    private void RequestUpdateOrderDataHelpFinish(int msgID, object data, bool isSucceed)
    {
        NetState = INTERNE_STATE.No_NETING;
        if (isSucceed)
        {
          
            #region 成功

            //第一不可能有资源消耗 因为前端在索求箱子的时候有做判断 当他所索求所要消耗的道具比当前仓库中还有的时候则不能触发该动作
            //第2索求时候得奖励 第3可能会经验倍率 第4要求索求时间
            //第二根据IsSendOut来判断是否可以显示索求按钮

            IntermediateBoxData boxData = requestCachedBoxDataDict[msgID];
            IntermediateShipData shipData = requestCachedShipDataDict[msgID];

          
            IntermediateOrderModel.FillBox(shipData.ShipID, boxData.BoxID, true);

            if (GameData.curPlayerModel != PlayerModel.FirendModel)
            {
                //player is self
                boxDict[boxData.BoxID].PlayBoxFilledAnimation();
                HideBoxTip(true);
            }

            #endregion //成功
        }
        requestCachedBoxDataDict.Remove(msgID);
        requestCachedShipDataDict.Remove(msgID);
    }

    /// <summary>
    /// Grants the box reward and, when the cached ship reports it can no longer be sent, loads the
    /// next order from the reply, slides the row out, rebuilds it for the new ship and slides it
    /// back in. Loading is cleared through HideLoading only after the cache entries are removed.
    /// </summary>
    private void RequestGetReward(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            IntermediateBoxData boxData = requestCachedBoxDataDict[msgID];
            IntermediateShipData shipData = requestCachedShipDataDict[msgID];
            int productId = boxData.RewardProductId;
            int count = boxData.RewardProductCount;
            if (productId != 150016 && productId != 150017)
            {


                // Releases the warehouse space reserved in CollectBox before the items are
                // actually added.
                IntermediateOrderModel.CumulativeNumber -= count;
                WarehouseModel.AddItemWithFlyAnimation(productId, count, boxDict[boxData.BoxID].transform.position, default(Vector2));
            }
            else
            {

                if (productId == 150016)
                {
                    GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, count, boxDict[boxData.BoxID].transform.position);
                }
                else if (productId == 150017)
                {
                    GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, count, boxDict[boxData.BoxID].transform.position);
                }
            }
            boxDict[boxData.BoxID].CollectRewardBoxItems();
            IntermediateOrderModel.RewardCanBeHavres();

            if (!shipData.IsCanSend)
            {
                // currentShip is replaced before the slide, so the SendBoxOut callback rebuilds
                // for the refreshed ship.
                currentShip = IntermediateOrderModel.RequestRefreshNewOrderData(msgID, data, isSucceed);
                SendBoxOut(delegate()
                    {
                        Initialize(currentShip.ShipData.ShipID);
                        ReceiveBoxIn();
                    });
                if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_CollectRewardGuideAnimation)
                {
                    if (currentShip.ShipData.ShipID == 0)
                    {
                        TutorialModel.NextStep(TutorialSection.IntermediateOrder);
                    }
                }
            }
        }
        requestCachedBoxDataDict.Remove(msgID);
        requestCachedShipDataDict.Remove(msgID);
        HideLoading();
    }
    /// <summary>
    /// Only clears the loading state and removes the cached ship entry.
    /// </summary>
    private void CreateNewOrderFinish(int msgID, object data, bool isSucceed)
    {
        NetState = INTERNE_STATE.No_NETING;

        if (isSucceed)
        {
            IntermediateShipData shipData = requestCachedShipDataDict[msgID];
        }
        requestCachedShipDataDict.Remove(msgID);
    }
    /// <summary>
    /// Deducts the cost quoted at tap time, tells the model the return was skipped, and runs the
    /// same return handling as a natural return.
    /// </summary>
    private void RequestArrivalSkipFinish(int msgID, object data, bool isSucceed)
    {
        NetState = INTERNE_STATE.No_NETING;

        if (isSucceed)
        {
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -arrivalSkipCost, arrivalSkipButton.transform.position);
           
            TDGAModel.ExpendDiamondConsume(arrivalSkipCost, ExpendDiamondType.SkipImmdiateReturnTime);
            IntermediateShipData shipData = requestCachedShipDataDict[msgID];
            IntermediateOrderModel.ShipArraivalSkip(shipData.ShipID);
            ShipTimeUpByDiamond(IntermediateOrderModel.ShipDict[shipData.ShipID]);
        }
        requestCachedShipDataDict.Remove(msgID);
    }
    /// <summary>
    /// On success: counts a full send against the current ship, replaces currentShip with the
    /// refreshed order data from the reply, marks the cached clone's ship as sent, plays its
    /// departure and slides the boxes out, then calls SendShipFinish.
    /// </summary>
    private void RequestSendShipFinish(int msgID, object data, bool isSucceed)
    {
        NetState = INTERNE_STATE.No_NETING;
        if (isSucceed)
        {
            SoundMgr.Instance.PlaySound("ship");


            if (currentShip.ShipData.IsFull)
            {

                DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.SEND_FULL_SHIP, 1);
                TDGAModel.UserDefineEvent(SelfEvent.sendFullShip);
            }
            currentShip = IntermediateOrderModel.RequestRefreshNewOrderData(msgID, data, isSucceed);
            // This is the clone cached by DoSendShip; its ShipID is used for SendShip, which makes
            // ShipDict[ShipID] the sendingShip.
            IntermediateShipData shipData = requestCachedShipDataDict[msgID];
            IntermediateOrderModel.SendShip(shipData.ShipID);
            sendingShip = IntermediateOrderModel.ShipDict[shipData.ShipID];
            sendingShip.PlaySendOutAnimation();
            if (shipData.IsFull)
            {
                
                TDGAModel.UserDefineEvent(SelfEvent.sendFullShip);
            }
            else
            {
               
                TDGAModel.UserDefineEvent(SelfEvent.sendNotFullShip);
            }

            if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_SendShip)
            {
                if (currentShip.ShipData.ShipID == 0)
                {
                    TutorialModel.NextStep(TutorialSection.IntermediateOrder);
                }
            }

            HideBoxTip(true);
            RefreshSendShipButton();
            SendBoxOut(new System.Action(SendShipFinish));
        }
        requestCachedShipDataDict.Remove(msgID);
    }

    /// <summary>
    /// Marks the box as needing help. During the request-help tutorial it then sends a second HELP
    /// request with a non-empty clone, cached with the same ship data; otherwise it closes the tip
    /// and may step the fill tutorial back.
    /// </summary>
    private void RequestNeedFriendHelpFinish(int msgID, object data, bool isSucceed)
    {
        //索求成功 出现箩筐讽刺动画 隐藏箱子索求按钮 清理好友帮助信息
        NetState = INTERNE_STATE.No_NETING;
        if (isSucceed)
        {
            //drop basket animation
            TDGAModel.UserDefineEvent(SelfEvent.requestHelpImmediateOrder);
            IntermediateBoxData boxData = requestCachedBoxDataDict[msgID];

            IntermediateShipData shipData = requestCachedShipDataDict[msgID];

            IntermediateOrderModel.MarkBoxRequireFriendHelp(shipData.ShipID, boxData.BoxID);
            #region 订单引导
            if (TutorialModel.GetSectionIndex(TutorialSection.RequestFriendHelp) == TutorialModel.Index_RequestFriendHelp)
            {
                IntermediateBoxData newBox = BoxDict[boxData.BoxID].BoxData.Clone();
                newBox.IsEmpty = false;
                // The request is built from currentBox, which is the box whose help request just
                // succeeded.
                Intermediate_Ticket_Request updateRquestData = IntermediateShipData.ConvertToRequestData(
                    currentShip.ShipData, currentBox.BoxData.BoxID, INTERMEDIATE_TICKET_REQUEST_TYPE.INTERMEDIATE_REQUEST_TYPE_HELP, false);
                int msgID2 = NetMgr.Instance.Send((int)CMDGame.APPCMD_CLIENT_INTERMEDIATE_TICKET_REQUEST, updateRquestData, RequestUpdateOrderDataHelpFinish);

                requestCachedBoxDataDict.Add(msgID2, newBox);
                requestCachedShipDataDict.Add(msgID2, shipData);
            }
            else
            {
                HideBoxTip(true);
                if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_FillIntermediateBox)
                {
                    if (currentShip.ShipData.ShipID == 0) 
                    {
                        TutorialModel.PreviousStep(TutorialSection.IntermediateOrder);
                    }
                }
            }
            #endregion 订单引导
        }
        requestCachedBoxDataDict.Remove(msgID);
        requestCachedShipDataDict.Remove(msgID);
    }


    private void RequestNeedFriendHelpFinishByEvent(int msgID, object data, bool isSucceed)
    {
        //索求成功 出现箩筐讽刺动画 隐藏箱子索求按钮 清理好友帮助信息
        NetState = INTERNE_STATE.No_NETING;

        if (isSucceed)
        {
            //drop basket animation

            TDGAModel.UserDefineEvent(SelfEvent.requestHelpImmediateOrder);
            IntermediateBoxData boxData = requestCachedBoxDataDict[msgID];

            IntermediateShipData shipData = requestCachedShipDataDict[msgID];

            IntermediateOrderModel.MarkBoxRequireFriendHelp(shipData.ShipID, boxData.BoxID);

            HideBoxTip(true);

        }
        requestCachedBoxDataDict.Remove(msgID);
        requestCachedShipDataDict.Remove(msgID);
    }

    

    /// <summary>
    /// Callback for fetching the friend's data again. On success it clears the help marker if the
    /// ship no longer accepts help and rebuilds the panel for currentShipID.
    /// </summary>
    private void RequestIntermediateData(int msgID, object data, bool isSucceed)
    {//请求好友当前订单数据
        NetState = INTERNE_STATE.No_NETING;

        if (isSucceed)
        {
            if (!IntermediateOrderModel.ShipDict[currentShipID].ShipData.IsCanHelp)
            {
                APFriendIsLandModel.Instance.ClearOrderHelpData(IntermediateOrderModel.ShipDict[currentShipID].ShipData.GridID, false);
            }
            Initialize(currentShipID);
        }
    }
    /// <summary>
    /// Checks that the friend's box is still open before filling it. The friend's boat list
    /// replaces the model data, and the fill goes ahead only if the ship's state and box count
    /// match the cached copy and the box is not yet filled; otherwise a notice is shown, the tip is
    /// closed and the data is fetched again.
    /// </summary>
    private void RequestIntermediateDataToMatchFriend(int msgID, object data, bool isSucceed)//请求好友当前订单数据，匹配订单后请求数据
    {
        NetState = INTERNE_STATE.No_NETING;

        if (isSucceed)
        {
            IntermediateBoxData boxData = requestCachedBoxDataDict[msgID];
            IntermediateShipData shipData = requestCachedShipDataDict[msgID];


            RALREREL.Friend_help_data friendHelpData = (RALREREL.Friend_help_data)data;
            IntermediateOrderModel.InitData(friendHelpData.boat_list);
            Initialize(currentShip.ShipData.ShipID);

            IntermediateShipData friendShipData = IntermediateOrderModel.ShipDict[shipData.ShipID].ShipData;

            if (friendShipData.ActionType == shipData.ActionType && friendShipData.BoxDict.Count == shipData.BoxDict.Count)
            {

                // The cached box's BoxID is looked up in the freshly loaded friend ship, so the
                // same slot is compared.
                if (!friendShipData.BoxDict[boxData.BoxID].Fill_flag)
                {
                    OnStartFillBox();
                }
                else
                {
                    RALREREL.Client_request_friend_help_data repeatRequestFriendHelpData = IntermediateOrderModel.ConvertToProtobuffData(APFriendIsLandModel.Instance.CurrentActiveFriendId);
                    if (!IntermediateOrderModel.ShipDict[currentShipID].ShipData.IsCanHelp)
                    {
                        APFriendIsLandModel.Instance.ClearOrderHelpData(IntermediateOrderModel.ShipDict[currentShipID].ShipData.GridID, false);
                    }
                    selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 1, null, null);
                    if (Event_IntermediatePointerDown != null)
                    {
                        Event_IntermediatePointerDown(-1);
                    }
                    UIMgr.Instance.ShowUI("InformUI", typeof(InformUICtrl), new int[] { 601, 120001, 1 });
                    NetMgr.Instance.Send((int)CMDGame.FRIEND_2_DATA, repeatRequestFriendHelpData, RequestIntermediateData);
                }

            }
            else
            {
                RALREREL.Client_request_friend_help_data repeatRequestFriendHelpData = IntermediateOrderModel.ConvertToProtobuffData(APFriendIsLandModel.Instance.CurrentActiveFriendId);
                if (!IntermediateOrderModel.ShipDict[currentShipID].ShipData.IsCanHelp)
                {
                    APFriendIsLandModel.Instance.ClearOrderHelpData(IntermediateOrderModel.ShipDict[currentShipID].ShipData.GridID, false);
                }
                selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 1, null, null);
                if (Event_IntermediatePointerDown != null)
                {
                    Event_IntermediatePointerDown(-1);
                }
                UIMgr.Instance.ShowUI("InformUI", typeof(InformUICtrl), new int[] { 601, 120001, 1 });
                NetMgr.Instance.Send((int)CMDGame.FRIEND_2_DATA, repeatRequestFriendHelpData, RequestIntermediateData);
            }

        }
        requestCachedBoxDataDict.Remove(msgID);
        requestCachedShipDataDict.Remove(msgID);
    }
    /// <summary>
    /// On success: credits LIKE_MOUNT friendship points, switches the thanks button to its disabled
    /// thanked look, shrinks the thanks panel, plays the reward fly-in and records the thanks in
    /// the model.
    /// </summary>
    public void RequestThanksFriendFinish(int msgID, object data, bool isSucceed)
    {
        NetState = INTERNE_STATE.No_NETING;
        if (isSucceed)
        {
            IntermediateBoxData boxData = requestCachedBoxDataDict[msgID];
            IntermediateShipData shipData = requestCachedShipDataDict[msgID];

          

            //udpate view
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.friendshipPoint, LIKE_MOUNT, boxDict[boxData.BoxID].transform.position);

            thanksText.text = TableMgr.GetLanguageValue(673);
            thanksText.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            thanksTextImage.gameObject.SetActive(false);

            thanksImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_03_unav");
            thanksFriendButton.enabled = false;
            selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale,2,null,null);

            //感谢成功
            UIEventManger.Instance.SendEvent(EventTypes.IntermediatePlayRewardAni, TableMgr.GetLanguageValue(675), thanksFriendButton.transform.position);//好友帮助+20的飞动动画

            IntermediateOrderModel.ThanksFriend(shipData.ShipID, boxData.BoxID);
        }
        requestCachedBoxDataDict.Remove(msgID);
        requestCachedShipDataDict.Remove(msgID);
    }

    /// <summary>
    /// When the box can be completed, a fill request is sent, the daily task is counted and the
    /// request is cached. Otherwise a diamond-purchase prompt is raised with [product id, owned
    /// count, needed count, missing count]; if the player accepts, HandleEvent sends the diamond
    /// fill.
    /// </summary>
    private void OnStartFillBox()
    {
        if (currentBox.BoxData.IsCanComplete)
        {
            int msgID = 0;
            NetState = INTERNE_STATE.No_NETING;
            if (GameData.curPlayerModel == PlayerModel.FirendModel)
            {
                #region 钻石填充

                // Unlike the diamond path in HandleEvent, use_diamond is left unset here, so the
                // friend fill uses the player's items.
                PRITANIA.Clinet_request_help_friend helpFriendCmd = new PRITANIA.Clinet_request_help_friend();
                helpFriendCmd.dest_user_id = Convert.ToUInt32(APFriendIsLandModel.Instance.CurrentActiveFriendId);
                helpFriendCmd.type = PRITANIA.CLIENT_REQUEST_HELP_TYPE.CLIENT_REQUEST_HELP_TYPE_INTERMEDIATE_NEW;
                helpFriendCmd.id = (uint)currentShip.ShipData.ShipID;
                helpFriendCmd.sub_id = (uint)currentBox.BoxData.BoxID;


                msgID = NetMgr.Instance.Send((int)PRITANIA.CMDID.CLIENT_REQUEST_HELP_FRIEND, helpFriendCmd, RequestAddFriendBoxSucceed);

                #endregion //钻石填充               
            }
            else
            {
                #region 完成感谢箱子

                Intermediate_Ticket_Request updateRquestData = IntermediateShipData.ConvertToRequestData(currentShip.ShipData, currentBox.BoxData.BoxID, INTERMEDIATE_TICKET_REQUEST_TYPE.INTERMEDIATE_REQUEST_TYPE_FILL, false);

                msgID = NetMgr.Instance.Send((int)CMDGame.APPCMD_CLIENT_INTERMEDIATE_TICKET_REQUEST, updateRquestData, RequestUpdateOrderDataFinish);

                #endregion //自己填充订单
            }
            DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.FINISH_INTERMEDIATE_ORDER_BOX, 1);
            requestCachedBoxDataDict.Add(msgID, currentBox.BoxData);
            requestCachedShipDataDict.Add(msgID, currentShip.ShipData);
        }
        else
        {
            fillBoxExistItemCount = currentBox.BoxData.RequiredWareHouseItem.Count;
            // Missing count = required minus owned; for example, needing 5 with 2 in the warehouse
            // gives 3 to buy with diamonds.
            int needCount = currentBox.BoxData.NeedProductCount - fillBoxExistItemCount;
            List<int> askForDiamondParams = new List<int>();
            askForDiamondParams.Add(currentBox.BoxData.NeedProductId);
            askForDiamondParams.Add(currentBox.BoxData.RequiredWareHouseItem.Count);
            askForDiamondParams.Add(currentBox.BoxData.NeedProductCount);
            askForDiamondParams.Add(needCount);

            if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_FillIntermediateBox)
            {
                if (currentShip.ShipData.ShipID == 0)
                {
                    TutorialModel.HideCurrentStep(TutorialSection.IntermediateOrder);
                }
            }

            UIEventManger.Instance.SendEvent(EventTypes.IntermediateAskForDiamond, new infoStruct(askForDiamondParams, 0, transform, 0), currentBox.BoxData);

           
        }
    }
    /// <summary>
    /// Applies a successful own fill from the cached entries of msgID without removing them: items,
    /// experience, friendship points outside friend mode, the model fill, and the view and tutorial
    /// updates.
    /// </summary>
    private void GetReard(int msgID)
    {
        IntermediateBoxData boxData = requestCachedBoxDataDict[msgID];
        IntermediateShipData shipData = requestCachedShipDataDict[msgID];
        WarehouseModel.RemoveItem(boxData.NeedProductId, boxData.NeedProductCount);
        GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, boxData.RewardExp, boxDict[boxData.BoxID].transform.position);
        if (GameData.curPlayerModel != PlayerModel.FirendModel)//是自己
        {
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.friendshipPoint, boxData.RewardFriendPoint, boxDict[boxData.BoxID].transform.position);
        }


        IntermediateOrderModel.FillBox(shipData.ShipID, boxData.BoxID, true);
        if (GameData.curPlayerModel != PlayerModel.FirendModel)//是自己
        {
            boxDict[boxData.BoxID].PlayBoxFilledAnimation();
            HideBoxTip(true);
            IntermediateOrderModel.BoxCanBeDone();

            if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_FillIntermediateBox)
            {
                if (currentShip.ShipData.ShipID == 0)
                {
                    TutorialModel.NextStep(TutorialSection.IntermediateOrder);
                }
            }
        }
    }
    /// <summary>
    /// Switching to a different ship slides the board down to y -484 over 0.5 s, rebuilds it for
    /// the new ship while it is hidden, then slides it back to y 75 over 0.5 s. IsShipSwitching
    /// stays true for the whole second and blocks input.
    /// </summary>
    private void SwitchShip(int shipID)
    {
        if (currentShip.ShipData.ShipID != shipID)
        {
            lastTimeChoiceBoxId = -1;
            foreach (KeyValuePair<int, IntermediateBox> iter in BoxDict)
            {
                iter.Value.OutRewardSpinAnimation();
            }
            HideBoxTip(true);
            if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_FillIntermediateBox)
            {
                if (currentShip.ShipData.ShipID == 0)
                {
                    TutorialModel.PreviousStep(TutorialSection.IntermediateOrder);
                }
            }
            IsShipSwitching = true;
            intermediateBoard.DOAnchorPosY(-484f, .5f).SetEase(Ease.InSine).OnComplete(delegate()
            {
                // Lets Initialize animate the return tip for the incoming ship instead of snapping
                // it into place.
                shipBackInTipAnimEnabled = true;
                foreach (IntermediateBox box in boxDict.Values)
                {
                    box.StopFillBoxAnimation();
                }
                Initialize(shipID);
                intermediateBoard.DOAnchorPosY(75f, .5f).SetEase(Ease.OutSine).OnComplete(delegate()
                {
                    IsShipSwitching = false;
                });
            });
        }
    }
    /// <summary>
    /// The send button is enabled only when the ship is both sendable and waiting; otherwise it
    /// stays visible with the greyed sprite but cannot be pressed.
    /// </summary>
    private void RefreshSendShipButton()
    {
        if (currentShip.ShipData.IsCanSend && currentShip.ShipData.ActionType == INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_WAITTING)
        {
            sendShipButton.interactable = true;
            sendShipButtonImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("OrderPort_sendShip_button");
        }
        else
        {
            sendShipButton.interactable = false;
            sendShipButtonImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("OrderPort_sendShip_button_black");
        }
    }
    /// <summary>
    /// Requests a box's reward after checking that the warehouse can hold it, counting rewards
    /// already requested but not yet returned. With capacity 100, 90 items held, 5 pending and a
    /// reward of 6, the total 101 exceeds 100, so the warehouse-full event is raised instead. Gold
    /// and diamond rewards skip the capacity check.
    /// </summary>
    private void CollectBox(IntermediateBox box)
    {
        if (isBoxMoving || isShipSwitching || IsBoxIDInCached(box.BoxData.BoxID) || GameData.curPlayerModel == PlayerModel.FirendModel || box.BoxData.IsEmpty)
        {
            return;
        }
        // During the intro-collect tutorial step on ship 0, collection is blocked until the
        // tutorial moves on.
        if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_IntroCollectReward)
        {
            if (currentShip.ShipData.ShipID == 0)
            {
                return;
            }
        }
        SoundMgr.Instance.PlaySound("collectItem");

        currentBox = box;

        uint productId = (uint)currentBox.BoxData.RewardProductId;
        uint productCount = (uint)currentBox.BoxData.RewardProductCount;
        int cumulativeNumber = IntermediateOrderModel.CumulativeNumber;
        if (productId != 150016 && productId != 150017)
        {
            if (WarehouseModel.PlayerItemCount + productCount + cumulativeNumber <= WarehouseModel.Capacity)
            {
                // Reserves the space before the reply arrives so that quick successive collections
                // cannot overfill the warehouse; RequestGetReward releases it, and IsHaveCached
                // resets it to 0 once nothing is pending.
                IntermediateOrderModel.CumulativeNumber += (int)productCount;
                // 请求
                Intermediate_Ticket_Request updateRquestData = IntermediateShipData.ConvertToRequestData(currentShip.ShipData, currentBox.BoxData.BoxID, INTERMEDIATE_TICKET_REQUEST_TYPE.INTERMEDIATE_REQUEST_TYPE_GET, false);
                int msgID = NetMgr.Instance.Send((int)CMDGame.APPCMD_CLIENT_INTERMEDIATE_TICKET_REQUEST, updateRquestData, RequestGetReward);
                requestCachedBoxDataDict.Add(msgID, box.BoxData);
                requestCachedShipDataDict.Add(msgID, currentShip.ShipData);
            }
            else
            {
                infoStruct info = new infoStruct(null, 0, transform, 0);
                UIEventManger.Instance.SendEvent(EventTypes.WarehouseFullOpenEventId, info, null);
            }
        }
        else
        {
            Intermediate_Ticket_Request updateRquestData = IntermediateShipData.ConvertToRequestData(currentShip.ShipData, currentBox.BoxData.BoxID, INTERMEDIATE_TICKET_REQUEST_TYPE.INTERMEDIATE_REQUEST_TYPE_GET, false);
            int msgID = NetMgr.Instance.Send((int)CMDGame.APPCMD_CLIENT_INTERMEDIATE_TICKET_REQUEST, updateRquestData, RequestGetReward);
            requestCachedBoxDataDict.Add(msgID, box.BoxData);
            requestCachedShipDataDict.Add(msgID, currentShip.ShipData);
        }
    }
    private void CloseThisUI()
    {
        UIMgr.Instance.HideUI(UIName);
        SoundMgr.Instance.StopAloneSound();
      
    }
    private void HideLeftRightButton()
    {
        leftButton.gameObject.SetActive(false);
        rightButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// With one ship or none, both arrows are hidden. On the last ship only left is shown, on the
    /// first only right, and in between both. A single-ship list has already returned before the
    /// first and last checks.
    /// </summary>
    private void RefreshLeftRightButton()
    {
        if (IntermediateOrderModel.ShipIDList.Count <= 1)
        {
            leftButton.gameObject.SetActive(false);
            rightButton.gameObject.SetActive(false);
        }
        else
        {
            if (currentShip.ShipData.ShipID == IntermediateOrderModel.ShipIDList[IntermediateOrderModel.ShipIDList.Count - 1])
            {
                leftButton.gameObject.SetActive(true);
                rightButton.gameObject.SetActive(false);
            }
            else if (currentShip.ShipData.ShipID == IntermediateOrderModel.ShipIDList[0])
            {
                leftButton.gameObject.SetActive(false);
                rightButton.gameObject.SetActive(true);
            }
            else
            {
                rightButton.gameObject.SetActive(true);
                leftButton.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Slides the box row off-screen to the left over 2 s while both gears turn one full turn
    /// forwards. The row snaps to the shown position first, so the slide always starts from the
    /// same place.
    /// </summary>
    private void SendBoxOut(Action finishCallback = null)
    {
        if (Event_IntermediatePointerDownEnter != null)
        {
            Event_IntermediatePointerDownEnter();
        }
        //进度箱滚轮转动
        gearImageLeft.transform.DORotate(new Vector3(0f, 0f, 360f), 2f, RotateMode.LocalAxisAdd).SetEase(Ease.InQuad);
        gearImageRight.transform.DORotate(new Vector3(0f, 0f, 360f), 2f, RotateMode.LocalAxisAdd).SetEase(Ease.InQuad);
        if (boxLayoutTweener != null)
        {
            boxLayoutTweener.Kill();
        }
        boxGroupTransform.anchoredPosition = sBoxLayoutShowPos;
        // IsBoxMoving is set through the property in OnStart and OnComplete, which hides and then
        // refreshes the arrows; finishCallback runs after the flag is cleared.
        boxLayoutTweener = boxGroupTransform.DOAnchorPos(sBoxLayoutHidePos, BOX_IN_OUT_ANIM_TIME).SetEase(Ease.InQuad)
                                            .OnStart(() =>
                                                {
                                                    IsBoxMoving = true;
                                                })
                                            .OnComplete(() =>
                                                {
                                                    IsBoxMoving = false;
                                                    if (finishCallback != null)
                                                    {
                                                        finishCallback();
                                                    }
                                                });
    }
    /// <summary>
    /// Reverse of SendBoxOut: the row snaps off-screen and slides back in while the gears turn
    /// backwards. Listeners are told the row has arrived before IsBoxMoving is cleared and before
    /// finishCallback runs.
    /// </summary>
    private void ReceiveBoxIn(Action finishCallback = null)
    {
        if (Event_IntermediatePointerDownEnter != null)
        {
            Event_IntermediatePointerDownEnter();
        }
        //进度箱滚轮转动
        gearImageLeft.transform.DORotate(new Vector3(0f, 0f, -360f), 2f, RotateMode.LocalAxisAdd).SetEase(Ease.InOutQuad);
        gearImageRight.transform.DORotate(new Vector3(0f, 0f, -360f), 2f, RotateMode.LocalAxisAdd).SetEase(Ease.InOutQuad);
        if (boxLayoutTweener != null)
        {
            boxLayoutTweener.Kill();
        }
            boxGroupTransform.anchoredPosition = sBoxLayoutHidePos;
        boxLayoutTweener = boxGroupTransform.DOAnchorPos(sBoxLayoutShowPos, BOX_IN_OUT_ANIM_TIME).SetEase(Ease.InOutQuad)
                                            .OnStart(() =>
                                                {
                                                    IsBoxMoving = true;
                                                })
                                            .OnComplete(() =>
                                            {
                                                if (Event_IntermediatePointerDownOut != null)
                                                {
                                                    Event_IntermediatePointerDownOut();
                                                }
                                                IsBoxMoving = false;

                                                if (finishCallback != null)
                                                {
                                                    finishCallback();
                                                }
                                            });
    }
    /// <summary>
    /// Shows the return tip. If the one-shot flag is set, it drops from y 504 to y 92 with an
    /// overshoot; otherwise it snaps to y 92 without animation.
    /// </summary>
    private void PlayShipBackInTipDropDown()
    {
        if (shipBackInTipTweener != null)
        {
            shipBackInTipTweener.Kill();
        }
        if (shipBackInTipAnimEnabled)
        {
            shipBackInTipAnimEnabled = false;
            shipBackInTip.gameObject.SetActive(true);
            shipBackInTip.anchoredPosition = new Vector2(32f, 504f);
            shipBackInTipTweener = shipBackInTip.DOAnchorPosY(92f, .5f).SetEase(Ease.OutBack);
        }
        else
        {
            shipBackInTip.anchoredPosition = new Vector2(shipBackInTip.anchoredPosition.x, 92f);
        }
    }
    /// <summary>
    /// Hides the return tip by moving it up to y 504. Killing an earlier tween also resets
    /// isPlayEnterAnimation, because that tween's OnComplete will no longer run; the flag stays
    /// true only while the new hide tween runs.
    /// </summary>
    private void PlayShipBackInTipHide()
    {
        if (shipBackInTipTweener != null)
        {
            shipBackInTipTweener.Kill();
            isPlayEnterAnimation = false;
        }
        if (shipBackInTipAnimEnabled)
        {
            shipBackInTipAnimEnabled = false;
            shipBackInTip.gameObject.SetActive(true);
            //订单界面初始化时第一个订单没有动画为了标记是否处于订单界面
            isPlayEnterAnimation = true;
            shipBackInTipTweener = shipBackInTip.DOAnchorPosY(504f, .5f).SetEase(Ease.InBack).OnComplete(() =>
            {
                isPlayEnterAnimation = false;
            });
         
        }
        else
        {
            shipBackInTip.anchoredPosition = new Vector2(shipBackInTip.anchoredPosition.x, 504f);
        }
    }
    /// <summary>
    /// Shows the remaining return time and the skip price. Above one hour it shows
    /// hours:minutes:seconds from TimeSpan's Hours component, so 3725 s becomes 01:02:05; otherwise
    /// it shows minutes:seconds, so 125 s becomes 02:05. A price of 0 switches the button to the
    /// free label and sprite with no diamond icon.
    /// </summary>
    private void RefreshShipBackInfo()
    {
        TimeSpan boxTime = new TimeSpan(0, 0, (int)(currentShip.ShipData.BackInTimeDelay.GetRemainingTime()));
 
        if (boxTime.TotalHours > 1)
        {
            arrivalTimeText.text = string.Format("{0:00}:{1:00}:{2:00}", boxTime.Hours, boxTime.Minutes, boxTime.Seconds);
        }
        else
        {
            arrivalTimeText.text = string.Format("{0:00}:{1:00}", boxTime.Minutes, boxTime.Seconds);
        }

        int cost = ComUtil.GetSkipDiamondByTime((int)boxTime.TotalSeconds);
        if (cost == 0)
        {
            arrivalSkipCostText.text = TableMgr.GetLanguageValue(453);
            arrivalSkipCostText.rectTransform.anchoredPosition = new Vector2(24f, 3f);
            arrivalSkipCostText.alignment = TextAnchor.MiddleCenter;
            arrivalSkipCostImage.enabled = false;
            arrivalSkipButtonImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_01-free");
        }
        else
        {
            arrivalSkipCostText.text = cost.ToString();
            arrivalSkipCostText.rectTransform.anchoredPosition = new Vector2(85f, -.5f);
            arrivalSkipCostText.alignment = TextAnchor.MiddleLeft;
            arrivalSkipCostImage.enabled = true;
            arrivalSkipButtonImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_01");
        }
    }
    /// <summary>
    /// Caches a clone that the model marks as sent out, so IsShipIDInCache blocks repeat sends and
    /// RequestSendShipFinish reads the clone; the request itself is built from the live ship data.
    /// </summary>
    private void DoSendShip()
    {
        NetState = INTERNE_STATE.IS_NETING;
        IntermediateShipData cacheShip = currentShip.ShipData.Clone();
        IntermediateOrderModel.ChangeShipDataToSendOut(cacheShip);

        // 请求
        Intermediate_Ticket_Request updateRquestData = IntermediateShipData.ConvertToRequestData(
            currentShip.ShipData, 0, INTERMEDIATE_TICKET_REQUEST_TYPE.INTERMEDIATE_REQUEST_TYPE_SEND, false);
        int msgID = NetMgr.Instance.Send((int)CMDGame.APPCMD_CLIENT_INTERMEDIATE_TICKET_REQUEST, updateRquestData, RequestSendShipFinish);

        requestCachedShipDataDict.Add(msgID, cacheShip);
    }

    /// <summary>
    /// Rebuilds the panel only if the player is still on the ship that was sent, since they may
    /// have switched during the 2-second slide.
    /// </summary>
    private void SendShipFinish()
    {
        if (currentShip == sendingShip)
        {
            foreach (IntermediateBox box in boxDict.Values)
            {
                box.StopFillBoxAnimation();
            } 
            shipBackInTipAnimEnabled = true;
            Initialize(currentShip.ShipData.ShipID);
        }
    }
    /// <summary>
    /// Called through the current ship's Event_OneBoxFilled; Initialize moves this subscription
    /// whenever the ship changes.
    /// </summary>
    private void OnShipBoxFilled(IntermediateShip ship)
    {
        RefreshSendShipButton();
    }
    private void ShipTimeUpByDiamond(IntermediateShip ship)
    {
        ShipTimeUp(ship);
    }
    private void ShipTimeUpNaturally(IntermediateShip ship)
    {
        ShipTimeUp(ship);
    }
    /// <summary>
    /// Called when the model finishes loading; it clears the loading state and replays OnShow,
    /// which did nothing while loading was still in progress.
    /// </summary>
    private void Event_NetOver()
    {
        NetState = INTERNE_STATE.No_NETING;
        this.OnShow(currentShipID);
    }
    /// <summary>
    /// Rebuilds the panel only when the refreshed order belongs to the ship currently shown.
    /// </summary>
    private void Event_RefreshNewOrderSuccess(int shipID)   //新订单更新成功 ---> init & Initialize
    {
        if (currentShipID == shipID)
            Initialize(currentShipID);
    }
    /// <summary>
    /// Shared handling for a ship coming back, whether the return was paid or timed out. The ship
    /// plays its return animation; if it is the one on screen, the tip hides with animation and the
    /// boxes slide back in. The tutorial for ship 0 then moves to reward collection or returns to
    /// the home page.
    /// </summary>
    private void ShipTimeUp(IntermediateShip ship)
    {
        ship.PlayBackInAnimation();
        if (currentShip == ship)
        {
            shipBackInTipAnimEnabled = true;
            PlayShipBackInTipHide();
            ReceiveBoxIn();
        }
        IntermediateOrderModel.RewardCanBeHavres();
        if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_WaitShipBack)
        {
            if (ship.ShipData.ShipID == 0)
            {
                // If the panel is open, the tutorial jumps straight to the collect-reward step;
                // otherwise the home page is shown and the tutorial advances one step.
                if (this.gameObject.activeSelf)
                {
                    TutorialModel.SetStep(TutorialModel.Index_IntroCollectReward, TutorialSection.IntermediateOrder);//设置为收集奖励
                }
                else
                {
                    UIMgr.Instance.PopToHomePage();

                    TutorialModel.NextStep(TutorialSection.IntermediateOrder); 
                }
            }
        }
    }
    /// <summary>
    /// Linear scan over pending ship entries; several pending requests can reference the same ship.
    /// </summary>
    private bool IsShipIDInCache(int shipID)
    {
        foreach (IntermediateShipData shipData in requestCachedShipDataDict.Values)
        {
            if (shipData.ShipID == shipID)
            {
                return true;
            }
        }
        return false;
    }
    private bool IsBoxIDInCached(int boxID)
    {
        foreach (IntermediateBoxData boxData in requestCachedBoxDataDict.Values)
        {
            if (boxData.BoxID == boxID)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns true while any request is pending and raises the loading state unless NetState holds
    /// the enum's zero value. When nothing is pending, it resets the warehouse reservation counter
    /// to 0 and clears the loading state.
    /// </summary>
    private bool IsHaveCached()
    {
        if (requestCachedBoxDataDict.Count > 0 || requestCachedShipDataDict.Count > 0)
        {
            if (NetState != 0)
            {
                NetState = INTERNE_STATE.IS_NETING;
            }
            return true;
        }
        IntermediateOrderModel.CumulativeNumber = 0;
        if (NetState != INTERNE_STATE.No_NETING)
        {
            NetState = INTERNE_STATE.No_NETING;
        }

        return false;
    }
    /// <summary>
    /// Clears the loading state only when both caches are empty, so one finished request does not
    /// hide the indicator while others are still in flight.
    /// </summary>
    private void HideLoading()
    {
        if (requestCachedBoxDataDict.Count == 0 && requestCachedShipDataDict.Count == 0 && NetState != INTERNE_STATE.No_NETING)
        {
            NetState = INTERNE_STATE.No_NETING;
        }
    }
    /// <summary>
    /// With animation, parts 2 and 1 shrink and the tip is deactivated when part 1 finishes;
    /// without animation, it is deactivated at once. IsDisplaying is cleared immediately in both
    /// cases.
    /// </summary>
    private void HideBoxTip(bool enableAnimation)
    {
        if (enableAnimation)
        {
            selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 2);
            selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 1).OnComplete(() =>
            {
                boxTip.gameObject.SetActive(false);
            });
        }
        else
        {
            boxTip.gameObject.SetActive(false);
        }
        boxTip.IsDisplaying = false;
    }
    /// <summary>
    /// Activates the tip, grows animated part 1 and shrinks part 2, so the box tip replaces any
    /// open thanks panel.
    /// </summary>
    private void ShowBoxTip()
    {
        boxTip.gameObject.SetActive(true);
        boxTip.IsDisplaying = true;
        selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 1);
        selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 2);
    }
    #endregion //method
}
