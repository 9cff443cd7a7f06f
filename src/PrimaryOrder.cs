/*
 * Defines basic order rows in a ScriptableObject list. Each row is keyed by order number and
 * player level and lists the items demanded, experience, gold and goodwill toward a given NPC,
 * plus an integer description entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 初级订单
/// </summary>
[Serializable]
public class PrimaryOrder
{
	[Header("订单编号")]
	public int index;
	[Header("人物等级")]
	public int level;
	[Header("所需物品")]
	public int[] demand;
	[Header("奖励经验")]
	public int exp;
	[Header("奖励金币")]
	public int gold;
	[Header("奖励人物好感度值")]
	public int goodwill;
	[Header("奖励人物编号")]
	public int npcId;
	[Header("订单描述")]
	public int describe;
}

public class PrimaryOrderSerialize : ScriptableObject
{
	public List<PrimaryOrder> mPrimaryOrders = new List<PrimaryOrder>();
}
