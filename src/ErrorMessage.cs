/// <summary>
/// Plain data holder carrying error text and a boolean reconnect flag, with no behavior.
/// </summary>
public class ErrorMessage
{
	public string message;

	public bool needReconnect;
}
