/// <summary>
/// Groups one renewable resource's grid, record, unique id, state, timer data, watering flag and
/// counts. Each assignment copies all of these fields.
/// </summary>
public struct RenewableResourcesStruct
{
	public int mGird;
	public RenewableResources data;
	public int onlyId;
	public RenewState state;
	public int mTime;
	public TimeDelayData td;
	public bool isWater;
	public int curCount;
	public int curReap;
}
