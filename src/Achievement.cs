/*
 * Defines one serializable achievement row and a ScriptableObject asset that stores such rows in a
 * list. Each row has four stages, and each stage pairs a required count with a diamond reward and
 * an experience reward. The Inspector headers label every field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class Achievement
{
	[HeaderAttribute("编号")]
	public int index;
	[HeaderAttribute("成就说明")]
	public string shuoming;
	[HeaderAttribute("名称")]
	public int achievementName;
	[HeaderAttribute("描述")]
	public int describe;
	[HeaderAttribute("1阶段数量")]
	public int oneNumber;
	[HeaderAttribute("1阶段奖励钻石")]
	public int oneDiamond;
	[HeaderAttribute("1阶段奖励经验")]
	public int oneExp;
	[HeaderAttribute("2阶段数量")]
	public int twoNumber;
	[HeaderAttribute("2阶段奖励钻石")]
	public int twoDiamond;
	[HeaderAttribute("2阶段奖励经验")]
	public int twoExp;
	[HeaderAttribute("3阶段数量")]
	public int therrNumber;
	[HeaderAttribute("3阶段奖励钻石")]
	public int therrDiamond;
	[HeaderAttribute("3阶段奖励经验")]
	public int therrExp;
	/// <summary>
	/// Holds the stage-four count, the same role twoNumber and therrNumber play for their stages,
	/// under a shorter name.
	/// </summary>
	[HeaderAttribute("4阶段数量")]
	public int four;
	[HeaderAttribute("4阶段奖励钻石")]
	public int fourDiamond;
	[HeaderAttribute("4阶段奖励经验")]
	public int fourExp;
	[HeaderAttribute("Icon名字")]
	public string IconName;
}
/// <summary>
/// Asset that holds the achievement rows. The list starts empty rather than null.
/// </summary>
public class AchievementSerialize : ScriptableObject
{
	public List<Achievement> machievements = new List<Achievement>();
}
