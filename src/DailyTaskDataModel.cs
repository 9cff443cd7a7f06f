/*
 * Keeps the player's daily tasks in static state and drives their server round trips.
 * InitDailyTask, or EventLevelUp once the player reaches UNLOCK_LEVEL, requests the list.
 * RequestDataFinish then rebuilds taskDataDic keyed by list position, sets the reward-box flag and
 * raises the UI events. ChangeTaskProgress sends one request per matching task and records each
 * message ID's amount in sendDataDic; RequestChangeTaskData applies that amount, rearms the online
 * timer and refreshes the UI. For online-time tasks this forms a loop: TimeOver reports progress,
 * and each successful response starts the next delay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RALREREL;

/// <summary>
/// 每日数据单例
/// </summary>
public static class DailyTaskDataModel
{
    public static Action<DAILY_TASK_TYPE> Event_TaskDataChange;             //任务改变刷新界面事件
    public static Action Event_InitMainUIDailyTaskButton;                   //初始化主界面按钮
    public static Action Event_RefreshGreenPointAfterFinishOneTask;         //完成任务后刷新绿点
    public static Action Event_InitDataOver;                                //数据获取完成
    public static Action Event_HideDailyTaskButton;            //完成7个任务，隐藏按钮

    public static Dictionary<int, DailyTaskData> TaskDataDic { get { return taskDataDic; } }    //任务
    public static int FinishAllTaskDayCount { get { return finishAllTaskDayCount; } set { finishAllTaskDayCount = value; } }
    public static bool IsGetRewardBox { get { return isGetRewardBox; } set { isGetRewardBox = value; } }
    public static int RequestTime { get { return requestTime; } set { requestTime = value; } }

    public static int ONLINE_TIME = 60;                                   //在线任务一次加60秒
    public static int SPECIAL_COST_INDEX = 150032;                        //快速完成消耗的钻石物品ID
    public static int UNLOCK_LEVEL = 6;                                   //每日任务解锁等级6级

    /// <summary>
    /// Maps each outgoing progress request's message ID to the amount it carried, so the response
    /// handler knows how much to add; entries are removed when the response arrives.
    /// </summary>
    private static Dictionary<int, int> sendDataDic = new Dictionary<int, int>();                   //发送数据保存
    /// <summary>
    /// Keys are positions 0, 1, 2 and so on in server list order, matching
    /// DailyTaskData.PositionIndex.
    /// </summary>
    private static Dictionary<int, DailyTaskData> taskDataDic = new Dictionary<int, DailyTaskData>();           //可以使用index索引
    private static int finishAllTaskDayCount;                                   //完成全部任务累计天数
    private static bool isGetRewardBox;                                         //是否领取了每日宝箱,刷新界面时间若是领取了，隐藏相关界面及红点
    private static int requestTime = 0;                                         //每小时改变一次在线任务（每进一次httpD这个加1，达到30（约30分钟）发送改变任务请求）

    /// <summary>
    /// 初始化每日任务
    /// </summary>
    /// <param name="obj"></param>
    public static void InitDailyTask(object obj = null)                  ///进入游戏时首次初始化，以及切换语言
    {
        // A non-null argument marks a reconnect: old tasks and pending request amounts are dropped
        // and the main-screen button hidden before fresh data is requested.
        if (obj != null)     //重连
        {
            taskDataDic.Clear();
            sendDataDic.Clear();
            PanelMainUICtrl mainUI = UIMgr.Instance.GetUI<PanelMainUICtrl>("PanelMainUI");
            if (mainUI != null)
                mainUI.HideDailyTaskButton();
        }
        
        // Below the unlock level nothing is requested and the dictionary stays empty; EventLevelUp
        // requests it later.
        if (GamePlayerModel.UserData.Level >= UNLOCK_LEVEL)
        {
            NetMgr.Client_Request_DailyTaskData(RequestDataFinish);
        }
    }

    /// <summary>
    /// 请求任务数据返回
    /// </summary>
    /// <param name="msgID"></param>
    /// <param name="data"></param>
    /// <param name="isSucceed"></param>
    public static void RequestDataFinish(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            Server_response_daily_task_info daily_task_info = (Server_response_daily_task_info)data;

            // Clearing before rebuilding keeps Add from failing on index keys left from an earlier
            // load.
            taskDataDic.Clear();
            sendDataDic.Clear();

            int index = 0;
            foreach (var item in daily_task_info.info.task_list)
            {
                DailyTaskData daily_task_data = DailyTaskData.ParseFromProtobuffData(item, index);
                taskDataDic.Add(index, daily_task_data);
                index++;
            }

            finishAllTaskDayCount = (int)daily_task_info.info.finish_all_task_day_count;
            
            // The box counts as taken when every task is complete; ShowMainUIDailyTaskButton uses
            // this to hide the entry button.
            isGetRewardBox = IsAllTaskComplete();

            if (Event_InitDataOver != null)
            {
                Event_InitDataOver();
            }
            if (Event_InitMainUIDailyTaskButton != null)
            {
                Event_InitMainUIDailyTaskButton();
                // Cleared after one call, so the main-screen button is initialised once per
                // subscription; a later load raises it only if a handler subscribes again.
                Event_InitMainUIDailyTaskButton = null;
            }               
            if (Event_RefreshGreenPointAfterFinishOneTask != null)
                Event_RefreshGreenPointAfterFinishOneTask();
        }
    }

    /// <summary>
    /// 展示ui
    /// </summary>
    public static void ShowDailyTaskUI()
    {
        if (GamePlayerModel.UserData.Level >= UNLOCK_LEVEL && !IsAllTaskComplete())        //未满足开启等级不弹窗/当日已完成7个任务也不再弹出显示
            UIMgr.Instance.ShowUI("DailyTaskUI", typeof(DailyTaskUI), null);
    }

    /// <summary>
    /// 监听升级
    /// </summary>
    public static void EventLevelUp()        
    {
        if (GamePlayerModel.UserData.Level >= UNLOCK_LEVEL)
        {
            // Requests data only when none is loaded yet, so further level-ups above the unlock
            // level do not reload.
            if (taskDataDic == null || taskDataDic.Keys.Count == 0)
                InitDailyTask(null);            
        }
    }

    #region 逻辑处理
    /// <summary>
    /// 返回已完成的任务数
    /// </summary>
    /// <returns></returns>
    public static int ReturnCompletedTaskCount()
    {
        // Returns 0 below the unlock level even if tasks are stored.
        if (GamePlayerModel.UserData.Level >= UNLOCK_LEVEL)
        {
            int count = 0;
            foreach (var item in taskDataDic.Values)
            {
                if (item.IsComplete)
                    count++;
            }
            return count;
        }
        return 0;              
    }

    /// <summary>
    /// 返回可以提交的任务数
    /// </summary>
    /// <returns></returns>
    public static int ReturnCanbeCompleteTaskCount()
    {
        if (GamePlayerModel.UserData.Level >= UNLOCK_LEVEL)
        {
            int count = 0;
            foreach (var item in taskDataDic.Values)
            {
                if (item.IsCanbeComplete)
                    count++;
            }
            return count;
        }
        return 0;        
    }

    /// <summary>
    /// 返回是否已经全部完成
    /// </summary>
    /// <returns></returns>
    public static bool IsAllTaskComplete()
    {
        // An empty dictionary leaves count at 0 and returns false, so having no tasks never counts
        // as all complete; e.g. 3 of 3 complete is true, 2 of 3 is false.
        int count = 0;
        foreach (var item in taskDataDic.Values)
        {
            if (item.IsComplete)
                count++;
        }
        if (count > 0)
        {
            if (count == taskDataDic.Keys.Count)
                return true;
            else return false;
        }
            
        return false;
    }

    /// <summary>
    /// 返回是否达到显示主界面按钮要求
    /// 达到开启等级，taskDataDic不为null，并且不存在完成7个任务
    /// </summary>
    /// <returns></returns>
    public static bool ShowMainUIDailyTaskButton()
    {
        if (GamePlayerModel.UserData.Level >= UNLOCK_LEVEL && taskDataDic != null
                 && taskDataDic.Keys.Count > 0 && !isGetRewardBox)
            return true;
        return false;
    }

    /// <summary>
    /// 通过任务ID获得任务类型枚举
    /// </summary>
    /// <param name="taskID"></param>
    /// <returns></returns>
    public static DAILY_TASK_TYPE ReturnTaskTpyeIndexByID(int taskID)
    {
        // The thousands digit picks a category and the remainder is offset into the enum: e.g.
        // 2003 gives 2 and 3, so the type value is 10 + 3 = 13; 4002 gives 21 + 2 = 23. Any other
        // thousands digit logs an error and returns DAILY_TASK_TYPE_NONE.
        if (taskID / 1000 == 1)
            return (DAILY_TASK_TYPE)(taskID % 1000);
        else if (taskID / 1000 == 2)              //区分收集和消耗
            return (DAILY_TASK_TYPE)(10 + taskID % 1000);
        else if (taskID / 1000 == 3)
            return (DAILY_TASK_TYPE)(14 + taskID % 1000);
        else if (taskID / 1000 == 4)
            return (DAILY_TASK_TYPE)(21 + taskID % 1000);
        else
        {
            Debug.LogError("任务发布错误");
            return DAILY_TASK_TYPE.DAILY_TASK_TYPE_NONE;
        }   
    }

    /// <summary>
    /// 通过任务ID返回特定文字索引，使其通过索引显示对应文本，后几位数字和TaskID后几位一致
    /// </summary>
    /// <param name="taskID"></param>
    /// <returns></returns>
    public static int ReturnLanguageIndexByID(int taskID)
    {
        // Uses the same category offsets as ReturnTaskTpyeIndexByID plus 30000, so the text index
        // is 30000 plus the enum value: e.g. 2003 gives 30010 + 3 = 30013. Unknown categories fall
        // back to 30001.
        if (taskID / 1000 == 1)
            return 30000 + taskID % 1000;
        else if (taskID / 1000 == 2)              //区分收集和消耗
            return 30010 + taskID % 1000;
        else if (taskID / 1000 == 3)
            return 30014 + taskID % 1000;
        else if (taskID / 1000 == 4)
            return 30021 + taskID % 1000;
        else
        {
            Debug.LogError("任务发布错误");
            return 30001;
        }
    }
    #endregion

    /// <summary>
    /// 更改任务进度
    /// </summary>
    /// <param name="type">任务类型</param>
    /// <param name="changeCount">一次改变的进度</param>
    public static void ChangeTaskProgress(DAILY_TASK_TYPE type, int changeCount = 1)
    {
        if (GamePlayerModel.UserData.Level >= UNLOCK_LEVEL)
        {
            foreach (var item in taskDataDic.Values)
            {
                //若已经完成，就不再发送请求
                if (!item.IsCanbeComplete && item.TaskType == type)
                {
                    int sendMessageId = NetMgr.Client_Request_Act_DailyTaskData(item.TaskID, changeCount, RequestChangeTaskData);
                    // The returned message ID is the key the response handler uses to find
                    // changeCount.
                    sendDataDic.Add(sendMessageId, changeCount);
                }
            }
        }
        
    }

    /// <summary>
    /// 请求改变任务进度返回
    /// </summary>
    /// <param name="msgID"></param>
    /// <param name="data"></param>
    /// <param name="isSucceed"></param>
    public static void RequestChangeTaskData(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {    
            Server_response_act_daily_task response_act_daily_task_info = (Server_response_act_daily_task)data;
            foreach (var item in taskDataDic.Values)
            {
                if (item.TaskID == (int)response_act_daily_task_info.task_id)
                {
                    // The amount comes from sendDataDic by message ID, not from the response; e.g.
                    // an online-time report sent with 60 adds 60 and may flip IsCanbeComplete
                    // through the setter.
                    item.CurrentCount += sendDataDic[msgID];                
                    if (item.TaskType == DAILY_TASK_TYPE.ONLINE_TIME)             //在线任务增加60秒持续在线
                    {
                        if (item.MyTimer != null)
                            TimeDelay.DetachTimeDelay(item.MyTimer);
                        // Each successful online-time response starts the next delay, so progress
                        // keeps accruing until the task reaches its target and ChangeTaskProgress
                        // stops sending.
                        item.MyTimer = TimeDelay.Delay(ONLINE_TIME, TimeOver, null);
                    }
                        
                    //刷新UI
                    if (Event_TaskDataChange != null)
                        Event_TaskDataChange(item.TaskType);
                    if (Event_RefreshGreenPointAfterFinishOneTask != null)
                        Event_RefreshGreenPointAfterFinishOneTask();
                }
            }
            requestTime = 0;         //请求成功了所有changetask请求后改变为0
        }
        //删掉发过的请求
        sendDataDic.Remove(msgID);
    }

    /// <summary>
    /// 在线任务时间到
    /// </summary>
    /// <param name="o"></param>
    public static void TimeOver(object o)           //o值任意，只是为了传参
    {
        //用户持续在线1分钟
        ChangeTaskProgress(DAILY_TASK_TYPE.ONLINE_TIME, ONLINE_TIME);
    }

    #region 测试代码
    /// <summary>
    /// 初始化测试数据
    /// </summary>
    public static void TestData()
    {
        // With more than one task loaded, the stored data is reused and only the events are
        // raised; unlike RequestDataFinish this path does not clear
        // Event_InitMainUIDailyTaskButton.
        if (taskDataDic.Keys.Count > 1)
        {
            if (Event_InitDataOver != null)
            {
                Event_InitDataOver();
            }
            if (Event_InitMainUIDailyTaskButton != null)
            {
                Event_InitMainUIDailyTaskButton();
            }
            if (Event_RefreshGreenPointAfterFinishOneTask != null)
                Event_RefreshGreenPointAfterFinishOneTask();
        }
        else
        {
            Server_response_daily_task_info daily_task_info = new Server_response_daily_task_info();
            Daily_task dt = new Daily_task();
            dt.finish_all_task_day_count = Convert.ToUInt32(UnityEngine.Random.Range(10, 20));
            dt.finally_reward = false;
            daily_task_info.info = dt;

            // Builds three fake tasks with IDs 4002 to 4004, which map to types 23 to 25, each
            // with random counts and two reward items.
            for (int i = 0; i < 3; i++)
            {
                Daily_task_info dti = new Daily_task_info();
                dti.task_id = Convert.ToUInt32(4002 + i);
                dti.type=ReturnTaskTpyeIndexByID((int)dti.task_id);
                dti.need_count = Convert.ToUInt32(UnityEngine.Random.Range(20, 30));
                dti.current_count = Convert.ToUInt32(UnityEngine.Random.Range(5, 10));
                dti.complete = false;
                dti.reward_score = Convert.ToUInt32(UnityEngine.Random.Range(15, 30));
                Item_info item_info = new Item_info();
                item_info.id = 150016;
                item_info.count = Convert.ToUInt32(UnityEngine.Random.Range(5, 35));
                dti.reward_list.Add(item_info);
                Item_info item_info2 = new Item_info();
                item_info2.id = 150017;
                item_info2.count = Convert.ToUInt32(UnityEngine.Random.Range(5000, 3500));
                dti.reward_list.Add(item_info2);

                daily_task_info.info.task_list.Add(dti);
            }
            // Feeds the fake response through the normal handler, so the dictionary and events are
            // filled as they are for server data.
            RequestDataFinish(0, daily_task_info, true);
        }
        
    }
    
    /// <summary>
    /// 初始化改变任务数据测试,已完成的任务不发送请求
    /// </summary>
    public static void TestChangeData(DailyTaskData dtd)
    {
        Server_response_act_daily_task daily_task_info = new Server_response_act_daily_task();
        daily_task_info.task_id=Convert.ToUInt32(dtd.TaskID);
        // Uses message ID 0 with an amount of 1, which RequestChangeTaskData reads and then
        // removes.
        sendDataDic.Add(0, 1);
        RequestChangeTaskData(0, daily_task_info, true);
    }


    #endregion
}
