/*
 * Holds a start and an end Vector3, and as a struct each assignment copies both points.
 */
using UnityEngine;

struct PositionStruct
{
	public Vector3 startPos;
	public Vector3 endPos;
}
