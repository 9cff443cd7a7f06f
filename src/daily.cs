/*
 * One daily reward row: reward ID, day number, item ID and quantity.
 */
using UnityEngine;
using System;

[Serializable]
public class daily
{
	[Header("奖励编号")]
	public int id;
	[Header("天数")]
	public int day;
	[Header("奖励物品")]
	public int itemId;
	[Header("奖励数量")]
	public int number;
}
