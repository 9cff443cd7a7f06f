/*
 * Maps player levels to unlock indexes for basic orders; the rows sit in a list on a
 * ScriptableObject asset and are not indexed here.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 初级订单解锁
/// </summary>
[Serializable]
public class PrimaryOrderUnlock
{
	[Header("玩家等级")]
	public int playerLevel;
	[Header("解锁序号")]
	public int unlockIndex;
}

public class PrimaryOrderUnlockSerialize : ScriptableObject
{
	public List<PrimaryOrderUnlock> mPrimaryOrderUnlocks = new List<PrimaryOrderUnlock>();
}
