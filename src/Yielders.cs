/*
 * Caches yield instructions that coroutines share, so repeated waits reuse the same objects
 * instead of allocating new ones.
 */
using UnityEngine;

public class Yielders
{
    static WaitForEndOfFrame _endOfFrame = new WaitForEndOfFrame();
    static WaitForSeconds _froSeconds = new WaitForSeconds(1.35f);
    static WaitForSeconds _froSeconds1 = new WaitForSeconds(1.75f);
    public static WaitForEndOfFrame GetWaitForEndOfFrame()
    {
        return _endOfFrame;
    }
		
	/// <summary>
	/// 0 returns the cached 1.35 s wait, 1 the 1.75 s one, and any other int falls back to 1.35 s.
	/// A float argument picks the overload below, which allocates on every call.
	/// </summary>
	public static WaitForSeconds GetWaitForSeconds(int i)
	{
        switch (i)
        {
            case 0:
                return _froSeconds;
            case 1:
                return _froSeconds1;
            default:
                return _froSeconds;
        }
	}

	public static WaitForSeconds GetWaitForSeconds(float seconds)
	{
		return new WaitForSeconds(seconds);
	}
		
}
