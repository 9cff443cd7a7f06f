/*
 * Describes obstacle types in a ScriptableObject list: an ID, type and area, the items needed to
 * clear one, and the experience granted after clearing it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 障碍物
/// </summary>
[Serializable]
public class ObstaclesTable
{
	[Header("解释说明")]
	public string shuoming;
	[Header("障碍物编号")]
	public int id;
	[Header("障碍物类型")]
	public int type;
	[Header("障碍物面积")]
	public int area;
	[Header("清除需要物品")]
	public int[] needProperty;
	[Header("清除后的经验奖励")]
	public int getExp;
}

public class ObstaclesTableSerialize : ScriptableObject
{
	public List<ObstaclesTable> mObstaclesTables = new List<ObstaclesTable>();
}
