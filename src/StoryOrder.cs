/*
 * Defines story orders on a ScriptableObject asset. Each row lists the required items, the
 * experience and gold awarded, favorability for a character, the story the order triggers and a
 * description entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 剧情订单
/// </summary>
[Serializable]
public class StoryOrder
{
	[Header("订单编号")]
	public int OrderID;
	[Header("所需物品")]
	public int[] Rewards;
	[Header("奖励经验")]
	public int EXP;
	[Header("奖励金币")]
	public int Gold;
	[Header("奖励人物好感度值")]
	public int GoodFeeling;
	[Header("奖励人物编号")]
	public int CharacterID;
	[Header("触发剧情编号")]
	public int TriggerID;
	[Header("订单描述")]
	public int Des;
}

public class StoryOrderSerialize : ScriptableObject
{
	public List<StoryOrder> mStoryOrders = new List<StoryOrder>();
}
