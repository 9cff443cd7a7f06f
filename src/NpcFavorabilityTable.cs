/*
 * Defines NPC favorability levels in a ScriptableObject list. For each NPC and level, a row gives
 * the favorability needed for the next level, a triggered story ID, and the experience, gold,
 * diamond and item rewards.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// NPC好感度
/// </summary>
[Serializable]
public class NpcFavorability
{
	[Header("编号")]
	public int index;
	[Header("人物编号")]
	public int npcId;
	[Header("好感度等级")]
	public int npcLevel;
	[Header("达到下一等级所需好感度")]
	public int nextleveValue;
	[Header("好感度触发剧情")]
	public int triggerId;
	[Header("奖励经验")]
	public int exp;
	[Header("奖励金币")]
	public int gold;
	[Header("奖励钻石")]
	public int diamond;
	[Header("奖励物品")]
	public int[] rewardItem;
}

public class NpcFavorabilitySerialize : ScriptableObject
{
	public List<NpcFavorability> mNpcFavorabilitys = new List<NpcFavorability>();
}
