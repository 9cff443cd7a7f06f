/*
 * Declares a serializable item row with index, ID, name, price and cap fields, and a
 * ScriptableObject asset that keeps these rows in a list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class Activityinterface
{
	[HeaderAttribute("物品索引Index")]
	public int IndexID;
	[HeaderAttribute("物品ID")]
	public int KeyID;
	[HeaderAttribute("物品名字")]
	public int Name;
	[HeaderAttribute("物品价格")]
	public int Price;
	[HeaderAttribute("物品上限")]
	public int ceiling;
}
public class ActivityinterfaceSerialize : ScriptableObject
{
	public List<Activityinterface> mActivityinterfaces = new List<Activityinterface>();
}
