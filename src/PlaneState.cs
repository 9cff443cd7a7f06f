/// <summary>
/// States start at 1, so newcome is 1 and waitNext is 3, and 0 names no state.
/// </summary>
public enum PlaneState
{
	newcome = 1,
	loading,
	waitNext,
}
