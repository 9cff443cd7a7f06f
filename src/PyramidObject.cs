/*
 * Describes mini-game objects in a ScriptableObject list: ID, cover type, whether the object can
 * be destroyed, a shape given as a coordinate string, and a priority, with most numeric fields
 * paired with a text description.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 游戏物体表
/// </summary>
[Serializable]
public class PyramidObject
{
	[Header("ID")]
	public int iD;
	[Header("ID说明")]
	public string description;
	[Header("覆盖类型")]
	public int type;
	[Header("覆盖类型说明")]
	public string typedescription;
	[Header("是否可破坏")]
	public int canDestroyed;
	[Header("是否可破坏说明")]
	public string desDescription;
	[Header("坐标值")]
	public string shape;
	[Header("优先级")]
	public int priority;
}

public class PyramidObjectSerialize : ScriptableObject
{
	public List<PyramidObject> mPyramidObjects = new List<PyramidObject>();
}
