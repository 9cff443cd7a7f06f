/*
 * Defines story lines row by row in a ScriptableObject list. Each row gives the story ID, the
 * required level, the character, the triggered story and order, a language entry, and the
 * character's expression, position and portrait direction.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 剧情线
/// </summary>
[Serializable]
public class StoryLine
{
	[Header("剧情编号")]
	public int DramaId;
	[Header("需要等级")]
	public int level;
	[Header("剧情人物")]
	public int CharacterID;
	[Header("触发剧情编号")]
	public int TriggerID;
	[Header("触发订单")]
	public int TriggerOrder;
	[Header("具体语言")]
	public int Language;
	[Header("人物表情编号")]
	public int FaceID;
	[Header("人物占位")]
	public int CharacterDir;
	[Header("立绘方向")]
	public int ImageDir;
}

public class StoryLineSerialize : ScriptableObject
{
	public List<StoryLine> mStoryLines = new List<StoryLine>();
}
