/*
 * Keeps the daily login reward state in static fields shared with the reward UI. OnInitSelfData
 * loads the full reward table and login day from the server, and OnInitOneSelfData replaces a
 * single day when a new login arrives. GainTodayReward pays the entry for currentDay as gold,
 * diamonds or a random chest item. Day numbers of 5 and above are clamped to 5, so every later day
 * shares key 5. ResetData must run before a reload, because loading adds keys.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public static class DailyRewardModel
{
    /// <summary>
    /// 奖励数据
    /// </summary>
    public static Dictionary<int, DailyRewardBoxData> rewardList = new Dictionary<int, DailyRewardBoxData>();
    /// <summary>
    /// 当前登录数
    /// </summary>
    public static int currentDay = 2;

    /// <summary>
    /// Holds the unclamped login day from the full load. GainTodayReward pays nothing once this
    /// reaches 5, and only OnInitSelfData updates it.
    /// </summary>
    public static int continusLoginDayCount = 0;

    /// <summary>
    /// Clears the table and the loaded flag so that OnInitSelfData can refill without hitting
    /// duplicate keys.
    /// </summary>
    public static void ResetData()
    {
        rewardList.Clear();
        GameDef.DailyGetMessage = false;
    }
    public static void OnInitSelfData(int msgID, object data, bool isSucceed)
    {
        QUABEVEX.Dailyreward_info datainfo = (QUABEVEX.Dailyreward_info)data;
        // Sorting by day fills the table in day order. Dictionary.Add throws if the same day
        // arrives twice.
        datainfo.dailyreward_items_list.Sort(delegate (QUABEVEX.Dailyreward_items_info a, QUABEVEX.Dailyreward_items_info b)
        {
            return a.reward_day.CompareTo(b.reward_day);
        });
        for (int i = 0; i < datainfo.dailyreward_items_list.Count; i++)
        {
            DailyRewardBoxData data1 = new DailyRewardBoxData();
            data1.Day = (int)datainfo.dailyreward_items_list[i].reward_day;
            data1.RewardId = (int)datainfo.dailyreward_items_list[i].reward_id;
            data1.Rewardmount = (int)datainfo.dailyreward_items_list[i].reward_count;
            rewardList.Add(data1.Day, data1);
        }
        PlayerDate.Instance.CasinoResourcesInstance.ResetCount();
        // A server day of 7 gives continusLoginDayCount 7 and currentDay 5, so the day-5 tile
        // shows as today.
        currentDay = (int)datainfo.current_day;
        continusLoginDayCount = currentDay;
        if (currentDay >= 5)
        {
            currentDay = 5;
        }
        GameDef.DailyGetMessage = true;
    }

    /// <summary>
    /// 向前端发送一个新的数据会进入
    /// 假如6号登录，后台此时会把6号登录发出来
    /// </summary>
    /// <param name="msgID"></param>
    /// <param name="data"></param>
    /// <param name="isSucceed"></param>
    public static void OnInitOneSelfData(int msgID, object data, bool isSucceed)
    {
        // The day is clamped as in the full load: reward_day 6 replaces entry 5 and sets
        // currentDay to 5, while continusLoginDayCount keeps its old value.
        QUABEVEX.Dailyreward_items_info datainfo = (QUABEVEX.Dailyreward_items_info)data;
        int temp = 0;
        if (datainfo.reward_day >= 5)
        {
            temp = 5;
        }
        else
        {
            temp = (int)datainfo.reward_day;
        }
        DailyRewardBoxData daydata = new DailyRewardBoxData();
        daydata.Day = temp;
        daydata.RewardId = (int)datainfo.reward_id;
        daydata.Rewardmount = (int)datainfo.reward_count;
        rewardList[temp] = daydata;
        //datainfo.reward_day 真实登录天数
        currentDay = temp;

        // Diamond rewards are also reported to the statistics model with the raw amount.
        if (datainfo.reward_id == 150017)
        {
            TDGAModel.GetDiamondStatistics((int)datainfo.reward_count, GetDiamondType.everyReward);
        }
    }
    /// <summary>
    /// Without senderTransform, gold is paid in full with no position and isDouble is ignored.
    /// Diamonds start their animation at the main camera in both branches. rewardList must hold
    /// currentDay, or the lookup throws KeyNotFoundException.
    /// </summary>
    public static void GainTodayReward(Transform senderTransform = null, Vector3 startAnimationPosition = default(Vector3) , bool isDouble = false)
    {
        if (continusLoginDayCount < 5)
        {
            DailyRewardBoxData dailyRewardBoxData = rewardList[currentDay];
            // For 150018 a random chest item goes to the warehouse, but if the roll lands on
            // 150016 or 150017 the method falls through and pays the rolled gold or diamonds.
            if(dailyRewardBoxData.RewardId == 150018)
            {
                KeyValuePair<int, int> reward = TableMgr.Instance.randomchestById(150018);
                if (reward.Key != 150016 && reward.Key != 150017)
                {
                    WarehouseModel.AddItemWithFlyAnimation(reward.Key, reward.Value, Camera.main.GetComponent<Transform>().position, default(Vector2));
                    return;
                }
                DailyRewardBoxData rolledReward = new DailyRewardBoxData();
                rolledReward.Day = dailyRewardBoxData.Day;
                rolledReward.RewardId = reward.Key;
                rolledReward.Rewardmount = reward.Value;
                dailyRewardBoxData = rolledReward;
            }

            if (dailyRewardBoxData.RewardId == 150016)
            {
                if (senderTransform == null)
                {
                    GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, dailyRewardBoxData.Rewardmount);
                }
                else
                {
                    if(isDouble)
                    {
                        // With isDouble the amount is split into two integer halves shown from
                        // points 0.5 apart, so 101 pays 50 twice.
                        GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, dailyRewardBoxData.Rewardmount/2, startAnimationPosition + new Vector3(0.5f, 0, 0));
                        GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, dailyRewardBoxData.Rewardmount / 2, startAnimationPosition + new Vector3(-0.5f, 0, 0));

                    }
                    else
                    {
                        GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, dailyRewardBoxData.Rewardmount, startAnimationPosition);
                    }
                }
            }
            if (dailyRewardBoxData.RewardId == 150017)
            {
                if (isDouble)
                {
                    GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, dailyRewardBoxData.Rewardmount/2, Camera.main.GetComponent<Transform>().position + new Vector3(0.5f, 0, 0));
                    GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, dailyRewardBoxData.Rewardmount / 2, Camera.main.GetComponent<Transform>().position + new Vector3(-0.5f, 0, 0));
                }
                else
                {
                    GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, dailyRewardBoxData.Rewardmount, Camera.main.GetComponent<Transform>().position);
                }
            }
        }
    }
}
