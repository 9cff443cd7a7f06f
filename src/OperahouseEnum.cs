/// <summary>
/// Members hold identifiers 141 to 146, with min at 140 and max at 147 marking the ends.
/// </summary>
public enum OperahouseEnum
{
	min = 140,
	GetInitDater,
	GetBuff,
	GetBuffToDelTime,
	UpdateBuff,
	OverBuff,
	refreshState,
	max
}
