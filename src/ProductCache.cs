/*
 * Holds per-product counters and a transform reference, with no behaviour of its own.
 */
using UnityEngine;

public class ProductCache
{
	public Transform trans;

	public int currentHavesCount;

	public int currentHarvesIndex;

	public int currentPutCount;

	public int currentProductId;
}
