/// <summary>
/// Ranking icon kinds numbered 0 to 2 in the order they are declared.
/// </summary>
public enum RankType
{
	Ranking_everydaymission_score_icon,
	Ranking_like_icon,
	Ranking_prosperty_icon,
}
