/// <summary>
/// Members hold identifiers 152 to 157, with min at 151 and max at 158 marking the ends.
/// </summary>
public enum ReadyDaterToSqlEnum
{
	min = 151,
	Activateoradd,
	AddOnePredf,
	RefreshlisteningTime,
	OnePredfTimeOver,
	ClearPredf,
	ActivelyTosend,
	max
}
