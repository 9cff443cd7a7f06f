/*
 * Construction placeholder that listens for events 10 and 9 to show or hide its skip widget while
 * it is in use. It registers in InitData and unregisters in CompleteResponse or Clear.
 * CompleteResponse returns it to the pool two seconds after the finish animation starts, while
 * Clear resets the construction sprite and returns it at once.
 */
using DG.Tweening;
using UnityEngine;
public class BeginBuiltFive : BeginBuiltBase,IEventListener
{
    public int EventProority
    {
        get
        {
            return 0;
        }
    }
    /// <summary>
    /// Event 10 shows and re-anchors the widget, and event 9 hides it. Other ids are ignored, and
    /// the result is always false.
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
        Timer.AddDelayFunc(2f, () =>
        {
            mSimplePool.DesGo(this);
        }, true);
    }
    public override void BeginBuiltStateDispose(bool isState)
    {
        base.BeginBuiltStateDispose(isState);
    }
    public override bool IsSkipOK()
    {
        return base.IsSkipOK();
    }
    public override void LockBuilding_ShowSprite(string spriteName)
    {
        mBuilt.GetComponent<SpriteRenderer>().sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(spriteName);
    }
    public override void Clear()
    {
        base.Clear();
        // Resets the construction child's sprite before pooling, so the next use starts from that
        // sprite.
        LockBuilding_ShowSprite("BuidingProgress_3_3");
        BuildingManager.Instance.DetachEventListener(new ushort[]
        {
               10,
               9
        }, this);
        mSimplePool.DesGo(this);
    }
}
