/*
 * Holds terrain generation rules as rows in a ScriptableObject list: a condition string and the
 * sprite names and directions it returns.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 地形生成规则
/// </summary>
[Serializable]
public class terraincreatinfo
{
	[Header("判断条件")]
	public string condition1;
	/// <summary>
	/// spriteName and spriteDirection pair up by position, and their lengths are not checked here.
	/// </summary>
	[Header("返回的图片列表")]
	public string[] spriteName;
	[Header("返回的图片的方向")]
	public int[] spriteDirection;
}

public class terraincreatinfoSerialize : ScriptableObject
{
	public List<terraincreatinfo> mterraincreatinfos = new List<terraincreatinfo>();
}
