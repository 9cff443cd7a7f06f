using System.Collections.Generic;

/// <summary>
/// Keeps the running TimeDelayData and updates them from AppMgr.Update.
/// </summary>
public static class TimeDelay
{
    private static List<TimeDelayData> mDelays = new List<TimeDelayData>();

    /// <summary>
    /// cb(param) runs when seconds have passed (every seconds when loop). With phaseCb, the span
    /// phaseTime (the delay itself when 0) is cut into phaseCount phases reported on the way.
    /// </summary>
    public static TimeDelayData Delay(float seconds, DelayCallback cb, object param = null, bool loop = false, DelayCallbackPhase phaseCb = null, int phaseCount = 0, float phaseTime = 0)
    {
        TimeDelayData data = new TimeDelayData(seconds, cb, param, loop);
        if (phaseCb != null)
        {
            data.SetPhase(phaseCb, phaseCount, phaseTime);
        }
        AttachTimeDelay(data);
        return data;
    }

    /// <summary>
    /// cb(param, overshoot) runs when seconds have passed; the overshoot is the whole seconds by
    /// which the end had already passed (e.g. a negative delay for work done while away).
    /// </summary>
    public static TimeDelayData DelayFactory(float seconds, DelayCallbackPhase cb, object param = null, bool loop = false)
    {
        TimeDelayData data = new TimeDelayData(seconds, null, param, loop);
        data.SetFactoryCallback(cb);
        AttachTimeDelay(data);
        return data;
    }

    public static void AttachTimeDelay(TimeDelayData data)
    {
        if (data != null && !mDelays.Contains(data))
        {
            mDelays.Add(data);
        }
    }

    public static void DetachTimeDelay(TimeDelayData data)
    {
        mDelays.Remove(data);
    }

    public static void Update()
    {
        if (mDelays.Count == 0)
        {
            return;
        }
        // A delay added by a callback is first updated on the next Update; one detached by a callback
        // is not called again.
        TimeDelayData[] delays = mDelays.ToArray();
        for (int i = 0; i < delays.Length; i++)
        {
            if (mDelays.Contains(delays[i]) && delays[i].Update())
            {
                mDelays.Remove(delays[i]);
            }
        }
    }
}
