/*
 * Maps a road-condition key string to a sprite name suffix and a left/right direction, as rows in
 * a ScriptableObject list used for road connection.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 道路连接逻辑
/// </summary>
[Serializable]
public class RoadLogic
{
	[Header("判断条件 - 是否是路面")]
	public string key;
	[Header("图片号")]
	public string nameSuffix;
	[Header("图片方向（左右）")]
	public int dir;
}

public class RoadLogicSerialize : ScriptableObject
{
	public List<RoadLogic> mRoadLogics = new List<RoadLogic>();
}
