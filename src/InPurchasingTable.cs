/*
 * Describes in-app purchase rows: a price, where the offer appears, a cap on purchase count, and
 * the item and quantities granted, all stored as a list on a ScriptableObject asset.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 内购表
/// </summary>
[Serializable]
public class InPurchasingTable
{
	[Header("解释说明")]
	public string shuoming;
	[Header("内购编号")]
	public int index;
	[Header("内购价格")]
	public int price;
	[Header("出现位置")]
	public int location;
	/// <summary>
	/// Per its header, number is the upper limit on how many times this offer can be bought.
	/// </summary>
	[Header("购买次数上限")]
	public int number;
	[Header("购买的物品ID")]
	public int itemId;
	[Header("购买的物品数量")]
	public int itemNumber;
	[Header("购买的物品数量")]
	public int extraNumber;
	[Header("购买的物品数量")]
	public int actualNumber;
}

public class InPurchasingTableSerialize : ScriptableObject
{
	public List<InPurchasingTable> mInPurchasingTables = new List<InPurchasingTable>();
}
