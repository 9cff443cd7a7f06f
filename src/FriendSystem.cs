/*
 * Defines one row of the friendship-system config table as a plain serializable record, and a
 * ScriptableObject asset that holds the rows in a list so Unity can save and load the whole table
 * as one asset.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 友情系统表
/// </summary>
[Serializable]
public class FriendSystem
{
	[Header("说明")]
	public string des;
	[Header("ID")]
	public int ID;
	[Header("操作")]
	public int ActionIndex;
	/// <summary>
	/// Per its header, -1 marks a row with no indicator, so any code that reads this field has to
	/// handle that value.
	/// </summary>
	[Header("指示物（-1表示没有）")]
	public int IndicatorIndex;
	[Header("讲话的人")]
	public int Speaker;
	[Header("全屏黑幕（1表示有）")]
	public int ScreenMask;
	[Header("全屏阻挡（1表示有）")]
	public int ScreenBlock;
	[Header(" 对话内容")]
	public int SpeakIndex;
	[Header("镜头是否移动（1移动）")]
	public int CameraMove;
	[Header("初始建筑格子ID")]
	public int GridID;
	[Header("产生产品的ID")]
	public int ProductId;
}

public class FriendSystemSerialize : ScriptableObject
{
	public List<FriendSystem> mFriendSystems = new List<FriendSystem>();
}
