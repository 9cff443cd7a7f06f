/*
 * Describes, for a building and creature ID, the product IDs it yields and its expansion costs as
 * arrays. A ScriptableObject asset lists these rows; expandGold's header calls the costs diamonds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class FactoryPut
{
	[HeaderAttribute("建筑ID")]
	public int buildingID;
	[HeaderAttribute("生物ID")]
	public int biogocalId;
	[HeaderAttribute("生物名称")]
	public string biologicalName;
	[HeaderAttribute("获得的产品Id")]
	public int[] productId;
	[HeaderAttribute("扩展需要的钻石数")]
	public int[] expandGold;
}
public class FactoryPutSerialize : ScriptableObject
{
	public List<FactoryPut> mFactoryPuts = new List<FactoryPut>();
}
