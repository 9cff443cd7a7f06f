/*
 * Defines products in a ScriptableObject list. Each row gives the type, name entry, source, unlock
 * level and producing building. It also gives the output amount, time and experience, the recipe,
 * the gold value with its lower and upper bound, the recycle value, the diamond price, the stack
 * limit, the friendship value and the chance of appearing in a chest.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 产品
/// </summary>
[Serializable]
public class productinfo
{
	[Header("解释说明")]
	public string jieshi;
	[Header("产品Id")]
	public int productId;
	[Header("产品类型")]
	public int productType;
	[Header("物品名字")]
	public int productName;
	[Header("产品来源")]
	public int productSource;
	[Header("解锁等级")]
	public int UnLevel;
	[Header("发生的建筑")]
	public int buildingId;
	[Header("产出的数量")]
	public int outPut;
	[Header("产出需要时间")]
	public int putTime;
	[Header("产出获取经验")]
	public int putExt;
	[Header("生产产品的配方")]
	public int[] oneId;
	[Header("基础金币价值")]
	public int baseGold;
	/// <summary>
	/// Per their headers, baseGoldMin and baseGoldMax bound the gold value. Nothing here checks
	/// that baseGold falls between them, or that the minimum is not above the maximum.
	/// </summary>
	[Header("基础金币下限")]
	public int baseGoldMin;
	[Header("基础金币上限")]
	public int baseGoldMax;
	[Header("系统回收价值")]
	public int recycleGold;
	[Header("物品砖石价值")]
	public int diamondPrices;
	[Header("叠加上限")]
	public int stackingLimit;
	[Header("友情点数价值")]
	public int friendship;
	[Header("宝箱出现概率")]
	public int boxChance;
}

public class productinfoSerialize : ScriptableObject
{
	public List<productinfo> mproductinfos = new List<productinfo>();
}
