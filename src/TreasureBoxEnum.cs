/// <summary>
/// Box tiers, where gold is 0 and therefore the default.
/// </summary>
public enum TreasureBoxEnum
{
	gold,
	silver,
	iron,
}
