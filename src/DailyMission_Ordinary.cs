/*
 * Declares the ordinary daily-mission row, which has the same nine fields as the easy and
 * difficult rows, down to the weights value. A ScriptableObject asset stores these rows as a list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class DailyMission_Ordinary
{
	[HeaderAttribute("任务内容")]
	public string Description;
	[HeaderAttribute("序号")]
	public int index;
	[HeaderAttribute("任务类别")]
	public string type;
	[HeaderAttribute("任务描述编号")]
	public int DescriptionIndex;
	[HeaderAttribute("参与等级")]
	public int level;
	[HeaderAttribute("简单数量")]
	public int count;
	[HeaderAttribute("奖励分数")]
	public int score;
	[HeaderAttribute("奖励物品")]
	public int[] rawardItems;
	[HeaderAttribute("权重值")]
	public int weights;
}
public class DailyMission_OrdinarySerialize : ScriptableObject
{
	public List<DailyMission_Ordinary> mDailyMission_Ordinarys = new List<DailyMission_Ordinary>();
}
