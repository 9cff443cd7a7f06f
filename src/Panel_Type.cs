/// <summary>
/// None, Parent and Child take 0, 1 and 2, so an unset value reads as None.
/// </summary>
public enum Panel_Type
{
	None,
	Parent,
	Child,
}
