/*
 * Gives the starting state of each terrain grid cell: its sprites and their directions, whether it
 * is sea or land, and its lock status, kept as a list on a ScriptableObject.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 地形状态配置表
/// </summary>
[Serializable]
public class InitializeTerrain
{
	[Header("格子ID")]
	public int grid;
	/// <summary>
	/// sprites and dirs are separate arrays that pair up by position, and nothing here forces them
	/// to be the same length.
	/// </summary>
	[Header("使用的图片")]
	public int[] sprites;
	[Header("图片的方向")]
	public int[] dirs;
	[Header("地形属性 海水还是陆地")]
	public int type;
	[Header("锁定状态")]
	public int status;
}

public class InitializeTerrainSerialize : ScriptableObject
{
	public List<InitializeTerrain> mInitializeTerrains = new List<InitializeTerrain>();
}
