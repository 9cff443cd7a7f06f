/*
 * Holds one daily task's state as built from a server task record. ParseFromProtobuffData copies
 * the record's ID, counts, rewards, completion flag and score, and derives the task type from the
 * ID. For the online-time type it starts a delay whose handle is kept in MyTimer, so the model can
 * detach and rearm it later. The CurrentCount setter keeps IsCanbeComplete in step with the count.
 */
using System.Collections.Generic;
using RALREREL;

/// <summary>
/// 每日任务数据
/// </summary>
public class DailyTaskData
{    
    public int PositionIndex { get { return positionIndex; } }
    public bool IsCanbeComplete { get { return isCanbeComplete; } set { isCanbeComplete = value; } }                //是否可以完成     
    public int TaskID { get { return taskID; } }
    public DAILY_TASK_TYPE TaskType { get { return taskType; } }
    public int NeedCount { get { return needCount; } }
    /// <summary>
    /// Compares against needCount, so that must be set first; e.g. needCount 20 with a value of 25
    /// sets IsCanbeComplete true, 19 sets it false.
    /// </summary>
    public int CurrentCount              //currentCount setter时进行是否可以完成任务的判断
    {
        get { return currentCount; }
        set
        {
            currentCount = value;
            if (currentCount >= needCount)
                isCanbeComplete = true;
            else isCanbeComplete = false;
        }
    }  
        
    public List<Item_info> TaskRewardList { get { return taskRewardList; } }
    public bool IsComplete { get { return isComplete; } set { isComplete = value; } }
    public int RewardScore { get { return rewardScore; } }
    public TimeDelayData MyTimer { get { return myTimer;} set {myTimer=value;}}                      //用于提供停止定时的功能

    private int positionIndex;               //记录任务所在位置0为最上方分享任务，1，2，3随着index增加而降低
    private bool isCanbeComplete;
    private int taskID;
    private DAILY_TASK_TYPE taskType;    
    private int needCount;
    private int currentCount;
    private List<Item_info> taskRewardList = new List<Item_info>();
    private bool isComplete;
    private int rewardScore;
    private TimeDelayData myTimer;

    /// <summary>
    /// 数据提取
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static DailyTaskData ParseFromProtobuffData(object obj,int _posIndex)
    {
        Daily_task_info dti = (Daily_task_info)obj;

        DailyTaskData dtd = new DailyTaskData();
        dtd.positionIndex = _posIndex;
        dtd.taskID = (int)dti.task_id;
        // The type is derived from the ID by DailyTaskDataModel.ReturnTaskTpyeIndexByID, not read
        // from the record.
        dtd.taskType = DailyTaskDataModel.ReturnTaskTpyeIndexByID(dtd.taskID);
        dtd.needCount = (int)dti.need_count;
        dtd.taskRewardList = dti.reward_list;
        dtd.isComplete = dti.complete;
        dtd.rewardScore = (int)dti.reward_score;
        // Assigned through the property after needCount so the setter compares against the real
        // target and sets IsCanbeComplete.
        dtd.CurrentCount = (int)dti.current_count;

        //开始计时
        if (dtd.TaskType == DAILY_TASK_TYPE.ONLINE_TIME)
        {
            if (dtd.MyTimer != null)
                TimeDelay.DetachTimeDelay(dtd.MyTimer);
            // When the delay ends TimeOver reports online progress; the handle is stored so a
            // later progress response can detach it before starting the next one.
            dtd.MyTimer = TimeDelay.Delay(DailyTaskDataModel.ONLINE_TIME, DailyTaskDataModel.TimeOver, null);
        }
        
        return dtd;
    }
}
