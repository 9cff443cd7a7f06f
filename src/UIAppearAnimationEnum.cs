/// <summary>
/// Appear animations numbered 0 to 2, with SmallToScale as the default.
/// </summary>
public enum UIAppearAnimationEnum
{
	SmallToScale,
	BigToScale,
	Normol,
}
