/*
 * Records which grid cells are locked and the current lock state of each, as rows in a
 * ScriptableObject list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 地形锁定
/// </summary>
[Serializable]
public class TerrainBlockTable
{
	[Header("被封锁的格子ID")]
	public int grid;
	[Header("目前的封锁状态")]
	public int state;
}

public class TerrainBlockTableSerialize : ScriptableObject
{
	public List<TerrainBlockTable> mTerrainBlockTables = new List<TerrainBlockTable>();
}
