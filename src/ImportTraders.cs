/*
 * Holds import-trader config rows, each pairing an item ID with a return time, in a list on a
 * ScriptableObject asset.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 进口商
/// </summary>
[Serializable]
public class ImportTraders
{
	[Header("物品ID")]
	public int itemId;
	[Header("返还时间")]
	public int mTime;
}

public class ImportTradersSerialize : ScriptableObject
{
	public List<ImportTraders> mImportTraderss = new List<ImportTraders>();
}
