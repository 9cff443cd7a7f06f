/*
 * Construction placeholder that listens for events 10 and 9 while in use to show or hide its skip
 * widget, registering in InitData. CompleteResponse unregisters it and returns it to the pool
 * straight after the base finish step. Clear is not overridden, so the base Clear neither
 * unregisters it nor returns it to the pool.
 */
using UnityEngine;
public class BeginBuiltFour : BeginBuiltBase,IEventListener
{
    /// <summary>
    /// Event 10 shows and re-anchors the widget, and event 9 hides it; the result is always false.
    /// </summary>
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
    public int EventProority
    {
        get
        {
            return 0;
        }
    }
    //---重写接口
    public override void InitData(ExistBuildingInfo _info, int _mTime, Vector3 _pos, EventTriggerListener.VoidDelegate callBack, TimeCallBack timeCall)
    {
        BuildingManager.Instance.AttachEventListener(new ushort[]
        {
               10,
               9
        }, this);
        base.InitData(_info, _mTime, _pos, callBack, timeCall);
    }
    public override void FinishBuilt()
    {
        base.FinishBuilt();
    }
    public override void CompleteResponse()
    {
        base.CompleteResponse();
        BuildingManager.Instance.DetachEventListener(new ushort[]
        {
               10,
               9
        }, this);
        // Pooled immediately, with no delay for the finish animation.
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
