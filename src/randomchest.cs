/*
 * Defines random chests as rows in a ScriptableObject list: for each index and level, a random
 * reward ID and a reward list of IDs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 随机宝箱
/// </summary>
[Serializable]
public class randomchest
{
	[Header("解释说明")]
	public string shuoming;
	[Header("编号")]
	public int index;
	[Header("随机奖励ID")]
	public int rewardId;
	[Header("对应等级")]
	public int level;
	[Header("奖励列表")]
	public int[] rewardList;
}

public class randomchestSerialize : ScriptableObject
{
	public List<randomchest> mrandomchests = new List<randomchest>();
}
