/*
 * Defines advanced orders on a ScriptableObject. Each row holds the required items with per-item
 * arrays of gold, experience and friendship rewards, a time limit in hours, and the rewards for
 * completing the whole order.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 高级订单
/// </summary>
[Serializable]
public class SeniorOrder
{
	[Header("订单编号")]
	public int index;
	[Header("人物等级")]
	public int level;
	[Header("所需物品")]
	public int[] items;
	/// <summary>
	/// Per their headers, rewardGold, rewardExp and rewardFriendPoin are per-item values that line
	/// up with items by position; nothing here checks that their lengths match.
	/// </summary>
	[Header("每个物品对应金币奖励")]
	public int[] rewardGold;
	[Header("每个物品对应经验奖励")]
	public int[] rewardExp;
	[Header("每个物品对应友情点奖励")]
	public int[] rewardFriendPoin;
	[Header("限定时间（小时）")]
	public int mTime;
	[Header("奖励金币")]
	public int fullRewardGold;
	[Header("奖励钻石")]
	public int fullRewardDiamond;
	[Header("奖励物品")]
	public int[] fullRewardItem;
}

public class SeniorOrderSerialize : ScriptableObject
{
	public List<SeniorOrder> mSeniorOrders = new List<SeniorOrder>();
}
