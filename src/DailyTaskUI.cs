/*
 * Drives the daily task window: it shows each task, the day count, the score, the pieces count,
 * and a progress bar that fills as tasks are completed. When the window opens, it either requests
 * fresh task data or draws straight away; once the data is ready, InitOpenUI fills everything.
 * Finishing all tasks animates the bar and then hands out the reward box items. Each exit button
 * records a CloseState, which CloseThisUI reads once the close animation delay has passed to
 * decide which screen or camera move comes next.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using RALREREL;

public class DailyTaskUI : UGUIUIBase
{
    /// <summary>
    /// Bar widths indexed by completed task count, e.g. 2 completed tasks give a width of 552; the
    /// four entries cover counts 0 through MAX_TASK_COUNT.
    /// </summary>
    public readonly int[] FOUR_STEP_WIDTH_VALUE = new int[] { 0, 275, 552, 780 };
    public readonly int BUILDING_ID = 60013;
    public readonly int MAX_TASK_COUNT = 3;
    /// <summary>
    /// Set by the buttons before closing and read inside CloseThisUI's delayed callback, then reset
    /// to normal there.
    /// </summary>
    CloseState myCloseState;

    public Text titleText;
    public Text finishAllTaskDayCountText;
    public Text totalScoreText;
    public Text rankText;
    public Text piecesText;
    public Text gotoShopText;
    public Text shopText;
    public LinkImageText shopDescribeText;
    public Text rewardGetText;
    public Text rewardPanelText;
    public GameObject rewardGetObj;
    public GameObject rewardPanel;

    public Button closeBtn;
    public Button rankBtn;
    public Button rewardBoxBtn;
    public Button gotoShopBtn;
    public Button maskBtn;
    public RectTransform totalProgressBar;

    public Animator bgAnim;
    public UIAppearAnimation selfAnimation;
    public DailyTaskPanel[] myTaskPanel = new DailyTaskPanel[3];
    public Sprite[] taskBg = new Sprite[4];
    public ParticleSystem myParticle;

    /// <summary>
    /// Handle and call counter for the repeating DotweenCycle timer; OnHide detaches the handle and
    /// zeroes the counter so the next opening restarts the cycle.
    /// </summary>
    TimeDelayData cycleTD;
    int cycleCount = 0;

    #region UIBase multiple UI related
    protected override List<string> FindNames
    {
        get
        {
            // No extra named children are looked up for this UI.
            return new List<string>(0);
        }
    }

    protected override void OnCreate()
    {
        InitText();
        AddButtonFunction();
        // Removing before adding keeps a single subscription even if OnCreate runs more than once;
        // the event calls InitOpenUI when requested task data arrives.
        DailyTaskDataModel.Event_InitDataOver -= InitOpenUI;
        DailyTaskDataModel.Event_InitDataOver += InitOpenUI;
    }

    protected override void OnShow(object param1)
    {
        // Stops and hides the completion particles left over from a previous opening; they are
        // only shown again after all tasks are finished.
        myParticle.Stop();
        myParticle.gameObject.SetActive(false);
        shopDescribeText.gameObject.SetActive(false);
        shopDescribeText.text = string.Format(TableMgr.GetLanguageValue(633), " <quad name=1 size=44 width=1 /> ");
        myCloseState = CloseState.normal;
        // The reward panel starts collapsed, and mode slot 1 is reset so the first ShowRewardBox
        // tap plays BigToScale.
        rewardPanel.transform.localScale = Vector3.zero;
        selfAnimation.CurrentMode[1] = UIAppearAnimationEnum.SmallToScale;
        // Requests are throttled: once the stored time has passed, the loading state is shown,
        // data is requested, and the next allowed request time is pushed forward. Otherwise the
        // cached data is drawn at once.
        if (DailyTaskDataModel.RequestTime < GameData.mServerTimestamp)
        {
            HideContent();
            DailyTaskDataModel.InitDailyTask();
            DailyTaskDataModel.RequestTime = GameData.mServerTimestamp + PlayerDate.Instance.FriendSystemInstance.RESTRICT_REQUEST_FRIEND_DATA_TIME;
        }
        else
            InitOpenUI();

        SoundMgr.Instance.PlaySound("UI_open");
    }

    protected override void OnHide(object param1)
    {
        // The width is reset to 499 because DotweenCycle nudges it by 0.01 per step.
        if (cycleTD != null)
        {
            TimeDelay.DetachTimeDelay(cycleTD);
            cycleCount = 0;
            shopDescribeText.rectTransform.sizeDelta = new Vector2(499f, shopDescribeText.rectTransform.sizeDelta.y);
        }
    }
    #endregion

    void InitOpenUI()
    {
        ShowContent();
        InitTaskPanelData();
        ShowScoreAndPiecesCount();
        RefreshTotalProgress(false);
        // Shows the reward-taken marker without animation when the box was already earned earlier.
        rewardGetObj.SetActive(DailyTaskDataModel.IsGetRewardBox);
        bgAnim.SetTrigger("enter");
        shopDescribeText.gameObject.SetActive(true);
        // Must run after the text object is activated above, since it adjusts that object's width.
        DotweenCycle();
    }

    void InitTaskPanelData()
    {
        if (DailyTaskDataModel.TaskDataDic != null)
        {
            // Assumes the dictionary keys are 0, 1, 2… matching the panel slots.
            for (int i = 0; i < DailyTaskDataModel.TaskDataDic.Values.Count; i++)
            {
                myTaskPanel[i].SelfTaskData = DailyTaskDataModel.TaskDataDic[i];
            }
        }
    }

    void InitText()
    {
        titleText.text = TableMgr.GetLanguageValue(634);
        rankText.text = TableMgr.GetLanguageValue(635);
        gotoShopText.text = TableMgr.GetLanguageValue(631);
        shopText.text = TableMgr.GetLanguageValue(632);
        rewardGetText.text = TableMgr.GetLanguageValue(672);
        rewardPanelText.text = TableMgr.GetLanguageValue(671);
        shopDescribeText.text = string.Format(TableMgr.GetLanguageValue(633), "<quad name=1 size=44 width=1 />");
    }
    
    void AddButtonFunction()
    {
        closeBtn.onClick.AddListener(CloseThisUI);
        maskBtn.onClick.AddListener(CloseThisUI);
        rankBtn.onClick.AddListener(OpenRankPanel);
        gotoShopBtn.onClick.AddListener(GoToDecoratePanel);
        rewardBoxBtn.onClick.AddListener(ShowRewardBox);
    }

    public void DotweenCycle(object o = null)
    {
        // Limits the cycle to 20 steps, about 4 seconds at 0.2 seconds per step.
        if (cycleCount >= 20)
            return;

        cycleCount++;
        // Reschedules itself, so each call queues the next one until the limit is reached.
        cycleTD = TimeDelay.Delay(0.2f, DotweenCycle, false);

        Vector2 oldSizeDelta = shopDescribeText.rectTransform.sizeDelta;
        // Alternates the width around 499, e.g. 499 becomes 499.01 and then 499.00, so the size
        // changes slightly on every step without drifting.
        if (oldSizeDelta.x > 499f)
            shopDescribeText.rectTransform.sizeDelta = oldSizeDelta - Vector2.right * 0.01f;
        else
            shopDescribeText.rectTransform.sizeDelta = oldSizeDelta + Vector2.right * 0.01f;
    }

    public void ShowScoreAndPiecesCount()
    {
        // Each line joins a localized label, a space and the live value.
        finishAllTaskDayCountText.text = TableMgr.GetLanguageValue(627) + " " + DailyTaskDataModel.FinishAllTaskDayCount;
        totalScoreText.text = TableMgr.GetLanguageValue(554) + " " + GamePlayerModel.UserData.DailyTaskTotalScore;
        piecesText.text = TableMgr.GetLanguageValue(628) + " " + BackpackModel.GetItemCount(DailyTaskDataModel.SPECIAL_COST_INDEX);
    }

    public void RefreshTotalProgress(bool isHaveTween = true,List<Item_info> rewardList = null)
    {
        // finishCount indexes FOUR_STEP_WIDTH_VALUE, so it is expected to be between 0 and
        // MAX_TASK_COUNT.
        int finishCount = DailyTaskDataModel.ReturnCompletedTaskCount();

        // When all tasks are complete, the reward is marked as earned and listeners hiding the
        // daily task entry button are notified, whether or not a tween plays.
        if(finishCount == MAX_TASK_COUNT)
        {
            DailyTaskDataModel.IsGetRewardBox = true;
            if(DailyTaskDataModel.Event_HideDailyTaskButton != null)
            {
                DailyTaskDataModel.Event_HideDailyTaskButton();
            }
        }

        if (isHaveTween)
        {
            // Tweens the bar width over 2 seconds, with snapping enabled; rewards are granted only
            // in the completion callback, so they appear after the bar is full.
            totalProgressBar.DOSizeDelta(new Vector2(FOUR_STEP_WIDTH_VALUE[finishCount], totalProgressBar.sizeDelta.y), 2f, true).OnComplete(delegate ()
            {
                //3步动画执行完后，再去获得奖励
                if(finishCount == MAX_TASK_COUNT && rewardList != null && rewardList.Count > 0)
                {
                    for (int i = 0; i < rewardList.Count; i++)
                    {
                        Item_info itemInfo = rewardList[i];
                        int itemID = (int)itemInfo.id;
                        int count = (int)itemInfo.count;
                        if (itemID == DailyTaskDataModel.SPECIAL_COST_INDEX)
                        {
                            // The special item flies from the reward box to the pieces counter and
                            // is added to the backpack here; other items are passed to
                            // RewardAnimation.
                            AddPiecesAnim(itemID, count, rewardBoxBtn.transform.position, piecesText.transform.parent.transform.position);
                            BackpackModel.AddItem(itemID, count);
                        }
                        else
                        {
                            RewardAnimation(itemID, count, rewardBoxBtn.transform.position);
                        }
                    }
                    TDGAModel.UserDefineEvent(SelfEvent.finishAllDailyTask);
                    rewardGetObj.SetActive(DailyTaskDataModel.IsGetRewardBox);
                    myParticle.gameObject.SetActive(true);
                    // Particles are activated at once; after 1 second the object is deactivated
                    // and Play is called.
                    Timer.AddDelayFunc(1f, delegate ()
                    {
                        myParticle.gameObject.SetActive(false);
                        myParticle.Play();
                    }, true);
                    // Refreshes the labels so the pieces count includes the items just added.
                    ShowScoreAndPiecesCount();
                }
            });
        }
        else
            totalProgressBar.sizeDelta = new Vector2(FOUR_STEP_WIDTH_VALUE[finishCount], totalProgressBar.sizeDelta.y);
    }

    public Sprite ReturnTaskBgSprite(DAILY_TASK_TYPE taskType)
    {
        // Relies on the enum order: each range ends at a boundary value, e.g. a type after
        // TASK_HAVEVEGETABLE_10 up to TASK_FINISH_ORDERS_14 gets taskBg[1]. Types after
        // TASK_HOUR_25 fall back to taskBg[0].
        if (taskType <= DAILY_TASK_TYPE.TASK_HAVEVEGETABLE_10)
            return taskBg[0];
        else if (taskType <= DAILY_TASK_TYPE.TASK_FINISH_ORDERS_14)
            return taskBg[1];
        else if (taskType <= DAILY_TASK_TYPE.TASK_MORE_TIME_FOR_COLLECT_21)
            return taskBg[2];
        else if (taskType <= DAILY_TASK_TYPE.TASK_HOUR_25)
            return taskBg[3];
        return taskBg[0];
    }

    public void HideContent()
    {
        // Switches the global network loading indicator on while task data is being requested;
        // ShowContent switches it off.
        GameDef.NetIsLoading(INTERNE_STATE.IS_NETING);
    }

    public void ShowContent()
    {
        GameDef.NetIsLoading(INTERNE_STATE.No_NETING);
    }
    
    public void RewardAnimation(int rewardID, int count, Vector3 position)
    {
        // Only these three item ids change player data; any other id does nothing here.
        if (rewardID == int.Parse("150016")) {//金币
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, count, position);
        }
        else if (rewardID == int.Parse("150017")) {//钻石
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, count, position);
        }
        else if (rewardID == int.Parse("150028")) {//经验
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, count, position);
        }
    }

    public void AddPiecesAnim(int itemID, int addCount, Vector3 _startPosition, Vector3 _endPosition)
    {
        // The item id is sent as the fly message's name, and the count as its amount.
        TipFlyManager.PlayTipFlyAnimation(new TipFlyMessage
        {
            name = itemID.ToString(),
            startPosition = _startPosition,
            mount = addCount,
            flyType = TipFlyMessage.FlyType.Player,
            endPosition = _endPosition
        });
    }

    public void CloseThisUI()
    {
        SoundMgr.Instance.PlayOneShot("UI_close");
        bgAnim.SetTrigger("out");
        // The grid id is looked up before the delay so the toPiecesShop and camera move branches
        // can use it.
        int gridID = PlayerDate.Instance.FarmingBuildingMode.GetGridIdByBuildingID(BUILDING_ID);
        // The 0.3 second wait lets the "out" animation play before the UI is hidden and the
        // follow-up action runs.
        Timer.AddDelayFunc(0.3f, delegate ()
        {
            UIMgr.Instance.HideUI(UIName);
            if (myCloseState == CloseState.toBuildingShop)
            {
                UIMgr.Instance.ShowUI("PanelTheShopUICtrl", typeof(PanelTheShopUICtrl), myCloseState);
            }
            else if (myCloseState == CloseState.toPiecesShop)
            {
                EntranceSceneCtrl.Instance.SendEvent(45, gridID);
            }
            else if (myCloseState == CloseState.movetoPiecesBuilding)
            {
                Vector3 targetPos = MapBase.GetGridPosById(gridID);
                MapMgr.Instance.MoveCamera(targetPos, 0.2f);
            }
            else if (myCloseState == CloseState.toRankUI)
            {
                // The ranking panel opens on the daily task score list with the global tab.
                PanelRankingUICtrl panelRankingUICtrl = UIMgr.Instance.ShowUI<PanelRankingUICtrl>("PanelRankingUI");
                panelRankingUICtrl.InitData(RankType.Ranking_everydaymission_score_icon,RankingLableType.GlobalButton.ToString());
            }
            myCloseState = CloseState.normal;
        }, true);
    }

    public void OpenRankPanel()
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");
        // Setting the state before closing makes CloseThisUI open the ranking panel after the
        // hide.
        myCloseState = CloseState.toRankUI;
        CloseThisUI();
    }

    public void ShowRewardBox()
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");
        // Toggles the reward box view between the big and small appear animations.
        if(selfAnimation.CurrentMode[1] == UIAppearAnimationEnum.BigToScale)
        {
            selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale);
        }
        else
        {
            selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale);
        }
    }

    public void GoToDecoratePanel()
    {
        SoundMgr.Instance.PlayOneShot("UI_tap");
        ExistBuildingInfo barnDataGrid = PlayerDate.Instance.FarmingBuildingMode.GetBuildingDataByBuildingID(BUILDING_ID);
        // No building record for this id leads to the building shop; building states 3, 4 and 5
        // lead to the pieces shop; state 1 leads to the building shop; state 2 moves the camera to
        // the building. Any other state leaves myCloseState unchanged.
        if (barnDataGrid == null){
            myCloseState = CloseState.toBuildingShop;
        }
        else if (barnDataGrid.buildingEntity.buildingState == 4 ||
            barnDataGrid.buildingEntity.buildingState == 5 ||
            barnDataGrid.buildingEntity.buildingState == 3)
        {
            myCloseState = CloseState.toPiecesShop;
        }
        else if (barnDataGrid.buildingEntity.buildingState == 1){
            myCloseState = CloseState.toBuildingShop;
        }
        else if (barnDataGrid.buildingEntity.buildingState == 2) {
            myCloseState = CloseState.movetoPiecesBuilding;
        }
        CloseThisUI();
    }
}
