/*
 * Declares one difficult daily-mission row and a ScriptableObject asset that lists such rows. A
 * row holds a description, category, required level, count, score, rawardItems IDs and a weight.
 * The fields match the easy and ordinary mission rows one for one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class DailyMission_Difficult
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
public class DailyMission_DifficultSerialize : ScriptableObject
{
	public List<DailyMission_Difficult> mDailyMission_Difficults = new List<DailyMission_Difficult>();
}
