public enum PlayerModel
{
	/// <summary>
	/// None is 0, the default for an unset field.
	/// </summary>
	None,
	FirendModel,
	// Other names of the own island (None).
	FarmModel = None, HostModel = None, MyPlayerModel = None, MyselfModel = None, MainPlayer = None, LocalModel = None, FarmingModel = None,
}
