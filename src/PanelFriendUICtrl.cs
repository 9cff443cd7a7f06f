/*
 * Runs the friends window, which has three tabs: the friend list, recent helpers and
 * recommendations. OnUGUIComponentInit binds the scene objects found by the names in mFindNames to
 * fields and click handlers. OnShow plays the opening animation and then opens the window straight
 * away, or first requests the friend list when the static requestTime has expired;
 * RequestFriendListFinish stores the reply and continues into OpenUIAnimation. OpenUIAnimation
 * fills all three tabs through ShowPanel and selects the friend tab, and SwitchPanel changes tabs.
 * Friend rows are recycled by UIWrapContent and get their data in OnInitializeFriendItem, while
 * Update keeps a tutorial arrow over a friend row.
 */
using GameEvent;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using PRITANIA;

/// <summary>
/// 脚本作用：
/// 好友界面的总控制器
/// </summary>
public class PanelFriendUICtrl : UGUIUIBase
{
    /// <summary>
    /// Set in OnShow and not cleared in OnHide, so it keeps pointing at this window after it
    /// closes.
    /// </summary>
    public static PanelFriendUICtrl Instance = null;

    /// <summary>
    /// Data index of the player's own entry in the friend list. OnInitializeFriendItem and
    /// SelfImageIconChange compare row indices against it.
    /// </summary>
    public const int PlayerSelf_Index = 0;//玩家自己ID槽位
    /// <summary>
    /// These tab indices serve three purposes: they select the list in ReturnFriendListCount and
    /// GetFriendInfo, and they are positions in threeBtn and threePanel.
    /// </summary>
    public const int FRIEND_LIST_PANEL_INDEX = 0;
    public const int RECENT_HELP_LIST_PANEL_INDEX = 1;
    public const int RECOMMAND_LIST_PANEL_INDEX = 2;
    /// <summary>
    /// Entries in the friend list count that are not shown as friends. For example, a count of 7
    /// with a maximum of 50 is shown as "5/50".
    /// </summary>
    public const int DEFAULT_NOT_FRIEND_LENTH = 2;
    //---------界面1的所有物件------
    private FindComponent mMask;
    private GameObject mThreeBtnGameObject;
    //---End----
    private Animator friendListCountPanelAnim;
    private Text friendListCountText;

    private GameObject recomandCountPoint;

    private Text recomandRedPointCountText;

    private Text recentHelpText;
    private Text recomandPanelText;

    private GameObject arrowObj;
    //-------------------
    FriendItem playerSelfItem;
    //-------------------

    //-----界面所有按钮-----
    public GameObject[] threePanel = new GameObject[3];
    /// <summary>
    /// Filled in the sibling order of the tab container's children. On each button, child 0 is the
    /// selected look and child 1 is the unselected look.
    /// </summary>
    public GameObject[] threeBtn = new GameObject[3];
    /// <summary>
    /// The tab button that is highlighted now. SwitchPanel searches threeBtn for it to find the
    /// index of the previous tab.
    /// </summary>
    GameObject lastChooseStuffBtn = null;
    UIAppearAnimation UIaa;
    //界面是否全部打开
    bool isOpen = false;
    /// <summary>
    /// ScrollRect of the friend list; Update sets it enabled again on every frame.
    /// </summary>
    private ScrollRect myRect;
    private GameObject loadMask;
    public UIWrapContent itemWrapContent;

    /// <summary>
    /// Called for each found component, matched by GameObject name. The FindNames index in each
    /// branch must equal that name's position in mFindNames, and names that match no branch are
    /// ignored.
    /// </summary>
    protected override void OnUGUIComponentInit(FindComponent com)
    {
        UIaa = GetComponent<UIAppearAnimation>();

        if (com.CacheGameobject.name == FindNames[0])
        {
            mMask = com;
            // Clicking the background mask closes the window, just as the Close button does.
            com.GetListener().onClick = CloseThisUI;
        }
        else if (com.CacheGameobject.name == FindNames[1])
        {
            mThreeBtnGameObject = com.gameObject;
            // The child order here becomes the tab index that SwitchPanel later reads back through
            // GetSiblingIndex.
            for (int i = 0; i < mThreeBtnGameObject.transform.childCount; i++)
            {
                threeBtn[i] = mThreeBtnGameObject.transform.GetChild(i).gameObject;
            }
            lastChooseStuffBtn = threeBtn[0];
        }
        else if (com.CacheGameobject.name == FindNames[2])
        {
            com.GetListener().onClick = CloseThisUI;
        }
        else if (com.CacheGameobject.name == FindNames[3])
        {
            threePanel[0] = com.gameObject;
            myRect = com.transform.parent.GetComponent<ScrollRect>();
            itemWrapContent = com.GetComponent<UIWrapContent>();
            // Each row that the wrap content recycles gets its friend data through
            // OnInitializeFriendItem.
            itemWrapContent.onInitializeItem += OnInitializeFriendItem;
        }
        else if (com.CacheGameobject.name == FindNames[4])
        {
            threePanel[1] = com.gameObject;
        }
        else if (com.CacheGameobject.name == FindNames[5])
        {
            // The tab click targets are children of the tab buttons, because SwitchPanel takes the
            // sibling index of the clicked object's parent.
            com.GetListener().onClick = SwitchPanel;
        }
        else if (com.CacheGameobject.name == FindNames[6])
        {
            com.GetListener().onClick = SwitchPanel;
        }
        else if (com.CacheGameobject.name == FindNames[7])
        {
            loadMask = com.CacheGameobject;
            // The loading mask starts hidden.
            loadMask.SetActive(false);
        }
        else if (com.CacheGameobject.name == FindNames[8])
        {
            threePanel[2] = com.gameObject;
        }
        else if (com.CacheGameobject.name == FindNames[9])
        {
            com.GetListener().onClick = SwitchPanel;
        }
        else if (com.CacheGameobject.name == FindNames[10])
        {
            friendListCountPanelAnim = com.GetComponent<Animator>();
            // The count text is the first child of the animated count panel.
            friendListCountText = com.transform.GetChild(0).GetComponent<Text>();
        }
        else if (com.CacheGameobject.name == FindNames[11])
        {
            recomandCountPoint = com.gameObject;
            recomandRedPointCountText = com.transform.GetChild(0).GetComponent<Text>();
        }
        else if (com.CacheGameobject.name == FindNames[12])
        {
            recentHelpText = com.YKText;
            // Default text for an empty recent-help list; ShowPanel shows or clears it again.
            recentHelpText.text = TableMgr.GetLanguageValue(619);
        }
        else if (com.CacheGameobject.name == FindNames[13])
        {
            recomandPanelText = com.YKText;
            recomandPanelText.text = TableMgr.GetLanguageValue(620);
        }
        else if (com.CacheGameobject.name == FindNames[14])
        {
            arrowObj = com.gameObject;
        }
    }

    //脚本中的变量
    public List<string> mFindNames = new List<string>()
    {
        "Mask","TwoBtnGameObject",
        "Close","FriendPanel","RecentHelpPanel","g1",
        "d1","LoadMask","RecomandPanel","f1",
        "FriendListCount",
        "RecomandCount",
        "RecentHelpText",
        "RecomandPanelText",
        "arrow",
    };

    /// <summary>
    /// Supplies mFindNames, the list that OnUGUIComponentInit indexes into.
    /// </summary>
    protected override List<string> FindNames
    {
        get
        {
            return mFindNames;
        }
    }

    //判断第一次进来打开的列表是那个
    public int currentPanelIndex = 0;

    /// <summary>
    /// Set when OnShow gets any non-null parameter. OpenUIAnimation reads it once to jump to the
    /// recommendation tab and then resets it.
    /// </summary>
    private bool isToRecommend;

    protected override void OnCreate()
    {
        // Subscribed once on creation so that the own row can be refreshed when the player's icon
        // changes.
        GamePlayerModel.UserData.Delegate_IconChanged += SelfImageIconChange;
    }

    /// <summary>
    /// Write-only access to the static throttle time; see also ResetTime.
    /// </summary>
    public static int RequestTime
    {
        set { requestTime = value; }
    }

    protected override void OnShow(object param1)
    {
        Instance = this;

        isToRecommend = false;

        SoundMgr.Instance.PlaySound("UI_open", false);
        // Only the presence of a parameter matters here; its value is never read.
        if (param1 != null)
        {
            isToRecommend = true;
        }

        //界面动画
        UIaa.PlayAnimation(UIAppearAnimationEnum.BigToScale).OnStart(
            () => { mMask.gameObject.SetActive(true); }).OnUpdate(() =>
        {
            //背景从黑夜到白天
            mMask.GetComponent<Image>().color =
                new Color(0, 0, 0,
                    Mathf.Clamp(transform.GetChild(1).transform.localScale.x, 0f, 171f / 255));
        });

        // A new request is sent only when the throttle time has passed. For example, a request
        // sent at timestamp 1000 with a restriction of 60 sets requestTime to 1060. Reopening at
        // 1060 reuses the cached data, while reopening at 1061 sends a new request.
        if (requestTime < GameData.mServerTimestamp)
        {
            // Puts the game into its network-loading state until the reply arrives.
            HideContent();

            NetMgr.Client_Request_FriendList(RequestFriendListFinish);

            // The time is set when the request is sent, not when the reply comes, so a failed
            // request also blocks new requests until it expires.
            requestTime = GameData.mServerTimestamp + PlayerDate.Instance.FriendSystemInstance.RESTRICT_REQUEST_FRIEND_DATA_TIME;
        }
        else
        {
            OpenUIAnimation();
        }
    }

    private static int requestTime;

    /// <summary>
    /// Resets the visuals so that the next opening animation starts from nothing: the background
    /// becomes fully transparent and the animated target is scaled to zero.
    /// </summary>
    protected override void OnHide(object param1)
    {
        if (playerSelfItem != null)
        {
            playerSelfItem.OpenOrCloseAnimation(false);
        }
        transform.GetChild(0).GetComponent<Image>().color = new Color(0, 0, 0, 0f);
        UIaa.Tagerttransform[0].localScale = Vector3.zero;
        isOpen = false;
        arrowObj.SetActive(false);

        // If the visit tutorial is at its "click visit" step when the window closes, it goes back
        // to the "click friend button" step so the player is led to reopen the window.
        if (TutorialModel.IsTutorialUnlockAndNotComplete(TutorialSection.VisitNPCIsland))
        {
            if (TutorialModel.GetSectionIndex(TutorialSection.VisitNPCIsland) ==
                TutorialModel.Index_ClickVisitNpcButton)
            {
                TutorialModel.SetStep(TutorialModel.Index_ClickFriendButton, TutorialSection.VisitNPCIsland);
            }
        }
    }

    /// <summary>
    /// Network callback for the friend list; data is expected to be a Friends_module_info.
    /// </summary>
    public void RequestFriendListFinish(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            Friends_module_info returnInfo = (Friends_module_info) data;
            // A status other than success is only logged, and the window still opens with whatever
            // data is already stored.
            if (returnInfo.status == FRIEND_MODULE_ACT_RETURN_STATUS.FRIEND_MODULE_ACT_RETURN_STATUS_SUCCESS)
            {
                PlayerDate.Instance.FriendSystemInstance.RefreshData(returnInfo);
                WelvaroDebug.Log("FriendModel", "刷新列表数据完成", WelvaroDebug.SymbolType.Tag_Zzz);
            }
            else
            {
                Log.Error("出错啦" + returnInfo.status);
            }
            ShowContent();

            OpenUIAnimation();
        }
        else
        {
            // On a network failure the loading state is cleared and the window closes without
            // opening.
            ShowContent();
            UIMgr.Instance.HideUI(UIName);
        }
    }
    /// <summary>
    /// Fills the tabs, applies a pending jump to recommendations and marks the window open; it does
    /// not start an animation itself.
    /// </summary>
    public void OpenUIAnimation()
    {
        ShowPanel();

        if (isToRecommend)
        {
            isToRecommend = false;
            // Passes child 1 of the recommendation button, so that SwitchPanel's parent sibling
            // index resolves to 2.
            SwitchPanel(threeBtn[RECOMMAND_LIST_PANEL_INDEX].transform.GetChild(1).gameObject);
        }
        isOpen = true;
        if (playerSelfItem != null)
        {
            playerSelfItem.OpenOrCloseAnimation(true);
        }
        // Hidden here; Update decides on the next frame whether to show it.
        arrowObj.SetActive(false);
    }

    private void Update()
    {
        // The arrow is shown only while the tutorial is at the "click visit" step and the window
        // is fully open.
        if (TutorialModel.GetSectionIndex(TutorialSection.VisitNPCIsland) == TutorialModel.Index_ClickVisitNpcButton)
        {
            if (isOpen)
            {
                ShowVisitArrow();
            }
            else
            {
                arrowObj.gameObject.SetActive(false);
            }
        }
        else
        {
            arrowObj.gameObject.SetActive(false);
        }
        // Turned back on every frame, whatever else changes it.
        myRect.enabled = true;
    }

    public void OnPublicClick(GameObject go)
    {

    }

    void OnPublicPress(GameObject go, bool state)
    {
    }

    /// <summary>
    /// Does nothing unless the window is open, so clicks during the opening animation are ignored.
    /// </summary>
    void CloseThisUI(GameObject go)
    {
        if (isOpen)
        {
            SoundMgr.Instance.PlayOneShot("UI_close", 1f);

            var tween = UIaa.PlayAnimation(UIAppearAnimationEnum.SmallToScale);
            if (UIMgr.Instance.isOpenUI("PanelFriendMainUI"))
            {
                UIEventManger.Instance.SendEvent(EventEnum.UPDATE_MAINUI_TWEENSTATE);
            }
            // Mirrors the opening fade: the background's alpha follows the content's x scale,
            // capped at 171/255.
            if (tween != null)
                tween.OnUpdate(() =>
                {
                    transform.GetChild(0).GetComponent<Image>().color =
                    new Color(0, 0, 0, Mathf.Clamp(transform.GetChild(1).transform.localScale.x, 0f, 171f / 255));
                }).OnComplete(() =>
                {
                    // The window is hidden only after the closing animation completes.
                    isOpen = false;
                    transform.GetChild(0).gameObject.SetActive(false);
                    UIMgr.Instance.HideUI(UIName);
                });
        }
    }

    private void ShowPanel()
    {
        // The recommendation red point stays visible until today's recommendations are marked as
        // seen.
        if (PlayerProfile.LoadIsShowTodayReccommandFriends())
        {
            recomandCountPoint.gameObject.SetActive(false);
        }
        else
        {
            recomandCountPoint.gameObject.SetActive(true);
        }

        //有关好友的
        int friendListLength = PlayerDate.Instance.FriendSystemInstance.ReturnFriendListCount(FRIEND_LIST_PANEL_INDEX);
        friendListCountText.text = (friendListLength - DEFAULT_NOT_FRIEND_LENTH) + "/" + PlayerDate.Instance.FriendSystemInstance.maxFriendCount;
        // The wrap content receives the full count, including the own entry and the other
        // non-friend entries.
        RefreshContent(friendListLength);

        //有关帮助的
        int helpListLength = PlayerDate.Instance.FriendSystemInstance.ReturnFriendListCount(RECENT_HELP_LIST_PANEL_INDEX);
        if (helpListLength == 0)
        {
            recentHelpText.text = TableMgr.GetLanguageValue(619);
        }
        else
        {
            recentHelpText.text = null;
        }
        // The help and recommendation tabs use ten fixed child rows instead of recycled ones.
        // Entries after the tenth are not shown, and each panel needs at least ten children.
        for (int i = 0; i < 10; i++)
        {
            if (i < helpListLength)
            {
                threePanel[1].transform.GetChild(i).gameObject.SetActive(true);
                threePanel[1].transform.GetChild(i).GetComponent<FriendItem>().initFun(i);
            }
            else
            {
                threePanel[1].transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        //有关推荐的
        int recomandListLength = PlayerDate.Instance.FriendSystemInstance.ReturnFriendListCount(RECOMMAND_LIST_PANEL_INDEX);
        for (int i = 0; i < 10; i++)
        {
            if (i < recomandListLength)
            {
                threePanel[2].transform.GetChild(i).gameObject.SetActive(true);
                threePanel[2].transform.GetChild(i).GetComponent<FriendItem>().initFun(i);
            }
            else
            {
                threePanel[2].transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        // Must run after the recommendation rows are activated, because it counts the active ones.
        ShowRecommandText();

        // Every refresh resets the view to the friend tab and its highlighted button.
        threePanel[0].transform.parent.gameObject.SetActive(true);
        threePanel[1].transform.parent.gameObject.SetActive(false);
        threePanel[2].transform.parent.gameObject.SetActive(false);

        threeBtn[0].transform.GetChild(0).gameObject.SetActive(true);
        threeBtn[0].transform.GetChild(1).gameObject.SetActive(false);

        threeBtn[1].transform.GetChild(0).gameObject.SetActive(false);
        threeBtn[1].transform.GetChild(1).gameObject.SetActive(true);

        threeBtn[2].transform.GetChild(0).gameObject.SetActive(false);
        threeBtn[2].transform.GetChild(1).gameObject.SetActive(true);

        lastChooseStuffBtn = threeBtn[FRIEND_LIST_PANEL_INDEX];

        currentPanelIndex = FRIEND_LIST_PANEL_INDEX;
    }

    /// <summary>
    /// Switches the highlighted button and the visible panel to the tab that owns the clicked
    /// object. The friend count text is refreshed on every click.
    /// </summary>
    public void SwitchPanel(GameObject go)
    {
        currentPanelIndex = go.transform.parent.GetSiblingIndex();//界面的index

        int friendListLength = PlayerDate.Instance.FriendSystemInstance.ReturnFriendListCount(FRIEND_LIST_PANEL_INDEX);
        friendListCountText.text = (friendListLength - DEFAULT_NOT_FRIEND_LENTH) + "/" + PlayerDate.Instance.FriendSystemInstance.maxFriendCount;

        // Clicking the tab that is already selected changes nothing else.
        if (lastChooseStuffBtn != threeBtn[currentPanelIndex])
        {
            // Stays 0 if the previous button is not found in threeBtn.
            int lastIndex = 0;
            for (int i = 0; i < threeBtn.Length; i++)
            {
                if (lastChooseStuffBtn == threeBtn[i])
                {
                    lastIndex = i;
                }
            }
            // Entering the friend tab fires "out" and leaving it fires "enter". Moving between the
            // other two tabs fires neither.
            if (currentPanelIndex == FRIEND_LIST_PANEL_INDEX)
            {
                friendListCountPanelAnim.SetTrigger("out");
            }
            else
            {
                if (lastIndex == FRIEND_LIST_PANEL_INDEX)
                {
                    friendListCountPanelAnim.SetTrigger("enter");
                }
            }
            // Opening recommendations marks them as seen for today and hides both the main UI red
            // point and this window's red point.
            if (currentPanelIndex == 2)
            {
                PlayerProfile.SaveIsShowTodayReccommandFriends(true);
                PanelMainUICtrl.instance.RefreshFriendRedPoint();
                recomandCountPoint.gameObject.SetActive(false);
            }
            lastChooseStuffBtn.transform.GetChild(0).gameObject.SetActive(false);
            lastChooseStuffBtn.transform.GetChild(1).gameObject.SetActive(true);

            threeBtn[currentPanelIndex].transform.GetChild(0).gameObject.SetActive(true);
            threeBtn[currentPanelIndex].transform.GetChild(1).gameObject.SetActive(false);
            lastChooseStuffBtn = threeBtn[currentPanelIndex];

            // Each panel's parent is toggled, not the panel itself.
            threePanel[currentPanelIndex].transform.parent.gameObject.SetActive(true);
            threePanel[lastIndex].transform.parent.gameObject.SetActive(false);
            SoundMgr.Instance.PlaySound("UI_tap", false);

        }

    }

    /// <summary>
    /// Sets the network-loading state; ShowContent clears it.
    /// </summary>
    void HideContent()
    {
        /****协议数据，状态修改为正在请求中*****/
        GameDef.NetIsLoading(INTERNE_STATE.IS_NETING);
    }



    void ShowContent()
    {
        GameDef.NetIsLoading(INTERNE_STATE.No_NETING);
    }

    /// <summary>
    /// Only acts while the friend tab is visible. It moves the arrow to the visit button of the
    /// recycled row bound to data index 1, the entry right after the player's own. If no such row
    /// is visible, the arrow stays where it was.
    /// </summary>
    void ShowVisitArrow()
    {
        if (threePanel[0].transform.parent.gameObject.activeSelf)
        {
            arrowObj.gameObject.SetActive(true);

            for (int i = 0; i < itemWrapContent.ListItem.Count; i++)
            {
                if (itemWrapContent.ListItem[i].index == 1)
                {
                    arrowObj.transform.position = itemWrapContent.ListItem[i].GetComponent<FriendItem>().connecAndVisitBtn.transform.position;
                }
            }

        }
    }

    public void ShowRecommandText()
    {
        // Reads the length of the recommendation list, which is list 2.
        int threeFriendListLength = PlayerDate.Instance.FriendSystemInstance.ReturnFriendListCount(2);
        bool isFriend = false;
        int isShowCout = 0;
        // Counts the active recommendation rows, so the badge never shows more than 10.
        for (int i = 0; i < 10; i++)
        {
            if (threePanel[2].transform.GetChild(i).gameObject.activeSelf)
            {
                isFriend = true;
                isShowCout++;
            }
        }

        // When no rows are active, recommendations count as seen for today and the red point is
        // hidden.
        if (isShowCout > 0)
        {
            recomandRedPointCountText.text = isShowCout.ToString();
        }
        else
        {
            PlayerProfile.SaveIsShowTodayReccommandFriends(true);
            PanelMainUICtrl.instance.RefreshFriendRedPoint();

            recomandCountPoint.gameObject.SetActive(false);

        }
        // The empty text is shown when the list is empty or when no row is active; otherwise it is
        // cleared.
        if (threeFriendListLength == 0)
        {
            recomandPanelText.text = TableMgr.GetLanguageValue(620);
        }
        else if (isFriend)
        {
            recomandPanelText.text = null;
        }
        else
        {
            recomandPanelText.text = TableMgr.GetLanguageValue(620);
        }
    }



    /// <summary>
    /// Makes the next OnShow request fresh data.
    /// </summary>
    public static void ResetTime()
    {
        requestTime = 0;
    }

    #region 刷新items
    //刷新Content
    public void RefreshContent(int dataCount)
    {
        // The second argument is true only while the wrap content still has no data.
        itemWrapContent.Init(dataCount, itemWrapContent.dataCount == 0);
    }

    /// <summary>
    /// Called by the wrap content whenever a recycled row is bound to a data index of the friend
    /// list.
    /// </summary>
    public void OnInitializeFriendItem(GameObject go, int dataIndex)
    {
        FriendItem item = go.GetComponent<FriendItem>();
        FriendStruct fs = PlayerDate.Instance.FriendSystemInstance.GetFriendInfo(dataIndex, FRIEND_LIST_PANEL_INDEX);

        item.SelfStruct = fs;

        // Remembers the row bound to the own entry so that OnHide and OpenUIAnimation can animate
        // it. Because rows are recycled, this is the last row bound to index 0.
        if (dataIndex == PlayerSelf_Index)
        {
            playerSelfItem = item;
        }
    }

    /// <summary>
    /// Updates the stored own entry, then refreshes the visible row bound to index 0, but only
    /// while the friend tab is current.
    /// </summary>
    public void SelfImageIconChange(int iconIndex)
    {
        PlayerDate.Instance.FriendSystemInstance.ChangeSelfStruct(iconIndex);
        if (currentPanelIndex == FRIEND_LIST_PANEL_INDEX)
        {
            for (int i = 0; i < itemWrapContent.ListItem.Count; i++)
            {
                if (itemWrapContent.ListItem[i].index == PlayerSelf_Index)
                {
                    itemWrapContent.ListItem[i].GetComponent<FriendItem>().RefreshContent();
                }
            }
        }
    }

    #endregion
}
