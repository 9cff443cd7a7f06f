/*
 * Holds the state of one primary task slot: its position, task ID, type and time, plus the NPC,
 * rewards, description and item requirements that come from the table row. Once both Position and
 * TaskID have been set, InitData loads a story-order row for the plot slot and a primary-order row
 * for any other slot. It then creates one PrimaryTaskRequireData per item/count pair. Each flip of
 * a requirement's enough flag, and each NextTaskDelay assignment, reruns CheckTaskCanBeDone, which
 * raises Event_IsCanBeDoneChanged so a bound view can redraw.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using RALREREL;

public class PrimaryTaskData {
    public Action<PrimaryTaskData> Event_Deleted;
    /// <summary>
    /// Raised by the TaskID setter whenever the ID is set to 0, in any position.
    /// </summary>
    public Action<PrimaryTaskData> Event_PlotTaskFinish;
    public Action<PrimaryTaskData> Event_NewTaskCome;
    /// <summary>
    /// Raised on every CheckTaskCanBeDone run, even when the result did not change.
    /// </summary>
    public Action<PrimaryTaskData> Event_IsCanBeDoneChanged;

    /// <summary>
    /// Position 0 is the plot slot; the Position setter derives isPlotTask from it, and
    /// PrimaryTaskItem shows its plot mark for the same value.
    /// </summary>
    public const int PLOT_TASK_POSITION = 0;

    //任务初始化设置
    private int position;
    public int Position {
        get {
            return position;
        }
        set {
            position = value;

            isPlotTask = position == PLOT_TASK_POSITION;
            isPlotTaskSet = true;

            // Initialisation waits for both values, because the table it reads depends on
            // isPlotTask. Setting either value again after both are set runs InitData again and
            // rebuilds requireDataList.
            if (isPlotTaskSet && isTaskIDSet) {
                InitData();
            }
        }
    }

    private int taskID;
    public int TaskID {
        get {
            return taskID;
        }
        set {
            taskID = value;

            isTaskIDSet = true;

            if (isPlotTaskSet && isTaskIDSet) {
                InitData();
            }

            // ID 0 means the slot holds no task. Inside ParseFromProtobuffData no handler is
            // attached yet, so nothing is raised there.
            if (taskID == 0 && Event_PlotTaskFinish != null) {
                Event_PlotTaskFinish(this);
            }
        }
    }
    private RALREREL.TICKET_SUB_TYPE taskType;
    public RALREREL.TICKET_SUB_TYPE TaskType {
        get {
            return taskType;
        }
        set {
            taskType = value;
        }
    }

    private long time;
    public long Time {
        get {
            return time;
        }
        set {
            time = value;
        }
    }

    // 判断该队列是否为主线任务
    private bool isPlotTask;
    public bool IsPlotTask {
        get {
            return isPlotTask;
        }
    }

    //主数据
    private PrimaryOrder primaryOrderData;
    private StoryOrder storyOrderData;
    private bool isPlotTaskSet = false;
    private bool isTaskIDSet = false;

    //任务数据
    private bool isTaskCanBeBone;
    public bool IsTaskCanBeDone {
        get {
            return isTaskCanBeBone;
        }
    }

    private int npcID;
    public int NPCID {
        get {
            return npcID;
        }
    }
    private int rewardGoldCount;
    public int RewardGoldCount {
        get {
            return rewardGoldCount;
        }
    }
    private int rewardEXPCount;
    public int RewardEXPCount {
        get {
            return rewardEXPCount;
        }
    }
    private int rewardNPCFavourCount;
    public int RewardNPCFavourCount {
        get {
            return rewardNPCFavourCount;
        }
    }

    private string taskDesc;
    public string TaskDesc {
        get {
            return taskDesc;
        }
    }

    private List<PrimaryTaskRequireData> requireDataList = new List<PrimaryTaskRequireData>(6);
    public List<PrimaryTaskRequireData> RequireDataList {
        get {
            return requireDataList;
        }
    }

    /// <summary>
    /// True only for the plot slot with ID 0; an ID of 0 in another slot is not empty, though
    /// CheckTaskCanBeDone still reports it as not doable.
    /// </summary>
    public bool IsEmpty {
        get {
            return isPlotTask && taskID == 0;
        }
    }

    private TimeDelayData nextTaskDelay;
    public TimeDelayData NextTaskDelay {
        get {
            return nextTaskDelay;
        }
        set {
            nextTaskDelay = value;

            // The doable flag is recomputed first, so Event_IsCanBeDoneChanged fires before
            // Event_Deleted or Event_NewTaskCome; any delay forces the flag false.
            CheckTaskCanBeDone();

            if (nextTaskDelay != null) {
                if (Event_Deleted != null) {
                    Event_Deleted(this);
                }
            } else {
                if (Event_NewTaskCome != null) {
                    Event_NewTaskCome(this);
                }
            }
        }
    }
    public bool IsDeleted {
        get {
            return nextTaskDelay != null;
        }
    }

    /// <summary>
    /// Flattens every requirement, satisfied or not, into four ints: item ID, required, current,
    /// shortfall. Example: need 5, have 2 gives [id, 5, 2, 3]; a surplus makes the last value
    /// negative.
    /// </summary>
    public List<int> NotEnoughInfo {
        get {
            var list = new List<int>();

            foreach (var requireData in requireDataList) {
                list.Add(requireData.ItemID);
                list.Add(requireData.RequireCount);
                list.Add(requireData.CurrentCount);
                list.Add(requireData.RequireCount - requireData.CurrentCount);
            }

            return list;
        }
    }

    /// <summary>
    /// An ID of 0 or below leaves the list empty and keeps the previous NPC, reward and description
    /// values.
    /// </summary>
    private void InitData() {
        // Old entries are detached from this object's handler before clearing, so discarded
        // requirements no longer trigger CheckTaskCanBeDone.
        foreach (var oldRequireData in requireDataList) {
            oldRequireData.Event_IsEnoughChanged -= RequireData_Event_IsEnoughChanged;
        }
        requireDataList.Clear();

        if (isPlotTask == true) {
            if (taskID > 0) {
                this.storyOrderData = TableMgr.Instance.getStoryOrderInfoByOrderID(taskID);
                this.npcID = storyOrderData.CharacterID;
                this.rewardGoldCount = storyOrderData.Gold;
                this.rewardEXPCount = storyOrderData.EXP;
                this.rewardNPCFavourCount = storyOrderData.GoodFeeling;
                this.taskDesc = TableMgr.GetLanguageValue(storyOrderData.Des);

                // Rewards is read as item/count pairs, and the Length - 1 bound skips an unpaired
                // last element. Example: {101, 3, 205, 1} yields item 101 needing 3 and item 205
                // needing 1.
                for (int index = 0; index < storyOrderData.Rewards.Length - 1; index += 2) {
                    var itemID = storyOrderData.Rewards[index];
                    var requireCount = storyOrderData.Rewards[index + 1];

                    var requireData = new PrimaryTaskRequireData(itemID, requireCount);
                    requireDataList.Add(requireData);
                    requireData.Event_IsEnoughChanged += RequireData_Event_IsEnoughChanged;
                }
            }
        } else {
            if (taskID > 0) {
                this.primaryOrderData = TableMgr.Instance.PrimaryOrderById(taskID);
                this.npcID = primaryOrderData.npcId;
                this.rewardGoldCount = primaryOrderData.gold;
                this.rewardEXPCount = primaryOrderData.exp;
                this.rewardNPCFavourCount = primaryOrderData.goodwill;
                this.taskDesc = TableMgr.GetLanguageValue(primaryOrderData.describe);

                for (int index = 0; index < primaryOrderData.demand.Length - 1; index += 2) {
                    var itemID = primaryOrderData.demand[index];
                    var requireCount = primaryOrderData.demand[index + 1];

                    var requireData = new PrimaryTaskRequireData(itemID, requireCount);
                    requireDataList.Add(requireData);
                    requireData.Event_IsEnoughChanged += RequireData_Event_IsEnoughChanged;
                }
            }
        }

        CheckTaskCanBeDone();
    }

    /// <summary>
    /// Runs only when a requirement flips between enough and not enough, not on every count change.
    /// </summary>
    private void RequireData_Event_IsEnoughChanged(PrimaryTaskRequireData requireData) {
        CheckTaskCanBeDone();
    }

    /// <summary>
    /// Doable only when every requirement is enough, the ID is non-zero and no next-task delay is
    /// set; an empty list counts as satisfied.
    /// </summary>
    private void CheckTaskCanBeDone() {
        isTaskCanBeBone = true;

        foreach (var requireData in requireDataList) {
            if (requireData.IsEnough == false) {
                isTaskCanBeBone = false;
                break;
            }
        }

        if (taskID == 0 || nextTaskDelay != null) {
            isTaskCanBeBone = false;
        }

        if (Event_IsCanBeDoneChanged != null) {
            Event_IsCanBeDoneChanged(this);
        }
    }

    /// <summary>
    /// The initializer sets Position before TaskID, so InitData runs once, on TaskID; TaskType and
    /// Time come afterwards and InitData does not read them.
    /// </summary>
    public static PrimaryTaskData ParseFromProtobuffData(RALREREL.Primary_ticket_info ticketInfo) {
        return new PrimaryTaskData {
            Position = (int)ticketInfo.position,
            TaskID = (int)ticketInfo.number,
            TaskType = ticketInfo.ticket_type,
            Time = (long)ticketInfo.time,
        };
    }

    /// <summary>
    /// MemberwiseClone is shallow: the copy shares requireDataList, its entries and the current
    /// subscribers, and the requirements still call back into the original's handler.
    /// </summary>
    public PrimaryTaskData Clone() {
        var data = (PrimaryTaskData)this.MemberwiseClone();
        return data;
    }


}
