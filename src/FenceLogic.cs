/*
 * Pairs a string key, an image-name suffix and an integer left/right direction in each row, with
 * the rows kept in a ScriptableObject list asset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class FenceLogic
{
	[HeaderAttribute("判断条件 - 是否是栅栏")]
	public string key;
	[HeaderAttribute("图片号")]
	public string nameSuffix;
	[HeaderAttribute("图片方向（左右）")]
	public int dir;
}
public class FenceLogicSerialize : ScriptableObject
{
	public List<FenceLogic> mFenceLogics = new List<FenceLogic>();
}
