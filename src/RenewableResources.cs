/*
 * Configures renewable resources in a ScriptableObject list. For each organism ID, a row gives the
 * growing time, the product it yields, how many times it can be harvested and watered, the
 * obstacle it spawns, the friendship points awarded and the name of the harvesting tool.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 可再生资源
/// </summary>
[Serializable]
public class RenewableResources
{
	[Header("解释说明")]
	public string jieshi;
	[Header("再生资源的生物ID")]
	public int biogocalId;
	[Header("生物名称")]
	public int biogocalName;
	[Header("种植所需时间")]
	public int time;
	[Header("获得的产品Id")]
	public int productId;
	[Header("可收获次数")]
	public int getNumber;
	[Header("可浇水次数")]
	public int waterNumber;
	[Header("生成障碍物ID")]
	public int obstaclesId;
	[Header("奖励的友情点数量")]
	public int reward_friendship;
	[Header("收割工具名字")]
	public string Harvestingtools;
}

public class RenewableResourcesSerialize : ScriptableObject
{
	public List<RenewableResources> mRenewableResourcess = new List<RenewableResources>();
}
