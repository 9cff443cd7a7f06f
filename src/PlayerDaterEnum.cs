/// <summary>
/// Members hold identifiers 116 to 120, with min at 115 and max at 121 marking the ends.
/// </summary>
public enum PlayerDaterEnum
{
	min = 115,
	UPdatePlayerDater,
	UPdateTotalScore,
	ChangeDater,
	UpdaterFackBookSprite,
	DataModel_OrderAir_Open,
	max
}
