using UnityEngine;

/// <summary>
/// One running delay of TimeDelay: it calls back with its object when the time is up (again and
/// again when it loops), and on the way reports phases or, for a factory delay, the overshoot.
/// Times are real seconds (Time.realtimeSinceStartup), like the server clock.
/// </summary>
public class TimeDelayData
{
    private float mDelayTime;
    private float mEndTime;
    private DelayCallback mCallback;
    private object mParam;
    private bool mLoop;

    private DelayCallbackPhase mPhaseCallback;
    private int mPhaseCount;
    private float mPhaseTotalTime;
    private int mLastPhase = -1;

    private DelayCallbackPhase mFactoryCallback;

    public TimeDelayData(float seconds, DelayCallback cb, object param, bool loop)
    {
        mDelayTime = seconds;
        mEndTime = Time.realtimeSinceStartup + seconds;
        mCallback = cb;
        mParam = param;
        mLoop = loop;
    }

    /// <summary>
    /// The whole span (phaseTime, or the delay itself when 0) is cut into phaseCount equal phases;
    /// phaseCb gets the number of the phase the delay is in, at the first update and whenever it
    /// changes. A delay shorter than phaseTime starts that far into the span.
    /// </summary>
    public void SetPhase(DelayCallbackPhase phaseCb, int phaseCount, float phaseTime)
    {
        mPhaseCallback = phaseCb;
        mPhaseCount = phaseCount;
        mPhaseTotalTime = phaseTime > 0 ? phaseTime : mDelayTime;
    }

    /// <summary>
    /// When the time is up cb gets the object and the whole seconds the delay overshot.
    /// </summary>
    public void SetFactoryCallback(DelayCallbackPhase cb)
    {
        mFactoryCallback = cb;
    }

    /// <summary>
    /// Seconds left, never below 0.
    /// </summary>
    public float GetRemainingTime()
    {
        return Mathf.Max(0f, mEndTime - Time.realtimeSinceStartup);
    }

    /// <summary>
    /// Replaces the object handed to the callbacks (e.g. the grid of a moved building).
    /// </summary>
    public void UpdateObject(object newParam)
    {
        mParam = newParam;
    }

    /// <summary>
    /// Brings the end forward by seconds.
    /// </summary>
    public void DelDelayTime(float seconds)
    {
        mEndTime -= seconds;
    }

    /// <summary>
    /// Returns true once the delay is over and should be dropped.
    /// </summary>
    public bool Update()
    {
        float now = Time.realtimeSinceStartup;
        if (mPhaseCallback != null && mPhaseCount > 0 && mPhaseTotalTime > 0)
        {
            float elapsed = mPhaseTotalTime - (mEndTime - now);
            int phase = Mathf.Clamp(Mathf.FloorToInt(elapsed / (mPhaseTotalTime / mPhaseCount)), 0, mPhaseCount - 1);
            if (phase != mLastPhase && now < mEndTime)
            {
                mLastPhase = phase;
                mPhaseCallback(mParam, phase);
            }
        }
        if (now < mEndTime)
        {
            return false;
        }
        int exceedTime = (int)(now - mEndTime);
        if (mLoop)
        {
            mEndTime = now + mDelayTime;
            mLastPhase = -1;
        }
        if (mCallback != null)
        {
            mCallback(mParam);
        }
        if (mFactoryCallback != null)
        {
            mFactoryCallback(mParam, exceedTime);
        }
        return !mLoop;
    }
}
