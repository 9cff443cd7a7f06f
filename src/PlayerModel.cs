public enum PlayerModel
{
	/// <summary>
	/// None is 0, the default for an unset field.
	/// </summary>
	None,
	FirendModel,
}
