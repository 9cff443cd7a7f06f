/*
 * Holds the Simplified Chinese text table, where each row maps an integer ID to a content string;
 * the rows sit in a ScriptableObject list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 简体中文语言对应表
/// </summary>
[Serializable]
public class SimplifiedChinese
{
	[Header("编号")]
	public int ID;
	[Header("内容")]
	public string description;
}

public class SimplifiedChineseSerialize : ScriptableObject
{
	public List<SimplifiedChinese> mSimplifiedChineses = new List<SimplifiedChinese>();
}
