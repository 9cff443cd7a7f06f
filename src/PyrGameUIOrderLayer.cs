/// <summary>
/// Fixed order values that rise from Pyr_Terrain at 1101 to Pyr_Obstacle at 1200.
/// </summary>
public enum PyrGameUIOrderLayer
{
	Pyr_Terrain = 1101,
	Pyr_Special = 1110,
	Pyr_Obstacle = 1200,
}
