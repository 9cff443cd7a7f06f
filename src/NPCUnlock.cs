/*
 * Stores NPC unlock rows in a ScriptableObject list, each giving an NPC ID, the level at which it
 * unlocks and an integer name entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// NPC解锁
/// </summary>
[Serializable]
public class NPCUnlock
{
	[Header("解释说明")]
	public string shuoming;
	[Header("NPCId")]
	public int NpcId;
	[Header("NPC解锁等级")]
	public int NpcLevel;
	[Header("NPC名字")]
	public int NpcName;
}

public class NPCUnlockSerialize : ScriptableObject
{
	public List<NPCUnlock> mNPCUnlocks = new List<NPCUnlock>();
}
