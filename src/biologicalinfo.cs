/*
 * Describes every organism in a ScriptableObject list: name, ID, feeding time, product, gold costs
 * to expand, the unique ID of its building, drill upgrade gold and effect arrays, and a prefab
 * name.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 所有的生物
/// </summary>
[Serializable]
public class biologicalinfo
{
	[Header("生物名称")]
	public string biologicalName;
	[Header("生物ID")]
	public int biogocalId;
	[Header("养殖所需时间")]
	public int eatTime;
	[Header("获得的产品Id")]
	public int productId;
	[Header("扩展需要的金币")]
	public int[] expandGold;
	[Header("所在建筑的唯一Id")]
	public int buildingOnlyId;
	/// <summary>
	/// Per their headers, dirllLevelGold and dirllLevelEffect pair up by position as the cost and
	/// effect of each drill level.
	/// </summary>
	[Header("钻头升级数组 || 金币")]
	public int[] dirllLevelGold;
	[Header("钻头级别数组 || 效果")]
	public int[] dirllLevelEffect;
	[Header("生物預設名字")]
	public string biologicalPrefabName;
}

public class biologicalinfoSerialize : ScriptableObject
{
	public List<biologicalinfo> mbiologicalinfos = new List<biologicalinfo>();
}
