/// <summary>
/// Called when the reply to a request arrives (or the request fails).
/// </summary>
public delegate void CallbackDelegate(int msgID, object data, bool isSucceed);
