/*
 * Maps each level to the items it unlocks, stored as rows in a ScriptableObject list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 升级奖励
/// </summary>
[Serializable]
public class UpgradeAwards
{
	[Header("等级")]
	public int level;
	[Header("解锁物品")]
	public int[] awards;
}

public class UpgradeAwardsSerialize : ScriptableObject
{
	public List<UpgradeAwards> mUpgradeAwardss = new List<UpgradeAwards>();
}
