/*
 * Configures warehouse levels on a ScriptableObject: the capacity at each level, the items needed
 * to reach the next level, and the level at which an animation plays.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 仓库升级
/// </summary>
[Serializable]
public class WarehouseLevelUp
{
	[Header("仓库等级")]
	public int level;
	[Header("等级容量")]
	public int capacity;
	[Header("下一级所需要物品")]
	public int[] conditions;
	[Header("动画播放等级")]
	public int animalName;
}

public class WarehouseLevelUpSerialize : ScriptableObject
{
	public List<WarehouseLevelUp> mWarehouseLevelUps = new List<WarehouseLevelUp>();
}
