/*
 * Maps an integer ID to a text string, and gathers those rows in a ScriptableObject list asset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class EnglishTable
{
	[HeaderAttribute("编号")]
	public int ID;
	[HeaderAttribute("内容")]
	public string description;
}
public class EnglishTableSerialize : ScriptableObject
{
	public List<EnglishTable> mEnglishTables = new List<EnglishTable>();
}
