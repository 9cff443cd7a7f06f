/// <summary>
/// Ranking tab buttons, where GlobalButton is 0 and InsideTheGameButton is 2.
/// </summary>
public enum RankingLableType
{
	GlobalButton,
	FacebookButton,
	InsideTheGameButton,
}
