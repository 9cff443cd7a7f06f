/*
 * Defines intermediate order rows and an asset that keeps them both as a serialized list and as a
 * lookup by order number. Unity serializes only the list and not the dictionary. After each load,
 * OnAfterDeserialize rebuilds the dictionary from the list, so lookups by index work once the
 * asset has been deserialized.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 中级订单
/// </summary>
[Serializable]
public class IntermediaOrder
{
	[Header("订单编号")]
	public int index;
	[Header("人物等级")]
	public int level;
	[Header("订单所需物品")]
	public int[] items;
	[Header("提供经验值")]
	public int exp;
	[Header("友情点奖励")]
	public int fiendPoint;
	[Header("奖励物品")]
	public int[] rewarditems;
	[Header("订单返回时间（秒）")]
	public int time;
}

public class IntermediaOrderSerialize : ScriptableObject, ISerializationCallbackReceiver
{
	public List<IntermediaOrder> mIntermediaOrders = new List<IntermediaOrder>();
	public Dictionary<int, IntermediaOrder> intermediateOrderDict = new Dictionary<int, IntermediaOrder>();

	/// <summary>
	/// Clearing first stops entries from an earlier load from lingering. For rows with indexes 5,
	/// 7, 5, the dictionary ends with keys 5 and 7: the first row 5 is kept and the second is only
	/// logged as an error.
	/// </summary>
	public void OnAfterDeserialize() {
		intermediateOrderDict.Clear();
		foreach (var item in mIntermediaOrders)
		{
 			if(intermediateOrderDict.ContainsKey(item.index)){
 				
				Debug.LogError("中级订单出现了重复的Key:" + item.index);
			}else{
				
 			      intermediateOrderDict.Add(item.index,item);
			}
		}

			    }

	/// <summary>
	/// This is empty because the list is already the serialized form and the dictionary is derived
	/// from it.
	/// </summary>
	public void OnBeforeSerialize() {
		}
}
