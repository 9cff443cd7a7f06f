/// <summary>
/// SELF is 0 and OTHER_PLAYER is 1.
/// </summary>
public enum TM_OPENSTATE
{
	SELF,
	OTHER_PLAYER,
}
