/*
 * Runs the primary order panel: six order slots, a detail pane for the selected slot, and the
 * network round-trips that complete, delete, skip or refill orders. Slots are built from
 * PrimaryOrderModel.TaskDataDict once the model reports its data is ready. Clicks and UI events
 * pick the selected slot (currentTaskItem), and RefreshTaskDetail redraws the pane from its data.
 * Every server request caches the task data involved under the returned msgID, and the matching
 * callback reads that entry, applies rewards, animations and model updates, then removes it.
 * isPlaying blocks clicks while the close or remove animations run.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Implements IEventListener so that HandleEvent receives the two UI events registered in Start.
/// </summary>
public class PrimaryOrderUICtrl : UGUIUIBase, IEventListener
{
    public Text titleText;
    public Button closeButton;
    public Button panelButton;

    /// <summary>
    /// HideContent and ShowContent switch the children of this transform off and on while the order
    /// data is not yet initialized.
    /// </summary>
    [Header("隐藏初级界面")]
    public Transform maskImage;

    [Header("关于订单显示")]
    public Transform taskItemParent;
    /// <summary>
    /// Holds animationTaskItem, the copy that is tilted, dropped and faded in
    /// PlayRemoveTaskAnimation; it is inactive the rest of the time.
    /// </summary>
    public CanvasGroup taskAnimationParent;

    [Header("关于详情显示")]
    public GameObject activityTaskDetailBG;
    public GameObject normalTaskDetailBG;

    // NPC好感相关显示
    public Animator npcFavourAnimator;
    public Image npcIconImage;
    public Image npcFavourImage;
    public Transform npcFavourFlyPosition;
    public Image npcFavourProgressImage;

    // 初级任务详情显示
    public RectTransform taskDetailRect;
    public Animator taskDetailAnimator;
    public Transform taskRequireItemParent;
    public Text rewardText;
    public Text rewardEXPText;
    public Text rewardGoldText;
    public Text rewardNPCFavourText;
    public Button deleteTaskButton;
    public Button completeTaskButton;

    // 初级任务描述显示
    public Animator taskDescAnimator;
    public RectTransform taskDescTransform;
    public Image taskNPCImage;
    public Text taskDescText;

    public UIAppearAnimation selfAnimation;

    /// <summary>
    /// Filled with six slots in CreateTaskItem; a slot's index equals its TaskData.Position, which
    /// is how taskItemList[taskData.Position] finds it.
    /// </summary>
    private List<PrimaryTaskItem> taskItemList = new List<PrimaryTaskItem>(6);
    /// <summary>
    /// The slot whose data RefreshTaskDetail shows and that the complete, delete and diamond-finish
    /// actions act on; CreateTaskItem sets it to slot 1.
    /// </summary>
    private PrimaryTaskItem currentTaskItem;

    /// <summary>
    /// Six reusable requirement rows; RefreshTaskDetail fills as many as the task needs and hides
    /// the rest.
    /// </summary>
    private List<PrimaryTaskRequireItem> requireItemList = new List<PrimaryTaskRequireItem>(6);

    // 缓存客户端请求数据:key = 请求信息的msgID , value = PrimaryTaskData
    private Dictionary<int, PrimaryTaskData> requestCachedData = new Dictionary<int, PrimaryTaskData>(6);

    // 缓存客户端请求数据:key = 请求信息的msgID , value = PrimaryTaskData
    private Dictionary<int, PrimaryTaskData> cachedNewTaskData = new Dictionary<int, PrimaryTaskData>(6);

    /// <summary>
    /// A separate slot instance that plays the removal animation in place of the real slot, so the
    /// real slot can take its new data at once.
    /// </summary>
    private PrimaryTaskItem animationTaskItem;

    private int nextTaskSkipCost; // 跳过等待下一个任务所需要的钻石数量

    // 跳过等待的钻石数量:key = 请求信息的msgID
    private Dictionary<int, int> requestSkipCost = new Dictionary<int, int>(6);

    /// <summary>
    /// Set in OnCompleteTaskButtonClick when the warehouse lacks items, and reported as diamond
    /// spending when the purchase event arrives in HandleEvent.
    /// </summary>
    private int consumptionOfDiamond;

    /// <summary>
    /// Tells PrimaryOrderModel_DataInitialized whether to build the slots or only refresh them.
    /// </summary>
    private bool isTaskItemCreated = false;
    /// <summary>
    /// True while the close tween or the removal sequence plays; click handlers return early while
    /// it is set.
    /// </summary>
    private bool isPlaying;
    /// <summary>
    /// True when the detail pane is in its exited state, so RefreshTaskDetail knows to play the
    /// enter animation; OnShow resets it to true.
    /// </summary>
    private bool isTaskDetailExit = true;
    protected override List<string> FindNames => new List<string>();

    public int EventProority
    {
        get { return 0; }
    }

    private void Start()
    {
        // The model events keep slots in sync when a wait timer ends or the model creates a new
        // task outside this panel's own callbacks.
        UIEventManger.Instance.AttachEventListener(new ushort[] { UI_EVENTS.UI_EVENTS_SOLD_MONUMENT, UI_EVENTS.UI_EVENTS_PRIMARY_DELETE }, this);
        PrimaryOrderModel.Event_NextTaskTimeUp += NextTaskTimeUp;
        PrimaryOrderModel.Event_NewTaskCreated += NewTaskCreated;
    }

    /// <summary>
    /// 点击指定的Item，打开详情面板
    /// </summary>
    public void Initialize(int taskPosition, bool isActivity)
    {
        // Selects the slot only when the model has data and the slot reports itself selectable;
        // otherwise every slot is deselected and currentTaskItem becomes null. For example,
        // Initialize(2, …) with data ready leaves only slot 2 Choosed and redraws the detail pane.
        if (PrimaryOrderModel.IsDataInitialized && taskItemList[taskPosition].IsSelectable)
        {
            currentTaskItem = taskItemList[taskPosition];
            foreach (PrimaryTaskItem taskItem in taskItemList)
            {
                taskItem.Choosed = taskItem == currentTaskItem;
            }
            RefreshTaskDetail();
        }
        else
        {
            foreach (PrimaryTaskItem taskItem in taskItemList)
            {
                taskItem.Choosed = false;
            }
            currentTaskItem = null;
        }
    }

    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            // Fires when param1 is a PrimaryTaskData. It records consumptionOfDiamond from the
            // earlier shortage check, then sends a finish request with its third argument true
            // that routes to RequestCompleteTaskByDiamondFinish.
            case UI_EVENTS.UI_EVENTS_SOLD_MONUMENT:
                if (param1 is PrimaryTaskData)
                {
                    TDGAModel.ExpendDiamondConsume(consumptionOfDiamond, ExpendDiamondType.SkipPrimaryNoEnough);
                    // Slot 0 sends 0 as the next task ID and caches null as its new task, because
                    // CompeteTask hands position 0 to CompelePlotTask instead of replacing its
                    // data. Other slots get their follow-up task from GetNextNormalTaskData here,
                    // so the callback can install it.
                    if (currentTaskItem.TaskData.Position == 0)
                    {
                        int msgID = NetMgr.SendFinishPrimaryOrder((uint)currentTaskItem.TaskData.Position, 0, true, RequestCompleteTaskByDiamondFinish);
                        // Dictionary.Add throws on a duplicate key, so each msgID may be cached
                        // only once.
                        requestCachedData.Add(msgID, currentTaskItem.TaskData);
                        cachedNewTaskData.Add(msgID, null);
                    }
                    else
                    {
                        var nextTaskData = PrimaryOrderModel.GetNextNormalTaskData(currentTaskItem.TaskData.Position);
                        int msgID = NetMgr.SendFinishPrimaryOrder((uint)currentTaskItem.TaskData.Position, (uint)nextTaskData.TaskID, true, RequestCompleteTaskByDiamondFinish);
                        requestCachedData.Add(msgID, currentTaskItem.TaskData);
                        cachedNewTaskData.Add(msgID, nextTaskData);
                    }
                }
                break;
            case UI_EVENTS.UI_EVENTS_PRIMARY_DELETE:
                // Acts only for the delete confirmation whose param1 is this panel's transform,
                // the one sent by OnDeleteTaskButtonClick, and whose param2 is true.
                if ((Transform)param1 == transform && (bool)param2)
                {
                    // The same 900 is passed later to PrimaryOrderModel.DeleteTaskData when the
                    // delete succeeds.
                    int msgID = NetMgr.SendDeletePrimaryOrder((uint)currentTaskItem.TaskData.Position, 900, RequestDeleteTaskFinish);
                    requestCachedData.Add(msgID, currentTaskItem.TaskData);
                }
                break;
        }
        // Returns false for every event.
        return false;
    }
    protected override void OnUGUIComponentInit(FindComponent com)
    {
    }

    protected override void OnCreate()
    {
        rewardText.text = TableMgr.GetLanguageValue(516);
        titleText.text = TableMgr.GetLanguageValue(270);
        // With no data yet, the content is hidden, and the slots are built later by
        // PrimaryOrderModel_DataInitialized through the subscription below.
        if (PrimaryOrderModel.IsDataInitialized)
        {
            CreateTaskItem();
        }
        else
        {
            HideContent();
        }
        PrimaryOrderModel.Event_DataInitialized += PrimaryOrderModel_DataInitialized;

        closeButton.onClick.AddListener(OnCloseButtonClick);
        // Clicking the panel background closes the panel, the same as the close button.
        panelButton.onClick.AddListener(OnCloseButtonClick);
        completeTaskButton.onClick.AddListener(OnCompleteTaskButtonClick);
        deleteTaskButton.onClick.AddListener(OnDeleteTaskButtonClick);

    }

    private void OnRequireItemEnter(PrimaryTaskRequireItem requireItem)
    {
        // Hovering a requirement row shows that product's info at the row; leaving sends the same
        // event with null info.
        UIEventManger.Instance.SendEvent(UI_EVENTS.ITEM_INFO_ON, TableMgr.Instance.GetProductinInfoById(requireItem.RequireData.ItemID), requireItem.transform.position);
    }

    private void OnRequireItemExit(PrimaryTaskRequireItem requireItem)
    {
        UIEventManger.Instance.SendEvent(UI_EVENTS.ITEM_INFO_ON, null, requireItem.transform.position);
    }
    protected override void OnShow(object param1)
    {
        SoundMgr.Instance.PlaySound("UI_open");
        // Forces the next RefreshTaskDetail to play the pane's enter animation.
        isTaskDetailExit = true;
        selfAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale);
    }

    protected override void OnHide(object param1)
    {
    }

    private void OnTaskItemClick(PrimaryTaskItem taskItem)
    {
        // Clicks during animations are dropped. Clicking the already selected slot, or a slot with
        // no task data, changes nothing.
        if (isPlaying) { return; }
        SoundMgr.Instance.PlayOneShot("UI_tap");

        if (currentTaskItem != taskItem && taskItem.TaskData != null)
        {
            if (currentTaskItem != null)
            {
                currentTaskItem.Choosed = false;
            }
            currentTaskItem = taskItem;
            currentTaskItem.Choosed = true;

            RefreshTaskDetail();
        }
    }

    private void OnSkipWaitNextTaskButtonClick(PrimaryTaskItem taskItem)
    {
        if (isPlaying) { return; }
        SoundMgr.Instance.PlaySound("UI_tap");
        // A task with a request still pending in requestCachedData cannot start another.
        if (IsTaskIDInCache(taskItem.TaskData.TaskID))
        {
            return;
        }
        // The remaining wait time is truncated to whole units before ComUtil.GetSkipDiamondByTime
        // turns it into a diamond cost.
        int remainingTime = (int)taskItem.TaskData.NextTaskDelay.GetRemainingTime();
        nextTaskSkipCost = ComUtil.GetSkipDiamondByTime(remainingTime);
        // If the player can afford it, the slot is selected and a diamond-decrement request is
        // sent. The cost is stored under the msgID so the callback deducts exactly this amount.
        // Otherwise a condition-not-match message is raised with the cost.
        if (nextTaskSkipCost <= GamePlayerModel.UserData.Diamond)
        {
            if (currentTaskItem != taskItem)
            {
                if (currentTaskItem != null)
                {
                    currentTaskItem.Choosed = false;
                }
                currentTaskItem = taskItem;
                currentTaskItem.Choosed = true;
            }
            int msgID = NetMgr.SendActImportantData(RALREREL.IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND, (uint)nextTaskSkipCost, RALREREL.CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_DEC, RALREREL.CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_SKIP_PRIMARY_TIME, RequestSkipWaitNextTaskByDiamondFinish);
            requestCachedData.Add(msgID, taskItem.TaskData);
            requestSkipCost.Add(msgID, nextTaskSkipCost);
        }
        else
        {
            infoStruct info = new infoStruct(null, 1, transform, nextTaskSkipCost);
            UIEventManger.Instance.SendEvent(UI_EVENTS.CONDITION_NOT_MATCH, info, taskItem);
        }
    }

    private void OnCloseButtonClick()
    {
        if (isPlaying) { return; }
        isPlaying = true;
        SoundMgr.Instance.PlayOneShot("UI_close");
        // The panel is hidden and isPlaying cleared only when the shrink tween completes.
        Tweener tween = selfAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale);
        if (tween != null)
        {
            tween.OnComplete(() =>
            {
                CloseThisUI();
                isPlaying = false;
            });
        }
    }

    private void OnCompleteTaskButtonClick()
    {
        // Prevents a second finish request for a task whose request is still pending.
        if (IsTaskIDInCache(currentTaskItem.TaskData.TaskID))
        {
            return;
        }
        SoundMgr.Instance.PlayOneShot("UI_tap");
        // A task that can be done is finished with its third argument false and routed to
        // RequestCompleteTaskFinish.
        if (currentTaskItem.TaskData.IsTaskCanBeDone)
        {
            if (currentTaskItem.TaskData.Position == 0)
            {
                int msgID = NetMgr.SendFinishPrimaryOrder((uint)currentTaskItem.TaskData.Position, 0, false, RequestCompleteTaskFinish);
                requestCachedData.Add(msgID, currentTaskItem.TaskData);
                cachedNewTaskData.Add(msgID, null);
            }
            else
            {
                var nextTaskData = PrimaryOrderModel.GetNextNormalTaskData(currentTaskItem.TaskData.Position);
                int msgID = NetMgr.SendFinishPrimaryOrder((uint)currentTaskItem.TaskData.Position, (uint)nextTaskData.TaskID, false, RequestCompleteTaskFinish);
                requestCachedData.Add(msgID, currentTaskItem.TaskData);
                cachedNewTaskData.Add(msgID, nextTaskData);
            }
        }
        else
        {
            // NotEnoughInfo supplies the product ID at index 0 and a signed count at index 3. For
            // example, a count of -3 and a diamondPrices of 5 give consumptionOfDiamond = 15,
            // which the warehouse-shortage box receives along with this panel's transform.
            List<int> items = currentTaskItem.TaskData.NotEnoughInfo;
            int price = TableMgr.Instance.GetProductinInfoById(items[0]).diamondPrices;
            consumptionOfDiamond = Mathf.Abs(items[3]) * price;
            UIEventManger.Instance.SendEvent(UI_EVENTS.SHOW_WAREHOUSENOTENOUGH_MSGBOX, new infoStruct(items, 0, transform), currentTaskItem.TaskData);
        }
    }

    private void OnDeleteTaskButtonClick()
    {
        if (isPlaying) { return; }
        if (IsTaskIDInCache(currentTaskItem.TaskData.TaskID))
        {
            return;
        }
        SoundMgr.Instance.PlayOneShot("UI_tap");
        // Only asks for confirmation here; the request itself is sent from HandleEvent when
        // UI_EVENTS_PRIMARY_DELETE comes back with this transform.
        UIEventManger.Instance.SendEvent(UI_EVENTS.UI_EVENTS_DELETE_PRIMARY, transform);
    }

    private void RequestCompleteTaskFinish(int msgID, object data, bool isSucceed)
    {
        // On success the required items are taken from the warehouse before CompeteTask grants
        // rewards, and the model then rechecks which tasks can be done. Cache entries are removed
        // whether or not the request succeeded, so a failed task can be tried again.
        if (isSucceed)
        {
            SoundMgr.Instance.PlaySound("Chuover");
            DailyTaskDataModel.ChangeTaskProgress(RALREREL.DAILY_TASK_TYPE.FINISH_PRIMARY_ORDER, 1);
            PrimaryTaskData requestTaskData = requestCachedData[msgID];
            PrimaryTaskData newTaskData = cachedNewTaskData[msgID];
            RemoveWareHouseItem(requestTaskData);
            CompeteTask(requestTaskData, newTaskData);
            PrimaryOrderModel.CheckAnyTaskCanBeDoneState();
        }
        requestCachedData.Remove(msgID);
        cachedNewTaskData.Remove(msgID);
    }

    /// <summary>
    /// 使用钻石购买完成该任务
    /// </summary>
    private void RequestCompleteTaskByDiamondFinish(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            SoundMgr.Instance.PlaySound("Chuover");
            DailyTaskDataModel.ChangeTaskProgress(RALREREL.DAILY_TASK_TYPE.FINISH_PRIMARY_ORDER, 1);
            PrimaryTaskData requestTaskData = requestCachedData[msgID];
            PrimaryTaskData newTaskData = cachedNewTaskData[msgID];
            // Unlike RequestCompleteTaskFinish, no warehouse items are removed on this path.
            CompeteTask(requestTaskData, newTaskData);
        }
        requestCachedData.Remove(msgID);
        cachedNewTaskData.Remove(msgID);
    }

    private void RequestDeleteTaskFinish(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            TDGAModel.UserDefineEvent(SelfEvent.deletePrimary);
            PrimaryTaskData taskData = requestCachedData[msgID];
            // Both animations return early unless the deleted position is the selected slot, so
            // deleting another slot only updates the model.
            PlayTaskDetailExitAnimation(taskData.Position);
            PlayRemoveTaskAnimation(taskData.Position);
            PrimaryOrderModel.DeleteTaskData(taskData, 900);
        }
        requestCachedData.Remove(msgID);
    }

    private void RequestSkipWaitNextTaskByDiamondFinish(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            // The cached cost is deducted with the fly effect starting at that slot's skip button.
            PrimaryTaskData taskData = requestCachedData[msgID];
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -requestSkipCost[msgID], position: taskItemList[taskData.Position].nextTaskSkipButton.transform.position);
            TDGAModel.ExpendDiamondConsume(requestSkipCost[msgID], ExpendDiamondType.SkipPrimaryTime);
            // The wait timer is detached and cleared before the next task is requested, so it
            // cannot fire again and start a second request.
            TimeDelay.DetachTimeDelay(taskData.NextTaskDelay);
            taskData.NextTaskDelay = null;
            var nextTaskData = PrimaryOrderModel.GetNextNormalTaskData(taskData.Position);
            // The follow-up task is cached under the new msgID and installed by
            // RequestNewTaskComeFinish. The skip entries are removed below whatever the outcome.
            int resMsgID = NetMgr.SendCreatePrimaryOrder((uint)nextTaskData.Position, (uint)nextTaskData.TaskID, true, RequestNewTaskComeFinish);
            cachedNewTaskData.Add(resMsgID, nextTaskData);
        }
        requestCachedData.Remove(msgID);
        requestSkipCost.Remove(msgID);
    }

    private void RequestNewTaskComeFinish(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            // The new task replaces the model entry and its slot, and the detail pane is redrawn
            // only when that slot is the one selected.
            PrimaryTaskData newTaskData = cachedNewTaskData[msgID];
            PrimaryOrderModel.ReplaceTaskData(newTaskData);
            NewTaskCreated(newTaskData);
            if (currentTaskItem != null && newTaskData.Position == currentTaskItem.TaskData.Position)
            {
                RefreshTaskDetail();
            }
        }
        cachedNewTaskData.Remove(msgID);
    }

    /// <summary>
    /// 创建订单项
    /// </summary>
    private void CreateTaskItem()
    {
        // Loads the slot prefab once and clones it six times, plus once more for
        // animationTaskItem.
        PrimaryTaskItem primaryTaskItem = ResMgr.Instance.Load("PrimaryTaskItem", typeof(PrimaryTaskItem)) as PrimaryTaskItem;

        // 实例化所有item
        for (int i = 0; i < 6; i++)
        {
            PrimaryTaskItem taskItem = GameObject.Instantiate(primaryTaskItem);
            taskItem.transform.SetParent(taskItemParent, false);
            taskItem.name = string.Format("PrimaryTaskItem_{0}", i);
            // Slot 1 starts out selected.
            taskItem.Choosed = i == 1;
            if (i == 1) { currentTaskItem = taskItem; }

            // Slots with model data are unlocked and bound. Empty slots below their unlock level
            // are locked. Empty slots the player has reached ask the model to unlock tasks for the
            // current level.
            if (PrimaryOrderModel.TaskDataDict.ContainsKey(i))
            {
                taskItem.Unlock();
                taskItem.TaskData = PrimaryOrderModel.TaskDataDict[i];
            }
            else
            {
                int unlockLevel = TableMgr.Instance.GetUnlockPrimaryLevel(i);
                if (GamePlayerModel.UserData.Level < unlockLevel)
                {
                    taskItem.Lock(i);
                }
                else
                {
                    PrimaryOrderModel.CheckUnlockTask(GamePlayerModel.UserData.Level);
                }
            }

            taskItem.Event_TaskItemClick += OnTaskItemClick;
            taskItem.Event_SkipWaitNextTaskButtonClick += OnSkipWaitNextTaskButtonClick;

            taskItemList.Add(taskItem);
        }

        PrimaryTaskRequireItem primaryTaskRequireItem = ResMgr.Instance.Load("PrimaryTaskRequireItem", typeof(PrimaryTaskRequireItem)) as PrimaryTaskRequireItem;

        // 实例化所有需求item
        for (int i = 0; i < 6; i++)
        {
            PrimaryTaskRequireItem requireItem = GameObject.Instantiate(primaryTaskRequireItem);
            requireItem.transform.SetParent(taskRequireItemParent, false);
            requireItem.name = string.Format("PrimaryTaskRequireItem_{0}", i);

            requireItem.Event_OnPointerEnter += OnRequireItemEnter;
            requireItem.Event_OnPointerExit += OnRequireItemExit;

            requireItemList.Add(requireItem);
        }

        // The animation copy is parented to the panel and then to taskAnimationParent at anchored
        // position (181, 0); its parent starts out inactive.
        animationTaskItem = GameObject.Instantiate(primaryTaskItem);
        animationTaskItem.transform.SetParent(transform, false);
        animationTaskItem.name = "AnimationTaskItem";
        animationTaskItem.Unlock();
        animationTaskItem.transform.SetParent(taskAnimationParent.transform, false);
        animationTaskItem.GetComponent<RectTransform>().anchoredPosition = new Vector2(181, 0);
        taskAnimationParent.gameObject.SetActive(false);

        // Moves slot 0 to the end of its sibling order under taskItemParent.
        taskItemList[0].transform.SetAsLastSibling();

        isTaskItemCreated = true;

        // Content is shown only after everything exists, and RefreshTaskDetail then draws the pane
        // for slot 1.
        ShowContent();

        RefreshTaskDetail();
    }

    /// <summary>
    /// Reruns the binding and lock rules of CreateTaskItem on the existing slots without creating
    /// new ones.
    /// </summary>
    private void RefreshTaskItem()
    {
        for (int i = 0; i < 6; i++)
        {
            if (PrimaryOrderModel.TaskDataDict.ContainsKey(i))
            {
                taskItemList[i].Unlock();
                taskItemList[i].TaskData = PrimaryOrderModel.TaskDataDict[i];
            }
            else
            {
                int unlockLevel = TableMgr.Instance.GetUnlockPrimaryLevel(i);
                if (GamePlayerModel.UserData.Level < unlockLevel)
                {
                    taskItemList[i].Lock(i);
                }
                else
                {
                    PrimaryOrderModel.CheckUnlockTask(GamePlayerModel.UserData.Level);
                }
            }
        }
    }

    private void HideContent()
    {
        //为屏蔽面板创建的方法
        GameDef.NetIsLoading(INTERNE_STATE.IS_NETING);
        // Also switches the network-loading state on; ShowContent switches it off and turns the
        // children back on.
        for (int i = 0; i < maskImage.childCount; i++)
        {
            maskImage.GetChild(i).gameObject.SetActive(false);
        }

    }

    private void ShowContent()
    {
        //为显示面板创建的方法
        GameDef.NetIsLoading(INTERNE_STATE.No_NETING);
        for (int i = 0; i < maskImage.childCount; i++)
        {
            maskImage.GetChild(i).gameObject.SetActive(true);
        }
    }

    // 服务器初始化数据成功
    private void PrimaryOrderModel_DataInitialized()
    {
        // Data can arrive more than once, so a second arrival only rebinds the slots.
        if (isTaskItemCreated)
        {
            RefreshTaskItem();
        }
        else
        {
            CreateTaskItem();
        }
    }

    private void CloseThisUI()
    {
        UIMgr.Instance.HideUI(UIName);
    }

    private void RefreshTaskDetail()
    {
        // The enter animation plays only if the pane is exited. A deleted task then triggers the
        // exit animation straight away.
        if (isTaskDetailExit)
        {
            PlayTaskDetailEnterAnimation(currentTaskItem.TaskData.Position);
        }

        if (currentTaskItem.TaskData.IsDeleted)
        {
            PlayTaskDetailExitAnimation(currentTaskItem.TaskData.Position);
        }

        rewardGoldText.text = currentTaskItem.TaskData.RewardGoldCount.ToString();
        rewardEXPText.text = currentTaskItem.TaskData.RewardEXPCount.ToString();
        rewardNPCFavourText.text = currentTaskItem.TaskData.RewardNPCFavourCount.ToString();

        taskDescText.text = currentTaskItem.TaskData.TaskDesc;
        if (currentTaskItem.TaskData.NPCID != 0)
        {
            // The NPC sprite name is the NPCID followed by "-1", so NPC 12 loads "12-1". An NPCID
            // of 0 keeps the previous sprite.
            string npc_spriteName = string.Format("{0}-1", currentTaskItem.TaskData.NPCID);
            taskNPCImage.sprite = (ResMgr.Instance.Load(npc_spriteName, typeof(SpriteRenderer)) as SpriteRenderer).sprite;
            taskNPCImage.SetNativeSize();
        }

        // Plot tasks cannot be deleted, so the delete button is hidden and the complete button
        // moves to x 0 instead of 67.
        deleteTaskButton.gameObject.SetActive(!currentTaskItem.TaskData.IsPlotTask);
        if (currentTaskItem.TaskData.IsPlotTask)
        {
            completeTaskButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -103);
        }
        else
        {
            completeTaskButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(67, -103);
        }

        for (int i = 0; i < requireItemList.Count; i++)
        {
            if (i < currentTaskItem.TaskData.RequireDataList.Count)
            {
                requireItemList[i].gameObject.SetActive(true);
                requireItemList[i].RequireData = currentTaskItem.TaskData.RequireDataList[i];
            }
            else
            {
                requireItemList[i].gameObject.SetActive(false);
                requireItemList[i].RequireData = null;
            }
        }
        // The pane is 481 wide for up to four requirements and widens to 576 for more; five
        // requirements give 576.
        if (currentTaskItem.TaskData.RequireDataList.Count <= 4)
        {
            taskDetailRect.sizeDelta = new Vector2(481f, 421f);
        }
        else
        {
            taskDetailRect.sizeDelta = new Vector2(576f, 421f);
        }
    }

    /// <summary>
    /// Runs only for the selected slot. The copy gets a clone of the task data with its timer
    /// cleared, is placed over the slot's anchor, tilts −30° in 0.5 s, then drops 100 units while
    /// fading out over 1 s. On completion the slot is reselected and clicks are allowed again.
    /// </summary>
    private void PlayRemoveTaskAnimation(int taskPosition)
    {
        if (currentTaskItem.TaskData.Position != taskPosition)
        {
            return;
        }
        isPlaying = true;
        currentTaskItem.Choosed = false;
        animationTaskItem.Choosed = false;
        PrimaryTaskData animationTaskData = currentTaskItem.TaskData.Clone();
        animationTaskData.NextTaskDelay = null;
        animationTaskItem.TaskData = animationTaskData;

        taskAnimationParent.transform.position = currentTaskItem.anchorPosition.position;
        // The local Y is read after the copy is placed, so the drop is measured from the slot's
        // own height.
        float taskItemAnchorPositionY = taskAnimationParent.transform.localPosition.y;
        taskAnimationParent.gameObject.SetActive(true);
        taskAnimationParent.alpha = 1;
        taskAnimationParent.transform.localRotation = Quaternion.identity;
        Sequence removeTaskAnimation = DOTween.Sequence();
        removeTaskAnimation.Append(taskAnimationParent.transform.DORotate(new Vector3(0, 0, -30), 0.5f))
            .Append(taskAnimationParent.transform.DOLocalMoveY(taskItemAnchorPositionY - 100, 1))
            .Join(taskAnimationParent.DOFade(0, 1));
        removeTaskAnimation.OnComplete(() =>
        {
            currentTaskItem.Choosed = true;
            taskAnimationParent.gameObject.SetActive(false);
            isPlaying = false;
        });
    }

    private void PlayNPCFavourEnterAnimation()
    {
        // The favour panel is shown while the "Enter" bool is true and dismissed by setting it
        // false.
        npcFavourAnimator.SetBool("Enter", true);
    }

    private void PlayNPCFavourExitAnimation()
    {
        npcFavourAnimator.SetBool("Enter", false);
    }

    private void PlayTaskDetailEnterAnimation(int taskPosition)
    {
        if (currentTaskItem.TaskData.Position != taskPosition)
        {
            return;
        }
        // The pane counts as entered even when the animators are inactive and no trigger is set.
        isTaskDetailExit = false;
        if (taskDescAnimator.gameObject.activeInHierarchy)
        {
            taskDescAnimator.SetTrigger("Enter");
            taskDetailAnimator.SetTrigger("Enter");
        }
    }

    private void PlayTaskDetailExitAnimation(int taskPosition)
    {
        if (currentTaskItem.TaskData.Position != taskPosition)
        {
            return;
        }
        // Exit triggers are set without an active-hierarchy check, unlike the enter method.
        isTaskDetailExit = true;
        taskDescAnimator.SetTrigger("Exit");
        taskDetailAnimator.SetTrigger("Exit");
    }

    private void AddNPCFavour(int addFavourCount, int npcID)
    {
        // Flies the favour amount from the reward label to npcFavourFlyPosition.
        TipFlyManager.PlayTipFlyAnimation(new TipFlyMessage()
        {
            name = 150029.ToString(),
            startPosition = rewardNPCFavourText.transform.parent.position,
            mount = addFavourCount,
            flyType = TipFlyMessage.FlyType.Player,
            endPosition = npcFavourFlyPosition.position
        });

        npcIconImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(npcID + "_1");
        npcIconImage.SetNativeSize();

        int npcFavourCount = PlayerDate.Instance.DramaResourcesInstance.GetNPCFavourCount(npcID);
        int npcLevel = PlayerDate.Instance.DramaResourcesInstance.GetNPCLevel(npcID);

        // The progress ratio is (current favour + gain) divided by nextleveValue of the row for
        // level + 1. For example, 30 + 20 against 100 gives 0.5, which makes the bar 41 wide on an
        // 82-wide track.
        int addFavourValue = npcFavourCount + addFavourCount;
        NpcFavorability favorability = TableMgr.Instance.getNpcFavorabilityInfo(npcID, (npcLevel + 1));
        float favourRatio = addFavourValue * 1.0f / (float)favorability.nextleveValue;

        npcFavourProgressImage.rectTransform.sizeDelta = new Vector2(82 * favourRatio, 27);

        PlayerDate.Instance.SendEvent((ushort)GAME_EVENTS.EVENT_NPC_FAVORITY_CHANGED, npcID, addFavourCount);
    }

    private void TimeDelayCallback_NextTaskTimeUp(object param)
    {
        // Unboxes the timer parameter and takes the same path as the model's time-up event.
        PrimaryTaskData taskData = (PrimaryTaskData)param;
        NextTaskTimeUp(taskData);
    }

    /// <summary>
    /// 下一个任务可以申请时
    /// </summary>
    private void NextTaskTimeUp(PrimaryTaskData taskData)
    {
        // The timer is cleared first, then the next normal task for this position is requested
        // with its third argument false and cached for RequestNewTaskComeFinish.
        taskData.NextTaskDelay = null;
        var nextTaskData = PrimaryOrderModel.GetNextNormalTaskData(taskData.Position);
        int msgID = NetMgr.SendCreatePrimaryOrder((uint)nextTaskData.Position, (uint)nextTaskData.TaskID, false, RequestNewTaskComeFinish);
        cachedNewTaskData.Add(msgID, nextTaskData);
    }

    /// <summary>
    /// 新的订单创建
    /// </summary>
    private void NewTaskCreated(PrimaryTaskData taskData)
    {
        // The slot is found by position, so the task's Position must be in the range 0–5.
        taskItemList[taskData.Position].TaskData = taskData;
    }

    /// <summary>
    /// 移除对应数量的物品
    /// </summary>
    private void RemoveWareHouseItem(PrimaryTaskData taskData)
    {
        // Each required item is removed in its RequireCount, bracketed by the remove and add calls
        // on the requirement's number-changed handling for that item ID.
        foreach (var requireData in taskData.RequireDataList)
        {
            requireData.RemoveRequireItem_Event_NumberChanged(requireData.ItemID);
            WarehouseModel.RemoveItem(requireData.ItemID, requireData.RequireCount);
            requireData.AddRequireItem_Event_NumberChanged(requireData.ItemID);
        }
    }

    /// <summary>
    /// 完成订单
    /// </summary>
    private void CompeteTask(PrimaryTaskData requestTaskData, PrimaryTaskData newTaskData)
    {
        // Grants EXP, then gold for normal tickets or activity currency for any other type, then
        // NPC favour, and starts the exit and removal animations.
        TDGAModel.UserDefineEvent(SelfEvent.primaryOrder);
        GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, requestTaskData.RewardEXPCount, position: rewardEXPText.transform.parent.position);
        if (requestTaskData.TaskType == RALREREL.TICKET_SUB_TYPE.TICKET_TYPE_NORMAL)
        {
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, requestTaskData.RewardGoldCount, position: rewardGoldText.transform.parent.position);
        }
        else
        {
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.activityMonetary, requestTaskData.RewardGoldCount, position: rewardGoldText.transform.parent.position);
        }
        AddNPCFavour(requestTaskData.RewardNPCFavourCount, requestTaskData.NPCID);

        PlayTaskDetailExitAnimation(requestTaskData.Position);
        PlayNPCFavourEnterAnimation();

        PlayRemoveTaskAnimation(requestTaskData.Position);
        // 播放玩家获取的经验和金钱动画
        Timer.AddDelayFunc(1, () =>
        {
            if (requestTaskData.Position == 0)
            {
                PlayerDate.Instance.SendEvent((ushort)GAME_EVENTS.EVENT_PLAYER_UPLEVEL, null);
            }
            else
            {
                RefreshTaskDetail();
                PlayTaskDetailEnterAnimation(requestTaskData.Position);
                Timer.AddDelayFunc(1, () =>
                {
                    PlayNPCFavourExitAnimation();
                }, true);
            }
        }, true);
        // These run right away, before the delayed redraw above, so the redraw already shows the
        // replacement task. Slot 0 finishes its plot task instead.
        if (requestTaskData.Position == 0)
        {
            PlayerDate.Instance.SendEvent((ushort)GAME_EVENTS.EVENT_ORDER_FINISHED, (int)requestTaskData.TaskID, true);
            PrimaryOrderModel.CompelePlotTask(requestTaskData);
        }
        else
        {
            PrimaryOrderModel.ReplaceTaskData(newTaskData);
            NewTaskCreated(newTaskData);
        }

        TownHallModel.AddAchievement(AchievementType.CustomerService, 1);
        TownHallModel.RecordTimeLimitAchievement(AchievementType.Amazingefficiency, 1);

        // 引导系统
        if (TutorialModel.CurrentIndex == TutorialModel.Index_FinishOrder)
        {
            TutorialModel.NextStep(TutorialSection.Limit);
        }
    }

    /// <summary>
    /// 判断当前任务ID是否已经存在缓存中
    /// </summary>
    private bool IsTaskIDInCache(int taskID)
    {
        // A linear search over pending complete, delete and skip requests only; new-task requests
        // in cachedNewTaskData are not checked.
        foreach (PrimaryTaskData taskData in requestCachedData.Values)
        {
            if (taskData.TaskID == taskID)
            {
                return true;
            }
        }
        return false;
    }

    private PrimaryTaskItem GetTaskItem(int taskPosition)
    {
        // Returns the first slot whose task has this position, or null if none does.
        foreach (PrimaryTaskItem primaryItem in taskItemList)
        {
            if (primaryItem.TaskData.Position == taskPosition)
            {
                return primaryItem;
            }
        }
        return null;
    }

}
