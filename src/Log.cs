using System;
using UnityEngine;

/// <summary>
/// The game's log calls, written to the Unity console. Each is a delegate, so callers may also
/// write Log.Error.Invoke(...).
/// </summary>
public static class Log
{
    public static readonly Action<object> Debug = UnityEngine.Debug.Log;

    public static readonly Action<object> Warning = UnityEngine.Debug.LogWarning;

    public static readonly Action<object> Error = UnityEngine.Debug.LogError;
}
