/*
 * Plain holder for one daily reward entry: its day, reward item id, amount and a reward type.
 * DailyRewardModel fills the day, id and amount from server messages, and the reward tiles read
 * them.
 */
using UnityEngine;

public class DailyRewardBoxData
{
    private int day;
    private int rewardId;
    private int rewardmount;

    private DailyRewardEnum type;
    public int Day
    {
        get
        {
            return day;
        }

        set
        {
            day = value;
        }
    }

    public int RewardId
    {
        get
        {
            return rewardId;
        }

        set
        {
            rewardId = value;
        }
    }

    public int Rewardmount
    {
        get
        {
            return rewardmount;
        }

        set
        {
            rewardmount = value;
        }
    }

    public DailyRewardEnum Type
    {
        get
        {
            return type;
        }

        set
        {
            type = value;
        }
    }
}
