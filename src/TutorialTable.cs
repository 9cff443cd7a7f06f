/*
 * Defines tutorial steps in a ScriptableObject list: ID, section, whether a full-screen mask or
 * block is shown (1 means yes), the dialog content, camera movement and the starting building
 * grid.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 教程
/// </summary>
[Serializable]
public class TutorialTableData
{
	[Header("说明")]
	public string des;
	[Header("ID")]
	public int Index;
	[Header("教程分区间")]
	public int Section;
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
}

public class TutorialTableDataSerialize : ScriptableObject
{
	public List<TutorialTableData> mTutorialTableDatas = new List<TutorialTableData>();
}
