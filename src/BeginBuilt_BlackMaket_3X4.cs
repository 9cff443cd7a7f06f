/*
 * Construction placeholder that shows or hides its skip widget on events 10 and 9 while in use. On
 * completion it unregisters, fires the finish animation and returns itself to the pool after two
 * seconds. Clear unregisters it and returns it at once. LockBuilding_ShowSprite swaps the
 * construction child's sprite.
 */
using UnityEngine;
public class BeginBuilt_BlackMaket_3X4 : BeginBuiltBase, IEventListener
{
    public int EventProority
    {
        get
        {
            return 0;
        }
    }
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
		base.FinishBuilt ();
	}
    public override void CompleteResponse()
    {
        base.CompleteResponse();
        BuildingManager.Instance.DetachEventListener(new ushort[]
        {
               10,
               9
        }, this);
        // Sets the "Go" trigger again on each child with an Animator; the base call above has
        // already set it once.
        var doneAni = mDoneAnimal;
        foreach (Transform animal in doneAni)
        {
            Animator animCtrl = animal.GetComponent<Animator>();
            if (animCtrl != null)
            {
                animCtrl.SetTrigger("Go");
            }
        }
        // Returned to the pool only after a two-second delay, so the object stays visible while
        // the finish animation plays.
        Timer.AddDelayFunc(2f, () =>
        {
            mSimplePool.DesGo(this);
        }, true);
    }
    public override void BeginBuiltStateDispose(bool isState)
    {
        base.BeginBuiltStateDispose(isState);
    }
    public override void LockBuilding_ShowSprite(string spriteName)
    { 
        // Needs a SpriteRenderer on the construction child.
        mBuilt.GetComponent<SpriteRenderer>().sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(spriteName);
    }
    public override bool IsSkipOK()
    {
        return base.IsSkipOK();
    }
    public override void Clear()
    {
        base.Clear();
        BuildingManager.Instance.DetachEventListener(new ushort[]
        {
               10,
               9
        }, this);
        mSimplePool.DesGo(this);
    } 
}
