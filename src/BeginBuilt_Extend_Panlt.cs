/*
 * Spine-animated placeholder set up through Extend_Panlt_InitData rather than InitData, which it
 * does not override. It listens for events 10 and 9 to show or hide its skip widget. It plays a
 * looping "working" or "idle" animation from a random start. On completion it unregisters, leaves
 * "working" looping and returns to the pool without calling the base CompleteResponse.
 */
using UnityEngine;
public class BeginBuilt_Extend_Panlt : BeginBuiltBase, IEventListener
{
    public int EventProority
    {
        get
        {
            return 0;
        }
    }
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case 10:
                ShowSkip();
                if (mSkip != null)
                {
                    mSkip.SetPos(mCacheTransfrom.position);
                }
                break;
            case 9:
                HideSkip();
                break;
        }
        return false;
    }
    //---重写接口
    public override void Extend_Panlt_InitData(ExistBuildingInfo _info, int _mTime, int _putTime, Vector3 _pos, EventTriggerListener.VoidDelegate callBack, TimeCallBack timeCall)
    {
        BuildingManager.Instance.AttachEventListener(new ushort[]
        {
               10,
               9
        }, this);
        base.Extend_Panlt_InitData(_info, _mTime, _putTime, _pos, callBack, timeCall);
        // The base sets mSkele only for MyPlayerModel; if it was never set, no animation starts.
        if (mSkele == null)
        {
            return;
        }
        if (_mTime <= 0)
        {
            var trace = mSkele.AnimationState.SetAnimation(0, "idle", true);
            // A random start between 0 and 5 seconds keeps several plots from animating in step.
            trace.TrackTime = Random.Range(0f, 5f);
        }
        else
        {
            var trace = mSkele.AnimationState.SetAnimation(0, "working", true);
            trace.TrackTime = Random.Range(0f, 5f);
        }
    }
	public override void FinishBuilt()
	{
		base.FinishBuilt ();
	}
    public override void CompleteResponse()
    {
        BuildingManager.Instance.DetachEventListener(new ushort[]
        {
               10,
               9
        }, this);
        mSkele.loop = true;
        mSkele.AnimationName = "working";
        mSimplePool.DesGo(this);
    }
    public override void BeginBuiltStateDispose(bool isState)
    {
        base.BeginBuiltStateDispose(isState);
    }
    public override bool IsSkipOK()
    {
        return base.IsSkipOK();
    }
}
