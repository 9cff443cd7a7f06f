/// <summary>
/// Login kinds, where None is 0 and so the default.
/// </summary>
public enum ServerLoginStatus
{
	None,
	FaceBookBoth,
	AccountsLogin,
}
