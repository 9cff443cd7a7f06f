/// <summary>
/// Fixed ids for three currencies. Casting an id that falls between them, such as 150015, gives an
/// unnamed value.
/// </summary>
public enum ProductID
{
	GamblingCoins = 150014,
	Gold = 150016,
	Diamond = 150017,
}
