/// <summary>
/// Standard is 0 and therefore the default, and Pivot is 1.
/// </summary>
public enum TwistMethod
{
	Standard,
	Pivot,
}
