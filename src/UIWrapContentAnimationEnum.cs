/// <summary>
/// Out is 0 and therefore the default, and Enter is 1.
/// </summary>
public enum UIWrapContentAnimationEnum
{
	Out,
	Enter,
}
