/*
 * Drives a six-box order panel for a plane tied to a building grid. It binds named child widgets,
 * shows each box's required product and count, a countdown and the whole-order rewards, and sends
 * server requests when the player fills a box, asks for help, thanks a helper, watches a video,
 * skips the wait or sends the plane. All display state is read from currentPlaneData, which
 * InitData (own plane) or OnShow (friend plane) selects; OpenUI copies its boxes into the shared
 * AdvancedOrderModel.BothBoxData and the AdvancedBox components, and RefreshUI then redraws
 * everything. Network work is chained through reply callbacks: each request's message ID is stored
 * in FillOneBoxDic or RequestHelpDic so the handler can recover which box it concerned, while
 * boolean flags block duplicate requests in flight. In friend mode the same panel acts on a
 * friend's plane, doubling gold and replacing experience with friendship points.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PRITANIA;
using RALREREL;
using System.Timers;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Implements IEventListener so HandleEvent can receive event 79, whose APItemModelStruct payload
/// names the box to pay for with diamonds; registration happens in OnCreate and is undone in
/// OnDestroy.
/// </summary>
public class AdvancedUICtrl : UGUIUIBase, IEventListener
{
#region Variables
    #region UI组件
    /// <summary>
    /// These public widgets are assigned in the inspector rather than through FindNames; TipsTitle
    /// and TipsDescribe get their localized text on every OnUGUIComponentInit call.
    /// </summary>
    public GameObject TipsPanel;
    public Text TipsTitle;
    public Text TipsDescribe;
    public Image TipsMask;
    public Button TipsButton;
    /// <summary>
    /// The thank-you and access widgets sit in the popup shown next to a box;
    /// Event_OnPeopleIconTipDown and RequestThanksFinish switch them between the available look and
    /// the already-thanked, disabled look.
    /// </summary>
    public Button thankYouButton;
    public Image thanksImage;
    public Button accessButton;
    public Text thankYouText;
    public Image thankImage;
    public Text accessText;
    public Text rewardText;

    private GameObject mMask;
    /// <summary>
    /// Friendship points credited locally after a successful thank-you; OnCreate also prints it on
    /// rewardText as "+20".
    /// </summary>
    public const int ADD_FRIEND_POINT_MOUNT = 20;

    private Text mTitle;
    /// <summary>
    /// Per-box image handles for boxes 0 to 5; each is also stored in mBox at the same index, and
    /// the rest of the code reaches the boxes only through mBox.
    /// </summary>
    private Image m0;
    private Image m1;
    private Image m2;
    private Image m3;
    private Image m4;
    private Image m5;
    /// <summary>
    /// Each six-slot array below is indexed by box index and filled by InitBoxObjFun from fixed
    /// child positions, so the box prefab's child order must not change.
    /// </summary>
    private Image[] mBox = new Image[6];
    private Image[] duigou = new Image[6];
    private Image[] boxImage = new Image[6];
    private Image[] Imagemask = new Image[6];
    private Image[] orderCompleteIcon = new Image[6];

    private Text[] boxText = new Text[6];

    /// <summary>
    /// disPos is where dropped product widgets are parented during PlayFillBoxAnimation; BoxBottom
    /// holds the product icon and count label and is animated as the box lid.
    /// </summary>
    private Transform[] disPos = new Transform[6];
    private Transform[] BoxBottom = new Transform[6];
    /// <summary>
    /// Four frame variants under SkipImage; closeSkipPanel turns exactly one on, choosing by row
    /// (index below 3 or not) and by whether the help button is shown.
    /// </summary>
    private GameObject[] upDownSkipImage = new GameObject[4];

    /// <summary>
    /// Two slots for the whole-order reward, laid out by RefreshUI; each text is the first child of
    /// its image.
    /// </summary>
    private Image[] fullRewards = new Image[2];
    private Text[] fullRewardsText = new Text[2];
    private Text mrightTitle;
    private Text mtimeText;
    private Text mhourText;
    private Text mminText;
    private Text mrewardTitle;

    private GameObject mvideoBtn;
    private GameObject mSkipBtn;

    /// <summary>
    /// The skip button's normal sprite and a variant loaded by appending "-free" to its name;
    /// Update swaps between them when the skip price reaches zero.
    /// </summary>
    private string oriName = string.Empty;
    private Sprite lowSprite;
    private Sprite oriSprite;

    private Text mSkipCostText;
    private GameObject msendBtn;
    private GameObject mSkipImage;
    private Image mSkipImageProduct;
    private Text mSkipImageNeedCount;
    private Text mleftNeedCount;
    private Image mrightjiangli;
    private Text mrightNeedCount;
    private Image mhelpBtn;
    #endregion
    #region Timer
    /// <summary>
    /// Time left until currentPlaneData.EndTime. Update only ticks while it is positive, so
    /// RefreshUI, PlaneTimeUp or Update itself must rebuild it for the countdown to run again.
    /// </summary>
    TimeSpan ts;
	#endregion
	#region tempVariables
    private Transform boxObj;
    private GameObject rightPanelObj;
    private Vector3 oriBoxPos;
    /// <summary>
    /// Slide tween of the box group; while it is non-null closeSkipPanel ignores every box and
    /// background click.
    /// </summary>
    private Tweener BoxTweener;
    /// <summary>
    /// Per-box lid animations started at the end of PlayFillBoxAnimation; OpenUI kills any still
    /// held so a reopened panel starts from a neutral layout.
    /// </summary>
    private Sequence[] BoxBottomSequence = new Sequence[6];

    private UIAppearAnimation UIaa;
    /// <summary>
    /// Becomes true only when the open animation completes; CloseThisUI does nothing before that,
    /// and OnHide clears it.
    /// </summary>
    private bool isOpen = false;

    /// <summary>
    /// The box last clicked; fullOneBox and helpFun parse its name as the box index, and
    /// closeSkipPanel compares against it to decide between toggling and showing the popup.
    /// </summary>
    private GameObject lastClickObj;
    private bool isShow = false;
    /// <summary>
    /// Vertical popup position per row, picked with id / 3: boxes 0 to 2 give index 0 (-200), boxes
    /// 3 to 5 give index 1 (-30).
    /// </summary>
    private int[] offsetY = new int[] { -200, -30 };
    /// <summary>
    /// Shortfall of the selected product computed in fullOneBox, for example need 8 and have 5
    /// gives 3; HandleEvent and RequestDataByDiamond price the diamond purchase from it, and
    /// RequestFullOneBoxFinishByDiamond removes only the owned remainder.
    /// </summary>
    private int deleteCount;
    private SeniorOrder lastOrder;
    #endregion
    #region net request
    /// <summary>
    /// Guards box filling and order creation; the three flags below guard video, skip and send
    /// requests separately, each cleared by its own reply handler or by ResetDictionary.
    /// </summary>
    private bool isNetRequesting = false;
	private bool isNetRequestingWatching=false;
	private bool isNetRequestingSkip=false;
	private bool isNetRequestingSendPlane=false;
    /// <summary>
    /// The diamond cost computed when the skip request was sent, so RequestSkipWaitFinish deducts
    /// exactly the charged amount even though the price falls over time.
    /// </summary>
    private int recordSkipWaitDiamond=0;
    /// <summary>
    /// Set by the two box-fill reply handlers and read when the box reward is granted, to pick the
    /// request type sent with the reward.
    /// </summary>
    private bool isUseDiamond = false;
    #endregion
    #region Data
    private AdvancedPlaneData currentPlaneData;
    private AdvancedPlane currentPlane;
    #endregion
    #region Dictionary
    /// <summary>
    /// Box whose people icon was last pressed; the thank-you and access buttons act on it.
    /// </summary>
    private int CurrentChoiceBoxID = 0;
    /// <summary>
    /// Maps a pending request's message ID to its box index; each reply handler reads its entry and
    /// then removes it, and chained requests add a new entry under the new ID.
    /// </summary>
    private Dictionary<int, int> FillOneBoxDic = new Dictionary<int, int>();
    /// <summary>
    /// Pending help requests by message ID; helpFun scans its values to avoid sending a second
    /// request for the same box.
    /// </summary>
    private Dictionary<int, int> RequestHelpDic = new Dictionary<int, int>();
    /// <summary>
    /// Box index to AdvancedBox component; InitBoxObjFun uses Dictionary.Add, which throws if the
    /// same index is bound twice.
    /// </summary>
    private Dictionary<int, AdvancedBox> BothBox = new Dictionary<int, AdvancedBox>();
#endregion
	#endregion
	#region UGUI Method
    /// <summary>
    /// Child names matched by position in OnUGUIComponentInit, so reordering entries rebinds
    /// widgets; entries 3 to 8 are also the box object names that closeSkipPanel and fullOneBox
    /// parse back into integers.
    /// </summary>
    public List<string> mFindNames = new List<string>()
    {
    /*0*/"Mask",
    /*1*/   "bg",
    /*2*/"Title",
    /*3*/"0",
    /*4*/"1",
    /*5*/"2",
    /*6*/"3",
    /*7*/"4",
    /*8*/"5",
    /*9*/"rightTitle",
    /*10*/"timeText",
    /*11*/"hourText",
    /*12*/"minText",
    /*13*/"rewardTitle",
    /*14*/"videoBtn",
    /*15*/"SkipBtn",
    /*16*/"SkipCostText",
    /*17*/"sendBtn",
    /*18*/"Close",
    /*19*/"SkipImage",
    /*20*/"SkipImageProduct",
    /*21*/"SkipImageNeedCount",
    /*22*/"leftjiangli",
    /*23*/"leftNeedCount",
    /*24*/"rightjiangli",
    /*25*/"rightNeedCount",
    /*26*/"ensureBtn",
    /*27*/"helpBtn",
    /*28*/"sendBtnText",
    /*29*/"BoxObj",
    /*30*/"rightPanelObj"
    };

    /// <summary>
    /// Supplies the names the base class looks up before it calls OnUGUIComponentInit with each
    /// match.
    /// </summary>
    protected override List<string> FindNames
    {
        get
        {
            return mFindNames;
        }
    }
    //init
    protected override void OnUGUIComponentInit(FindComponent com)
    {
        // Each call fetches UIaa and rewrites the tips texts, then binds the child by comparing
        // its name against mFindNames in order.
        UIaa = GetComponent<UIAppearAnimation>();
        TipsDescribe.text = TableMgr.GetLanguageValue(602);
        TipsTitle.text = TableMgr.GetLanguageValue(276);
        if (com.CacheGameobject.name == mFindNames[0])
        {
            // The dim overlay closes the whole panel when clicked; its Image colour is faded by
            // the open and close animations.
            mMask = com.gameObject;
            com.GetListener().onClick = CloseThisUI;
        }
        else if (com.CacheGameobject.name == mFindNames[1])
        {
            // The background routes to closeSkipPanel, whose "bg" branch simply hides the box
            // popup.
            com.GetListener().onClick = closeSkipPanel;
        }
        else if (com.CacheGameobject.name == mFindNames[2])
        {
            mTitle = com.YKText;
            mTitle.text = TableMgr.GetLanguageValue(276);
        }
        else if (com.CacheGameobject.name == mFindNames[3])
        {
            // Every box click goes to closeSkipPanel, while press, release and pointer exit show
            // or hide child 1 of the box as a press highlight.
            m0 = com.YKImage;
            mBox[0] = m0;
            InitBoxObjFun(0, m0.gameObject);
            com.GetListener().onClick = closeSkipPanel;
            com.GetListener().onDown = onDownFun;
            com.GetListener().onUp=onUpFun;
            com.GetListener().onExit=onUpFun;
        }
        else if (com.CacheGameobject.name == mFindNames[4])
        {
            m1 = com.YKImage;
            mBox[1] = m1;
            InitBoxObjFun(1, m1.gameObject);
            com.GetListener().onClick = closeSkipPanel;
            com.GetListener().onDown = onDownFun;
            com.GetListener().onUp = onUpFun;
            com.GetListener().onExit = onUpFun;
        }
        else if (com.CacheGameobject.name == mFindNames[5])
        {
            m2 = com.YKImage;
            mBox[2] = m2;
            InitBoxObjFun(2, m2.gameObject);
            com.GetListener().onClick = closeSkipPanel;
            com.GetListener().onDown = onDownFun;
            com.GetListener().onUp = onUpFun;
            com.GetListener().onExit = onUpFun;
        }
        else if (com.CacheGameobject.name == mFindNames[6])
        {
            m3 = com.YKImage;
            mBox[3] = m3;
            InitBoxObjFun(3, m3.gameObject);
            com.GetListener().onClick = closeSkipPanel;
            com.GetListener().onDown = onDownFun;
            com.GetListener().onUp = onUpFun;
            com.GetListener().onExit = onUpFun;
        }
        else if (com.CacheGameobject.name == mFindNames[7])
        {
            m4 = com.YKImage;
            mBox[4] = m4;
            InitBoxObjFun(4, m4.gameObject);
            com.GetListener().onClick = closeSkipPanel;
            com.GetListener().onDown = onDownFun;
            com.GetListener().onUp = onUpFun;
            com.GetListener().onExit = onUpFun;
        }
        else if (com.CacheGameobject.name == mFindNames[8])
        {
            m5 = com.YKImage;
            mBox[5] = m5;
            InitBoxObjFun(5, m5.gameObject);
            com.GetListener().onClick = closeSkipPanel;
            com.GetListener().onDown = onDownFun;
            com.GetListener().onUp = onUpFun;
            com.GetListener().onExit = onUpFun;
        }
        else if (com.CacheGameobject.name == mFindNames[9])
        {
            mrightTitle = com.YKText;
        }
        else if (com.CacheGameobject.name == mFindNames[10])
        {
            mtimeText = com.YKText;
        }
        else if (com.CacheGameobject.name == mFindNames[11])
        {
            mhourText = com.YKText;
            mhourText.text = TableMgr.GetLanguageValue(541);
        }
        else if (com.CacheGameobject.name == mFindNames[12])
        {
            mminText = com.YKText;
            mminText.text = TableMgr.GetLanguageValue(542);    
        }
        else if (com.CacheGameobject.name == mFindNames[13])
        {
            mrewardTitle = com.YKText;
            mrewardTitle.text = TableMgr.GetLanguageValue(516);
            for (int i = 0; i < fullRewards.Length; i++)
            {
                // The reward icons are the first two children of rewardTitle's first child; the
                // loop is bounded by fullRewards.Length, which is 2.
                fullRewards[i] = com.transform.GetChild(0).GetChild(i).GetComponent<Image>();
                fullRewardsText[i] = fullRewards[i].transform.GetChild(0).GetComponent<Text>();
            }      
        }
        else if (com.CacheGameobject.name == mFindNames[14])
        {
            mvideoBtn = com.gameObject;
            com.GetListener().onClick = watchVideo;
        }
        else if (com.CacheGameobject.name == mFindNames[15])
        {
            mSkipBtn = com.gameObject;
            // Captures the button's normal sprite before anything replaces it, so oriName and
            // oriSprite keep the original look.
            oriName = com.YKImage.sprite.name;
            lowSprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(oriName + "-free");
            oriSprite = com.YKImage.sprite;
            com.GetListener().onClick = skipFun;
        }
        else if (com.CacheGameobject.name == mFindNames[16])
        {
            mSkipCostText = com.YKText;
        }
        else if (com.CacheGameobject.name == mFindNames[17])
        {
            // The greyed material is applied to child 0 of sendBtn, not to the clicked button
            // itself.
            msendBtn = com.transform.GetChild(0).gameObject;
            com.GetListener().onClick = sendPlane;
        }
        else if (com.CacheGameobject.name == mFindNames[18])
        {
            com.GetListener().onClick = CloseThisUI;
        }
        else if (com.CacheGameobject.name == mFindNames[19])
        {
            mSkipImage = com.gameObject;
            for (int i = 0; i < upDownSkipImage.Length; i++ )
            {
                upDownSkipImage[i] = com.transform.GetChild(i).gameObject;
            }
        }
        else if (com.CacheGameobject.name == mFindNames[20])
        {
            mSkipImageProduct = com.YKImage;
            // Holding the skip-popup product icon shows its info; releasing hides it.
            com.GetListener().onDown = openInfo;
            com.GetListener().onUp = closeInfo;
        }
        else if (com.CacheGameobject.name == mFindNames[21])
        {
            mSkipImageNeedCount = com.YKText;
        }
        else if (com.CacheGameobject.name == mFindNames[22])
        {

        }
        else if (com.CacheGameobject.name == mFindNames[23])
        {
            mleftNeedCount = com.YKText;
        }
        else if (com.CacheGameobject.name == mFindNames[24])
        {
            mrightjiangli = com.YKImage;
        }
        else if (com.CacheGameobject.name == mFindNames[25])
        {
            mrightNeedCount = com.YKText;
        }
        else if (com.CacheGameobject.name == mFindNames[26])
        {
            // The confirm button fills the box named by lastClickObj.
            com.GetListener().onClick = fullOneBox;
        }
        else if (com.CacheGameobject.name == mFindNames[27])
        {
            mhelpBtn = com.YKImage;
            com.GetListener().onClick = helpFun;
        }
        else if (com.CacheGameobject.name == mFindNames[28])
        {
            com.YKText.text = TableMgr.GetLanguageValue(523);
        }
        else if (com.CacheGameobject.name == mFindNames[29])
        {
            boxObj = com.transform;
            // Remembered so slide tweens and OpenUI can return the box group to its laid-out
            // position.
            oriBoxPos = com.transform.localPosition;
        }
        else if (com.CacheGameobject.name == mFindNames[30])
        {
            rightPanelObj = com.gameObject;
        }
    }

    protected override void OnShow(object param1)
    {
        SoundMgr.Instance.PlaySound("UI_open");

        // Animation target 2 is hidden on every show, before any data is chosen.
        UIaa.Tagerttransform[2].gameObject.SetActive(false);
        // Friend mode opens straight onto the friend's plane data; own mode waits for the model,
        // and until it is initialized InitData runs later through Event_DataInitialized.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            currentPlaneData = AdvancedOrderModel.FriendPlane.PlaneData;
            OpenUI();
        }
        else
        {
            if (AdvancedOrderModel.IsDataInitialized == false)
            {
                return;
            }
            InitData();
        }
    }

	protected override void OnHide(object param1)
	{
        // Lets the model re-check whether the plane can fly after the panel closes.
        AdvancedOrderModel.JudgePlaneCanFly();
		isOpen=false;
	}
    #endregion
    #region UI Logic
    void CloseThisUI(GameObject go)
    {
        // Ignoring close requests before the open animation finishes avoids starting a close tween
        // on top of the opening one.
        if (isOpen == false)
            return;
        SoundMgr.Instance.PlayOneShot("UI_close");
        var Current=UIaa.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0, null, null, 0, true);
        if (Current != null)
        {
            // The overlay alpha follows child 1's scale, clamped to 0 to 0.6705882, so the dim
            // fades as the panel shrinks; the UI is hidden only when the tween completes.
            Current.OnUpdate(delegate { mMask.GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(transform.GetChild(1).transform.localScale.x, 0, 0.6705882f)); }).OnComplete(delegate
            {
                isOpen = false;
                mMask.SetActive(false);
                UIMgr.Instance.HideUI(UIName);
            });
        }

    }

    /// <summary>
    /// 界面初始化：
    /// </summary>
    /// 1：判断是否有订单，若没有则创建，否则进入下列流程。
    /// 2：判断订单更新是否已经完成，若没有向服务器发送进入流程请求，完成则进入下列流程。
    /// 3：判断订单是否为待完成的订单，若是：则向服务器发送新订单创建的请求，否则开启当前更新界面。
    public void InitData()
    {
        // Every own-plane lookup below is keyed by the grid of the building with ID 60005.
        int gridID = PlayerDate.Instance.FarmingBuildingMode.GetGridIdByBuildingID(60005);
        if (AdvancedOrderModel.JudgeHaveOrder(gridID) == false)
        {
            // CreateNewPlaneOrder returns the new data at once and later calls
            // RequestCreatOrderFinish, which opens the panel.
            isNetRequesting = true;
            currentPlaneData=AdvancedOrderModel.CreateNewPlaneOrder(gridID, RequestCreatOrderFinish);
        }
        else
        {
            currentPlaneData = AdvancedOrderModel.PlaneDataDict[gridID];
            // A value of 1 starts the reward request chain; it is set to 2 before sending so
            // showing the panel again does not restart the chain.
            if (currentPlaneData.LastOrderIsFinish == 1)
            {
                isNetRequesting = true;
                currentPlaneData.LastOrderIsFinish = 2;
                NetMgr.UpdateAdvancedOrderInfo(currentPlaneData, RequestUpdatedFinish);
                return;
            }
            // A plane in the newcome state needs a fresh order before the panel can show it.
            if (currentPlaneData.PlaneState == PlaneState.newcome)
            {
                isNetRequesting = true;
                currentPlaneData = AdvancedOrderModel.CreateNewPlaneOrder(currentPlaneData.GridID, RequestCreatOrderFinish);
            }
            else
            {
                OpenUI();
            }
        }
    }

    private void InitBoxObjFun(int i, GameObject go)
    {
        // The same AdvancedBox component is configured, subscribed to and stored, so BothBox[i]
        // raises this panel's tip handlers.
        var data = go.GetComponent<AdvancedBox>();
        data.boxIndex = i;
        data.Event_OnPeopleIconTipDown += Event_OnPeopleIconTipDown;
        data.Event_OnPeopleIconTipUp += Event_OnPeopleIconTipUp;
        BothBox.Add(i, go.GetComponent<AdvancedBox>());
        // Child 0 of the box holds disPos (0), the front mask (1), the check image (2) and the
        // bottom (3); the bottom holds the product icon (0) and count text (1), and disPos's first
        // child is the complete icon.
        duigou[i] = go.transform.GetChild(0).GetChild(2).GetComponent<Image>();
        BoxBottom[i] = go.transform.GetChild(0).GetChild(3);
        boxImage[i] = BoxBottom[i].GetChild(0).GetComponent<Image>();
        boxText[i] = BoxBottom[i].GetChild(1).GetComponent<Text>();
        disPos[i] = go.transform.GetChild(0).GetChild(0);
        orderCompleteIcon[i]=disPos[i].GetChild(0).GetComponent<Image>();
        Imagemask[i] = go.transform.GetChild(0).GetChild(1).GetComponent<Image>();
    }

    

    private void Event_OnPeopleIconTipUp()
    {

    }

    void Event_OnPeopleIconTipDown(int boxIndex)
    {
        // The people-icon popup is only for the owner of the plane.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
            return;
        CurrentChoiceBoxID = boxIndex;
        UIaa.Tagerttransform[3].position = BothBox[boxIndex].transform.position;
        // Bottom-row boxes (index 3 to 5) mirror the popup arrow vertically and move the popup to
        // anchored y 228; top-row boxes only restore the arrow's scale.
        if (boxIndex >= 3)
        {
            UIaa.Tagerttransform[3].Find("Image").localScale = new Vector3(1, -1, 1);
            UIaa.Tagerttransform[3].GetComponent<RectTransform>().anchoredPosition = new Vector2(UIaa.Tagerttransform[3].GetComponent<RectTransform>().anchoredPosition.x, 228);
        }
        else
        {
            UIaa.Tagerttransform[3].Find("Image").localScale = new Vector3(1, 1, 1);
        }
        SoundMgr.Instance.PlayOneShot("UI_tap");
        // A box already thanked shows the disabled button with centred text; otherwise the button
        // is live and the text is shifted left to make room for its icon.
        if (BothBox[boxIndex].SelfData.ThanksFlag == true)
        {
            thankYouText.text = TableMgr.GetLanguageValue(673);
            thanksImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_03_unav");
            thankYouButton.enabled = false;
            thankImage.gameObject.SetActive(false);
            thankYouText.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        }
        else
        {
            thanksImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_03");
            thankYouButton.enabled = true;
            thankYouText.text = TableMgr.GetLanguageValue(674);
            thankImage.gameObject.SetActive(true);
            thankYouText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, 0);
        }
        // Opens animation target 3 and closes target 1 so only one popup is visible.
        UIaa.PlayAnimation(UIAppearAnimationEnum.BigToScale, 3, null, null, 0, true);
        UIaa.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 1, null, null, 0, true);
    }

    // 打开界面
    public void OpenUI()
    {
        // Reaching OpenUI ends any order-creation or reward chain, so the fill guard is cleared
        // here.
        isNetRequesting = false;
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            currentPlane = AdvancedOrderModel.FriendPlane;
        }
        else
        {
            currentPlane = AdvancedOrderModel.PlaneDict[currentPlaneData.GridID];
        }
        // Requires BoxDict to hold keys 0 to 5; the boxes are copied into the shared model and
        // then into each AdvancedBox so both see the current order.
        for (int i = 0; i < 6; i++)
        {
            AdvancedOrderModel.BothBoxData[i] = currentPlaneData.BoxDict[i];
        }
        foreach (var i in AdvancedOrderModel.BothBoxData)
        {
            BothBox[i.Key].SelfData = i.Value;
        }
        ShowContent();
        // Leftover slide and lid tweens are killed so the new view does not keep moving from the
        // previous order.
        if (BoxTweener != null)
        {
            BoxTweener.Kill();
            BoxTweener = null;
        }
        for (int i = 0; i < BoxBottomSequence.Length; i++)
        {
            if(BoxBottomSequence[i]!=null)//kill掉原来的动画
            {
                BoxBottomSequence[i].Kill();
                BoxBottomSequence[i]=null;
            }
        }
        boxObj.transform.localPosition = oriBoxPos;
        mSkipImage.SetActive(false);
        RefreshUI();
        // The mask appears when the open tween starts and follows child 1's scale; isOpen turns
        // true only on completion, which is what CloseThisUI checks.
        UIaa.PlayAnimation(UIAppearAnimationEnum.BigToScale, 0, null, null, 0, true).OnStart(delegate
        {
            mMask.SetActive(true);
            UIaa.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 3, null, null, 0, true);
        }).OnUpdate(delegate {
            mMask.GetComponent<Image>().color = new Color(0, 0, 0, Mathf.Clamp(transform.GetChild(1).transform.localScale.x, 0, 0.6705882f)); 
        }).OnComplete(delegate { isOpen = true; });
        ShowContent();
    }

    public void RefreshUI()
    {
        // Holds the long side of a product icon while it is scaled to fit.
        var tempsize = 0f;
        for (int i = 0; i < currentPlaneData.BoxDict.Count; i++)
        {
            // Clears any press highlight left from before the refresh.
            mBox[i].transform.GetChild(1).gameObject.SetActive(false);
            // Boxes that asked friends for help get the friend box sprites; both branches resize
            // the front mask to its sprite.
            if (currentPlaneData.BoxDict[i].IsRequestHelp == false)
            {
                mBox[i].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("OrderPlane_normal_box");
                duigou[i].enabled = true;
                Imagemask[i].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("OrderPlane_normal_box_front");
                Imagemask[i].SetNativeSize();
            }
            else
            {
                duigou[i].enabled = true;
                mBox[i].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("OrderPlane_friend_box");
                Imagemask[i].sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("OrderPlane_friend_box_front");
                Imagemask[i].SetNativeSize();
            }
            // OrderData.items is a flat list of [product ID, count] pairs, so box i reads
            // items[2i] and items[2i+1]; box 2 uses items[4] and items[5].
            if (currentPlaneData.BoxDict[i].BoxType == HIGH_ORDER_BOX_TYPE.ORDER_BOX_WAITADD)
            {
                boxImage[i].sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(currentPlaneData.OrderData.items[i * 2] + "");
                boxText[i].text = "x" + currentPlaneData.OrderData.items[(i * 2) + 1];
                boxImage[i].SetNativeSize();
                // Scales the icon so its longer side is 68 and keeps the aspect ratio, for example
                // 136 by 100 becomes 68 by 50.
                if (boxImage[i].rectTransform.sizeDelta.x > boxImage[i].rectTransform.sizeDelta.y)
                {
                    tempsize = boxImage[i].rectTransform.sizeDelta.x;
                    boxImage[i].rectTransform.sizeDelta = new Vector2(68, boxImage[i].rectTransform.sizeDelta.y * 68 / tempsize);
                }
                else
                {
                    tempsize = boxImage[i].rectTransform.sizeDelta.y;
                    boxImage[i].rectTransform.sizeDelta = new Vector2(boxImage[i].rectTransform.sizeDelta.x * 68 / tempsize, 68);
                }
                BoxBottom[i].gameObject.SetActive(true);

                // The complete icon marks boxes the warehouse can already fill; friend mode hides
                // it below because the friend's stock is not shown.
                if (WarehouseModel.GetItemCount(currentPlaneData.OrderData.items[i * 2]) >= currentPlaneData.OrderData.items[i * 2 + 1])
                {
                    orderCompleteIcon[i].enabled = true;
                }
                else
                {
                    orderCompleteIcon[i].enabled = false;
                }
            }
            else
            {
                orderCompleteIcon[i].enabled = false;
                BoxBottom[i].gameObject.SetActive(false);
            }
            if (GameData.curPlayerModel == PlayerModel.FirendModel)
            {
                orderCompleteIcon[i].enabled = false;
            }
            // Resets the bottom's position, rotation and colours after any lid-drop animation.
            BoxBottom[i].transform.localPosition = Vector3.zero;
            BoxBottom[i].eulerAngles = Vector3.zero;
            BoxBottom[i].GetComponent<Image>().color = Color.white;
            boxImage[i].color = Color.white;
            boxText[i].color = Color.white;
        }

        foreach (var i in AdvancedOrderModel.BothBoxData)
        {
            BothBox[i.Key].SelfData = i.Value;
        }

        // The video button appears only when the player model's value is 0 and this plane has
        // video uses left.
        if ((int)GameData.curPlayerModel == 0)
        {
            if (currentPlaneData.WatchVideoCount > 0)
            {
                mvideoBtn.SetActive(true);
            }
            else
            {
                mvideoBtn.SetActive(false);
            }
        }
        else
        {
            mvideoBtn.SetActive(false);
        }
        // Whole-order rewards take at most two slots, chosen in the order gold, diamond, item: one
        // reward is centred at x 0, two sit at -56 and 56. With gold, diamond and an item, only
        // gold and diamond are shown.
        fullRewards[0].gameObject.SetActive(false);
        fullRewards[1].gameObject.SetActive(false);
        if (currentPlaneData.OrderData.fullRewardGold != 0)
        {
            fullRewards[0].sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("150016");
            fullRewardsText[0].text = "x" + currentPlaneData.OrderData.fullRewardGold.ToString();
            fullRewards[0].transform.localPosition = new Vector3(0, fullRewards[0].transform.localPosition.y, fullRewards[0].transform.localPosition.z);
            fullRewards[0].gameObject.SetActive(true);
            if (currentPlaneData.OrderData.fullRewardDiamond != 0)
            {
                fullRewards[1].sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("150017");
                fullRewardsText[1].text = "x" + currentPlaneData.OrderData.fullRewardDiamond.ToString();
                fullRewards[1].gameObject.SetActive(true);
                fullRewards[0].transform.localPosition = new Vector3(-56, fullRewards[0].transform.localPosition.y, fullRewards[0].transform.localPosition.z);
                fullRewards[1].transform.localPosition = new Vector3(56, fullRewards[0].transform.localPosition.y, fullRewards[0].transform.localPosition.z);

            }
            else if (currentPlaneData.OrderData.fullRewardItem.Length > 0)
            {
                // fullRewardItem is read as [item ID, count].
                fullRewards[1].sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(currentPlaneData.OrderData.fullRewardItem[0].ToString());
                fullRewardsText[1].text = "x" + currentPlaneData.OrderData.fullRewardItem[1].ToString();
                fullRewards[1].gameObject.SetActive(true);
                fullRewards[0].transform.localPosition = new Vector3(-56, fullRewards[0].transform.localPosition.y, fullRewards[0].transform.localPosition.z);
                fullRewards[1].transform.localPosition = new Vector3(56, fullRewards[0].transform.localPosition.y, fullRewards[0].transform.localPosition.z);
            }
        }
        else if (currentPlaneData.OrderData.fullRewardDiamond != 0)
        {
            fullRewards[0].sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("150017");
            fullRewardsText[0].text = "x" + currentPlaneData.OrderData.fullRewardDiamond.ToString();
            fullRewards[0].transform.localPosition = new Vector3(0, fullRewards[0].transform.localPosition.y, fullRewards[0].transform.localPosition.z);
            fullRewards[0].gameObject.SetActive(true);
            if (currentPlaneData.OrderData.fullRewardItem.Length > 0)
            {
                fullRewards[1].sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(currentPlaneData.OrderData.fullRewardItem[0].ToString());
                fullRewardsText[1].text = "x" + currentPlaneData.OrderData.fullRewardItem[1].ToString();
                fullRewards[1].gameObject.SetActive(true);
                fullRewards[0].transform.localPosition = new Vector3(-56, fullRewards[0].transform.localPosition.y, fullRewards[0].transform.localPosition.z);
                fullRewards[1].transform.localPosition = new Vector3(56, fullRewards[0].transform.localPosition.y, fullRewards[0].transform.localPosition.z);
            }
        }
        else if (currentPlaneData.OrderData.fullRewardItem.Length > 0)
        {
            fullRewards[0].sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(currentPlaneData.OrderData.fullRewardItem[0].ToString());
            fullRewardsText[0].text = "x" + currentPlaneData.OrderData.fullRewardItem[1].ToString();
            fullRewards[0].transform.localPosition = new Vector3(0, fullRewards[0].transform.localPosition.y, fullRewards[0].transform.localPosition.z);
            fullRewards[0].gameObject.SetActive(true);
        }
        else
        {
            fullRewards[0].gameObject.SetActive(false);
            fullRewards[1].gameObject.SetActive(false);
        }
        fullRewards[0].SetNativeSize();
        fullRewards[1].SetNativeSize();
        // While loading, the boxes and reward title show and the skip button hides; the send
        // button loses its grey material only when every box is complete.
        if (currentPlaneData.PlaneState == PlaneState.loading)
        {
            boxObj.gameObject.SetActive(true);
            mrightTitle.text = TableMgr.GetLanguageValue(524);
            mrewardTitle.gameObject.SetActive(true);
            mSkipBtn.SetActive(false);
            ts = new TimeSpan(0, 0, (int)currentPlaneData.EndTime - GameData.mServerTimestamp);
            if (AdvancedOrderModel.judgeOrderComplete(currentPlaneData))
            {
                msendBtn.GetComponent<Image>().material = null;
            }
            else
            {
                msendBtn.GetComponent<Image>().material = GameData.mPutGreyMaterial;
            }
        }
        else
        {
            // Outside the loading state the panel shows the wait countdown with the skip button,
            // and sending is greyed.
            boxObj.gameObject.SetActive(false);
            mrightTitle.text = TableMgr.GetLanguageValue(525);
            mrewardTitle.gameObject.SetActive(false);
            mSkipBtn.SetActive(true);
            ts = new TimeSpan(0, 0, (int)currentPlaneData.EndTime - GameData.mServerTimestamp);
            msendBtn.GetComponent<Image>().material = GameData.mPutGreyMaterial;
        }
        isShow = false;
        mSkipImage.gameObject.SetActive(isShow);
    }

    //订单计时完毕请求回调方法：
    //首先判断当前的BackUI是否是自己的界面，若是则关闭自己的界面。
    //然后关闭skipPanel,取出计时结束的订单信息：若是下一个订单准备，
    //启动订单样式页面，开始倒计时， 否则启动订单结束页面， 弹出订单结束弹窗。
    public void PlaneTimeUp(AdvancedPlane plane)
    {
        // Timer events from the model only affect the owner's own plane.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
            return;
        if (gameObject.activeInHierarchy)
        {
            UIEventManger.Instance.SendEvent(89);
        }
        isShow = false;
        mSkipImage.gameObject.SetActive(false);

        // When the order has flown and the next one is pending, the box group slides 1500 units
        // left in one second. Unlike the slide-in below, this tween never clears BoxTweener, so
        // box clicks stay ignored until OpenUI or a skip kills it.
        if (plane.PlaneData.PlaneState == PlaneState.waitNext)
        {
            boxObj.gameObject.SetActive(true);
            BoxTweener = boxObj.DOLocalMoveX(oriBoxPos.x - 1500, 1);
            mrightTitle.text = TableMgr.GetLanguageValue(525);
            mrewardTitle.gameObject.SetActive(false);
            mSkipBtn.SetActive(true);
            ts = new TimeSpan(0, 0, (int)plane.PlaneData.EndTime - GameData.mServerTimestamp);
            msendBtn.GetComponent<Image>().material = GameData.mPutGreyMaterial;
            // Grants the finished order's reward from here only when the panel is visible and the
            // finish flag is still 1.
            if (gameObject.activeInHierarchy && plane.PlaneData.LastOrderIsFinish == 1)
            {
                lastOrder = TableMgr.Instance.SeniorOrderFun(plane.PlaneData.OrderID);
                recieveLastOrderReward(lastOrder);
            }
        }
        else
        {
            RefreshUI();
            boxObj.gameObject.SetActive(true);
            // A new order slides its boxes in from 1500 units right; BoxTweener is cleared when
            // the slide ends so box clicks work again.
            boxObj.transform.localPosition = new Vector3(oriBoxPos.x + 1500, oriBoxPos.y, oriBoxPos.z);
            BoxTweener = boxObj.DOLocalMoveX(oriBoxPos.x, 1).OnComplete(delegate { BoxTweener = null; });
        }
    }

    //请求帮助方法回调
    public void SomeOneHelpMe(int boxID)
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
            return;
        // A hidden panel skips the redraw; OpenUI refreshes everything when it is shown next.
        if (gameObject.activeInHierarchy)
        {
            RefreshUI();
        }
    }

    //通过协程实现箱子的动画
    IEnumerator PlayFillBoxAnimation(int productID, int dropCount, Transform parent, int boxID)
    {
        // Drop animations are capped at 10 widgets, so a box needing 25 items plays 10 drops
        // spaced by AdvancedOrderDropTime.
        int finalDropCount = Mathf.Min(dropCount, 10);
        for (int i = 0; i < finalDropCount; i++)
        {
            // Widgets come from a shared pool and go back through DesGameObject when their drop
            // tween finishes.
            ProductWidget widget = EntranceSceneCtrl.Instance.simplePool.GetGo<ProductWidget>(null);
            widget.image.sprite = WarehouseModel.GetItemData(productID).Sprite;
            widget.image.SetNativeSize();
            widget.transform.SetParent(parent);
            widget.transform.localScale = Vector3.one * 0.65f;
            widget.transform.localPosition = new Vector3(0, 30, 0);
            Tweener tweener = DOTweenUtil.PlayProductWidgetDropToBoxAnimation(widget, 110, GameData.AdvancedOrderDropTime);
            tweener.OnComplete(delegate
            {
                widget.DesGameObject();
            });
            SoundMgr.Instance.PlaySound("completebox");
            yield return new WaitForSeconds(GameData.AdvancedOrderDropTime);
        }
        // The lid animation starts only after the last drop and is stored so OpenUI can kill it.
        BoxBottomSequence[boxID] = DOTweenUtil.PlayBoxCoverDropAnimation(BoxBottom[boxID]);
        // Re-pushes the shared box data, which the reply handler has already updated, into every
        // AdvancedBox.
        foreach (var i in AdvancedOrderModel.BothBoxData)
        {
            BothBox[i.Key].SelfData = i.Value;
        }
    }

	public bool IsBiologyIDInCached(int _data,Dictionary<int,int> checkDic)
    {
		// Linear scan of the dictionary's values; returns true as soon as any pending entry equals
		// the given box index.
		foreach(var data in checkDic.Values)
        {
			if (data== _data)
            {
				return true;
			}
		}
		return false;
	}
    #endregion
    #region Public method
    public void ResetDictionary()
    {
		// Hooked to PlayerDate.Event_ResetUI; clears every in-flight guard, the video pause flag
		// and both pending request maps.
		isNetRequestingWatching= false;
		isNetRequestingSkip = false;
		isNetRequestingSendPlane = false;
        AdvancedOrderModel.IsWatchingVideo = false;
        isNetRequesting = false;
        FillOneBoxDic.Clear();
        RequestHelpDic.Clear();
    }

    public void ShowTips()
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");
        // Shows animation target 2.
        UIaa.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 2, null, null, 0, true);
    }

    public void OnThankYouButtonClick()
    {
        // Shows the network loading state; RequestThanksFinish clears it whatever the result.
        GameDef.NetIsLoading(INTERNE_STATE.IS_NETING);
        SoundMgr.Instance.PlayOneShot("UI_tap");
        Client_request_act_highorder_ticket temp = new Client_request_act_highorder_ticket();
        temp.highorder_grid = (uint)CurrentChoiceBoxID;
        temp.highorder_actiontype = HIGH_ORDER_ACTION_SEND_TYPE.HIGH_ORDER_SEND_THANKS;
        int MSGID = NetMgr.Instance.Send((int)MSG_ID.MSG_REQUEST_ACT_HIGHORDER, temp, RequestThanksFinish);
        // The thanks reply finds its box through this mapping, since CurrentChoiceBoxID may change
        // before it arrives.
        FillOneBoxDic.Add(MSGID, CurrentChoiceBoxID);
    }

    public void OnAccessButtonClick()
    {
        GameDef.NetIsLoading(INTERNE_STATE.IS_NETING);
        SoundMgr.Instance.PlayOneShot("UI_tap");
        // Requests the helper's data and, through CloseSelfUI, loads that friend's island; a sound
        // playing on the dedicated source is stopped.
        NetMgr.Client_Request_Friend_GameData(BothBox[CurrentChoiceBoxID].SelfData.HelperID, CloseSelfUI);
        if (SoundMgr.Instance.IsAloneSources.isPlaying)
        {
            SoundMgr.Instance.IsAloneSources.Stop();
        }
    }

    public void onDownFun(GameObject go)
    {
        go.transform.GetChild(1).gameObject.SetActive(true);
    }

    public void onUpFun(GameObject go)
    {
        go.transform.GetChild(1).gameObject.SetActive(false);
    }

    void openInfo(GameObject go)
    {
        // The icon's sprite name is parsed as the product ID, which holds because closeSkipPanel
        // names the sprite after the box's product.
        UIEventManger.Instance.SendEvent(86, TableMgr.Instance.GetProductinInfoById(int.Parse(go.GetComponent<Image>().sprite.name)), go.transform.position);
    }

    void closeInfo(GameObject go)
    {
        UIEventManger.Instance.SendEvent(86,null, transform);
    }

    public void closeSkipPanel(GameObject go)
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");
        // Clicks are ignored while the box group is sliding.
        if (BoxTweener != null)
        {
            return;
        }
        if (go.name == "bg")
        {
            isShow = false;
            mSkipImage.gameObject.SetActive(isShow);
            return;
        }
        // Box objects are named "0" to "5", so the name is the index into BoxDict and the per-box
        // arrays.
        var id = int.Parse(go.name);
        if (currentPlaneData.BoxDict[id].BoxType == HIGH_ORDER_BOX_TYPE.ORDER_BOX_COMPLETE)
        {
            isShow = false;
            mSkipImage.gameObject.SetActive(isShow);
            return;
        }
        // In friend mode only boxes the owner asked help for can be opened.
        if(GameData.curPlayerModel==PlayerModel.FirendModel&&currentPlaneData.BoxDict[id].IsRequestHelp==false)
        {
            isShow = false;
            mSkipImage.gameObject.SetActive(isShow);
            return;
        }
        // The flipped value only matters when the same box is clicked twice; a new box always
        // forces the popup open below.
        isShow = !isShow;
        
        mSkipImageProduct.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(boxImage[id].sprite.name);
        mSkipImageProduct.SetNativeSize();
        // a is the stock, b is the required count read back from the label by dropping its leading
        // "x", so "x12" gives 12.
        var a=WarehouseModel.GetItemCount(int.Parse(boxImage[id].sprite.name));
        var b = int.Parse(boxText[id].text.Remove(0,1));
        if(a>=b)
        {
            mSkipImageNeedCount.text = "<color=#734200FF>" + WarehouseModel.GetItemCount(int.Parse(boxImage[id].sprite.name)) + "/" + boxText[id].text.Remove(0, 1) + "</color>";
        }
        else
        {
            mSkipImageNeedCount.text = "<color=#ff0000ff>" + a + "</color>" + "/" + b;
        }
        // Friend mode previews the helper reward: doubled gold and friendship points, matching
        // recieveOneBoxReward type 1; rewardGold 30 shows 60.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            mrightNeedCount.text = currentPlaneData.OrderData.rewardFriendPoin[id].ToString();
            mrightjiangli.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("150099");
            mleftNeedCount.text = (currentPlaneData.OrderData.rewardGold[id] * 2).ToString();
        }
        else
        {
            mleftNeedCount.text = currentPlaneData.OrderData.rewardGold[id].ToString();
            mrightNeedCount.text = currentPlaneData.OrderData.rewardExp[id].ToString();
            mrightjiangli.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("150028");
        }
        mrightjiangli.SetNativeSize();
        // The help button looks active only when helps remain and this box has not already asked.
        if (currentPlaneData.HelpCount > 0)
        {
            if (currentPlaneData.BoxDict[id].IsRequestHelp == false)
            {
                mhelpBtn.material = null;
            }
            else
            {
                mhelpBtn.material = GameData.mPutGreyMaterial;
            }
        }
        else
        {
            mhelpBtn.material = GameData.mPutGreyMaterial;
        }
        // Default popup position: 40 units left of the box, at its row's offsetY.
        mSkipImage.transform.localPosition = new Vector3(mBox[id].transform.localPosition.x - 40, offsetY[id / 3], 0);
        // With no helps left the help button hides and the compact frames 2 (top row) or 3 (bottom
        // row) are used; the bottom row sits 40 lower, at -70.
        if (currentPlaneData.HelpCount == 0)
        {
            mhelpBtn.gameObject.SetActive(false);
            if (id < 3)
            {
                upDownSkipImage[0].SetActive(false);
                upDownSkipImage[1].SetActive(false);
                upDownSkipImage[2].SetActive(true);
                upDownSkipImage[3].SetActive(false);
                mSkipImage.transform.localPosition = new Vector3(mBox[id].transform.localPosition.x - 40, offsetY[0], 0);
            }
            else
            {
                upDownSkipImage[0].SetActive(false);
                upDownSkipImage[1].SetActive(false);
                upDownSkipImage[2].SetActive(false);
                upDownSkipImage[3].SetActive(true);
                mSkipImage.transform.localPosition = new Vector3(mBox[id].transform.localPosition.x - 40, offsetY[1] - 40, 0);
            }
        }
        else
        {
            mhelpBtn.gameObject.SetActive(true);
            if (id < 3)
            {
                upDownSkipImage[0].SetActive(true);
                upDownSkipImage[1].SetActive(false);
                upDownSkipImage[2].SetActive(false);
                upDownSkipImage[3].SetActive(false);
            }
            else
            {
                upDownSkipImage[0].SetActive(false);
                upDownSkipImage[1].SetActive(true);
                upDownSkipImage[2].SetActive(false);
                upDownSkipImage[3].SetActive(false);
            }
        }
        // Clicking the same box again toggles the popup; any other box always opens it. In both
        // cases a box that already asked for help uses the compact frame without a help button.
        if (lastClickObj == go)
        {
            mSkipImage.gameObject.SetActive(isShow);
            if (isShow)
            {
                if (id < 3)
                {
                    if (currentPlaneData.BoxDict[id].IsRequestHelp)
                    {
                        upDownSkipImage[0].SetActive(false);
                        upDownSkipImage[1].SetActive(false);
                        upDownSkipImage[2].SetActive(true);
                        upDownSkipImage[3].SetActive(false);
                        mhelpBtn.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (currentPlaneData.BoxDict[id].IsRequestHelp)
                    {
                        upDownSkipImage[0].SetActive(false);
                        upDownSkipImage[1].SetActive(false);
                        upDownSkipImage[2].SetActive(false);
                        upDownSkipImage[3].SetActive(true);
                        mhelpBtn.gameObject.SetActive(false);
                        mSkipImage.transform.localPosition = new Vector3(mBox[id].transform.localPosition.x - 40, offsetY[1] - 40, 0);
                    }
                }
                UIaa.PlayAnimation(UIAppearAnimationEnum.BigToScale, 1, null, null, 0, true);
                UIaa.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 3, null, null, 0, true);
            }
        }
        else
        {
            if (id < 3)
            {
                if (currentPlaneData.BoxDict[id].IsRequestHelp)
                {
                    upDownSkipImage[0].SetActive(false);
                    upDownSkipImage[1].SetActive(false);
                    upDownSkipImage[2].SetActive(true);
                    upDownSkipImage[3].SetActive(false);
                    mhelpBtn.gameObject.SetActive(false);
                }
            }
            else
            {
                if (currentPlaneData.BoxDict[id].IsRequestHelp)
                {
                    upDownSkipImage[0].SetActive(false);
                    upDownSkipImage[1].SetActive(false);
                    upDownSkipImage[2].SetActive(false);
                    upDownSkipImage[3].SetActive(true);
                    mhelpBtn.gameObject.SetActive(false);
                    mSkipImage.transform.localPosition = new Vector3(mBox[id].transform.localPosition.x - 40, offsetY[1] - 40, 0);
                }
            }
            isShow = true;
            mSkipImage.gameObject.SetActive(isShow);
            UIaa.PlayAnimation(UIAppearAnimationEnum.BigToScale, 1, null, null, 0, true);
            UIaa.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 3, null, null, 0, true);
        }
        lastClickObj = go;
    }

	public void watchVideo(GameObject go)
	{
        // Video extension is only for the owner.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
            return;
        SoundMgr.Instance.PlaySound("UI_tap");

		if (UnityEngine.Advertisements.Advertisement.IsReady (GameSystem.placementID)) {
			if (isNetRequestingWatching)
            {
                return;
            }
			isNetRequestingWatching = true;
            AdvancedOrderModel.IsWatchingVideo = true;
			// Extends the wait locally by one hour before the video plays: the old timer is
			// cancelled and a new one set for remaining plus 3600 seconds, so 600 seconds left
			// gives 4200. IsWatchingVideo pauses Update until AddTimeCallBack's animation ends.
			currentPlaneData.WatchVideoCount--;
			int Time= (int)currentPlaneData.EndTime - GameData.mServerTimestamp;
			TimeDelay.DetachTimeDelay (currentPlaneData.EndTimeDelay);
			currentPlaneData.EndTime+= 3600;
			currentPlaneData.EndTimeDelay=TimeDelay.Delay (Time+3600,AdvancedOrderModel.HighOrderCallBack,currentPlaneData);
			NetMgr.UpdateAdvancedOrderInfo (currentPlaneData,RequestAddTimeFinish);
			TDGAModel.UserDefineEvent(SelfEvent.delayFlyTime);
			// LookVideoCallBack runs when the video reports back, while RequestAddTimeFinish
			// handles the server update sent just before.
			GameSystem.ShowUnityVideo (LookVideoCallBack);
		}
        else
        {
            // No ad ready, so an inform dialog is shown instead.
            UIMgr.Instance.ShowUI("InformUI", typeof(InformUICtrl), new int[] { 601, 625, 1 });
        }
    }

	void LookVideoCallBack(string comeData){
        // Counts a daily video task, shows a gift box with one time-removal item, and refreshes
        // the panel.
        DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.WATCH_VIDEO, 1);
        PanelGiftBoxUICtrl tempGiftBox = EntranceSceneCtrl.Instance.simplePool.GetGo<PanelGiftBoxUICtrl>();
		string[] shouldGetItemArr = {"OrderPlane_RemoveTime"};
		int[] shouldGetNumArr = {1};
		tempGiftBox.InitData(shouldGetItemArr,shouldGetNumArr,AddTimeCallBack);
		RefreshUI();
	}

    public void skipFun(GameObject go)
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
            return;
        if (isNetRequestingSkip)
            return;
        // The diamond price depends on the seconds left; with enough diamonds the cost is
        // remembered and a deduction is sent, otherwise event 80 is raised with the price.
        int c= ComUtil.GetSkipDiamondByTime((int)currentPlaneData.EndTime - GameData.mServerTimestamp);
        if (c<= GamePlayerModel.UserData.Diamond)
        {
			isNetRequestingSkip = true;
            recordSkipWaitDiamond = c;
            NetMgr.SendActImportantData(IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND, (uint)c, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_DEC, CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_ADVANCED_SKIP_TIME, RequestSkipWaitFinish);
        }
        else
        {
            infoStruct i = new infoStruct(null, 1, transform, c);
            UIEventManger.Instance.SendEvent(80, i);
        }
        SoundMgr.Instance.PlaySound("UI_tap");
    }

    public void sendPlane(GameObject go)
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
            return;
        // Sending only works while boxes are being loaded and no send request is pending.
        if (currentPlaneData.PlaneState != PlaneState.loading)
            return;
        if (isNetRequestingSendPlane)
            return;
        // A complete order is marked finished (2), its timer replaced by a 7200-second wait
        // starting now, and the new state saved; RequestSendPlaneFinish then grants the reward and
        // launches the plane.
        if (AdvancedOrderModel.judgeOrderComplete(currentPlaneData))
        {
			isNetRequestingSendPlane = true;
            currentPlaneData.LastOrderIsFinish = 2;
            TimeDelay.DetachTimeDelay(currentPlaneData.EndTimeDelay);

            currentPlaneData.PlaneState = PlaneState.waitNext;
            currentPlaneData.EndTime = 7200 + GameData.mServerTimestamp;
            currentPlaneData.EndTimeDelay = TimeDelay.Delay(7200f, AdvancedOrderModel.HighOrderCallBack, currentPlaneData);
            NetMgr.UpdateAdvancedOrderInfo(currentPlaneData, RequestSendPlaneFinish);
        }
        else
        {
            // An incomplete order plays animation target 2 instead of sending.
            UIaa.PlayAnimation(UIAppearAnimationEnum.BigToScale, 2, null, null, 0, true);
        }
    }

    public void fullOneBox(GameObject go)
    {
        if (lastClickObj == null)
            return;
        if (currentPlaneData.PlaneState != PlaneState.loading)
            return;
        // Requirements are read from the order table by OrderID, not from
        // currentPlaneData.OrderData.
        SeniorOrder myOrder = TableMgr.Instance.SeniorOrderFun(currentPlaneData.OrderID);
        var id = int.Parse(lastClickObj.name);
        if (currentPlaneData.BoxDict[id].BoxType == HIGH_ORDER_BOX_TYPE.ORDER_BOX_WAITADD)
        {
            if (isNetRequesting)
            {
                return;
            }
            SoundMgr.Instance.PlayOneShot("UI_tap");
            // With enough stock, friend mode first re-fetches the friend's order (RequestData) to
            // check it is still open, while own mode asks the server to deduct the items
            // (RequestFullOneBoxFinish).
            if (WarehouseModel.GetItemCount(myOrder.items[id * 2]) >= myOrder.items[id * 2 + 1])
            {
                isNetRequesting = true;
                if (GameData.curPlayerModel == PlayerModel.FirendModel)
                {
                    int MSGID = NetMgr.Client_Request_Help_AdvancedOrderData(APFriendIsLandModel.Instance.CurrentActiveFriendId, RequestData);
                    FillOneBoxDic.Add(MSGID, id);
                }
                else
                {
                    int MSGID = NetMgr.SendActWarehouseData((uint)myOrder.items[id * 2], (uint)myOrder.items[id * 2 + 1], true, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_DEC, RequestFullOneBoxFinish);
                    FillOneBoxDic.Add(MSGID, id);
                }
            }
            else
            {
                // Short of stock: sends event 78 with [product, stock, required, shortfall] and
                // the unit diamond price; HandleEvent later accepts event 79 only when its
                // APItemModelStruct names this transform, as the one built here does.
                SoundMgr.Instance.PlayOneShot("UI_tap");
                APItemModelStruct aDater = new APItemModelStruct(new KeyValuePair<int, int>(myOrder.items[id * 2], myOrder.items[id * 2 + 1]), id, transform);
                List<int> dataOtherinfo = new List<int>();
                productinfo productInfo = TableMgr.Instance.GetProductinInfoById(myOrder.items[id * 2]);
                dataOtherinfo.Add(myOrder.items[id * 2]);
                dataOtherinfo.Add(WarehouseModel.GetItemCount(myOrder.items[id * 2]));
                dataOtherinfo.Add(myOrder.items[id * 2 + 1]);
                // For a box needing 8 with 5 in stock, deleteCount becomes 3.
                deleteCount = myOrder.items[id * 2 + 1] - WarehouseModel.GetItemCount(myOrder.items[id * 2]);
                dataOtherinfo.Add(deleteCount);
                infoStruct info = new infoStruct(dataOtherinfo, 0, transform, productInfo.diamondPrices);
                UIEventManger.Instance.SendEvent(78, info, aDater);
            }
        }
        else
        {
            // A box that is not waiting for items just closes animation target 1.
            UIaa.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 1, null, null, 0, true);
        }
    }

    public void helpFun(GameObject go)
    {
        // Needs a help charge left and a previously clicked box.
        if(currentPlaneData.HelpCount>0&&lastClickObj!=null)
        {
            var id = int.Parse(lastClickObj.name);
            if (currentPlaneData.BoxDict[id].BoxType == HIGH_ORDER_BOX_TYPE.ORDER_BOX_WAITADD)
            {
                // A help request already pending for this box blocks a second one.
                if (IsBiologyIDInCached(id, RequestHelpDic))//发送协议避免轰炸
                {
                    return;
                }
                SoundMgr.Instance.PlayOneShot("UI_tap");
                // The help count and the box flag change locally before the request is sent, and
                // the popup closes; RequestHelpFinish redraws on success.
                currentPlaneData.HelpCount--;
                currentPlaneData.BoxDict[id].IsRequestHelp = true;
                int MSGID = NetMgr.UpdateAdvancedOrderInfo(currentPlaneData, RequestHelpFinish);
                isShow = false;
                mSkipImage.gameObject.SetActive(isShow);
                RequestHelpDic.Add(MSGID, id);
            }

        }
    }

    public void ShowInfo(Image rewardImage)
    {
        // Same product-info event as openInfo and closeInfo, but taking the reward image directly;
        // a null payload hides the info.
        UIEventManger.Instance.SendEvent(86, TableMgr.Instance.GetProductinInfoById(int.Parse(rewardImage.sprite.name)), rewardImage.transform.position);
    }

    public void CloseInfo(Image rewardImage)
    {
        UIEventManger.Instance.SendEvent(86, null, transform);
    }
    #endregion
    #region Private method
    public void HideContent()
    {
        // Only switches the global network loading state on; the content is not hidden here.
        GameDef.NetIsLoading(INTERNE_STATE.IS_NETING);
    }

    public void ShowContent()
    {
        // Clears the loading state and shows the right panel; OpenUI calls it before and after its
        // setup.
        GameDef.NetIsLoading(INTERNE_STATE.No_NETING);
        rightPanelObj.SetActive(true);        
    }
    #endregion
    #region net request
    //订单请求序列：一：发送更新请求，请求订单完成奖励
    public void RequestUpdatedFinish(int msgID,object data,bool isSucceed)
    {
        if (isSucceed)
        {
            // Gold and diamond full rewards go in one list request; when neither exists but an
            // item does, the item request is sent directly and the next step is skipped.
            lastOrder = TableMgr.Instance.SeniorOrderFun(currentPlaneData.OrderID);
            List<Client_request_important_data_info> list = new List<Client_request_important_data_info>();
            if (lastOrder.fullRewardGold != 0)
            {
                Client_request_important_data_info dataInfo = new Client_request_important_data_info();
                dataInfo.data_type = IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_MONEY;
                dataInfo.data_value = (uint)lastOrder.fullRewardGold;
                dataInfo.act = CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD;
                dataInfo.request_type = CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_ADVANCED_FULL_REWARD;
				list.Add (dataInfo);
            }
            if (lastOrder.fullRewardDiamond != 0)
            {
                Client_request_important_data_info dataInfo = new Client_request_important_data_info();
                dataInfo.data_type = IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND;
                dataInfo.data_value = (uint)lastOrder.fullRewardDiamond;
                dataInfo.act = CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD;
                dataInfo.request_type = CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_ADVANCED_FULL_REWARD;
				list.Add (dataInfo);
            }
			if (list.Count>0) {
				NetMgr.SendActImportantDataList (list, RequestGetRewardFinish);
			} 
			else if (lastOrder.fullRewardItem.Length > 0) 
			{
				NetMgr.SendActWarehouseData ((uint)lastOrder.fullRewardItem [0], (uint)lastOrder.fullRewardItem [1], true, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, RequestGetItemFinish);
			}
        }
    }

    //订单请求序列：二：发送新订单请求或者刷新界面
    public void RequestGetRewardFinish(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            // After the currency part, either the item is requested or the chain ends by creating
            // a new order for a newcome plane or by opening the panel.
            lastOrder = TableMgr.Instance.SeniorOrderFun(currentPlaneData.OrderID);
            if (lastOrder.fullRewardItem.Length > 0)
            {
                NetMgr.SendActWarehouseData((uint)lastOrder.fullRewardItem[0], (uint)lastOrder.fullRewardItem[1], true, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, RequestGetItemFinish);
            }
            else
            {
                if (currentPlaneData.PlaneState == PlaneState.newcome)
                {
                    currentPlaneData = AdvancedOrderModel.CreateNewPlaneOrder(currentPlaneData.GridID, RequestCreatOrderFinish);
                }
                else
                {
                    OpenUI();
                }
            }
        }
    }

    //订单请求序列：三：发送新订单请求或者刷新界面
    public void RequestGetItemFinish(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            // Local balances and the warehouse change here, after the server accepted the
            // additions; then the same newcome-or-open choice as the previous step.
            lastOrder = TableMgr.Instance.SeniorOrderFun(currentPlaneData.OrderID);
            if (lastOrder.fullRewardGold != 0)
            {
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, lastOrder.fullRewardGold);
            }
            if (lastOrder.fullRewardDiamond != 0)
            {
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, lastOrder.fullRewardDiamond);
            }
            if (lastOrder.fullRewardItem.Length > 0)
            {
                WarehouseModel.AddItemWithFlyAnimation(lastOrder.fullRewardItem[0], lastOrder.fullRewardItem[1], transform.position);
            }
            if (currentPlaneData.PlaneState == PlaneState.newcome)
            {
                currentPlaneData = AdvancedOrderModel.CreateNewPlaneOrder(currentPlaneData.GridID, RequestCreatOrderFinish);
            }
            else
            {
                OpenUI();
            }
        }
    }
    
    //订单请求序列：四：打开界面请求-如果打开界面时需要创建新订单-则该请求结束。 
    public void RequestCreatOrderFinish(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            // Broadcasts the new building state before showing the fresh order.
            AdvancedOrderModel.SendBuildingState(currentPlaneData);
            OpenUI();
        }
    }

    public void RequestAddTimeFinish(int msgID, object data, bool isSucceed)
    {
		// The video guard is cleared whatever the result; only success broadcasts the building
		// state.
		isNetRequestingWatching = false;
        if (isSucceed)
        {
            AdvancedOrderModel.SendBuildingState(currentPlaneData);
        }
    }

    private void AddTimeCallBack(TipFlyMessage[] messages)
    {
        for (int i = 0; i < messages.Length; i++)
        {
            // Each message flies to the timer text. The timer then grows to 1.4 times and turns
            // yellow after 1.2 s, and shrinks back and turns white after 1.4 s, which also resumes
            // the countdown by clearing IsWatchingVideo.
            messages[i].flyType = TipFlyMessage.FlyType.Airport;
            messages[i].endPosition = mtimeText.transform.position;
            TipFlyManager.PlayTipFlyAnimation(messages[i]);
            mvideoBtn.gameObject.SetActive(false);
            mtimeText.transform.DOScale(Vector3.one * 1.4f, 0.2f).SetDelay(1.2f).OnStart(delegate
            {
                mtimeText.color = Color.yellow;
            });

            mtimeText.transform.DOScale(Vector3.one, 0.3f).SetDelay(1.4f).OnComplete(delegate
            {
                mtimeText.color = Color.white;
                AdvancedOrderModel.IsWatchingVideo = false;
            });
        }
    }

    public void RequestSkipWaitFinish(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            // Deducts locally the same cost the server was asked to take, then ends the wait and
            // requests a new order.
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -recordSkipWaitDiamond);
            TimeDelay.DetachTimeDelay(currentPlaneData.EndTimeDelay);
            currentPlaneData.EndTime = 0;

            currentPlaneData = AdvancedOrderModel.CreateNewPlaneOrder(currentPlaneData.GridID, RequestSkipWaitToCreateNewOrderFinish);
            TDGAModel.ExpendDiamondConsume(recordSkipWaitDiamond, ExpendDiamondType.SkipHighWaiteTime);
        }
    }

    public void RequestSkipWaitToCreateNewOrderFinish(int msgID, object data, bool isSucceed)
    {
        // The skip guard is cleared on any reply so the button works again after a failure.
        isNetRequestingSkip = false;
        if (isSucceed)
        {
            if (BoxTweener != null)
            {
                BoxTweener.Kill();
                BoxTweener = null;
            }
            // Puts the boxes back in place and redraws for the new order before the plane lands.
            boxObj.transform.localPosition = oriBoxPos;
            RefreshUI();
            currentPlane.GetComponent<PlaneMove>().myPar.Stop();
            if(currentPlane.PlaneTweener!=null)
                currentPlane.PlaneTweener.Kill();
            currentPlane.GetComponent<PlaneMove>().enabled = false;
            SoundMgr.Instance.PlaySound("airdown");

            // The plane starts 15 units right of its grid at the building's depth and slides to
            // the grid's x over 5 seconds at linear speed; within 12 units of the grid it plays
            // working-2 then working-3 once.
            currentPlane.transform.position = MapBase.GetGridPosById(currentPlaneData.GridID) + (Vector3.right * 15f);
            currentPlane.transform.position = new Vector3(
                currentPlane.transform.position.x,
                currentPlane.transform.position.y,
                AdvancedOrderModel.GetBuildingZPosition(currentPlaneData.GridID));
            bool isPlay = false;
            currentPlane.PlaneTweener = currentPlane.transform.DOMoveX(MapBase.GetGridPosById(currentPlaneData.GridID).x, 5).SetSpeedBased(false).OnUpdate(delegate
            {
                if (isPlay == false && Vector2.Distance(currentPlane.transform.position, MapBase.GetGridPosById(currentPlaneData.GridID)) <= 12f)
                {
                    isPlay = true;
                    currentPlane.planeAnimation.state.SetAnimation(0, "working-2", false);
                    currentPlane.planeAnimation.state.AddAnimation(0, "working-3", false, 0);
                }
            }).OnComplete(delegate
            {
                currentPlane.GetComponent<PlaneMove>().myPar.Stop();
            }).SetEase(Ease.Linear);
            AdvancedOrderModel.SendBuildingState(currentPlaneData);
        }
    }

	public void RequestSendPlaneFinish(int msgID, object data, bool isSucceed)
	{
		// The send guard is cleared on any reply.
		isNetRequestingSendPlane = false;
		if (isSucceed) {
            DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.SEND_PLANE, 1);
            TownHallModel.AddAchievement(AchievementType.AcePilot,1);
            SeniorOrder myOrder = TableMgr.Instance.SeniorOrderFun(currentPlaneData.OrderID);
            // Grants the whole-order reward, which both updates local balances and informs the
            // server.
            recieveLastOrderReward(myOrder);
            TDGAModel.UserDefineEvent(SelfEvent.SendPlane);
            currentPlane.transform.position = MapBase.GetGridPosById(currentPlaneData.GridID);
            currentPlane.transform.position = new Vector3(
                currentPlane.transform.position.x,
                currentPlane.transform.position.y,
                AdvancedOrderModel.GetBuildingZPosition(currentPlaneData.GridID));
            // The plane is parked on its grid with PlaneMove enabled at speed 0 and its animation
            // frozen; PlaneCallBack runs after 1.5 seconds, and the panel closes.
            currentPlane.GetComponent<PlaneMove>().speed = 0;
            currentPlane.GetComponent<PlaneMove>().enabled = true;
            currentPlane.planeAnimation.state.SetAnimation(0, "working-1", false).TimeScale = 0;
            TimeDelay.Delay(1.5f, AdvancedOrderModel.PlaneCallBack, currentPlaneData.GridID);
            SoundMgr.Instance.PlaySound("airfly");
            AdvancedOrderModel.SendBuildingState(currentPlaneData);
            CloseThisUI(null);
        }
	}

    public void RequestData(int msgID, object data, bool isSucceed)
    {
        // Cleared first because each reply ends this step; the branch that chains the item
        // deduction sets it again.
        isNetRequesting = false;
        if (isSucceed)
        {
            Friend_help_data Friend_help_data = (Friend_help_data)data;
            // Only a successful reply about the friend currently visited is acted on; all other
            // replies just drop their pending entry at the end.
            if ((int)Friend_help_data.dest_user_id == APFriendIsLandModel.Instance.CurrentActiveFriendId)
            {
                if (Friend_help_data.status == FRIEND_MODULE_ACT_RETURN_STATUS.FRIEND_MODULE_ACT_RETURN_STATUS_SUCCESS)
                {
                    var id = FillOneBoxDic[msgID];

                    if (Friend_help_data.high_ticket_list != null)
                    {
                        AdvancedPlaneData tmpData = AdvancedPlaneData.ParseFromProtobuffData(Friend_help_data.high_ticket_list);
                        tmpData.PlaneState = (PlaneState)(int)Friend_help_data.high_ticket_list.status;
                        // The fetched order must match the local one by ID and state, still be
                        // loading and still need this box; only then may the helper deduct items.
                        if (tmpData.OrderID == currentPlane.PlaneData.OrderID &&
                            tmpData.PlaneState == currentPlane.PlaneData.PlaneState &&
                            tmpData.BoxDict[id].BoxType == HIGH_ORDER_BOX_TYPE.ORDER_BOX_WAITADD &&
                            tmpData.PlaneState == PlaneState.loading)
                        {
                            // Help is also limited per day by EVERYDAY_MAX_HELP_COUNT minus the
                            // cached count for this friend; when it is used up the panel pops back
                            // to the friend main UI and the help data is cleared.
                            int remainHelpCount = PlayerDate.Instance.FriendSystemInstance.EVERYDAY_MAX_HELP_COUNT - APFriendIsLandModel.Instance.CurCachedFriendData.helpCount;
                            if (remainHelpCount > 0)
                            {
                                SeniorOrder friendOrder = TableMgr.Instance.SeniorOrderFun(currentPlaneData.OrderID);
                                isNetRequesting = true;
                                int MSGID = NetMgr.SendActWarehouseData((uint)friendOrder.items[id * 2], (uint)friendOrder.items[id * 2 + 1], true, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_DEC, RequestFullOneBoxFinish);
                                FillOneBoxDic.Add(MSGID, id);
                            }
                            else
                            {
                                UIMgr.Instance.PopUnitlMeetUI("PanelFriendMainUI");
                                APFriendIsLandModel.Instance.ClearOrderHelpData(currentPlaneData.GridID, false);
                                InformUICtrl i = (InformUICtrl)UIMgr.Instance.ShowUI("InformUI", typeof(InformUICtrl), new int[] { 601, 662, 1});
                            }
                        }
                        else
                        {
                            // A changed order or one that stopped loading sends the helper back to
                            // the friend main UI with its help data cleared.
                            if (tmpData.OrderID != currentPlaneData.OrderID)
                            {
                                UIMgr.Instance.PopUnitlMeetUI("PanelFriendMainUI");
                                APFriendIsLandModel.Instance.ClearOrderHelpData(currentPlaneData.GridID, false);
                                InformUICtrl i = (InformUICtrl)UIMgr.Instance.ShowUI("InformUI", typeof(InformUICtrl), new int[] { 601, 120003, 1 });
                            }
                            else if (tmpData.PlaneState != PlaneState.loading)
                            {
                                UIMgr.Instance.PopUnitlMeetUI("PanelFriendMainUI");
                                APFriendIsLandModel.Instance.ClearOrderHelpData(currentPlaneData.GridID, false);
                                InformUICtrl i = (InformUICtrl)UIMgr.Instance.ShowUI("InformUI", typeof(InformUICtrl), new int[] { 601, 120003, 1 });    
                            }
                            else if (tmpData.BoxDict[id].BoxType == HIGH_ORDER_BOX_TYPE.ORDER_BOX_COMPLETE)
                            {
                                // When the box was filled by someone else, the help data is
                                // cleared only if no waiting box still asks for help; in every
                                // mismatch case the fetched data replaces the local copy and is
                                // redrawn.
                                int remainHelpCount = 0;
                                foreach (var i in tmpData.BoxDict.Values)
                                {
                                    if (i.BoxType == HIGH_ORDER_BOX_TYPE.ORDER_BOX_WAITADD && i.IsRequestHelp)
                                    {
                                        remainHelpCount++;
                                    }
                                }
                                if (remainHelpCount == 0)
                                {
                                    UIMgr.Instance.PopUnitlMeetUI("PanelFriendMainUI");
                                    APFriendIsLandModel.Instance.ClearOrderHelpData(currentPlaneData.GridID, false);
                                }
                                UIMgr.Instance.ShowUI("InformUI", typeof(InformUICtrl), new int[] { 601, 120001, 1 });
                            }
                            currentPlaneData = tmpData;
                            RefreshUI();
                        }
                    }
                }
            }
        }
        FillOneBoxDic.Remove(msgID);
    }

    public void RequestDataByDiamond(int msgID, object data, bool isSucceed)
    {
        isNetRequesting = false;
        if (isSucceed)
        {
            Friend_help_data Friend_help_data = (Friend_help_data)data;
            if ((int)Friend_help_data.dest_user_id == APFriendIsLandModel.Instance.CurrentActiveFriendId)
            {
                var id = FillOneBoxDic[msgID];
                SeniorOrder friendOrder = TableMgr.Instance.SeniorOrderFun(currentPlaneData.OrderID);
                // The purchase price is the unit diamond price times deleteCount, for example 5
                // times 3 gives 15 diamonds.
                var diamond = TableMgr.Instance.GetProductinInfoById(friendOrder.items[id * 2]).diamondPrices * deleteCount;
                if (Friend_help_data.status == FRIEND_MODULE_ACT_RETURN_STATUS.FRIEND_MODULE_ACT_RETURN_STATUS_SUCCESS)
                {
                    if (Friend_help_data.high_ticket_list != null)
                    {
                        AdvancedPlaneData tmpData = AdvancedPlaneData.ParseFromProtobuffData(Friend_help_data.high_ticket_list);
                        tmpData.PlaneState = (PlaneState)(int)Friend_help_data.high_ticket_list.status;
                        if (tmpData.OrderID == currentPlane.PlaneData.OrderID &&
                            tmpData.PlaneState == currentPlane.PlaneData.PlaneState &&
                            tmpData.BoxDict[id].BoxType == HIGH_ORDER_BOX_TYPE.ORDER_BOX_WAITADD &&
                            tmpData.PlaneState == PlaneState.loading)
                        {
                            int remainHelpCount = PlayerDate.Instance.FriendSystemInstance.EVERYDAY_MAX_HELP_COUNT - APFriendIsLandModel.Instance.CurCachedFriendData.helpCount;
                            // Matching data with help quota left sends the diamond deduction,
                            // which continues in RequestFullOneBoxFinishByDiamond.
                            if (remainHelpCount > 0)
                            {
                                isNetRequesting = true;
                                int MSGID = NetMgr.SendActImportantData(IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND, (uint)diamond, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_DEC, CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_ADVANCED_ITEMS_DIAMOND, RequestFullOneBoxFinishByDiamond);
                                FillOneBoxDic.Add(MSGID, id);
                            }
                            else
                            {
                                UIMgr.Instance.PopUnitlMeetUI("PanelFriendMainUI");
                                APFriendIsLandModel.Instance.ClearOrderHelpData(currentPlaneData.GridID, false);
                                InformUICtrl i = (InformUICtrl)UIMgr.Instance.ShowUI("InformUI", typeof(InformUICtrl), new int[] { 601, 662, 1 });
                                // When the help cannot go ahead, the computed diamond amount is
                                // added back to the local balance; the mismatch branch below does
                                // the same before its checks.
                                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, diamond);
                                PlayerDate.Instance.SendEvent(116);
                            }
                        }
                        else
                        {
                            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, diamond);
                            if (tmpData.OrderID != currentPlaneData.OrderID)
                            {
                                UIMgr.Instance.PopUnitlMeetUI("PanelFriendMainUI");
                                APFriendIsLandModel.Instance.ClearOrderHelpData(currentPlaneData.GridID, false);
                                InformUICtrl i = (InformUICtrl)UIMgr.Instance.ShowUI("InformUI", typeof(InformUICtrl), new int[] { 601, 120003, 1 });
                            }
                            else if (tmpData.PlaneState != PlaneState.loading)
                            {
                                UIMgr.Instance.PopUnitlMeetUI("PanelFriendMainUI");
                                APFriendIsLandModel.Instance.ClearOrderHelpData(currentPlaneData.GridID, false);
                                InformUICtrl i = (InformUICtrl)UIMgr.Instance.ShowUI("InformUI", typeof(InformUICtrl), new int[] { 601, 120003, 1 });
                            }
                            else if (tmpData.BoxDict[id].BoxType == HIGH_ORDER_BOX_TYPE.ORDER_BOX_COMPLETE)
                            {
                                int remainHelpCount = 0;
                                foreach (var i in tmpData.BoxDict.Values)
                                {
                                    if (i.BoxType == HIGH_ORDER_BOX_TYPE.ORDER_BOX_WAITADD && i.IsRequestHelp)
                                    {
                                        remainHelpCount++;
                                    }
                                }
                                if (remainHelpCount == 0)
                                {
                                    UIMgr.Instance.PopUnitlMeetUI("PanelFriendMainUI");
                                    APFriendIsLandModel.Instance.ClearOrderHelpData(currentPlaneData.GridID, false);
                                }
                                UIMgr.Instance.ShowUI("InformUI", typeof(InformUICtrl), new int[] { 601, 120001, 1 });
                            }
                            currentPlaneData = tmpData;
                            RefreshUI();
                        }
                    }
                }
            }
        }
        FillOneBoxDic.Remove(msgID);
    }

    //一个箱子订单完成界面：1:扣除物品
    public void RequestFullOneBoxFinish(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            // Own stock covered the whole box, so the full required count is removed locally and
            // the box is completed.
            DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.FINISH_ADVANCED_ORDER_BOX, 1);
            isUseDiamond = false;
            var id = FillOneBoxDic[msgID];
            SeniorOrder myOrder = TableMgr.Instance.SeniorOrderFun(currentPlaneData.OrderID);
            WarehouseModel.RemoveItem(myOrder.items[id * 2], myOrder.items[id * 2 + 1]);
            RequestDeleteItemFinishByIndex(id);
        }
        FillOneBoxDic.Remove(msgID);
    }

    //一个箱子订单完成界面：1:扣除通过钻石购买完成的订单
    public void RequestFullOneBoxFinishByDiamond(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            DailyTaskDataModel.ChangeTaskProgress(DAILY_TASK_TYPE.FINISH_ADVANCED_ORDER_BOX, 1);
            isUseDiamond = true;
            SeniorOrder myOrder = TableMgr.Instance.SeniorOrderFun(currentPlaneData.OrderID);
            var id = FillOneBoxDic[msgID];
            // Diamonds paid for the shortfall, so only the owned remainder is deducted: need 8
            // with shortfall 3 removes 5. When the shortfall covers everything (8 minus 8), the
            // box is completed at once.
            if (myOrder.items[id * 2 + 1] - deleteCount > 0)
            {
                var MSGID = NetMgr.SendActWarehouseData((uint)myOrder.items[id * 2], (uint)(myOrder.items[id * 2 + 1] - deleteCount), true, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_DEC, RequestDeleteItemFinish);
                FillOneBoxDic.Add(MSGID, id);
            }
            else
			{
                RequestDeleteItemFinishByIndex(FillOneBoxDic[msgID]);
			}
        }
        FillOneBoxDic.Remove(msgID);
    }

    //一个箱子订单完成界面：1-1:当数量不足时调用
    public void RequestDeleteItemFinish(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            // Continues the diamond path once the owned remainder has been deducted.
            RequestDeleteItemFinishByIndex(FillOneBoxDic[msgID]);
        }
        FillOneBoxDic.Remove(msgID);
    }

    public void RequestThanksFinish(int msgID, object data, bool isSucceed)
    {
        // Ends the loading state started by OnThankYouButtonClick, whatever the result.
        GameDef.NetIsLoading(INTERNE_STATE.No_NETING);
        if (isSucceed)
        {
            // On a success status the helper earns the friendship points, the box is flagged
            // thanked and help-requested, the button is disabled and a floating message is shown;
            // other statuses only close the popup.
            if (((Server_response_act_highorder_ticket)data).status == HIGH_ORDER_ACT_RETURN_STATUS.HIGH_ORDER_ACT_RETURN_STATUS_SUCCESS)
            {
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.friendshipPoint, ADD_FRIEND_POINT_MOUNT, thankYouButton.transform.position);
                BothBox[FillOneBoxDic[msgID]].SelfData.ThanksFlag = true;
                currentPlaneData.BoxDict[FillOneBoxDic[msgID]].IsRequestHelp = true;
                thanksImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_03_unav");
                thankYouButton.enabled = false;
                thankImage.gameObject.SetActive(false);
                thankYouText.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
                UIaa.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 3, null, null, 0, true);
                thankYouText.text = TableMgr.GetLanguageValue(673);
                UIEventManger.Instance.SendEvent(77, TableMgr.GetLanguageValue(675), thankYouButton.transform.position);
            }
            else
            {
                UIaa.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 3, null, null, 0, true);
            }
        }
        FillOneBoxDic.Remove(msgID);
    }

    private void RequestDeleteItemFinishByIndex(int Index)
    {
        var id = Index;
        // The box is marked complete locally before the server confirms; if that finishes the
        // order, the finish flag becomes 2 and the send button is ungreyed for the owner only.
        currentPlaneData.BoxDict[id].BoxType = HIGH_ORDER_BOX_TYPE.ORDER_BOX_COMPLETE;
        if (AdvancedOrderModel.judgeOrderComplete(currentPlaneData))
        {
            currentPlaneData.LastOrderIsFinish = 2;
            msendBtn.GetComponent<Image>().material = null;
            if (GameData.curPlayerModel == PlayerModel.FirendModel)
            {
                msendBtn.GetComponent<Image>().material = GameData.mPutGreyMaterial;
            }
        }
        // Friend mode reports the help for this box, own mode saves the whole plane data; both
        // replies go to RequestFullOneBoxDeleteItemFinish under a new message ID.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            int MSGID = NetMgr.Client_Request_Help_AdvancedOrder(APFriendIsLandModel.Instance.CurrentActiveFriendId,currentPlaneData.OrderID, id,RequestFullOneBoxDeleteItemFinish);
            FillOneBoxDic.Add(MSGID, id);
        }
        else
        {
            int MSGID = NetMgr.UpdateAdvancedOrderInfo(currentPlaneData, RequestFullOneBoxDeleteItemFinish);
            FillOneBoxDic.Add(MSGID, id);
        }
    }

	//一个箱子订单完成界面：1-1-1:箱子通过订单使用了指定物品请求回调，在这个里面对箱子将进行动画操作。
	public void RequestFullOneBoxDeleteItemFinish(int msgID,object data,bool isSucceed)
	{
		// This is the last step of a box fill, so the guard is released on any reply.
		isNetRequesting = false;
		if(isSucceed)
		{
            SeniorOrder myOrder = TableMgr.Instance.SeniorOrderFun(currentPlaneData.OrderID);
			var id=FillOneBoxDic[msgID];
			APItemModelStruct aDater2=new APItemModelStruct(new KeyValuePair<int, int>(myOrder.items[id*2], myOrder.items[id*2+1]),id,transform);//物品图片等信息
            // A helper gets the type 1 reward and counts as helping; the help data is cleared only
            // when no waiting box still asks for help, otherwise the per-friend help count event
            // fires.
            if (GameData.curPlayerModel == PlayerModel.FirendModel)
            {
                AdvancedOrderModel.ChangeOneBoxHelpFriends(id);
                TownHallModel.AddAchievement(AchievementType.GoodPerson, 1);
                recieveOneBoxReward(1, myOrder, aDater2, isUseDiamond);
                bool isNeedDelete = true;
                foreach (var i in currentPlaneData.BoxDict.Values)
                {
                    if (i.BoxType == HIGH_ORDER_BOX_TYPE.ORDER_BOX_WAITADD && i.IsRequestHelp == true)
                    {
                        isNeedDelete = false;
                    }
                }
                if (isNeedDelete)
                {
                    APFriendIsLandModel.Instance.ClearOrderHelpData(currentPlaneData.GridID, true);
                }
                else
                {
                    if (APFriendIsLandModel.Event_HelpCountMinus != null)
                    {
                        APFriendIsLandModel.Event_HelpCountMinus(APFriendIsLandModel.Instance.CurrentActiveFriendId);
                        TDGAModel.UserDefineEvent(SelfEvent.finishHelpOrder);
                    }
                }
                if (APFriendIsLandModel.Event_ShowFindButton != null)
                {
                    APFriendIsLandModel.Event_ShowFindButton();
                }
                PanelFriendUICtrl.ResetTime();
                TDGAModel.UserDefineEvent(SelfEvent.finishHelpHighOrder);
            }
            else
            {
                recieveOneBoxReward(0, myOrder, aDater2, isUseDiamond);
            }
			// Coroutines cannot start on an inactive object, so the drop animation is skipped when
			// the panel is hidden; the drop count is read back from the box label.
			if(gameObject.activeSelf)
                StartCoroutine(PlayFillBoxAnimation(aDater2.KeyValue.Key,int.Parse(boxText[aDater2.Id].text.Remove(0, 1)),disPos[aDater2.Id],aDater2.Id));
            SoundMgr.Instance.PlaySound("completebox");
            TownHallModel.RecordTimeLimitAchievement(AchievementType.Amazingefficiency, 1);
            TDGAModel.UserDefineEvent(SelfEvent.fillHighBox);
            isShow = false;
            mSkipImage.gameObject.SetActive(isShow);
            // Stock has changed, so the complete icons of the remaining waiting boxes are
            // re-evaluated, using the same rules as RefreshUI.
            for (int i = 0; i < currentPlaneData.BoxDict.Count; i++)
            {
                if (currentPlaneData.BoxDict[i].BoxType == HIGH_ORDER_BOX_TYPE.ORDER_BOX_WAITADD)
                {
                    if (WarehouseModel.GetItemCount(currentPlaneData.OrderData.items[i * 2]) >= currentPlaneData.OrderData.items[i * 2 + 1])
                    {
                        orderCompleteIcon[i].enabled = true;
                    }
                    else
                    {
                        orderCompleteIcon[i].enabled = false;
                    }
                }
                else
                {
                    orderCompleteIcon[i].enabled = false;
                }
                if (GameData.curPlayerModel == PlayerModel.FirendModel)
                {
                    orderCompleteIcon[i].enabled = false;
                }
            }
		}
		FillOneBoxDic.Remove(msgID);
	}

    public void RequestHelpFinish(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            TDGAModel.UserDefineEvent(SelfEvent.requestHelpHighOrder);
            RefreshUI();
        }
        // The pending entry is removed on any reply, so a failed box can ask again; the help count
        // was already spent in helpFun.
        RequestHelpDic.Remove(msgID);
    }

    private void CloseSelfUI(int msgID, object data, bool isSucceed)
    {
        // Clears the loading state; on success closes animation target 3 and loads the friend's
        // island from the reply.
        GameDef.NetIsLoading(INTERNE_STATE.No_NETING);
        if (isSucceed)
        {
            UIaa.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 3, null, null, 0, true);
            GameDef.LoadingFriendIsland((Friend_data)data);
        }
    }
    #endregion

    #region 帮助方法
    protected override void OnCreate()
    {
        // Registers as an event node and as a listener for event 79 only.
        if (UIEventManger.Instance)
        {
            UIEventManger.Instance.AttachEventNode(this);
        }
        AttachEventListener(
            new ushort[] { 79 },
            this);
        TipsButton.onClick.AddListener(ShowTips);

        // 没有初始化数据前 菜单界面内容应该是不可见的
        if (AdvancedOrderModel.IsDataInitialized == false)
        {
            HideContent();
        }
        // Each model subscription here has a matching unsubscription in OnDestroy; adding one
        // without the other would leave a dead panel reachable from static events.
        AdvancedOrderModel.Event_PlaneTimeUp += PlaneTimeUp;
        AdvancedOrderModel.Event_SomeOneHelpMe += SomeOneHelpMe;
        AdvancedOrderModel.Event_DataInitialized += InitData;
        PlayerDate.Event_ResetUI += ResetDictionary;
        thankYouButton.onClick.AddListener(OnThankYouButtonClick);
        accessButton.onClick.AddListener(OnAccessButtonClick);
        accessText.text = TableMgr.GetLanguageValue(527);
        rewardText.text = "+" +ADD_FRIEND_POINT_MOUNT;
    }
    protected override void OnDestroy()
    {
        AdvancedOrderModel.Event_PlaneTimeUp -= PlaneTimeUp;
        AdvancedOrderModel.Event_SomeOneHelpMe -= SomeOneHelpMe;
        AdvancedOrderModel.Event_DataInitialized -= InitData;
        PlayerDate.Event_ResetUI -= ResetDictionary;
        DetachEventListener(
            new ushort[] { 79 },
            this);
        if (UIEventManger.Instance)
        {
            UIEventManger.Instance.DetachEventNode(this);
        }
    }
    private void Update()
    {
        // Runs only while time remains and no video extension is animating; the time is recomputed
        // each frame from the server timestamp, so once it reaches zero the last shown value
        // stays.
        if (ts.TotalSeconds > 0&& AdvancedOrderModel.IsWatchingVideo==false)
        {
            ts = new TimeSpan(0, 0, (int)currentPlaneData.EndTime - GameData.mServerTimestamp);
            // While waiting for the next order the skip price is refreshed; at price 0 the cost
            // icon hides, a text label appears and the "-free" sprite is used.
            if (currentPlaneData.PlaneState == PlaneState.waitNext)
            {
                var price = ComUtil.GetSkipDiamondByTime((int)currentPlaneData.EndTime - GameData.mServerTimestamp);
                if (price == 0)
                {
                    mSkipCostText.text = string.Empty;
                    mSkipBtn.transform.GetChild(1).GetComponent<Image>().enabled = false;
                    mSkipBtn.transform.GetChild(2).GetComponent<Text>().text = TableMgr.GetLanguageValue(453);
                    mSkipBtn.GetComponent<Image>().sprite = lowSprite;
                }
                else
                {
                    mSkipCostText.text = price.ToString();
                    mSkipBtn.transform.GetChild(1).GetComponent<Image>().enabled = true;
                    mSkipBtn.transform.GetChild(2).GetComponent<Text>().text = string.Empty;
                    mSkipBtn.GetComponent<Image>().sprite = oriSprite;
                }
            }
            // One hour or more shows hh:mm:ss with days folded into hours, so 90061 seconds shows
            // "25:01:01"; below an hour mm:ss is shown and the unit labels shift by one.
            if (ts.TotalSeconds >= 3600)
            {
                mtimeText.text = (ts.Hours + ts.Days * 24).ToString("00") + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
                mhourText.text = TableMgr.GetLanguageValue(541);
                mminText.text = TableMgr.GetLanguageValue(542);
            }
            else
            {
                mtimeText.text = ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
                mhourText.text = TableMgr.GetLanguageValue(542);
                mminText.text = TableMgr.GetLanguageValue(595);
            }
        }
    }

    public void recieveLastOrderReward(SeniorOrder myLastOrder)
    {
        // Unlike the request chain, this path credits gold and diamonds locally first, with fly
        // animations, and then informs the server without a callback.
        List<Client_request_important_data_info> listOrderInfo=new List<Client_request_important_data_info>(3);
        if (myLastOrder.fullRewardGold != 0)
        {
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, myLastOrder.fullRewardGold, transform.position);
            Client_request_important_data_info dataInfo = new Client_request_important_data_info();
            dataInfo.data_type = IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_MONEY;
            dataInfo.data_value = (uint)myLastOrder.fullRewardGold; 
            dataInfo.act = CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD;
            dataInfo.request_type = CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_ADVANCED_FULL_REWARD;
			listOrderInfo.Add (dataInfo);
        }
        if (myLastOrder.fullRewardDiamond != 0)
        {
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, myLastOrder.fullRewardDiamond, transform.position);
            Client_request_important_data_info dataInfo = new Client_request_important_data_info();
            dataInfo.data_type = IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND;
            dataInfo.data_value = (uint)myLastOrder.fullRewardDiamond;
            dataInfo.act = CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD;
            dataInfo.request_type = CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_ADVANCED_FULL_REWARD;
			listOrderInfo.Add (dataInfo);
            TDGAModel.GetDiamondStatistics((int)myLastOrder.fullRewardDiamond, GetDiamondType.achPlane);
        }
		if(listOrderInfo.Count>0)
			NetMgr.SendActImportantDataList(listOrderInfo, null);
        // The item reward is added with its fly animation and reported separately.
        if (myLastOrder.fullRewardItem.Length > 0)
        {
            WarehouseModel.AddItemWithFlyAnimation(myLastOrder.fullRewardItem[0], myLastOrder.fullRewardItem[1], transform.position);
            NetMgr.SendActWarehouseData((uint)myLastOrder.fullRewardItem[0], (uint)myLastOrder.fullRewardItem[1], true, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, null);
        }
    }

    public void recieveOneBoxReward(int type, SeniorOrder myOneReard, APItemModelStruct aDater2, bool byDiamond)
    {
        // byDiamond only changes the request type of the owner's reward; the helper's request type
        // is always the friend-help one.
        CLIENT_REQUEST_IMPROTANT_DATA_TYPE requestType = byDiamond ? CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_ADVANCED_ITEMS_DIAMOND : CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_ADVANCED_ITEMS;
        List<Client_request_important_data_info> couldAddList=new List<Client_request_important_data_info>(3);
        switch (type)
        {
            // The owner earns this box's gold and experience from the per-box arrays indexed by
            // box ID.
            case 0:
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, myOneReard.rewardGold[aDater2.Id], mleftNeedCount.transform.position);
                Client_request_important_data_info dataInfo1 = new Client_request_important_data_info();
                dataInfo1.data_type = IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_MONEY;
                dataInfo1.data_value = (uint)myOneReard.rewardGold[aDater2.Id];
                dataInfo1.act = CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD;
                dataInfo1.request_type = requestType;
				couldAddList.Add (dataInfo1);

                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, myOneReard.rewardExp[aDater2.Id], mrightNeedCount.transform.position);
                Client_request_important_data_info dataInfo2 = new Client_request_important_data_info();
                dataInfo2.data_type = IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_EXP;
                dataInfo2.data_value = (uint)myOneReard.rewardExp[aDater2.Id];
                dataInfo2.act = CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD;
                dataInfo2.request_type = requestType;
				couldAddList.Add (dataInfo2);
                break;
            // A helper earns double gold and the box's friendship points; rewardGold 40 gives 80.
            // Any other type grants nothing.
            case 1:
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, myOneReard.rewardGold[aDater2.Id] * 2, mleftNeedCount.transform.position);
                Client_request_important_data_info dataInfo3 = new Client_request_important_data_info();
                dataInfo3.data_type = IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_MONEY;
                dataInfo3.data_value = (uint)(myOneReard.rewardGold[aDater2.Id] * 2);
                dataInfo3.act = CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD;
                dataInfo3.request_type = CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_FRIEND_HELP;
				couldAddList.Add (dataInfo3);

                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.friendshipPoint, myOneReard.rewardFriendPoin[aDater2.Id], mrightNeedCount.transform.position);
                Client_request_important_data_info dataInfo4 = new Client_request_important_data_info();
                dataInfo4.data_type = IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_FRIEND_POINT;
                dataInfo4.data_value = (uint)myOneReard.rewardFriendPoin[aDater2.Id];
                dataInfo4.act = CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD;
                dataInfo4.request_type = CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_FRIEND_HELP;
				couldAddList.Add (dataInfo4);
                break;

        }
		if(couldAddList.Count>0)
			NetMgr.SendActImportantDataList (couldAddList,
				null);
    }
	#endregion
	#region 外部接口方法
	public bool HandleEvent(int id, object param1 = null, object param2 = null)
	{
		switch (id)
		{
		case 79:
			{
				// Rejects payloads that are missing, of another type or addressed to another
				// listener.
				if (param1 == null)
				{
					return false;
				}
				if (param1 is APItemModelStruct == false)
				{
					return false;
				}
				APItemModelStruct aDater=(APItemModelStruct)param1;
				if (aDater.CurrentListener != transform)
				{
					return false;
				}
	            // The price uses deleteCount from the last fullOneBox shortfall, times the
	            // product's unit diamond price.
	            var diamond = TableMgr.Instance.GetProductinInfoById(aDater.KeyValue.Key).diamondPrices * deleteCount;
				if (isNetRequesting)
				{
					return false;
				}
				isNetRequesting = true;
                // Friend mode re-fetches the friend's order before paying (RequestDataByDiamond);
                // own mode deducts the diamonds now and continues in
                // RequestFullOneBoxFinishByDiamond.
                if (GameData.curPlayerModel == PlayerModel.FirendModel)
                {
                    TDGAModel.UserDefineEvent(SelfEvent.finishHelpOrderByDiamond);
                    int MSGID = NetMgr.Client_Request_Help_AdvancedOrderData(APFriendIsLandModel.Instance.CurrentActiveFriendId, RequestDataByDiamond);
                    FillOneBoxDic.Add(MSGID, aDater.Id);
                }
                else
                {
                    int MSGID = NetMgr.SendActImportantData(IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND, (uint)diamond, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_DEC, CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_ADVANCED_ITEMS_DIAMOND, RequestFullOneBoxFinishByDiamond);
                    FillOneBoxDic.Add(MSGID, aDater.Id);
                    TDGAModel.ExpendDiamondConsume((int)diamond, ExpendDiamondType.HighOrderUseDiamond);
                }			}
			break;
		}
		// Returns false in every case, including after handling event 79.
		return false;
	}
	public int EventProority
	{
		get
		{
			// Fixed priority 0 for event dispatch.
			return 0;
		}
	}
    #endregion
}
