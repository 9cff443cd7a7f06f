/// <summary>
/// Stages run from Seeding at 1 to ClenaUp at 7, and 0 names no stage.
/// </summary>
public enum ObstacleState
{
	Seeding = 1,
	Growth,
	Flowering,
	Maturity,
	Obstacle,
	WaitWater,
	ClenaUp,
}
