/// <summary>
/// Lock is 0, Unlock is 1 and Finish is 2, so an unset state reads as Lock.
/// </summary>
public enum TutorialState
{
	Lock,
	Unlock,
	Finish,
}
