/*
 * A one-shot interval timer: Start stamps Time.realtimeSinceStartup and the interval, and IsEnd
 * reports true once strictly more than the interval has passed since then.
 */
using UnityEngine;

public class SimpleTimer  {
	private float m_startTime ;
	private float m_interval ; 
	public   SimpleTimer()
	{ 
	}

	public void Start(float interval)
	{
		m_startTime = Time.realtimeSinceStartup;
		m_interval = interval;
	}
	public  bool IsEnd()
	{
		if( Time.realtimeSinceStartup > m_interval+ m_startTime )
			return true ;

		return  false ;
	}
}
