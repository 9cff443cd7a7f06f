using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls a function once after a delay. AppMgr.Update drives it through Update.
/// </summary>
public static class Timer
{
    private class DelayFunc
    {
        public float endTime;
        public bool ignoreTimeScale;
        public Action func;
    }

    private static List<DelayFunc> mFuncs = new List<DelayFunc>();

    /// <summary>
    /// fn runs on the first Update after seconds have passed, counted in game time or, with
    /// ignoreTimeScale, in real time.
    /// </summary>
    public static void AddDelayFunc(float seconds, Action fn, bool ignoreTimeScale = false)
    {
        DelayFunc delayFunc = new DelayFunc();
        delayFunc.ignoreTimeScale = ignoreTimeScale;
        delayFunc.endTime = Now(ignoreTimeScale) + seconds;
        delayFunc.func = fn;
        mFuncs.Add(delayFunc);
    }

    public static void Update()
    {
        if (mFuncs.Count == 0)
        {
            return;
        }
        // Functions added by a running function wait for the next Update.
        DelayFunc[] funcs = mFuncs.ToArray();
        for (int i = 0; i < funcs.Length; i++)
        {
            if (Now(funcs[i].ignoreTimeScale) >= funcs[i].endTime)
            {
                mFuncs.Remove(funcs[i]);
                if (funcs[i].func != null)
                {
                    funcs[i].func();
                }
            }
        }
    }

    private static float Now(bool ignoreTimeScale)
    {
        return ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
    }
}
