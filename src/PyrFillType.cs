/// <summary>
/// Ignorepath is 0, which makes it the default, and UsePath is 1.
/// </summary>
public enum PyrFillType
{
	Ignorepath,
	UsePath,
}
