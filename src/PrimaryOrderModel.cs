/*
 * Keeps the main-line order slots in a static dictionary keyed by slot position. Slot 0 holds a
 * story order, and slots 1 through MAX_TASK_COUNT-1 hold normal orders. InitData rebuilds the
 * slots from server ticket data: it starts countdown timers for empty slots and asks the server
 * for replacements whose countdown has already run out. New orders enter the dictionary only from
 * server callbacks, and pending normal orders wait in cachedNewTaskData under their request
 * message ID. Each stored entry is subscribed to Event_IsCanBeDoneChanged so a change triggers a
 * recount, and list-level changes are announced through the static events.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RALREREL;

/// <summary>
/// 主线任务数据模型
/// </summary>
public static class PrimaryOrderModel
{
    /// <summary>
    /// 订单最大任务数量
    /// </summary>
    public const int MAX_TASK_COUNT = 6;

    /// <summary>
    /// 每个订单的最大材料数量
    /// </summary>
    public const int MAX_TASK_REQUIRE_ITEM_COUNT = 6;

    /// <summary>
    /// 新任务到来的时间(单位：秒)
    /// </summary>
    public const int NEXT_TASK_TIME = 900;

    // 万能喇叭 全局刷新红点显示.
    public static System.Action<PrimaryTaskData> Event_NextTaskTimeUp;

    // 剧情任务立即生成订单
    public static System.Action<PrimaryTaskData> Event_NewTaskCreated;
    // 数据初始化完成时候的调用.
    public static System.Action Event_DataInitialized;

    /// <summary>
    /// 任务列表发生更新时抛出的事件
    /// true 列表满，没有新任务
    /// false 有新的任务
    /// </summary>
    public static System.Action<bool> Event_TaskListStateChanged;

    /// <summary>
    /// 是否有可接受的任务
    /// </summary>
    public static System.Action<bool> Event_AnyTaskCanBeDoneChanged;

	/// <summary>
	/// Returns the live dictionary itself, so a caller that adds or removes entries through it
	/// skips the event subscription bookkeeping done by the methods below.
	/// </summary>
	public static Dictionary<int, PrimaryTaskData> TaskDataDict { get { return taskDataDict; } }
    public static bool IsDataInitialized { get { return isDataInitialized; } }

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="ticketInfoList"></param>
    public static void InitData(List<Primary_ticket_info> ticketInfoList)
    {
        // Handlers are detached from the previous entries before Clear so that discarded task
        // objects no longer trigger CheckAnyTaskCanBeDoneState.
        if (taskDataDict.Count > 0)
        {
            foreach (var item in taskDataDict.Values)
            {
                item.Event_IsCanBeDoneChanged -= TaskData_Event_IsCanBeDoneChanged;
            }
        }

        taskDataDict.Clear();
        int curTimestamp = GameData.mServerTimestamp;
        // Stays true only if no ticket carries a task ID, meaning every slot is empty or counting
        // down.
        bool taskListStateChanged = true;
        for (int i = 0; i < ticketInfoList.Count; i++)
        {
            Primary_ticket_info item = ticketInfoList[i];
            PrimaryTaskData taskData = PrimaryTaskData.ParseFromProtobuffData(item);

            // 有任务
            if (taskData.TaskID != 0)
            {
                // 取消任务倒计时
                taskData.Time = 0;

                taskListStateChanged = false;
            }

            // Only empty slots reach this point with a positive Time, which is read as the server
            // timestamp at which the slot receives its next order.
            if(taskData.Time > 0)
            {
				// For example, Time 10600 with a server time of 10000 gives a delay of 600, so the
				// timer is scheduled; Time 9900 gives -100 and the else branch runs.
				int delayTime=(int)(taskData.Time - curTimestamp);
				if(delayTime>0)
				{
					if (taskData.NextTaskDelay != null)
	                {
	                    TimeDelay.DetachTimeDelay(taskData.NextTaskDelay);
	                }
	                taskData.NextTaskDelay = TimeDelay.Delay(delayTime, NextTaskTimeUp, taskData);
	                taskData.Event_IsCanBeDoneChanged += TaskData_Event_IsCanBeDoneChanged;
	                taskDataDict.Add(taskData.Position, taskData);
				}
				else
				{
					// The countdown has already ended, so a normal order is requested right away;
					// the slot stays out of the dictionary until RequestNewTaskComeFinish receives
					// the server's answer.
					PrimaryTaskData newTaskData = GetNextNormalTaskData(taskData.Position);
	                int requestMsgID = NetMgr.SendCreatePrimaryOrder((uint)newTaskData.Position,
	                    (uint)newTaskData.TaskID, false, RequestNewTaskComeFinish);
	                cachedNewTaskData.Add(requestMsgID, newTaskData);
				}
            }
            else
            {
                taskData.Event_IsCanBeDoneChanged += TaskData_Event_IsCanBeDoneChanged;
                taskDataDict.Add(taskData.Position, taskData);
            }
        }

        if (Event_TaskListStateChanged != null)
        {
            Event_TaskListStateChanged(taskListStateChanged);
        }
        // Set before Event_DataInitialized fires so that listeners already see IsDataInitialized
        // as true.
        isDataInitialized = true;
        if (Event_DataInitialized != null)
        {
            Event_DataInitialized();
        }
		
        CheckAnyTaskCanBeDoneState();
    }

    /// <summary>
    /// 重置数据可加载状态.
    /// </summary>
    public static void ResetData()
    {
        // Only the flag is cleared; the slots stay until the next InitData clears and rebuilds
        // them.
        isDataInitialized = false;
    }

    /// <summary>
    /// Callback for a normal order request: on success the cached order moves into its slot, which
    /// must still be empty because Add is used. The cache entry is removed whether or not the
    /// request succeeded, so a failed slot can be requested again by CheckUnlockTask.
    /// </summary>
    private static void RequestNewTaskComeFinish(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            var taskData = cachedNewTaskData[msgID];
            taskData.Event_IsCanBeDoneChanged += TaskData_Event_IsCanBeDoneChanged;
            taskDataDict.Add(taskData.Position, taskData);

            CheckTaskListState();
            if (Event_NewTaskCreated != null)
            {
                Event_NewTaskCreated(taskData);
            }
        }
        cachedNewTaskData.Remove(msgID);
    }

    /// <summary>
    /// 得到下一个主线任务数据
    /// </summary>
    /// <returns></returns>
    public static PrimaryTaskData GetNextNormalTaskData(int position)
    {
        PrimaryOrder taskInfo;
        while (true)
        {
            // Each pass reads a row for the player's level and keeps it only if no normal slot
            // (any position other than 0) already holds that order ID; the story slot is ignored.
            taskInfo = TableMgr.Instance.PrimaryOrderByIdAndIndex(GamePlayerModel.UserData.Level);
			int haveSameTaskID = 0;

			foreach (var taskItem in taskDataDict.Values) {
				if (taskItem.TaskID == taskInfo.index || taskItem.Position == 0)
					continue;
				
				haveSameTaskID++;
			}

			// Example: slot 0 plus slots 1 and 2 holding IDs 5 and 7 make the target 2; a row with
			// index 7 counts only slot 1, so another row is read, while index 9 counts both slots
			// and ends the loop.
			if (haveSameTaskID == taskDataDict.Count - (taskDataDict.ContainsKey(0) ? 1 : 0))
            {
                break;
            }

        }
        PrimaryTaskData taskData = new PrimaryTaskData()
        {
            Position = position,
            TaskID = taskInfo.index,
            TaskType = GameDef.IsActivityOpen ? TICKET_SUB_TYPE.TST_CARNIVAL : TICKET_SUB_TYPE.TST_NORMAL,
            Time = 0,
        };
        return taskData;
    }

    /// <summary>
    /// 创建剧情任务
    /// </summary>
    /// <param name="taskID"></param>
    public static void GenerateNextPlotTaskData(int taskID)
    {
        StoryOrder taskInfo = TableMgr.Instance.getStoryOrderInfoByOrderID(taskID);
        PrimaryTaskData taskData = new PrimaryTaskData();

		// 剧情任务优先级修改，创建的时候已经安排好位置，直接放在第0个，
		// 当前有任务，则将其顶替后删掉
		taskData.Position = 0;
		taskData.TaskID = taskInfo.OrderID;
        taskData.TaskType = GameDef.IsActivityOpen ? TICKET_SUB_TYPE.TST_CARNIVAL : TICKET_SUB_TYPE.TST_NORMAL;
        taskData.Time = 0;

		// The story order always goes to slot 0 and is not cached; the lambda captures it and, on
		// success, writes it with the indexer, so an existing slot 0 entry is replaced after its
		// handler is detached.
		NetMgr.SendCreatePrimaryOrder((uint)taskData.Position,
            (uint)taskData.TaskID, false, (int cmd, object data, bool isSucceed) => {
                if (isSucceed)
                {
                    PrimaryTaskData oldTaskData;
                    if (taskDataDict.TryGetValue(taskData.Position, out oldTaskData))
                    {
                        oldTaskData.Event_IsCanBeDoneChanged -= TaskData_Event_IsCanBeDoneChanged;
                    }
                    taskData.Event_IsCanBeDoneChanged += TaskData_Event_IsCanBeDoneChanged;

                    taskDataDict[taskData.Position] = taskData;

                    CheckTaskListState();
                    if (Event_NewTaskCreated != null)
                    {
                        Event_NewTaskCreated(taskData);
                    }
                }
            });
    }

    /// <summary>
    /// 替换任务数据(常规任务替换为特殊任务，或者特殊任务替换为常规任务)
    /// </summary>
    /// <param name="newTaskData"></param>
    public static void ReplaceTaskData(PrimaryTaskData newTaskData)
    {
        // The position must already be in the dictionary, since the indexer read throws
        // KeyNotFoundException otherwise.
        var oldTaskData = taskDataDict[newTaskData.Position];

        oldTaskData.Event_IsCanBeDoneChanged -= TaskData_Event_IsCanBeDoneChanged;
        newTaskData.Event_IsCanBeDoneChanged += TaskData_Event_IsCanBeDoneChanged;

        taskDataDict[newTaskData.Position] = newTaskData;

        CheckTaskListState();
    }

    /// <summary>
    /// Only the task ID is cleared and the object stays in slot 0, so IsHasPlotTask returns false
    /// afterwards and CheckTaskListState no longer counts it.
    /// </summary>
    public static void CompelePlotTask(PrimaryTaskData plotTaskData)
    {
        plotTaskData.TaskID = 0;
        CheckTaskListState();
    }

    /// <summary>
    /// 删除任务数据(完成任务消耗材料后调用的)
    /// </summary>
    public static void DeleteTaskData(PrimaryTaskData taskData, int nextTaskTime)
    {
        // The slot keeps its entry and task ID; setting NextTaskDelay is what makes
        // CheckTaskListState stop treating it as an active order.
        taskData.Time = nextTaskTime;
        // When the delay passes, NextTaskTimeUp raises Event_NextTaskTimeUp with this task; no new
        // order is created here.
        taskData.NextTaskDelay = TimeDelay.Delay(nextTaskTime, NextTaskTimeUp, taskData);
        CheckTaskListState();
    }

    public static void CheckUnlockTask(int playerLevel)
    {
        int playerUnlockTaskCount = TableMgr.Instance.GetUnlockPrimaryIndex(playerLevel);
        // Slot indices up to and including the unlock value are filled, so a value of 2 covers
        // slots 1 and 2 (slot 0 is the story slot, which takes no normal order). A slot whose
        // create request is still waiting for the server is not requested again.
        for (int i = 1; i < MAX_TASK_COUNT; i++)
        {
            if( i <= playerUnlockTaskCount && !taskDataDict.ContainsKey(i) && !cachedNewTaskData.Values.Any(t => t.Position == i) )
            {
                PrimaryTaskData taskData = GetNextNormalTaskData(i);
                int requestMsgID = NetMgr.SendCreatePrimaryOrder((uint)taskData.Position,
                    (uint)taskData.TaskID, false, RequestNewTaskComeFinish);
                cachedNewTaskData.Add(requestMsgID, taskData);
            }
        }
    }

    /// <summary>
    /// 得到可以被完成的任务位置（从前向后遍历）,-1表示没有可被完成的任务
    /// </summary>
    /// <returns></returns>
    public static int GetCanBeDoneTaskPosition()
    {
        // Returns the position of the first entry in the dictionary's enumeration that reports it
        // can be done.
        foreach (var taskData in taskDataDict.Values)
        {
            if (taskData.IsTaskCanBeDone)
            {
                return taskData.Position;
            }
        }
        return -1;
    }

    /// <summary>
    /// 监测是否有可用的任务期
    /// </summary>
    public static void CheckAnyTaskCanBeDoneState()
    {
        bool anyTaskCanBeDone = false;
        foreach (var taskData in taskDataDict.Values)
        {
            if (taskData.IsTaskCanBeDone)
            {
                anyTaskCanBeDone = true;
                break;
            }
        }

        // The event fires on every check, even when the result is unchanged from the previous
        // call.
        if (Event_AnyTaskCanBeDoneChanged != null)
        {
            Event_AnyTaskCanBeDoneChanged(anyTaskCanBeDone);
        }
    }

    /// <summary>
    /// 是否存在剧情任务
    /// </summary>
    public static bool IsHasPlotTask()
    {
        if (taskDataDict.Count > 0)
        {
            // Slot 0 is the story slot, and a zero task ID there means no story order.
            return taskDataDict[0].TaskID != 0;
        }
        return false;
    }

    /// <summary>
    /// Timer callback; param is the task object that was handed to TimeDelay.Delay.
    /// </summary>
    private static void NextTaskTimeUp(object param)
    {
        if (Event_NextTaskTimeUp != null)
        {
            Event_NextTaskTimeUp((PrimaryTaskData)param);
        }
    }

    private static void CheckTaskListState()
    {
        bool state = true;
        foreach (var item in taskDataDict.Values)
        {
            // An entry counts as an active order when it has a task ID and no countdown running;
            // state stays true only when no entry qualifies.
            if (item.TaskID != 0 && item.NextTaskDelay == null)
            {
                state = false;
            }
        }

        if (Event_TaskListStateChanged != null)
        {
            Event_TaskListStateChanged(state);
        }
    }

    /// <summary>
    /// The argument is ignored because the recount looks at all slots.
    /// </summary>
    private static void TaskData_Event_IsCanBeDoneChanged(PrimaryTaskData taskData)
    {
        CheckAnyTaskCanBeDoneState();
    }

    /// <summary>
    /// Keyed by slot position; MAX_TASK_COUNT is only the initial capacity.
    /// </summary>
    private static Dictionary<int, PrimaryTaskData> taskDataDict = new Dictionary<int, PrimaryTaskData>(MAX_TASK_COUNT);
    /// <summary>
    /// Normal orders awaiting the server's reply, keyed by the message ID returned from
    /// SendCreatePrimaryOrder.
    /// </summary>
    private static Dictionary<int, PrimaryTaskData> cachedNewTaskData = new Dictionary<int, PrimaryTaskData>(MAX_TASK_COUNT);

    private static bool isDataInitialized = false;

}
