/*
 * Shows a ranking panel with three categories (daily-mission clover score, likes, prosperity),
 * each with three scopes (global, facebook, in-game). InitData, subscribed to
 * RankingModel.Event_RerefshRanking, picks the category's RankingData and the scope's dictionary,
 * fills a pool of row items, and shows the player's own row. Category tabs go through
 * CanvasToggleChange, which always lands on the global scope, and scope tabs go through
 * ButtonToggleChange. All of these share currentData, currentCanvas and currentClickImage, and the
 * GameObject name of currentClickImage identifies the scope. Clicking a row shows a visit-island
 * button, and a repeating timer asks RankingModel to reload the current category and scope.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using System;
using System.Collections;
using SimpleJson;

public class PanelRankingUICtrl : UIBase {
    /// <summary>
    /// Background sizes and positions for the check-self popup: Init is collapsed, Max is an
    /// overshoot, and Actual is the open resting state. Opening goes Init→Max in 0.35s, then
    /// settles to Actual in 0.15s. Closing goes to Max, then back to Init.
    /// </summary>
    private readonly Vector2 checkSelfBackGroundInitSize = new Vector2(782f, 172f);        //人物榜背景初始大小
    private readonly Vector2 checkSelfBackGroundInitPos = new Vector2(6f, -222f);          //人物榜背景初始位置
    private readonly Vector2 checkSelfBackGroundActualSize = new Vector2(782f, 538.8f);    //人物榜背景实际大小
    private readonly Vector2 checkSelfBackGroundActualPos = new Vector2(6f, -44.1f);        //人物榜背景实际位置
    private readonly Vector2 checkSelfBackGroundMaxSize = new Vector2(782f, 592.68f);      //人物榜背景最大大小
    private readonly Vector2 checkSelfBackGroundMaxPos = new Vector2(6f, -12f);            //人物榜背景最大位置
    /// <summary>
    /// The visit button is reset to this anchored position and size by InitData, and grows from
    /// InIsland_Init_Size to InIsland_Actual_Size over 0.2s when shown.
    /// </summary>
    private readonly Vector2 InIsland_Init_AnchorsPos = new Vector2(-74, 71);              //进入岛好友按钮起始位置
    private readonly Vector2 InIsland_Init_Size = new Vector2(44f, 36f);                   //进入岛好友按钮起始大小
    private readonly Vector2 InIsland_Actual_Size = new Vector2(173f, 77f);                //进入岛好友按钮实际大小

    /// <summary>
    /// Selected-tab sprite names used by RankingButtonImageChange. The unselected ones below are
    /// used by RankingButtonImageReset.
    /// </summary>
    private const string Ranking_tapped_Left = "Ranking_tapped_btn_left";           //左侧页签选中图片名
    private const string Ranking_tapped_Mid = "Ranking_tapped_btn_mid";             //中间页签选中图片名
    private const string Ranking_tapped_Right = "Ranking_tapped_btn_right";         //右侧页签选中图片名
    private const string Ranking_btn_left = "Ranking_btn_left";                     //左侧页签未选中图片名
    private const string Ranking_btn_mid = "Ranking_btn_mid";                       //中间页签未选中图片名
    private const string Ranking_btn_right = "Ranking_btn_right";                   //右侧页签未选中图片名

    /// <summary>
    /// Template row. Clones are parented to the template's own parent, so they land in the same
    /// scroll content.
    /// </summary>
    public RankingItem itemPrefab;       //排行榜Item预制体对象

    public ScrollRect scrollRect;        //滚动视图
    public Button backGroundButton;      //背景关闭按钮

    //UIText
    public Text uiTitleText;                //ui标题Text
    public Button closeButton;              //X按钮
    public Text rankigDescriptioText;       //排行榜描述Text
    public Text refreshTimeText;            //刷新时间Text

    //排行榜类型按钮
    public Canvas cloverCanvas;          //四叶草画布
    public Button cloverButton;          //四叶草排行榜按钮
    public Canvas likeCanvas;            //点赞画布
    public Button likeButton;            //点赞排行按钮
    public Canvas prosperityCanvas;          //繁荣度画布
    public Button prosperityButton;          //繁荣度排行按钮

    public Button globalButton;          //全球排行按钮
    public Image globalImage;            //全球排行按钮图片
    public Text globalText;              //全球排行按钮文字
    public Button facebookButton;        //facebook按钮
    public Image facebookImage;          //facebook按钮图片
    public Text facebookText;            //facebook按钮文字
    public Button insideTheGameButton;   //游戏内按钮
    public Image insideTheGameImage;     //游戏内按钮图片
    public Text insideTheGameText;       //游戏内按钮文字

    public UIAppearAnimation uiAnimation;   //整体UI动画

    //InIsLand相关
    public RectTransform inIsLandButtonObj;              //进入岛好友的GameObject对象
    public Button inIsLandButton;                   //进入岛好友按钮
    public Text inIslandText;                       //进入岛好友文字
    /// <summary>
    /// Only indices 0 and 1 are faded, so the list needs at least two images.
    /// </summary>
    public List<Image> inIsLandImageList;           //进入岛好友两张背景图

    public RankingItem selfItem;                     //玩家的“我”和排行榜
    public RectTransform selfScoreKuang;             //我下面的数值框

    public Button checkSelfRankingButton;        //查看自己排名按钮

    public Image checkSelfBackGroundImage;            //查看自己排名的背景框
    public RectTransform checkSelfBackGroundTrans;    //查看自己排名的背景框restTransform组件
    public Button checkSelfCloseButton;               //查看自己排名的退出按钮

    public GameObject checkSelfObj;                   //查看自己排名的整体显示对象

    /// <summary>
    /// Slot i is laid out at checkSelfPosList[i] and shows the entry with key i+1. The list must
    /// not have more entries than checkSelfPosList, or the get-in coroutine indexes past it.
    /// </summary>
    public List<RankingItem> checkSelfList = new List<RankingItem>();                //查看自己排名的5个item的集合

    /// <summary>
    /// Set from the clicked row's Data.ID and sent with the friend-data request.
    /// </summary>
    private int currentInLandId;   //当前进入岛id
 
    /// <summary>
    /// Passed to TimeDelay.Delay. Update builds a TimeSpan from the remaining time as seconds, so
    /// 360 starts the countdown at 06:00.
    /// </summary>
    private int Ranking_Update_Time = 360;      //排行榜刷新间隔时间 
    /// <summary>
    /// Five local target positions, one per check-self slot. The get-out animation sends every row
    /// to the last one.
    /// </summary>
    private List<Vector3> checkSelfPosList = new List<Vector3>() { new Vector3(-353, 160, 0), new Vector3(-353, 73.9f, 0), new Vector3(-353, -12, 0), new Vector3(-353, -98, 0), new Vector3(-353, -184, 0) };//查看自己排名显示item位置集合

    /// <summary>
    /// currentData, currentCanvas and currentClickImage together describe what is on screen. Tab
    /// handlers read the old value before overwriting it.
    /// </summary>
    public RankingData currentData;                  //当前排行榜数据
    private Canvas currentCanvas;                    //当前类型画布
    public Image currentClickImage;

    //刷新时间戳
    private TimeDelayData timeData;

    /// <summary>
    /// Blocks re-entry into the open and close animations. It is cleared by a delayed call: 1s
    /// after opening, and checkSelfList.Count × 0.2s after closing.
    /// </summary>
    private bool isAnimationRun;                     //查看自己排名动画是否进行中

    public static PanelRankingUICtrl Instance { get; private set; }

    /// <summary>
    /// Builds a new empty list on every read.
    /// </summary>
    protected override List<string> FindNames {
        get {
            return new List<string>();
        }
    }

    /// <summary>
    /// Wires every listener once. The tab lambdas capture the specific canvas or image, so each
    /// handler always receives its own control. Check-self rows start stacked at selfItem's
    /// position so the get-in animation can fly them out to their slots. The popup background
    /// starts collapsed, and the refresh timer chain starts here.
    /// </summary>
    protected override void OnCreate() {
        Instance = this;
        RankingModel.Event_RerefshRanking += InitData;

        scrollRect.onValueChanged.AddListener(OnValueChangeScrollRect);

        uiTitleText.text = TableMgr.GetLanguageValue(635);
        rankigDescriptioText.text = TableMgr.GetLanguageValue(658);
        globalText.text = TableMgr.GetLanguageValue(654);
        facebookText.text = TableMgr.GetLanguageValue(655);
        insideTheGameText.text = TableMgr.GetLanguageValue(656);

        backGroundButton.onClick.AddListener(CloseButtonClick);
        closeButton.onClick.AddListener(CloseButtonClick);

        inIsLandButton.onClick.AddListener(InIsLandButtonClick);
        inIslandText.text = TableMgr.GetLanguageValue(527);

        cloverButton.onClick.AddListener(() => CloverButtonClick(cloverCanvas));
        likeButton.onClick.AddListener(() => LikeButtonClick(likeCanvas));
        prosperityButton.onClick.AddListener(() => ProsperityButtonClick(prosperityCanvas));
        globalButton.onClick.AddListener(() => GlobalButtonClick(globalImage));
        facebookButton.onClick.AddListener(() => FacebookButtonClick(facebookImage));
        insideTheGameButton.onClick.AddListener(() => InsideTheGameButtonClick(insideTheGameImage));

        checkSelfCloseButton.onClick.AddListener(CheckSelfCloseButtonClick);
        checkSelfRankingButton.onClick.AddListener(CheckSelfRankingButtonClick);

        for (int i = 0; i < checkSelfList.Count; i++) {
            checkSelfList[i].Event_ItemClick += RankingItemClick;
            checkSelfList[i].transform.position = selfItem.transform.position;
        }
        checkSelfBackGroundTrans.sizeDelta = checkSelfBackGroundInitSize;
        // Resets the popup background's alpha to 1. The open and close sequences fade it between 1
        // and 0.
        checkSelfBackGroundImage.color = Color.white;
        RefreshTimeUpdate();
        LoadingUI.Event_RECONNECTION += EventReconnection;
    }

   
    /// <summary>
    /// async出错处理
    /// </summary>
    private void EventReconnection() {
        isNetRequest = false;
    }

    /// <summary>
    /// The parameter is ignored. Every show only replays the entrance animation.
    /// </summary>
    protected override void OnShow(object param1) {
        //前往背景大变小动画
        uiAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale);
    }

    /// <summary>
    /// Runs every frame while timeData exists. Only minutes and seconds are printed, so a remaining
    /// time of 3725 seconds would read 02:05. With the 360-second interval the value stays below an
    /// hour.
    /// </summary>
    private void Update() {
        if(timeData != null) {
            TimeSpan span = new TimeSpan(0, 0, (int)timeData.GetRemainingTime());
            refreshTimeText.text = TableMgr.GetLanguageValue(657) + span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00");
        } 
    }


    /// <summary>
    /// 刷新排行榜
    /// </summary>
    public void InitData(RankType type,string name) {
        Log.Warning(type.ToString() + "----" + name);
        cloverCanvas.sortingLayerName = "UI";
        likeCanvas.sortingLayerName = "UI";
        prosperityCanvas.sortingLayerName = "UI";
        inIsLandButtonObj.anchoredPosition = InIsland_Init_AnchorsPos;
        inIsLandButtonObj.sizeDelta = InIsland_Init_Size;
        switch (type) {
            case RankType.Ranking_everydaymission_score_icon:
                currentCanvas = cloverCanvas;
                likeCanvas.sortingOrder = 1019;
                prosperityCanvas.sortingOrder = 1019;
                currentData = RankingModel.everydayMission_Score;
                rankigDescriptioText.text = TableMgr.GetLanguageValue(658);
                break;
            case RankType.Ranking_like_icon:
                currentCanvas = likeCanvas;
                cloverCanvas.sortingOrder = 1019;
                prosperityCanvas.sortingOrder = 1019;
                currentData = RankingModel.like;
                rankigDescriptioText.text = TableMgr.GetLanguageValue(659);
                break;
            case RankType.Ranking_prosperty_icon:
                currentCanvas = prosperityCanvas;
                likeCanvas.sortingOrder = 1019;
                cloverCanvas.sortingOrder =  1019;
                currentData = RankingModel.prosperty;
                rankigDescriptioText.text = TableMgr.GetLanguageValue(660);
                break;
        }
        // These defaults remain when name matches no case: an empty dictionary hides every row,
        // and a fresh RankingItemData is shown as the player's row.
        Dictionary<int, RankingItemData> items = new Dictionary<int, RankingItemData>();
        RankingPositioningType posType = RankingPositioningType.None;
        RankingItemData selfData = new RankingItemData();
        switch (name) {
            case "GlobalButton":
                RankingButtonImageChange(globalImage.name);
                currentClickImage = globalImage;
                RankingButtonImageReset(facebookImage.name);
                RankingButtonImageReset(insideTheGameImage.name);
                items = currentData.globalDict;
                posType = currentData.globalPosType;
                selfData = currentData.globalItemData;
                break;
            case "FacebookButton":
                items = currentData.facebookDict;
                posType = currentData.facebookPosType;
                selfData = currentData.facebookItemData;
                RankingButtonImageChange(facebookImage.name);
                currentClickImage = facebookImage;
                RankingButtonImageReset(globalImage.name);
                RankingButtonImageReset(insideTheGameImage.name);
                break;
            case "InsideTheGameButton":
                items = currentData.insideTheGameDict;
                posType = currentData.insidTheGamePosType;
                selfData = currentData.insideTheGameItemData;
                RankingButtonImageChange(insideTheGameImage.name);
                currentClickImage = insideTheGameImage;
                RankingButtonImageReset(facebookImage.name);
                RankingButtonImageReset(globalImage.name);
                break;
        }

        currentCanvas.sortingOrder = 1021;

        // Rows are instantiated on the first fill. Later refreshes reuse them and add rows when a
        // set has more entries.
        if (rankingItemList.Count == 0) {
            CreatRankingItems(items);
        } else {
            RerefshRanking(items);
        }
        CheckSelfRankingButtonGameObjectActive(posType);
        selfItem.ItemShow(selfData);
        // Reapplies the selected sprite to whichever tab is current. This includes a tab kept from
        // an earlier call when name matched no case.
        RankingButtonImageChange(currentClickImage.name);
    }

    /// <summary>
    /// 进入岛屿按钮点击事件
    /// </summary>
    private void InIsLandButtonClick() {
        if (isNetRequest) {
            return;
        }
        isNetRequest = true;
        InIsLandButtonSetActiveFalseAnimation();
        NetMgr.Client_Request_Friend_GameData(currentInLandId, InFriendIsLandCallBack);
        GameDef.NetIsLoading(INTERNE_STATE.IS_NETING);
    }

    /// <summary>
    /// 类型按钮切换点击的事件
    /// </summary>
    /// <param name="canvas"></param>
    private void ProsperityButtonClick(Canvas canvas) {
        Log.Debug("查看繁荣度排行榜");
        CanvasToggleChange(660, canvas, RankingModel.prosperty);
    }
    private void LikeButtonClick(Canvas canvas) {
        Log.Debug("查看点赞排行榜");
        CanvasToggleChange(659, canvas, RankingModel.like);
    }

    /// <summary>
    /// 点击四叶草
    /// </summary>
    /// <param name="canvas"></param>
    private void CloverButtonClick(Canvas canvas) {
        Log.Debug("查看每日人物排行榜");
        CanvasToggleChange(658, canvas, RankingModel.everydayMission_Score);
    }

    /// <summary>
    /// Scope handlers pass the current category's dictionary, position type and own-row data for
    /// the chosen scope to ButtonToggleChange.
    /// </summary>
    private void InsideTheGameButtonClick(Image  image) {
        ButtonToggleChange(image, currentData.insideTheGameDict, currentData.insidTheGamePosType, currentData.insideTheGameItemData);
    }

    private void FacebookButtonClick(Image image) {
        ButtonToggleChange(image, currentData.facebookDict, currentData.facebookPosType, currentData.facebookItemData);
        Log.Debug("点击了facebook排行榜");
    }

    private void GlobalButtonClick(Image image) {
        Log.Debug("点击了全球排行榜");
        ButtonToggleChange(image, currentData.globalDict, currentData.globalPosType, currentData.globalItemData);
    }

    /// <summary>
    /// 排行榜item点击事件
    /// </summary>
    private void RankingItemClick(RankingItem obj) {
        Vector3 vector = inIsLandButtonObj.transform.position;
        vector.y = obj.transform.position.y - 44f;//向下偏44;
        currentInLandId = obj.Data.ID;
        InIsLandButtonSetActiveTrueAnimation(vector);
    }

    /// <summary>
    /// 查看自己排名点击事件
    /// </summary>
    private void CheckSelfRankingButtonClick() {
        InIsLandButtonSetActiveFalseAnimation();

        if (IsCanShowSelfCheckRanking()) {
            int ranking;
            if(currentClickImage.name == RankingLableType.GlobalButton.ToString()) {
                ranking = currentData.globalRanking;
            } else {
                ranking = currentData.insideTheGameRanking;
            }
            if(ranking > 7) {
                scrollRect.content.DOAnchorPos(new Vector2(0f, 474f), 0.2f);
            } else if(ranking > 3) {
                scrollRect.content.DOAnchorPos(new Vector2(0f, 235f), 0.2f);
            } else {
                scrollRect.content.DOAnchorPos(new Vector2(0f, 0f), 0.2f);
            }
            return;
        }

        if (isAnimationRun) {
            return;
        }
        isAnimationRun = true;
        switch (currentClickImage.name) {
            case "GlobalButton":
                
                RefreshCheckSelfList(currentData.globalCheckSelfDict);
                break;
            case "FacebookButton":
                RefreshCheckSelfList(currentData.facebookCheckSelfDict);
                break;
            case "InsideTheGameButton":
                RefreshCheckSelfList(currentData.insideTheGameCheckSelfDict);
                break;
        }
        checkSelfObj.gameObject.SetActive(true);
        //显示周围人物排行
        checkSelfBackGroundImage.DOFade(1, 0.5f);
        checkSelfBackGroundTrans.DOAnchorPos(checkSelfBackGroundMaxPos, 0.35f);
        checkSelfBackGroundTrans.DOSizeDelta(checkSelfBackGroundMaxSize, 0.35f).OnComplete(() => {
            checkSelfBackGroundTrans.DOSizeDelta(checkSelfBackGroundActualSize, 0.15f);
            checkSelfBackGroundTrans.DOAnchorPos(checkSelfBackGroundActualPos, 0.15f);
        });
        StartCoroutine(RunGetInAnimation());
        Timer.AddDelayFunc(1f, () => isAnimationRun = false);
    }

    /// <summary>
    /// 查看自己的排名退出按钮事件
    /// </summary>
    private void CheckSelfCloseButtonClick() {
        InIsLandButtonSetActiveFalseAnimation();
        if (isAnimationRun) {
            return;
        }
        isAnimationRun = true;
        //还原周围排名始动画
        checkSelfBackGroundTrans.DOAnchorPos(checkSelfBackGroundMaxPos, 0.15f);
        checkSelfBackGroundTrans.DOSizeDelta(checkSelfBackGroundMaxSize, 0.15f).OnComplete(()=> {
            checkSelfBackGroundImage.DOFade(0, 0.5f);
            checkSelfBackGroundTrans.DOSizeDelta(checkSelfBackGroundInitSize, 0.35f);
            checkSelfBackGroundTrans.DOAnchorPos(checkSelfBackGroundInitPos, 0.35f);
        });
        StartCoroutine(RunGetOutAnimation());
        Timer.AddDelayFunc(checkSelfList.Count * 0.2f, () => {
            checkSelfObj.gameObject.SetActive(false);
            isAnimationRun = false;
        });
    }

    /// <summary>
    /// 退出按钮
    /// </summary>
    private void CloseButtonClick() {
        InIsLandButtonSetActiveFalseAnimation();
        //返回时背景由大变小
        uiAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale).OnComplete(()=> {
            UIMgr.Instance.HideUI(UIName);
        });
    }

    /// <summary>
    /// 刷新排行榜显示
    /// </summary>
    /// <param name="dict"></param>
    private void RerefshRanking(Dictionary<int, RankingItemData> dict) {
        while (rankingItemList.Count < dict.Count) {
            CreatRankingItem();
        }
        for (int i = 0; i < rankingItemList.Count; i++) {
            if (dict.ContainsKey(i+1)) {
                rankingItemList[i].gameObject.SetActive(true);
                rankingItemList[i].ItemShow(dict[i + 1]);
            } else {
                rankingItemList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 当拖拽滚动视图时触发
    /// </summary>
    /// <param name="arg0"></param>
    private void OnValueChangeScrollRect(Vector2 arg0) {
        if (inIsLandButtonObj.gameObject.activeSelf) {
            InIsLandButtonSetActiveFalseAnimation();
        }
    }

    /// <summary>
    /// 访问好友岛屿回调方法
    /// </summary>
    /// <param name="msgID"></param>
    /// <param name="data"></param>
    /// <param name="isSucceed"></param>
    private void InFriendIsLandCallBack(int msgID,object data,bool isSucceed) {
        if (isSucceed) {
            uiAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale);
            GameDef.LoadingFriendIsland((RALREREL.Friend_data)data, EventReconnection);
        }
    }

    /// <summary>
    /// 改变查看自己排名按钮显示
    /// </summary>
    /// <param name="type"></param>
    private void CheckSelfRankingButtonGameObjectActive(RankingPositioningType type) {
        if (type == RankingPositioningType.Outside) {
            checkSelfRankingButton.gameObject.SetActive(false);
            selfScoreKuang.anchoredPosition = new Vector3(256, 0, 0);
        } else {
            checkSelfRankingButton.gameObject.SetActive(true);
            selfScoreKuang.anchoredPosition = new Vector3(181.6f, 0, 0);
        }
    }

    /// <summary>
    /// 创建排行榜Item
    /// </summary>
    /// <param name="items"></param>
    private void CreatRankingItems(Dictionary<int, RankingItemData> items) {
        foreach (var item in items) {
            RankingItem ranking = CreatRankingItem();
            ranking.gameObject.SetActive(true);
            ranking.ItemShow(item.Value);
        }
    }

    /// <summary>
    /// Clones the template under the template's parent, passing false so local layout values are
    /// kept. It subscribes the row's click to RankingItemClick and adds it to the pool that
    /// RerefshRanking reuses.
    /// </summary>
    private RankingItem CreatRankingItem() {
        RankingItem ranking = GameObject.Instantiate(itemPrefab);
        ranking.transform.SetParent(itemPrefab.transform.parent,false);
        ranking.Event_ItemClick += RankingItemClick;
        rankingItemList.Add(ranking);
        return ranking;
    }


    private List<RankingItem> rankingItemList = new List<RankingItem>();   //排行榜item集合

    private bool isNetRequest;      //是否正在请求好友岛屿数据


    /// <summary>
    /// 隐藏继续访问好友按钮
    /// </summary>
    private void InIsLandButtonSetActiveFalseAnimation() {
        inIslandText.DOFade(0, 0.2f);
        inIsLandImageList[0].DOFade(0, 0.2f);
        inIsLandImageList[1].DOFade(0, 0.2f).OnComplete(()=> {
            inIsLandButtonObj.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// 显示继续访问好友按钮
    /// </summary>
    /// <param name="v3"></param>
    private void InIsLandButtonSetActiveTrueAnimation(Vector3 v3) {
        inIslandText.DOFade(1, 0.2f);
        inIsLandImageList[0].DOFade(1, 0.2f);
        inIsLandImageList[1].DOFade(1, 0.2f);
        inIsLandButtonObj.transform.position = v3;
        inIsLandButtonObj.gameObject.SetActive(true);
        inIsLandButtonObj.sizeDelta = InIsland_Init_Size;
        inIsLandButtonObj.DOSizeDelta(InIsland_Actual_Size, 0.2f);
    }

    /// <summary>
    /// Switching category always selects the global scope and scrolls to the top. Rows are
    /// refreshed from the new data's global dictionary before currentData is replaced. The old
    /// canvas drops to 1019 before currentCanvas changes, and the new one rises to 1021.
    /// </summary>
    private void CanvasToggleChange(int key, Canvas canvas, RankingData data) {
        scrollRect.content.DOAnchorPos(new Vector2(0f, 0f), 0.2f);
        InIsLandButtonSetActiveFalseAnimation();
        rankigDescriptioText.text = TableMgr.GetLanguageValue(key);
        RerefshRanking(data.globalDict);
        currentData = data;
        RankingButtonImageReset(currentClickImage.name);
        RankingButtonImageChange(globalImage.name);
        currentClickImage = globalImage;
        currentCanvas.sortingOrder = 1019;
        currentCanvas = canvas;
        currentCanvas.sortingOrder = 1021;
        CheckSelfRankingButtonGameObjectActive(currentData.globalPosType);
        selfItem.ItemShow(currentData.globalItemData);
    }

    /// <summary>
    /// 排行榜内页签按钮点击事件
    /// </summary>
    /// <param name="image"></param>
    private void ButtonToggleChange(Image image,Dictionary<int,RankingItemData> data,RankingPositioningType posType, RankingItemData selfData) {
        scrollRect.content.DOAnchorPos(new Vector2(0f, 0f), 0.2f);
        InIsLandButtonSetActiveFalseAnimation();
        RankingButtonImageReset(currentClickImage.name);
        RankingButtonImageChange(image.name);
        currentClickImage = image;
        RerefshRanking(data);
        CheckSelfRankingButtonGameObjectActive(posType);
        selfItem.ItemShow(selfData);
    }

    /// <summary>
    /// 排行榜页签点击选中图片变换
    /// </summary>
    /// <param name="imageName"></param>
    private void RankingButtonImageChange(string imageName) {
        switch (imageName) {
            case "GlobalButton":
                globalImage.sprite = ComUtil.GetSpriteForGameGUI_Ranking_AtlasBySpriteName(Ranking_tapped_Left);
                break;
            case "FacebookButton":
                facebookImage.sprite = ComUtil.GetSpriteForGameGUI_Ranking_AtlasBySpriteName(Ranking_tapped_Mid);
                break;
            case "InsideTheGameButton":
                insideTheGameImage.sprite = ComUtil.GetSpriteForGameGUI_Ranking_AtlasBySpriteName(Ranking_tapped_Right);
                break;
        }
    }

    /// <summary>
    /// 排行榜页签未选中图片变换
    /// </summary>
    /// <param name="imageName"></param>
    private void RankingButtonImageReset(string imageName) {
        switch (imageName) {
            case "GlobalButton":
                globalImage.sprite = ComUtil.GetSpriteForGameGUI_Ranking_AtlasBySpriteName(Ranking_btn_left);
                break;
            case "FacebookButton":
                facebookImage.sprite = ComUtil.GetSpriteForGameGUI_Ranking_AtlasBySpriteName(Ranking_btn_mid);
                break;
            case "InsideTheGameButton":
                insideTheGameImage.sprite = ComUtil.GetSpriteForGameGUI_Ranking_AtlasBySpriteName(Ranking_btn_right);
                break;
        }
    }

    /// <summary>
    /// 刷新时间轮训
    /// </summary>
    private void RefreshTimeUpdate() {
        timeData = TimeDelay.Delay(Ranking_Update_Time, TimeUpdateCallBack);
    }

    /// <summary>
    /// 刷新时间回调
    /// </summary>
    /// <param name="callbackObj"></param>
    private void TimeUpdateCallBack(System.Object callbackObj) {
        RefreshTimeUpdate();
        RankingModel.InitData(currentData.curType, currentClickImage.name);
    }

    /// <summary>
    /// 是否能显示周围人物排行的tag
    /// </summary>
    /// <returns></returns>
    private bool IsCanShowSelfCheckRanking() {
        switch (currentClickImage.name) {
            case "GlobalButton":
                return currentData.globalPosType == RankingPositioningType.Position;
            case "FacebookButton":
                return currentData.facebookPosType == RankingPositioningType.Position;
            case "InsideTheGameButton":
                return currentData.insidTheGamePosType == RankingPositioningType.Position;
            default:
                return false;
        }
    }


    /// <summary>
    /// 刷新查看自己显示list
    /// </summary>
    /// <param name="dict"></param>
    private void RefreshCheckSelfList(Dictionary<int, RankingItemData> dict) {
        for(int i = 0; i < checkSelfList.Count; i++) {
            if (dict.ContainsKey(i + 1)) {
                checkSelfList[i].gameObject.SetActive(true);
                checkSelfList[i].ItemShow(dict[i + 1]);
            } else {
                checkSelfList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The wait after row i is 0.1 × (1 − 0.1i) seconds. For five rows that is 0.1, 0.09, 0.08,
    /// 0.07 and 0.06s, so later rows follow faster.
    /// </summary>
    private IEnumerator RunGetInAnimation() {
        for(int i = 0; i < checkSelfList.Count; i++) {
            checkSelfList[i].PlayGetInAnimation(checkSelfPosList[i]);
            yield return new WaitForSeconds(0.1f*(1f - i * 0.1f));
        }
    }

    /// <summary>
    /// Every row moves to the last slot position with the same shrinking stagger as the get-in
    /// animation. The popup is hidden afterwards by the delayed call in CheckSelfCloseButtonClick.
    /// </summary>
    private IEnumerator RunGetOutAnimation() {
        for (int i = 0; i < checkSelfList.Count; i++) {
            checkSelfList[i].PlayGetOutAnimation(checkSelfPosList[checkSelfPosList.Count-1]);
            yield return new WaitForSeconds(0.1f * (1f - i * 0.1f));
        }
    }
}
