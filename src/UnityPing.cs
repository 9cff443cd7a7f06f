using System;
using UnityEngine;

/// <summary>
/// Pings one server address on the player loop and reports the round trip once, on the main
/// thread: (index, milliseconds, status). A failed ping, or one with no answer within
/// ScoketPing.Connect_TimeOut, reports that timeout as its time. The helper object destroys itself
/// after reporting.
/// </summary>
public class UnityPing : MonoBehaviour
{
    private Ping ping;
    private int index;
    private Action<int, long, string> callback;
    private float startTime;

    public static void CreatePing(string ip, int index, Action<int, long, string> callback) {
        GameObject go = new GameObject("UnityPing_" + index);
        UnityPing unityPing = go.AddComponent<UnityPing>();
        unityPing.ping = new Ping(ip);
        unityPing.index = index;
        unityPing.callback = callback;
        unityPing.startTime = Time.realtimeSinceStartup;
    }

    void Update() {
        if (callback == null) {
            return;
        }
        if (ping.isDone) {
            if (ping.time >= 0) {
                Report(ping.time, "success");
            } else {
                Report(ScoketPing.Connect_TimeOut, "failed");
            }
        } else if ((Time.realtimeSinceStartup - startTime) * 1000f >= ScoketPing.Connect_TimeOut) {
            Report(ScoketPing.Connect_TimeOut, "timeout");
        }
    }

    private void Report(long time, string status) {
        Action<int, long, string> cb = callback;
        callback = null;
        Destroy(gameObject);
        cb(index, time, status);
    }
}
