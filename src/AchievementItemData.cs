/*
 * Holds one achievement's progress: its current value, its number of completed stages, and
 * per-stage targets and rewards copied from the table row when ID is set. Stage runs from 0 to
 * MAX_STAGE and indexes each array directly. Slot 4 repeats slot 3, so reads at the final stage
 * stay in range and return the last stage's values. Setting CurrentValue or Stage raises events
 * that the list row and TownHallModel subscribe to. Two static methods convert the item to and
 * from the network message.
 */
using System;
using QUABEVEX;

public class AchievementItemData
{
	public const int MAX_STAGE = 4;

	public System.Action<AchievementItemData> Event_CurrentValueChanged;
	public System.Action<AchievementItemData> Event_CurrentStageCollectable;
	public System.Action<AchievementItemData> Event_StageChanged;

	private int id;
	private int currentValue;
	private int stage;
	private AchievementType type;
	private Achievement tableData;
	private int currentTotalScore;

	/// <summary>
	/// Sized MAX_STAGE + 1 so that every stage from 0 to 4 is a valid index.
	/// </summary>
	private int[] expRewardArray = new int[MAX_STAGE + 1];
	private int[] stageValueArray = new int[MAX_STAGE + 1];
	private int[] diamondRewardArray = new int[MAX_STAGE + 1];
	private int[] scoreArray = new int[MAX_STAGE + 1];


	public int ID
	{
		get
		{
			return id;
		}

		set
		{
			id = value;
			tableData = TableMgr.Instance.GetAchievementById(id);

			expRewardArray[0] = tableData.oneExp;
			expRewardArray[1] = tableData.twoExp;
			expRewardArray[2] = tableData.therrExp;
			expRewardArray[3] = tableData.fourExp;
			expRewardArray[4] = tableData.fourExp;

			stageValueArray[0] = tableData.oneNumber;
			stageValueArray[1] = tableData.twoNumber;
			stageValueArray[2] = tableData.therrNumber;
			stageValueArray[3] = tableData.four;
			stageValueArray[4] = tableData.four;

			diamondRewardArray[0] = tableData.oneDiamond;
			diamondRewardArray[1] = tableData.twoDiamond;
			diamondRewardArray[2] = tableData.therrDiamond;
			diamondRewardArray[3] = tableData.fourDiamond;
			diamondRewardArray[4] = tableData.fourDiamond;

			// Scores are cumulative: with stage diamonds 10, 20, 30, 40 the array holds 10, 30,
			// 60, 100, 100.
			scoreArray[0] = tableData.oneDiamond;
			scoreArray[1] = tableData.twoDiamond + scoreArray[0];
			scoreArray[2] = tableData.therrDiamond + scoreArray[1];
			scoreArray[3] = tableData.fourDiamond + scoreArray[2];
			scoreArray[4] = tableData.fourDiamond + scoreArray[2];


			type = (AchievementType)tableData.index;
		}
	}

	public int CurrentValue
	{
		get
		{
			return currentValue;
		}
		set
		{
			currentValue = value;
			if (Event_CurrentValueChanged != null)
			{
				Event_CurrentValueChanged(this);
			}
			// This fires on every set while the target is reached, not only when the value first
			// crosses it.
			if (IsCollectable && Event_CurrentStageCollectable != null)
			{
				Event_CurrentStageCollectable(this);
			}
		}
	}

	public int Stage
	{
		get
		{
			return stage;
		}
		set
		{
			stage = value;
			// Stage 0 has earned nothing; stage 2 has earned scoreArray[1], the sum of the first
			// two stages' diamonds. Stage must stay within 0..MAX_STAGE because it indexes the
			// arrays.
			if (stage == 0)
			{
				currentTotalScore = 0;
			}
			else
			{
				currentTotalScore = scoreArray[stage - 1];
			}
			if (Event_StageChanged != null)
			{
				Event_StageChanged(this);
			}
		}
	}

	public int ExpReward
	{
		get
		{
			return expRewardArray[stage];
		}
	}

	public int DiamondReward
	{
		get
		{
			return diamondRewardArray[stage];
		}
	}

	public Achievement TableData
	{
		get
		{
			return tableData;
		}
	}

	public int CurrentStageMaxValue
	{
		get
		{
			return stageValueArray[stage];
		}
	}

	/// <summary>
	/// This is the previous stage's target, or 0 before the first stage; TimeLimit updates use it
	/// as a floor.
	/// </summary>
	public int CurrentStageMinValue
	{
		get
		{
			if (stage == 0)
			{
				return 0;
			}
			else
			{
				return stageValueArray[stage - 1];
			}
		}
	}

	public bool IsCollectable
	{
		get
		{
			// At stage 4 the target repeats but the stage check fails, so a finished achievement
			// is never collectable.
			return currentValue >= CurrentStageMaxValue && stage < MAX_STAGE;
		}
	}

	public int CurrentScore
	{
		get
		{
			return currentTotalScore;
		}
	}

	public AchievementType Type
	{
		get
		{
			return type;
		}
	}

	/// <summary>
	/// The copy is shallow: it shares the arrays and table row and keeps the same handler lists, so
	/// setting CurrentValue on a clone still invokes handlers subscribed to the original.
	/// </summary>
	public AchievementItemData Clone()
	{
		AchievementItemData newData = (AchievementItemData)this.MemberwiseClone();
		return newData;
	}

	public static AchievementItemData ParseFromProtobuffData(QUABEVEX.Townhall_achievement_items_info itemInfo)
	{
		// ID must come first so the table arrays exist before Stage reads scoreArray; no handlers
		// are attached yet, so no events fire here.
		AchievementItemData itemData = new AchievementItemData
		{
			ID = (int)itemInfo.achievement_type,
			CurrentValue = (int)itemInfo.achievement_total_score,
			Stage = (int)itemInfo.achievement_stage
		};
		return itemData;
	}
	public static QUABEVEX.Townhall_achievement_items_info ConvertToProtobuffData(AchievementItemData itemData)
	{
		QUABEVEX.Townhall_achievement_items_info itemInfo = new QUABEVEX.Townhall_achievement_items_info()
		{
			achievement_type = (uint)itemData.ID,
			achievement_total_score = (uint)itemData.CurrentValue,
			achievement_stage = (uint)itemData.Stage
		};
		return itemInfo;
	}
}
