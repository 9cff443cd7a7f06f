/*
 * Defines every building. A row covers identity and type, prefab name, unlock level and
 * prosperity, and costs in gold, diamonds, special items and items. It also holds the terrain
 * needed, build times and conditions, rewards, recycle and move flags, grid footprint, carried
 * organisms, counts, lock and festival flags, and a particle effect name. Many cost and reward
 * fields are int arrays while the rest are single values, and the rows sit in a list on a
 * ScriptableObject asset.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 所有的建筑
/// </summary>
[Serializable]
public class buildinginfo
{
	[Header("建筑说明")]
	public string jieshi;
	[Header("建筑名字")]
	public int buildingName;
	[Header("建筑ID")]
	public int buildingId;
	[Header("UI分类类型")]
	public int uiType;
	[Header("建筑类型")]
	public int buildingType;
	[Header("模型名字--预设名")]
	public string modleName;
	[Header("建筑描述")]
	public int buildingContent;
	/// <summary>
	/// level, prosperity, gold, comTime, comCondition, curProsperity, curExp and curGold are all
	/// arrays, so one row can hold several entries for each. Nothing here ties these arrays to a
	/// shared length.
	/// </summary>
	[Header("解锁等级")]
	public int[] level;
	[Header("解锁需要的繁荣度")]
	public int[] prosperity;
	[Header("花费的金币数")]
	public int[] gold;
	[Header("花费的钻石价格")]
	public int dic;
	[Header("花费特殊物品")]
	public int specialGoodsCost;
	[Header("花费道具")]
	public int[] itemsCost;
	[Header("建造地形要求")]
	public int needTerr;
	[Header("建成所需要的时间")]
	public int[] comTime;
	[Header("建成需要条件")]
	public int[] comCondition;
	[Header("奖励当前繁荣度")]
	public int[] curProsperity;
	[Header("奖励经验")]
	public int[] curExp;
	[Header("奖励代币")]
	public int[] curGold;
	[Header("是否可回收")]
	public int isRecyCling;
	[Header("建筑物上限")]
	public int maxUp;
	[Header("是否可移动")]
	public int isCanMove;
	[Header("占用格子数量")]
	public int needGrid;
	[Header("可携带最大生物数")]
	public int allowsNumber;
	[Header("携带生物id")]
	public int biologicalId;
	[Header("已存在的数量")]
	public int isExists;
	[Header("可建造的索引")]
	public int isBuilding;
	[Header("库存数量")]
	public int repertoryNumber;
	[Header("解锁判断")]
	public int isLock;
	[Header("节日建筑")]
	public int isFestival;
	[Header("携带的粒子")]
	public string carryEffect;
}

public class buildinginfoSerialize : ScriptableObject
{
	public List<buildinginfo> mbuildinginfos = new List<buildinginfo>();

	/// <summary>
	/// Unity does not serialize this private dictionary, so it starts empty each time the asset is
	/// loaded.
	/// </summary>
	private Dictionary<int , buildinginfo> tmpDict = new Dictionary<int , buildinginfo>();
}
