/*
 * Lists random rewards in a ScriptableObject list: product ID and name, reward type, a skeletal
 * animation setting, planting terrain, flight state and holiday number.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 随机奖励
/// </summary>
[Serializable]
public class randomReward
{
	[Header("解释说明")]
	public string jieshi;
	[Header("产品Id")]
	public int productId;
	[Header("物品名字")]
	public string productName;
	[Header("奖励类型")]
	public int rewardType;
	[Header("骨骼动画")]
	public int SpineUse;
	[Header("种植地形")]
	public int buildingType;
	[Header("飞行状态")]
	public int fly;
	[Header("节日编号")]
	public int holidayIndex;
}

public class randomRewardSerialize : ScriptableObject
{
	public List<randomReward> mrandomRewards = new List<randomReward>();
}
