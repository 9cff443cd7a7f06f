/// <summary>
/// DEFAULT is 0, so a purchase that was never started reads as DEFAULT.
/// </summary>
public enum PurchaseState
{
	DEFAULT,
	PURCHASING,
	FINISH,
}
