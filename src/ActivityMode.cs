/*
 * Holds the one recharge activity the server offers and tracks its countdown. A coroutine posts
 * the player's id and level to the activity endpoint, parses the JSON reply with LitJson, and
 * either fills the properties and reward table or, on a "LEVEL" reply, waits for the player's
 * level to reach the required minimum and then fetches again. When the server time falls inside
 * the activity window, a TimeDelay countdown to the end time starts, and its remaining time drives
 * the per-frame update event and the end event. Start publishes the static instance and forwards
 * APCallBack record events to the server-record request.
 */
using System.Collections;
using UnityEngine;
using System;
using LitJson;
using System.Collections.Generic;

//充值活动的数据类
public class ActivityMode : MonoBehaviour
{
    private int acticityID;
    private int activityTimes;
    private string titleNameCN;
    private string titleNameEN;
    private string originalPriceCN;
    private string presentPriceCN;
    private string originalPriceEN;
    private string presentPriceEN;
    private string version;
    private int level;
    private DateTime begainTime;
    private DateTime overTime;
    private string effect;
    private int rechargeCount;
    private bool isOpenActivity;
    //充值活动时间
    private int currentTime;
    /// <summary>
    /// Reward id to amount, rebuilt from the "gifts" array on each successful load; a repeated id
    /// keeps the last amount.
    /// </summary>
    public Dictionary<int, int> rewardDiactory = new Dictionary<int, int>();
    //用于检测是否达到充值的等级
    private int activityOpenLevel = -1;

    /// <summary>
    /// Raised with true and the seconds left, only when the open flag is set to true.
    /// </summary>
    public Action<bool, int> Event_DataInitialized;
    public Action Event_TimeOver;
    public Action<int> Event_UpdateTime;

    public static ActivityMode instance;

    /// <summary>
    /// Handle of the running countdown; it is detached before a new one starts and whenever the
    /// activity closes, and CurrentTime reads from it while it is set.
    /// </summary>
    private TimeDelayData selfTimeDelay;


    #region Property


    public bool IsCanOpenActivity
    {
        get
        {
            // Both the open flag and the player's level are needed: a flag of true with player
            // level 5 and Level 8 still reports false.
            if (isOpenActivity && GamePlayerModel.UserData.Level >= this.Level)
            {
                return true;
            }
            return false;
        }
        set
        {
            isOpenActivity = value;
            // Setting false raises no event, so closing the activity is silent to
            // Event_DataInitialized listeners.
            if (isOpenActivity && Event_DataInitialized != null)
            {
                Event_DataInitialized(isOpenActivity, CurrentTime);
            }
        }
    }

    /// <summary>
    /// 本地时间和服务器时间做处理后，的得到的充值活动倒计时时间f
    /// </summary>
    public int CurrentTime
    {
        get
        {
            if (selfTimeDelay != null)
            {
                // The cast drops the fraction, so 90.7 seconds left reads as 90.
                return (int)selfTimeDelay.GetRemainingTime();
            }
            // Without a countdown this uses the local clock, and it goes negative once OverTime
            // has passed.
            return (int)(OverTime - DateTime.Now).TotalSeconds;
        }
    }

    public string TitleNameCN
    {
        get
        {
            return titleNameCN;
        }
        set
        {
            titleNameCN = value;
        }
    }
    public string TitleNameEN
    {
        get
        {
            return titleNameEN;
        }
        set
        {
            titleNameEN = value;
        }
    }

    public string OriginalPriceCN
    {
        get
        {
            return originalPriceCN;
        }
        set
        {
            originalPriceCN = value;
        }
    }

    public string PresentPriceCN
    {
        get
        {
            return presentPriceCN;
        }
        set
        {
            presentPriceCN = value;
        }
    }

    public string OriginalPriceEN
    {
        get
        {
            return originalPriceEN;
        }
        set
        {
            originalPriceEN = value;
        }
    }

    public string PresentPriceEN
    {
        get
        {
            return presentPriceEN;
        }
        set
        {
            presentPriceEN = value;
        }
    }

    public string Version
    {
        get
        {
            return version;
        }
        set
        {
            version = value;
        }
    }

    public int Level
    {
        get
        {
            return level;
        }
        set
        {
            level = value;
        }
    }

    public DateTime BegainTime
    {
        get
        {
            return begainTime;
        }
        set
        {
            begainTime = value;
        }
    }
    /// <summary>
    /// 充值活动结束时间
    /// </summary>
    public DateTime OverTime
    {
        get
        {
            return overTime;
        }
        set
        {
            overTime = value;
        }
    }

    public string Effect
    {
        get
        {
            return effect;
        }
        set
        {
            effect = value;
        }
    }

    public int ActicityID
    {
        get
        {
            return acticityID;
        }
        set
        {
            acticityID = value;
        }
    }

    public int ActivityTimes
    {
        get
        {
            return activityTimes;
        }
        set
        {
            activityTimes = value;
        }
    }

    public int RechargeCount
    {
        get
        {
            return rechargeCount;
        }
        set
        {
            rechargeCount = value;
        }
    }

    #endregion Property

    #region Method

    void Awake()
    {
    }

    void Start()
    {
        instance = this;
        APCallBack.Event_ActicitySendRecording += ActicitySendRecording;
    }


    void Update()
    {
        // Listeners get the seconds left each frame until the value turns negative, and then stop
        // hearing anything.
        if (CurrentTime >= 0)
        {
            if (Event_UpdateTime != null)
            {
                Event_UpdateTime(CurrentTime);
            }
        }
    }

    /// <summary>
    /// 开始加载数据
    /// </summary>
    public void StartCoroutineLoadData()
    {
        StartCoroutine(VerifiedVersion());
    }

    /// <summary>
    /// 取得充值活动的数据
    /// </summary>
    /// <returns></returns>
    IEnumerator VerifiedVersion()
    {
        WWWForm form = new WWWForm();
        // The server decides what to send based on member id, category 1 and the current level.
        form.AddField("member_id", GamePlayerModel.UserData.Id);
        form.AddField("category", 1);
        form.AddField("level", GamePlayerModel.UserData.Level);
        WWW w = new WWW(GameData.GetPHPServerUrl(PHPServetType.Activity), form);

        yield return w;

        // Any network error closes the activity, the same as a rejected reply.
        if (string.IsNullOrEmpty(w.error))
        {
            if (w.isDone)
            {
                WelvaroDebug.Log("PanelActivityUI", w.text, WelvaroDebug.SymbolType.Tag_Lfl);

                JsonData jd = JsonMapper.ToObject(w.text);

                string errMessage = jd["result"].ToString();

                // int.Parse throws if "code" is not numeric text, which ends the coroutine before
                // any branch runs.
                int code = int.Parse(jd["code"].ToString());

                Log.Debug("服务器端返回的数据 " + jd["result"]);
                // Code 0 is checked before the result text, so it closes the activity even when
                // the result is "OK".
                if (code == 0)
                {
                    //重置计时代理
                    if (selfTimeDelay != null)
                    {
                        TimeDelay.DetachTimeDelay(selfTimeDelay);
                    }
                    IsCanOpenActivity = false;
                }
                else if (errMessage == "OK")
                {
                    Log.Debug("数据接收成功");
                    InitData(jd);
                }
                else if (errMessage == "REPEAT")
                {
                    //重置计时代理
                    if (selfTimeDelay != null)
                    {
                        TimeDelay.DetachTimeDelay(selfTimeDelay);
                    }
                    IsCanOpenActivity = false;
                }
                else if (errMessage == "LEVEL")
                {
                    // Removing before adding keeps exactly one subscription when "LEVEL" replies
                    // arrive more than once.
                    GamePlayerModel.UserData.Delegate_LevelChanged -= Player_Event_LevelChanged;
                    GamePlayerModel.UserData.Delegate_LevelChanged += Player_Event_LevelChanged;
                    InitDataLevelNoReached(jd);
                }
                else
                {
                    //重置计时代理
                    if (selfTimeDelay != null)
                    {
                        TimeDelay.DetachTimeDelay(selfTimeDelay);
                    }
                    IsCanOpenActivity = false;
                }
            }
        }
        else
        {
            //重置计时代理
            if (selfTimeDelay != null)
            {
                TimeDelay.DetachTimeDelay(selfTimeDelay);
            }
            IsCanOpenActivity = false;
        }
    }

    /// <summary>
    /// 充值责任链模式响应检测角色等级是否达到充值活动的监听
    /// </summary>
    /// <param name="playerLevel"></param>
    private void Player_Event_LevelChanged(int playerLevel)
    {
        // Example: a pending level of 10 and a new level of 10 starts a reload and clears the
        // pending level, so later level changes do not fetch again.
        if (activityOpenLevel != -1 && activityOpenLevel <= playerLevel)
        {
            StartCoroutineLoadData();
            activityOpenLevel = -1;
        }
    }

    /// <summary>
    /// 初始化充值活动数据
    /// </summary>
    /// <param name="jd"></param>
    private void InitData(JsonData jd)
    {
        ActicityID = int.Parse(jd["content"]["id"].ToString());
        TitleNameCN = jd["content"]["name_cn"].ToString();
        TitleNameEN = jd["content"]["name_en"].ToString();
        OriginalPriceCN = jd["content"]["original_price_cn"].ToString();
        PresentPriceCN = jd["content"]["present_price_cn"].ToString();
        OriginalPriceEN = jd["content"]["original_price_en"].ToString();
        PresentPriceEN = jd["content"]["present_price_en"].ToString();
        ActivityTimes = int.Parse(jd["content"]["activity_times"].ToString());
        RechargeCount = int.Parse(jd["content"]["rechargeCount"].ToString());
        // 奖励
        rewardDiactory.Clear();
        foreach (JsonData item in jd["content"]["gifts"])
        {
            int key = int.Parse(item["id"].ToString());
            if (rewardDiactory.ContainsKey(key))
            {
                rewardDiactory[key] = int.Parse(item["value"].ToString());
            }
            else
            {
                rewardDiactory.Add(int.Parse(item["id"].ToString()), int.Parse(item["value"].ToString()));
            }
        }
        // Version and effect are optional; when absent, the values from an earlier load stay.
        if (jd["content"]["version"] != null)
            Version = jd["content"]["version"].ToString();
        Level = int.Parse(jd["content"]["min_level"].ToString());
        // Full data has arrived, so any level wait from an earlier "LEVEL" reply is dropped.
        activityOpenLevel = -1;
        // Convert.ToDateTime parses these strings with the current culture's date rules.
        BegainTime = Convert.ToDateTime(jd["content"]["begin_time"].ToString());
        OverTime = Convert.ToDateTime(jd["content"]["end_time"].ToString());
        if (jd["content"]["effect"] != null)
            Effect = jd["content"]["effect"].ToString();

        // The window is checked against the server timestamp rather than the device clock.
        DateTime parseLoginTime = GameDef.GetTime(GameData.mServerTimestamp);
        WelvaroDebug.Log("充值活动获取的当前服务器时间", parseLoginTime.ToString(), WelvaroDebug.SymbolType.Tag_Lfl);

        //重置计时代理
        if (selfTimeDelay != null)
        {
            TimeDelay.DetachTimeDelay(selfTimeDelay);
        }

        // Opens only when BegainTime ≤ server time ≤ OverTime, both ends inclusive; outside that
        // window neither the open flag nor a countdown is set here.
        if ((parseLoginTime - BegainTime).TotalSeconds >= 0)
        {
            if ((parseLoginTime - OverTime).TotalSeconds <= 0)
            {
                IsCanOpenActivity = true;
                // The returned handle is kept so later closes can detach it and CurrentTime can
                // read its remaining seconds.
                selfTimeDelay = TimeDelay.Delay(CurrentTime, TimeOver, false);
            }
        }
    }

    /// <summary>
    /// 初始化数据，但是角色的等级未达到充值活动要求的等级
    /// </summary>
    /// <param name="jd"></param>
    private void InitDataLevelNoReached(JsonData jd)
    {
        // The player's level is below min_level, so only that level is kept;
        // Player_Event_LevelChanged later compares it with each new level.
        activityOpenLevel = int.Parse(jd["content"]["min_level"].ToString());
    }

    /// <summary>
    /// 计时结束充值活动自动结束
    /// </summary>
    /// <param name="data"></param>
    void TimeOver(object data)
    {
        if (Event_TimeOver != null)
        {
            Event_TimeOver();
            // The field is written directly rather than through IsCanOpenActivity, so no
            // Event_DataInitialized is raised.
            isOpenActivity = false;
        }
    }

    /// <summary>
    /// 充值活动充值成功
    /// </summary>
    public bool ActicitRechargeSuccess(int playerActivityId)
    {
        // Recharges for any other activity id leave the count alone and return false.
        if (playerActivityId == ActicityID)
        {
            RechargeCount++;
            //达到充值次数
            if (RechargeCount == ActivityTimes && ActivityTimes != 0)
            {
                IsCanOpenActivity = false;
                //重置计时代理
                if (selfTimeDelay != null)
                {
                    TimeDelay.DetachTimeDelay(selfTimeDelay);
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 给服务器发送记录表
    /// </summary>
    /// <param name="playerActivityId">Player activity identifier.</param>
    public void ActicitySendRecording(int playerActivityId)
    {
        SendRecording(playerActivityId);
    }

    /// <summary>
    /// 发送服务器记录
    /// </summary>
    public void SendRecording(int playerActivityId)
    {
        var form = new WWWForm();
        form.AddField("memberId", GamePlayerModel.UserData.Id);
        form.AddField("activityId", playerActivityId);
        // Creating the WWW starts the POST; its reply is not read here.
        var w = new WWW(GameData.GetPHPServerUrl(PHPServetType.ActivityTimeRecording), form);
    }
    #endregion Method

}
