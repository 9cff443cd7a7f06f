/// <summary>
/// Pay kinds start at 1, so NormalPay is 1 and AliPay is 4, and 0 names no kind.
/// </summary>
public enum PurchaseType
{
	NormalPay = 1,
	PayPal,
	WeChatPay,
	AliPay,
}
