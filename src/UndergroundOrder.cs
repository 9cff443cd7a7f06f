/*
 * Defines mine orders in a list on a ScriptableObject asset, with an order number, a character
 * level, and the required items and reward items as int arrays.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 礦場訂單
/// </summary>
[Serializable]
public class UndergroundOrder
{
	[Header("订单编号")]
	public int index;
	[Header("人物等级")]
	public int level;
	[Header("所需物品")]
	public int[] items;
	[Header("奖励物品")]
	public int[] rewardItems;
}

public class UndergroundOrderSerialize : ScriptableObject
{
	public List<UndergroundOrder> mUndergroundOrders = new List<UndergroundOrder>();
}
