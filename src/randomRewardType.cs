/// <summary>
/// Reward sizes visible only within the assembly, numbered big 0, medium 1 and small 2.
/// </summary>
enum randomRewardType
{
	big,
	medium,
	small,
}
