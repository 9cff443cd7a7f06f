using UnityEngine;

/// <summary>
/// Device facts.
/// </summary>
public static class CommonTools
{
    public static string GetDeviceUID()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }
}
