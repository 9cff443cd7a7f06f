/// <summary>
/// Deep is 0 and therefore the default, and shallow is 1.
/// </summary>
public enum PavementDepthType
{
	Deep,
	shallow,
}
