/// <summary>
/// Ranking position modes, where None is 0 and Outside is 3.
/// </summary>
public enum RankingPositioningType
{
	None,
	Position,
	Show,
	Outside,
}
