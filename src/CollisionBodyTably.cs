/*
 * Pairs an image name with six float-array fields labelled as points, and keeps such rows in a
 * ScriptableObject list. No length is enforced for any of the arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class CollisionBodyTably
{
	[HeaderAttribute("图片名字")]
	public string id;
	[HeaderAttribute("点1")]
	public float[] point1;
	[HeaderAttribute("点2")]
	public float[] point2;
	[HeaderAttribute("点3")]
	public float[] point3;
	[HeaderAttribute("点4")]
	public float[] point4;
	[HeaderAttribute("点5")]
	public float[] point5;
	[HeaderAttribute("点6")]
	public float[] point6;
}
public class CollisionBodyTablySerialize : ScriptableObject
{
	public List<CollisionBodyTably> mCollisionBodyTablys = new List<CollisionBodyTably>();
}
