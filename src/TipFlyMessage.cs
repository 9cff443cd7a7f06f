/*
 * Carries what one flying tip needs: a name, an amount, a start and end position, an image size, a
 * gift-box flag and a destination kind.
 */
using UnityEngine;

public struct TipFlyMessage
{
	public string name;
	public int mount;
	public Vector3 startPosition;
	public bool isGiftBox;
	public FlyType flyType;
	public Vector2 imageSize;
	public Vector3 endPosition;

	public enum FlyType
	{
		WareHouse,
		Theater,
		Airport,
		Player,
		Buff,
		/// <summary>
		/// Warehouse and WareHouse share the value 0, so the two compare equal.
		/// </summary>
		Warehouse = WareHouse,
	}
}
