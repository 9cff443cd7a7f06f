/// <summary>
/// Reconnect reasons from None at 0 to FacebookUnBoth at 5.
/// </summary>
public enum RecnnectType
{
	None,
	Recnnect,
	Announcement,
	AccountsOrPassIsNull,
	AccountsOrPassIsError,
	FacebookUnBoth,
}
