/// <summary>
/// Members hold identifiers 99 to 106, with min at 98 and max at 107. min equals UIManager's max,
/// but no member of either enum shares a value.
/// </summary>
public enum TableDataManager
{
	min = 98,
	BuildingTable_ReqIsLockUpdate,
	BuildingTable_ReqIsLockover,
	BuildingTable_ReqIsBuildingChange,
	BuildingTable_ReqIsExistsChange,
	BuildingTable_ReqRepertoryNumberChange,
	BuildingTable_ReqTipBuildingCount,
	BuildingTable_ResTipBuildingCount,
	PlayerModel_ReqCheckLevelUp,
	max
}
