/// <summary>
/// Plain data holder pairing a message, its IDs and success flag with a callback delegate and
/// timestamp.
/// </summary>
public class CallbackItem
{
	public int msgID;

	public int cmd;

	public object msg;

	public bool isSucceed;

	public CallbackDelegate callback;

	public float timeStamp;
}
