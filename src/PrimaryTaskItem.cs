/*
 * Unity view for one task slot: it binds to a PrimaryTaskData and shows one of four panels, which
 * are locked, empty, normal and the next-task countdown. Assigning TaskData moves the event
 * subscriptions from the old data to the new data and redraws. Every data event then routes to
 * RefreshTaskItem, which picks the panel and fills it. While a next-task delay exists, Update
 * redraws the countdown and the skip cost each frame. Item clicks are forwarded only for
 * selectable slots, while skip clicks are forwarded without a check.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using RALREREL;

public class PrimaryTaskItem : MonoBehaviour
{
    public Action<PrimaryTaskItem> Event_TaskItemClick;
    public Action<PrimaryTaskItem> Event_SkipWaitNextTaskButtonClick;

    //序号锚点
    public Transform anchorPosition;

    public Button chooseButton;
    public GameObject choosedBG;//Toggle

    public GameObject empty;
    public Text emptyText;

    public GameObject normal;
    //未激活前需要显示场景，激活需要产品和NPC都可见
    public Image npcImage;
    public Image npcMaskImage;
    public GameObject plotMark;

    public Text goldRewardText;
    public Image goldImage;
    public Text expRewardText;
    public Image expImage;

    public GameObject canBeDone;//提交信号

    //任务冷却时间
    public GameObject deleted;
    public Text nextTaskText;
    public Text nextTaskTimeText;
    public Text nextTaskSkipCostText;
    public Image nextTaskSkipCostImage;
    public Image nextTaskSkipButtonImage;
    public Button nextTaskSkipButton;

    //第几个栏目没开放
    public GameObject locked;
    public Text unlockText;
    /// <summary>
    /// Set by Lock, and cleared by Unlock or by assigning non-null TaskData.
    /// </summary>
    private bool isLocked;
    private PrimaryTaskData taskData;
    public PrimaryTaskData TaskData {
        get {
            return taskData;
        }
        // Assigning null only detaches the old data, and the panels keep what was last drawn. A
        // non-null value clears the locked state and redraws before subscribing.
        set {
            if (taskData != null) {
                taskData.Event_Deleted -= TaskData_Event_Deleted;
                taskData.Event_PlotTaskFinish -= TaskData_Event_PlotTaskFinish;
                taskData.Event_NewTaskCome -= TaskData_Event_NewTaskCome;
                taskData.Event_IsCanBeDoneChanged -= TaskData_Event_IsCanBeDoneChanged;
            }

            taskData = value;

            if (taskData != null) {
                isLocked = false;
                locked.SetActive(false);

                RefreshTaskItem();
                taskData.Event_Deleted += TaskData_Event_Deleted;
                taskData.Event_PlotTaskFinish += TaskData_Event_PlotTaskFinish;
                taskData.Event_NewTaskCome += TaskData_Event_NewTaskCome;
                taskData.Event_IsCanBeDoneChanged += TaskData_Event_IsCanBeDoneChanged;
            }
        }
    }

    /// <summary>
    /// Only toggles the selection highlight; there is no getter.
    /// </summary>
    public bool Choosed {
        set {
            choosedBG.SetActive(value);
        }
    }

    public bool IsLocked {
        get { return isLocked; }
    }

    /// <summary>
    /// The same conditions OnChooseButtonClick uses to ignore clicks, plus a null check on the
    /// data.
    /// </summary>
    public bool IsSelectable {
        get {
            return (!isLocked && taskData != null && !taskData.IsDeleted && !taskData.IsEmpty);
        }
    }

    void Start() {
        emptyText.text = TableMgr.GetLanguageValue(514);
        nextTaskText.text = TableMgr.GetLanguageValue(603);

        chooseButton.onClick.AddListener(OnChooseButtonClick);
        nextTaskSkipButton.onClick.AddListener(OnSkipWaitNextTaskButtonClick);
    }

    /// <summary>
    /// The countdown text refreshes every frame while a delay exists, even if the deleted panel is
    /// hidden.
    /// </summary>
    void Update() {
        if (taskData != null && taskData.NextTaskDelay != null) {
            RefreshNextOrder();
        }
    }

    /// <summary>
    /// The unlock level shown depends on the slot index passed in; only the locked panel stays
    /// visible.
    /// </summary>
    public void Lock(int index) {
        this.isLocked = true;

        //根据该元素所在的列做解锁提示
        var unlockLevel = TableMgr.Instance.GetUnlockPrimaryLevel(index);
        unlockText.text = TableMgr.GetLanguageValue(345) + " " + unlockLevel;

        locked.SetActive(true);
        normal.SetActive(false);
        deleted.SetActive(false);
        empty.SetActive(false);
    }

    /// <summary>
    /// Shows the normal panel without filling it; content is drawn only when TaskData is assigned
    /// or raises an event.
    /// </summary>
    public void Unlock() {
        this.isLocked = false;

        normal.SetActive(true);
        locked.SetActive(false);
        deleted.SetActive(false);
        empty.SetActive(false);
    }

    //tasktime为0就是正常   不为0就是时间冷却状态
    private void RefreshTaskItem() {
        // The plot slot with ID 0 shows the empty panel, whatever its Time.
        if (taskData.IsEmpty) {
            empty.SetActive(true);
            normal.SetActive(false);
            deleted.SetActive(false);
        } else {
            empty.SetActive(false);

            if (taskData.Time == 0) {
                normal.SetActive(true);
                deleted.SetActive(false);
                RefreshUnlockContent();
            } else {
                deleted.SetActive(true);
                normal.SetActive(false);
                RefreshNextOrder();
            }
        }
    }

    /// <summary>
    /// Remaining time is truncated to whole seconds. Above one hour it shows hh:mm:ss, so 3700 s
    /// gives 01:01:40; otherwise it shows mm:ss, so 125 s gives 02:05.
    /// </summary>
    private void RefreshNextOrder() {
        if (taskData.NextTaskDelay != null) {
            int restSecond = (int)taskData.NextTaskDelay.GetRemainingTime();
            TimeSpan restTime = new TimeSpan(0, 0, restSecond);

            if (restTime.TotalHours > 1) {
                nextTaskTimeText.text = string.Format("{0:00}:{1:00}:{2:00}", restTime.Hours, restTime.Minutes, restTime.Seconds);
            } else {
                nextTaskTimeText.text = string.Format("{0:00}:{1:00}", restTime.Minutes, restTime.Seconds);
            }

            // A cost of 0 shows the free label centred, with no cost icon and the free button
            // sprite. Any other cost sits left-aligned at x 88 beside the icon.
            int skipDia = ComUtil.GetSkipDiamondByTime((int)restTime.TotalSeconds);
            if (skipDia == 0) {
                nextTaskSkipCostText.text = TableMgr.GetLanguageValue(453);
                nextTaskSkipCostText.rectTransform.anchoredPosition = new Vector2(0, 3f);
                nextTaskSkipCostText.alignment = TextAnchor.MiddleCenter;
                nextTaskSkipCostImage.enabled = false;
                nextTaskSkipButtonImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_01-free");
            } else {
                nextTaskSkipCostText.text = skipDia.ToString();
                nextTaskSkipCostText.rectTransform.anchoredPosition = new Vector2(88f, 3f);
                nextTaskSkipCostText.alignment = TextAnchor.MiddleLeft;
                nextTaskSkipCostImage.enabled = true;
                nextTaskSkipButtonImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("Usual_button_01");
            }

        }
    }

    private void OnChooseButtonClick() {
        if (isLocked || taskData.IsEmpty || taskData.IsDeleted) {
            return;
        }

        if (Event_TaskItemClick != null) {
            Event_TaskItemClick(this);
        }
    }

    /// <summary>
    /// No state guard here; the listener decides whether skipping is allowed.
    /// </summary>
    private void OnSkipWaitNextTaskButtonClick() {
        if (Event_SkipWaitNextTaskButtonClick != null) {
            Event_SkipWaitNextTaskButtonClick(this);
        }
    }

    /// <summary>
    /// Fills the normal panel. The plot mark uses the literal position 0, the same value as
    /// PrimaryTaskData.PLOT_TASK_POSITION. Normal and festival types swap the frame, reward icon
    /// and icon size, and any other type keeps the sprites from the previous draw.
    /// </summary>
    private void RefreshUnlockContent() {
        //npc
        npcImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName(taskData.NPCID + "_1");
        // The sprite name is the NPC ID plus _1, so NPC 12 uses 12_1.
        npcImage.SetNativeSize();

        //是否可以提交
        canBeDone.SetActive(taskData.IsTaskCanBeDone);

        //主线标志
        plotMark.SetActive(taskData.Position == 0);

        //奖励
        goldRewardText.text = taskData.RewardGoldCount.ToString();
        expRewardText.text = taskData.RewardEXPCount.ToString();

        //订单类型不一样需要显示的界面不一样
        if (taskData.TaskType == TICKET_SUB_TYPE.TICKET_TYPE_NORMAL) {
            npcMaskImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("picture_frame_noshadow");
            goldImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("150016");
            goldImage.rectTransform.sizeDelta = new Vector2(41.3f, 43f);
        } else if (taskData.TaskType == TICKET_SUB_TYPE.TICKET_TYPE_FESTIVAL) {
            npcMaskImage.sprite = ComUtil.GetSpriteForGUI_AtlasBySpriteName("JunOrder_Halloween_picture_frame");
            goldImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName("150031");
            goldImage.rectTransform.sizeDelta = new Vector2(37.5f, 50f);
        }
    }

    /// <summary>
    /// All four data handlers redraw the whole item, so the panel follows the latest data state.
    /// </summary>
    private void TaskData_Event_Deleted(PrimaryTaskData taskData) {
        RefreshTaskItem();
    }

    private void TaskData_Event_PlotTaskFinish(PrimaryTaskData taskData) {
        RefreshTaskItem();
    }

    private void TaskData_Event_NewTaskCome(PrimaryTaskData taskData) {
        RefreshTaskItem();
    }

    private void TaskData_Event_IsCanBeDoneChanged(PrimaryTaskData taskData) {
        RefreshTaskItem();
    }
}
