/// <summary>
/// Pairs an end time with a running flag, both set together by the constructor.
/// </summary>
public class Air_BackTime_Struct
{
	public int _overTime;
	public bool _isRun;
	public Air_BackTime_Struct(int _time,bool _run)
	{
		_overTime=_time;_isRun=_run;
	}
}
