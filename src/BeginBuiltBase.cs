/*
 * Drives a pooled construction placeholder: the "built" child shows while a timer runs, and the
 * "Done" child replaces it when building ends. InitData or Extend_Panlt_InitData set up the
 * visuals. When time remains, they also borrow a SkipImageCommon widget and an effect from the
 * scene pool, and SetTime, ShowSkip, HideSkip and BeginBuiltStateDispose act on that widget only
 * while it is held. FinishBuilt, FinishExtend_Plant or Clear give the borrowed objects back and
 * null them. OnCreate must run first, as most methods use the children and collider it caches.
 */
using DG.Tweening;
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;
public class BeginBuiltBase : MonoBehaviour, IPool
{
    private PolygonCollider2D colliderBox;
    public enum BeginBuiltState
    {
        BeingBuilt=1,//建造中
        Finished=2,//建造完成
    }
    public BeginBuiltState mBuiltState=BeginBuiltState.BeingBuilt;
    /// <summary>
    /// Last value returned by the widget's ShowState or HideState; BeginBuiltStateDispose uses it
    /// to pick which one to call next.
    /// </summary>
    public bool IsSkipState = false;
    /// <summary>
    /// OnCreate assigns the child named by entry 0 to mBuilt and the child named by entry 1 to
    /// mDoneAnimal.
    /// </summary>
    private List<string> findNames=new List<string> { "built", "Done" };
	[System.NonSerialized] public SkipImageCommon mSkip;
	public Transform mCacheTransfrom;
    public Transform mDoneAnimal;
    public GameObject mBuilt;
    public SkeletonAnimation mSkele;
    public Effect_Samllking_Unlock effect;
    public SimplePool mSimplePool;
    //---接口实现
    public void OnCreate(SimplePool poolMgr, PrefabPool pool)
    {
        mSimplePool = poolMgr;
        mCacheTransfrom = transform;
		List<Transform> mJuese=new List<Transform>();
		// If several children share a name, the loop keeps the last one; a name that matches
		// nothing leaves its field as serialized.
		ComUtil.GetTransformInChilds (findNames, mCacheTransfrom, ref mJuese);
		for (int i = 0; i < mJuese.Count; i++) {
            if (mJuese[i].name== findNames[0])
            {
                mBuilt = mJuese[i].gameObject;
            }
			else if(mJuese[i].name == findNames[1])
			{
				mDoneAnimal = mJuese[i];
			}
		}
        colliderBox = mCacheTransfrom.GetComponent<PolygonCollider2D>();
    }
    public void OnUse()
    {
		gameObject.SetActive (true);
        mCacheTransfrom.localScale = Vector3.one;
    }
    public void OnDes()
    {
    }
    //---开放接口
	public virtual void HideCollider()
	{
        colliderBox.enabled = false;
    }
    public virtual void ShowCollider()
    {
        colliderBox.enabled = true;
    }
    /// <summary>
    /// Does nothing unless curPlayerModel is MyPlayerModel. With time left, it borrows the widget
    /// and a one-off effect whose reference is not kept, and it uses _putTime rather than table
    /// data as the bar's total.
    /// </summary>
    public virtual void Extend_Panlt_InitData(ExistBuildingInfo _info,int _mTime,int _putTime,Vector3 _pos,EventTriggerListener.VoidDelegate callBack, TimeCallBack timeCall)
    {
        if (GameData.curPlayerModel==PlayerModel.MyPlayerModel)
        {
       		if (_mTime > 0) 
        	{
                mSkip = EntranceSceneCtrl.Instance.simplePool.GetGo<SkipImageCommon>(null);
                EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Samllking_ExtendPanlt>(null).InitData(_pos);
                mSkip.myScript.progressBar (_mTime, _putTime, TableMgr.GetLanguageValue(_info.mData.buildingName), timeCall);
                mBuilt.name = _info.mData.modleName;
                mSkip.myComponent.GetListener ().onClick = callBack;
				mBuilt.SetActive (true);
				mSkele = mBuilt.GetComponent<SkeletonAnimation> ();
				mCacheTransfrom.localPosition = Vector3.zero;
				mSkip.SetPos (SetPosForSkip (_pos, _info.mData));
                mSkip.offSize = new Vector3(0, 1, 0);
                IsSkipState = mSkip.myScript.ShowState ();
			} 
			else
            {
				mBuilt.name = _info.mData.modleName;
				mBuilt.SetActive (true);
				mCacheTransfrom.localPosition = Vector3.zero;
                mSkele = mBuilt.GetComponent<SkeletonAnimation>();
            }
        }
	}
    public virtual void LockBuilding_ShowSprite(string spriteName)
    {

    }
    /// <summary>
    /// Friend mode only shows the construction child, with no widget, renaming or z change.
    /// Otherwise, when time is left, it borrows the widget and the unlock effect. In every
    /// non-friend case it then names both children after the model, shows the construction child
    /// and moves children "3" and "4" of the finished model to z = -1.
    /// </summary>
    public virtual void InitData(ExistBuildingInfo _info, int _mTime, Vector3 _pos, EventTriggerListener.VoidDelegate callBack, TimeCallBack timeCall)
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            mDoneAnimal.gameObject.SetActive(false);
            mBuilt.SetActive(true);
            mCacheTransfrom.localPosition = Vector3.zero;
        }
        else
        {
            if (_mTime > 0)
            {
                mSkip = EntranceSceneCtrl.Instance.simplePool.GetGo<SkipImageCommon>(null);
                effect = EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Samllking_Unlock>(null);
                effect.InitData(_pos);
                effect.SetTransfrom(mCacheTransfrom, _info.mData.needGrid);
                // A single comTime entry serves every instance; with more entries, mOnlyId must be
                // a valid index. For example, {30, 60, 90} with mOnlyId 2 gives 90, while {60}
                // gives 60.
                if (_info.mData.comTime.Length == 1)
                {
                    mSkip.myScript.progressBar(_mTime, _info.mData.comTime[0],TableMgr.GetLanguageValue(_info.mData.buildingName), timeCall);
                }
                else
                {
                    int comTime = _info.mData.comTime[_info.mOnlyId];
                    mSkip.myScript.progressBar(_mTime, comTime, TableMgr.GetLanguageValue(_info.mData.buildingName), timeCall);
                }
                mSkip.myComponent.GetListener().onClick = callBack;
                mSkip.SetPos(SetPosForSkip(_pos, _info.mData));
                mSkip.offSize = new Vector3(0, 0.5f, 0);
                IsSkipState = mSkip.myScript.ShowState();
            }
            mDoneAnimal.name = _info.mData.modleName;
            mBuilt.name = mDoneAnimal.name;
            mDoneAnimal.gameObject.SetActive(false);
            mBuilt.SetActive(true);
            mCacheTransfrom.localPosition = Vector3.zero;
            foreach (Transform animal in mDoneAnimal)
            {
                if (animal.name == "3" || animal.name == "4")
                {
                    Vector3 p = animal.localPosition;
                    p.z = -1;
                    animal.localPosition = p;
                }
            }
        }
    }
    private Vector3 SetPosForSkip(Vector3 _pos, buildinginfo _info)
    {
        return _pos;
    }
    public virtual void SetTime(int _time)
    {
        if (mSkip != null)
        {
            mSkip.myScript.SetTime(_time);
        }
    }
    /// <summary>
    /// Needs a held widget, as mSkip is not null-checked. With enough diamonds it hides the widget
    /// and returns true. Otherwise it sends event 80 with this transform and the cost and returns
    /// false, as with a cost of 12 against 10 diamonds.
    /// </summary>
    public virtual bool IsSkipOK() 
    {
        int skipDiamond=mSkip.myScript.GetSkipDiamond();
        if (GamePlayerModel.UserData.Diamond >= skipDiamond)
        {
            mSkip.gameObject.SetActive(false);
            return true;
        }
        else
        {
            infoStruct info = new infoStruct(null, 1, transform, skipDiamond);
            UIEventManger.Instance.SendEvent(80, info, null);
        }
        return false;
    }
    /// <summary>
    /// After this, SetTime, ShowSkip, HideSkip and BeginBuiltStateDispose do nothing. Unlike
    /// FinishBuilt, it keeps the effect and both children as they are.
    /// </summary>
    public virtual void FinishExtend_Plant()
    {
        if (mSkip != null)
        {
            mSkip.myScript.ShowState();
            EntranceSceneCtrl.Instance.simplePool.DesGo(mSkip);
            mSkip = null;
        }
    }
	/// <summary>
	/// Hides the finished child but leaves the construction child as it is.
	/// </summary>
	public virtual void Clear()
	{
        if (mSkip != null)
        {
            mSkip.myScript.ShowState();
            EntranceSceneCtrl.Instance.simplePool.DesGo(mSkip);
            mSkip = null;
        }
        if (effect != null)
        {
            EntranceSceneCtrl.Instance.simplePool.DesGo(effect);
            effect = null;
        }
        if (mDoneAnimal!=null)
        {
            mDoneAnimal.gameObject.SetActive(false);
        }
    }
	public virtual void FinishBuilt()
	{
        if (mSkip != null)
        {
            mSkip.myScript.ShowState();
            EntranceSceneCtrl.Instance.simplePool.DesGo(mSkip);
            mSkip = null;
        }
        if (effect != null)
        {
            EntranceSceneCtrl.Instance.simplePool.DesGo(effect);
            effect = null;
        }
        mBuilt.SetActive(false);
        if (mDoneAnimal!=null)
        {
            mDoneAnimal.gameObject.SetActive(true);
        }
	}
    /// <summary>
    /// Needs mDoneAnimal set. It sets "Go" on each direct child that has an Animator, then plays
    /// "builddone" once.
    /// </summary>
    public virtual void CompleteResponse()
    {
        foreach (Transform animal in mDoneAnimal)
        {
            if (animal.name == "3" || animal.name == "4")
            {
                Vector3 p = animal.localPosition;
                p.z = -1;
                animal.localPosition = p;
            }
            Animator animCtrl = animal.GetComponent<Animator>();
            if (animCtrl != null)
            {
                animCtrl.SetTrigger("Go");
            }
        }
        SoundMgr.Instance.PlaySound("builddone");
    }
    /// <summary>
    /// isState true toggles the widget, so IsSkipState true calls HideState; isState false always
    /// hides it. IsSkipState takes the call's return value.
    /// </summary>
    public virtual void BeginBuiltStateDispose(bool isState = false)
    {
        if (mSkip==null)
        {
            return;
        }
        if (isState)
        {
            IsSkipState = IsSkipState ? mSkip.myScript.HideState() : mSkip.myScript.ShowState();
        }
        else
        {
            IsSkipState = mSkip.myScript.HideState();
        }
    }
    public virtual void ShowSkip()
    {
        if (mSkip != null)
        {
            // Re-anchors the widget on the current world position before showing it.
            mSkip.SetPos(mCacheTransfrom.position);
            mSkip.gameObject.SetActive(true);
        }
    }
    public virtual void HideSkip()
    {
        if (mSkip != null)
        {
            mSkip.gameObject.SetActive(false);
        }
    }
}
