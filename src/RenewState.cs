/// <summary>
/// Values differ from ObstacleState even where names match: WaitWater is 3 here but 6 there.
/// Convert between the two by name, not by cast.
/// </summary>
public enum RenewState
{
	Growth = 1,
	Maturity,
	WaitWater,
	Obstacle,
	ClenaUp,
}
