/// <summary>
/// States start at 1 and end at ripe, which is 5. 0 names no state.
/// </summary>
public enum TianState
{
	idle = 1,
	seeding,
	wroking1,
	wroking2,
	ripe,
}
