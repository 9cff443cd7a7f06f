/*
 * Keeps the player's achievements in static state keyed by type and synchronizes their progress
 * with the server. Most updates go to a clone, which is sent and cached by message ID. The live
 * entry changes only when the reply succeeds, which fires its events and may queue a prompt.
 * Time-limited achievements sum locally stored records within a sliding window. InitData rebuilds
 * everything from the server message and recomputes the town hall level from the total score. It
 * also reloads the avatar tip flags that PlayerPrefs keeps as colon-separated numbers; level-ups
 * set those flags too.
 */
using System.Collections.Generic;
using QUABEVEX;
using UnityEngine;

public static class TownHallModel
{
    public static System.Action Event_AchievementDataInitFinish;
    public static System.Action Event_CurrentStageCollectable;
    public static System.Action Event_CurrentStageNotCollectable;

    /// <summary>
    /// Holds one entry per type; Dictionary.Add throws if the server sends a type twice.
    /// </summary>
    private static Dictionary<AchievementType, AchievementItemData> dataDict = new Dictionary<AchievementType, AchievementItemData>();
    /// <summary>
    /// Pending requests keyed by message ID. Each holds the clone that was sent, plus one of two
    /// values: a delta to add, from AddAchievement, or an absolute value to set, from the Change
    /// methods.
    /// </summary>
    private static Dictionary<int, AchievementItemData> requestDataCachedDict = new Dictionary<int, AchievementItemData>();
    private static Dictionary<int, int> requestAddCountCachedDict = new Dictionary<int, int>();
    private static Dictionary<int, int> requestChangeCountCachedDict = new Dictionary<int, int>();
    /// <summary>
    /// Window length per time-limited type, subtracted from GameData.mServerTimestamp; only types
    /// listed here are accepted as time-limited.
    /// </summary>
    private static Dictionary<AchievementType, int> timeLimitRangeDict = new Dictionary<AchievementType, int>{
        {AchievementType.Abumperharvest,600},
        {AchievementType.Amazingefficiency,1800},
        {AchievementType.Theultimatesales,600},
    };
    /// <summary>
    /// The value believed to be on the server for each time-limited type. InitData seeds it, and it
    /// is raised when a target is sent so the same target is not sent again.
    /// </summary>
    private static Dictionary<AchievementType, int> timeLimitServerDataDict = new Dictionary<AchievementType, int> { 
        {AchievementType.Abumperharvest,0},
        {AchievementType.Amazingefficiency,0},
        {AchievementType.Theultimatesales,0},
    };

    /// <summary>
    /// Loaded in InitData and null before that, so recording or checking time-limited achievements
    /// requires InitData to run first.
    /// </summary>
    private static List<TimeLimitAchievement> timeLimitAchievementList;

	public static System.Action<int, OrderTipEnum, bool> Event_TownHallIconCanChange;

    //画师头像是否完成提示
    public static int[] TipArrary = new int[5];

	public static Dictionary<AchievementType, AchievementItemData> DataDict
	{
		get
		{
			return dataDict;
		}
	}

	public static void InitData(QUABEVEX.TownHall_achievement_info achievementInfo)
	{
        GamePlayerModel.UserData.Delegate_LevelChanged += Event_LevelChanged;
        // load time limit achievement list
        timeLimitAchievementList = PlayerProfile.LoadTimeLimitAchievement();
		// Unhook the old entries before clearing, so replaced items stop forwarding collectable
		// events.
		foreach (var item in dataDict.Values)
		{
            item.Event_CurrentStageCollectable -= Item_Event_CurrentStageCollectable;
		}
            dataDict.Clear();
            // set
            bool hasCollectable = false;
            foreach (var itemInfo in achievementInfo.townhall_achievement_items_list)
            {
                var itemData = AchievementItemData.ParseFromProtobuffData(itemInfo);
                itemData.Event_CurrentStageCollectable += Item_Event_CurrentStageCollectable;
                dataDict.Add(itemData.Type, itemData);
                // Only time-limited types seed the server-value cache.
                if (timeLimitServerDataDict.ContainsKey(itemData.Type))
                {
                    timeLimitServerDataDict[itemData.Type] = itemData.CurrentValue;
                }
                if (itemData.IsCollectable)
                {
                    hasCollectable = true;
                }
            }

        //setting town hall level
        CheckTownHallLevel();
		// Fires once after parsing, rather than once for each collectable item.
		if (hasCollectable && Event_CurrentStageCollectable != null)
		{
            Event_CurrentStageCollectable();
		}
        if (Event_AchievementDataInitFinish != null)
        {
            Event_AchievementDataInitFinish();
        }
        if (Event_TownHallIconCanChange != null)
        {
            // The tip flags are reloaded only while the icon-change event has a listener. The
            // default string yields five zeros, and the array length follows the stored string.
            string predefTipValue = PlayerPrefs.GetString("LoadTownHallIconAccord", "0:0:0:0:0");
            string[] strValue = predefTipValue.Split(':');
            TipArrary = new int[strValue.Length];
            for (int i = 0; i < strValue.Length; i++)
            {
                TipArrary[i] = int.Parse(strValue[i]);
            }
            int Grid = 0;
            ExistBuildingInfo buildingData = PlayerDate.Instance. FarmingBuildingMode.GetBuildingData(60001, 0);
            // The prompt needs the grid of the building returned for these fixed arguments; if
            // there is no such building, no prompt is raised.
            if (buildingData != null)
            {
				Grid = buildingData.mGrid;
				//新手引导推出时   再次播放提示
				if(PlayerProfile.LoadTownHallIsTip()){
					Event_TownHallIconCanChange(Grid, OrderTipEnum.Game_profile_picture_icon, true);
				}
            }
        }

        // Pushes DailyRewardModel.continusLoginDayCount, which is sent only when it exceeds the
        // stored value.
        ChangeNoDecreaseAchievement(AchievementType.Honorarycitizenof, DailyRewardModel.continusLoginDayCount);
	}

    public static void CheckTownHallLevel()
    {
        // Sums CurrentScore over all entries and passes the level the table gives for that score
        // to BuildingManager.
        int townScore = GetTotalScoreValue();
        int level = TableMgr.Instance.GetTownHallLevelByScore(townScore);
        BuildingManager.Instance.SendEvent(43, -2, level);
    }

	public static void RequestAchievementInfo()
	{
		// The reply arrives in RequestAchievementInfoFinish, which rebuilds the state through
		// InitData.
		NetMgr.Instance.Send((ushort)387, null, RequestAchievementInfoFinish);
	}

    public static void CollectAchievementReward(AchievementItemData itemData)
    {
        // Stage advances locally without bounds checks, so collect only while IsCollectable, which
        // keeps Stage at or below MAX_STAGE. StageChanged redraws any bound row.
        itemData.Stage = itemData.Stage + 1;
        bool hasCollectable = false;
        foreach (var item in dataDict.Values)
        {
            if (item.IsCollectable)
            {
                hasCollectable = true;
                break;
            }
        }
        // The not-collectable event fires only when no achievement remains collectable after this
        // one advanced.
        if (!hasCollectable && Event_CurrentStageNotCollectable != null)
        {
            Event_CurrentStageNotCollectable();
        }
    }

    public static int GetTotalScoreValue()
    {
        int score = 0;
        foreach (var item in dataDict.Values)
        {
            score += item.CurrentScore;
        }
        return score;
    }

	public static void AddAchievement(AchievementType achievementType, int addCount)
	{
		// The type must exist in dataDict, or the indexer throws. Setting CurrentValue on the
		// clone still calls the original's handlers.
		AchievementItemData newIteamData = dataDict[achievementType].Clone();
		newIteamData.CurrentValue += addCount;
		int msgID = NetMgr.SendUpdateAchievement(newIteamData, RequestUpdateAchievementItemFinish);
		requestDataCachedDict.Add(msgID, newIteamData);
		// The delta, not the sent value, is replayed on success, so overlapping requests
		// accumulate: two +5 calls from 40 both send 45, yet the live value ends at 50.
		requestAddCountCachedDict.Add(msgID, addCount);
	}

	public static void ChangeNoDecreaseAchievement(AchievementType achievementType, int newCount)
	{
		// A request is sent only when the new count is higher, so this value never decreases; the
		// absolute count is cached for the reply.
		if (dataDict[achievementType].CurrentValue < newCount)
		{
			AchievementItemData newIteamData = dataDict[achievementType].Clone();
			newIteamData.CurrentValue = newCount;
			int msgID = NetMgr.SendUpdateAchievement(newIteamData, RequestUpdateAchievementItemFinish);
			requestDataCachedDict.Add(msgID, newIteamData);
			requestChangeCountCachedDict.Add(msgID, newCount);
		}
	}

    public static void ChangeTimeLimitAchievement(AchievementType achievementType, int newValue)
    {
        int serverValue = timeLimitServerDataDict[achievementType];
        int dataMinValue = dataDict[achievementType].CurrentStageMinValue;
        // Raises the value to the stage minimum, then to the known server value. With a minimum of
        // 100, a target of 200 and a server value of 100, a new value of 50 becomes 100 and is set
        // locally.
        int validNewValue = Mathf.Max(dataMinValue, newValue);
        int validServerValue = Mathf.Max(serverValue, validNewValue);
        // A new value of 250 in that case meets the target while the server lacks it, so 200 is
        // sent and recorded at once, and on success the live value becomes 250.
        if ( validNewValue >= dataDict[achievementType].CurrentStageMaxValue && serverValue != dataDict[achievementType].CurrentStageMaxValue)
        {
            AchievementItemData newIteamData = dataDict[achievementType].Clone();
            newIteamData.CurrentValue = newIteamData.CurrentStageMaxValue;
            timeLimitServerDataDict[achievementType] = newIteamData.CurrentStageMaxValue;
            int msgID = NetMgr.SendUpdateAchievement(newIteamData, RequestUpdateAchievementItemFinish);
            requestDataCachedDict.Add(msgID, newIteamData);
            requestChangeCountCachedDict.Add(msgID, validServerValue);
        }
        else
        {
            // Below the target, or once the target has already been sent, the live entry is
            // updated directly without a request.
            dataDict[achievementType].CurrentValue = validServerValue;
        }
    }

	private static void RequestUpdateAchievementItemFinish(int msgID, object data, bool isSucceed)
	{
		if (isSucceed)
		{
			// On success, the cached clone's type finds the live entry, which receives either the
			// delta or the absolute value.
			AchievementItemData cachedData = requestDataCachedDict[msgID];
			AchievementItemData currentData = dataDict[cachedData.Type];
			if (requestAddCountCachedDict.ContainsKey(msgID))
			{
				currentData.CurrentValue += requestAddCountCachedDict[msgID];
				// notifcation
				if (currentData.IsCollectable && PlayerProfile.LoadAchievementIdValue(currentData.TableData.index) != currentData.Stage)
				{
					PlayerProfile.SaveAchievementIdValue(currentData.TableData.index, currentData.Stage);
					GameSystem.Instance.achievementPrompt.GetComponent<AchievementPrompt>().AddData(currentData);
				}
			}
			else if (requestChangeCountCachedDict.ContainsKey(msgID))
			{
				currentData.CurrentValue = requestChangeCountCachedDict[msgID];
                // notifcation
				if (currentData.IsCollectable && PlayerProfile.LoadAchievementIdValue(currentData.TableData.index) != currentData.Stage)
				{
					PlayerProfile.SaveAchievementIdValue(currentData.TableData.index, currentData.Stage);
					GameSystem.Instance.achievementPrompt.GetComponent<AchievementPrompt>().AddData(currentData);
				}
            }
		}
		// remove cached obj
		requestDataCachedDict.Remove(msgID);
		requestAddCountCachedDict.Remove(msgID);
		requestChangeCountCachedDict.Remove(msgID);
	}

	public static void CollectWareHouseItem(int itemID, int count)
	{
		// Maps warehouse item IDs to counting achievements; each ID matches one branch and any
		// other ID is ignored.
		if (itemID == 103001)
		{
			AddAchievement(AchievementType.LotsOfMilk, count); 
		}
		if (itemID == 103002)
		{
			AddAchievement(AchievementType.LotsOfSilk, count);
		}
		if (itemID == 103004)
		{
			AddAchievement(AchievementType.SweetLife, count);
		}
		if (itemID == 103003)
		{
			AddAchievement(AchievementType.PearlIsland, count);
		}
		if (itemID == 102002)
		{
			AddAchievement(AchievementType.CrabWalkFight, count);
		}
		if (itemID == 102003)
		{
			AddAchievement(AchievementType.Shrimping, count);
		}
		if (itemID == 102001)
		{
			AddAchievement(AchievementType.Fishing, count);
		}
	}

    public static void RecordTimeLimitAchievement(AchievementType achievementType, int count)
    {
        if (timeLimitRangeDict.ContainsKey(achievementType))
        {
            TimeLimitAchievementRecord record = new TimeLimitAchievementRecord();
            record.timeStamp = GameData.mServerTimestamp;
            record.changeCount = count;
            // The loaded list must contain an entry for this type, because the result is used
            // without a null check.
            TimeLimitAchievement limitAchievement = GetTimeLimitAchievement(achievementType);
            limitAchievement.recordList.Add(record);
            // Adding a record re-evaluates and saves every time-limited achievement, not just this
            // one.
            CheckTimeLimitAchievementState();
        }
        else
        {
            Debug.LogError("成就：" + achievementType.ToString() +"不是限时成就");
        }
    }

    public static TimeLimitAchievement GetTimeLimitAchievement(AchievementType achievementType)
    {
        foreach (var item in timeLimitAchievementList)
        {
            if (item.type == (int)achievementType)
            {
                return item;
            }
        }
        return null;
    }

	public static void CheckTimeLimitAchievementState()
	{
		foreach (var item in timeLimitAchievementList)
		{
			AchievementType achievementType = (AchievementType)item.type;
            // Every type in the loaded list must appear in timeLimitRangeDict, or the indexer
            // throws.
            int timeLimitValue = timeLimitRangeDict[achievementType];
            List<TimeLimitAchievementRecord>  recordList = item.recordList;

			int currentTimeStamp = GameData.mServerTimestamp;
			int recordMinValidTimeStmap = currentTimeStamp - timeLimitValue;
            //remove the records out of time range
			int index = 0;
			// The index advances only when a record is kept, because RemoveAt shifts the rest
			// down. With a window of 600 at time 10000, records before 9400 are dropped.
			while (index < recordList.Count)
			{
				if (recordList[index].timeStamp < recordMinValidTimeStmap)
				{
					recordList.RemoveAt(index);
				}
				else
				{
					index++;
				}
			}

			int currentCount = 0;
			foreach (var record in recordList)
			{
				currentCount += record.changeCount;
			}
            // update the server data
            ChangeTimeLimitAchievement(achievementType, currentCount);
		}
        PlayerProfile.SaveTimeLimitAchievement(timeLimitAchievementList);
	}

	/// <summary>
	/// The reply to the request sent in RequestAchievementInfo.
	/// </summary>
	private static void RequestAchievementInfoFinish(int msgID, object data, bool isSucceed)
	{
		if (isSucceed)
		{
            InitData((TownHall_achievement_info)data);
		}
	}

    /// <summary>
    /// Forwards any item's collectable event as the model's parameterless event.
    /// </summary>
    private static void Item_Event_CurrentStageCollectable(AchievementItemData obj)
    {
        if (Event_CurrentStageCollectable != null)
        {
            Event_CurrentStageCollectable();
        }
    }
    private static void Event_LevelChanged(int level)
    {
        // Only levels above the saved town hall level count. The search starts at list index 1,
        // and a match at index i sets tip slot i - 1.
        if (level > PlayerProfile.LoadTownHallCurrentLevel())
        {
            var list = TableMgr.Instance.GetNPCUnlockList();
            for (int i = 1; i < list.Count; i++)
            {
				Log.Debug(list[i].NpcLevel);
                if (level == list[i].NpcLevel)
                {
                    //当前等级即 与对应level相同
                    PlayerProfile.SaveTownHallCurrentLevel(level);
                    PlayerProfile.SaveTownHallIsTip(true);
					PlayerProfile.SaveTownHallIsTipInUI(true);
			
                    // Reloads the stored flags before setting one, so earlier unseen tips survive;
                    // i - 1 must fit the array, which has five slots with the default string.
                    string predefTipValue = PlayerPrefs.GetString("LoadTownHallIconAccord", "0:0:0:0:0");
                    string[] strValue = predefTipValue.Split(':');
                    TipArrary = new int[strValue.Length];
                    for (int j = 0; j < strValue.Length; j++)
                    {
                        TipArrary[j] = int.Parse(strValue[j]);
                    }
                    TipArrary[i - 1] = 1;

                    ChangePredefData();

                    if (Event_TownHallIconCanChange != null)
                    {
                       int Grid = 0;
                       ExistBuildingInfo buildingData = PlayerDate.Instance. FarmingBuildingMode.GetBuildingData(60001, 0);
                        if (buildingData != null)
                        {       
							Grid = buildingData.mGrid;
							//新手引导推出时   再次播放提示
							if(PlayerProfile.LoadTownHallIsTip()){
								Event_TownHallIconCanChange(Grid, OrderTipEnum.Game_profile_picture_icon, true);
							}
                        }
                    }
                }
            }
        }
    }

    public static void ChangeIconAccordData(int Index)
    {
        // Clears one tip slot and immediately persists all of them.
        TipArrary[Index] = 0;
        ChangePredefData();
    }

    public static void ChangePredefData()
    {
        // Writes exactly slots 0 to 4, so the array needs at least five entries, and any extra
        // slots are not stored.
        string TipValue = TipArrary[0].ToString() + ":" + TipArrary[1].ToString() + ":" + TipArrary[2].ToString() + ":" + TipArrary[3].ToString() + ":" + TipArrary[4].ToString();
        PlayerPrefs.SetString("LoadTownHallIconAccord", TipValue);
    }


	/// <summary>
	/// Turns the building prompt off: clears the saved flag and, if the building exists, raises the
	/// event with false.
	/// </summary>
	public static void TipTownHallBuilt()
	{
		PlayerProfile.SaveTownHallIsTip(false);
		int Grid = 0;
		ExistBuildingInfo buildingData = PlayerDate.Instance. FarmingBuildingMode.GetBuildingData(60001, 0);
		if (buildingData != null) {
			Grid = buildingData.mGrid;
			Event_TownHallIconCanChange (Grid, OrderTipEnum.Game_profile_picture_icon, false);
		}
	}
	public static void TipTownHallUIEditorIcon()
	{
		PlayerProfile.SaveTownHallIsTipInUI(false);
	}

    public static void TipCloseAvatarButton()
    {
        // Only the in-memory flags are zeroed; PlayerPrefs keeps the old string until
        // ChangePredefData runs.
        for (int i = 0; i < TipArrary.Length; i++)
        {
            TipArrary[i] = 0;
        }
    }

}
