/// <summary>
/// Called by TimeDelay when a delay runs out, with the object given to the delay.
/// </summary>
public delegate void DelayCallback(object callbackObj);

/// <summary>
/// Called by TimeDelay with the delay's object and a number: the phase reached (Delay) or the
/// seconds the delay overshot (DelayFactory).
/// </summary>
public delegate void DelayCallbackPhase(object obj, int phase);
