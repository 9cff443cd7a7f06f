/// <summary>
/// Spine animation states numbered 0 to 4, with Blacken at 0.
/// </summary>
public enum SpineState
{
	Blacken,
	Happy,
	doubt,
	idle,
	walk,
}
