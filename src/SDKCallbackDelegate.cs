/// <summary>
/// Signature for callbacks that take one string and return nothing.
/// </summary>
public delegate void SDKCallbackDelegate(string data);
