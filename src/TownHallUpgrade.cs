/*
 * Maps each town hall level to a total achievement score held in the scource field, as rows in a
 * ScriptableObject list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 镇政府升级
/// </summary>
[Serializable]
public class TownHallUpgrade
{
	[Header("等级")]
	public int level;
	[Header("成就总分")]
	public int scource;
}

public class TownHallUpgradeSerialize : ScriptableObject
{
	public List<TownHallUpgrade> mTownHallUpgrades = new List<TownHallUpgrade>();
}
