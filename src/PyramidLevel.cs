/*
 * Configures the stages of a level-based mini-game, with the level, the fixed objects and the
 * random objects each kept as a raw string rather than as structured fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 关卡小游戏
/// </summary>
[Serializable]
public class PyramidLevel
{
	[Header("阶段")]
	public int stage;
	[Header("等级")]
	public string level;
	[Header("固定游戏物体")]
	public string fixedDebris;
	[Header("随机游戏物体")]
	public string randDebris;
}

public class PyramidLevelSerialize : ScriptableObject
{
	public List<PyramidLevel> mPyramidLevels = new List<PyramidLevel>();
}
