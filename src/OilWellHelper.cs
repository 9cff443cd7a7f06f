/// <summary>
/// State of an oil well for the building's look (event 43 of BuildingManager).
/// </summary>
public static class OilWellHelper
{
    /// <summary>
    /// WorkingStatus while one of the well's drills is running, else UsualStatus.
    /// </summary>
    public static InitialBuildingState GetOilState(int gridID)
    {
        OilWellData data;
        if (OilWellDataModel.OilWellDataDic.TryGetValue(gridID, out data))
        {
            foreach (OilWellDrillData drill in data.DrillDict.Values)
            {
                if (drill.CurrentDrillStatus == RALREREL.Drill_status.DRILL_STATUS_RUNNING)
                {
                    return InitialBuildingState.WorkingStatus;
                }
            }
        }
        return InitialBuildingState.UsualStatus;
    }
}
