/*
 * Lists the cost of each terrain extension by extension count on a ScriptableObject asset: gold,
 * prosperity, items with their quantities, time needed, and the experience gained on success.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 地形扩展
/// </summary>
[Serializable]
public class TerrainExtensionTable
{
	[Header("地形扩展次数")]
	public int index;
	[Header("地形扩展所需要 金币")]
	public int gold;
	[Header("地形扩展所需要繁荣度")]
	public int prosperity;
	[Header("地形扩展所需要道具以及数量")]
	public int[] itmes;
	[Header("地形扩展所需时间")]
	public int time;
	[Header("地形扩展成功后提供的经验")]
	public int acquireExp;
}

public class TerrainExtensionTableSerialize : ScriptableObject
{
	public List<TerrainExtensionTable> mTerrainExtensionTables = new List<TerrainExtensionTable>();
}
