/*
 * Base MonoBehaviour for a placed map building. It tracks the building's grid cell, facing, state
 * and completion time, and drives a pooled construction visual (beginBuilt) through begin-built,
 * finished and completed states. State changes come in through AnimatiorChange or
 * LockBuildingAnimatiorChange, and grid clicks come in through EventResponse or
 * LockBuildingEventResponse. Completion goes to the server through NetMgr, either on a normal
 * click or as a diamond skip. isNetRequesting keeps only one such request in flight. Subclasses
 * supply event registration, loading from saved data and tinting.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using RALREREL;
using UnityEngine.EventSystems;

public abstract class BuildingBase : MonoBehaviour
{

    protected const string LOCK_NAME= "_Lock";
    /// <summary>
    /// Per-type instance index; it selects the entry in mBuildingInfo.gold and is passed along with
    /// completion rewards.
    /// </summary>
    public int mOnlyId;
    public Transform mCacheTransfrom { get; set; }

    /// <summary>
    /// Pooled construction visual; it is non-null only from the start of building until completion
    /// releases it.
    /// </summary>
    [System.NonSerialized] public BeginBuiltBase beginBuilt;

    public BuildingType mCurBuildingType;

    public buildinginfo mBuildingInfo;

    public Transform mChild { get; set; }

    public Spine.Unity.SkeletonAnimation mSkeleton { get; set; }

    /// <summary>
    /// Facing, compared against BuildingDir in CacheTransFromScaleDoTween.
    /// </summary>
    public int mDir = 1; //1是左方 2是右方

    /// <summary>
    /// Completion time on the server clock (duration plus GameData.mServerTimestamp); zero means
    /// not yet computed.
    /// </summary>
    public int mTime;

    /// <summary>
    /// Grid id encoded as y * 10000 + x, as MapBase decodes it.
    /// </summary>
    public int mGridId;

    /// <summary>
    /// Set when a completion request is sent and cleared in its callback, so repeated clicks cannot
    /// send a second request.
    /// </summary>
    public bool isNetRequesting = false;

    public SpriteRenderer mSprite { get; set; }

    public int allowsNumber = 1;

    /// <summary>
    /// Holds an InitialBuildingState value as an int; DiamondCreatFinish increments it, so it
    /// depends on the enum's declared order.
    /// </summary>
    public int buildingState = (int)InitialBuildingState.NonactivatedStatus;

    public int diamond = 0;

    public bool isFrist = false;

    /// <summary>
    /// Collider on the model child, fetched in InitData; HideCollider and ShowCollider need
    /// InitData to have run.
    /// </summary>
    PolygonCollider2D collderBox;


    public BuildingBase(BuildingType type)
    {
        mCurBuildingType = type;
    }

    void Start()
    {
        if (mSkeleton != null)
        {
            mSkeleton.Initialize(false);
        }
        // Subclass start-up runs after the skeleton is initialized, so overrides can set
        // animations.
        InitStart();
        isFrist = true;
    }

    void OnEnable()
    {
        RegisterEvent();
    }
    public virtual void ClearBeginBuilt()
    {
        // Returns the visual to the scene only while the scene controller still exists.
        if (beginBuilt != null && EntranceSceneCtrl.Instance!=null)
        {
            beginBuilt.Clear();
            beginBuilt = null;
        }
    }
    void OnDisable()
    {
        UnRegisterEvent();
    }

    public virtual void InitData(buildinginfo info)
    {
        mBuildingInfo = info;
        mCacheTransfrom = transform;
        // Requires a child named after info.modleName; the model, collider and skeleton are all
        // taken from it.
        mChild = mCacheTransfrom.Find(info.modleName);
        collderBox = mChild.GetComponent<PolygonCollider2D>();
    }

    protected virtual void RegisterEvent() { }
    protected virtual void UnRegisterEvent() { }

    /// <summary>
    /// Depth from a grid id: the row minus half a step for odd ids, e.g. 30005 gives 3 - 0.5 = 2.5
    /// and 30006 gives 3.
    /// </summary>
    float GetBuildingSorderLayer(int _gridId)
    {
        return _gridId / 10000 - (_gridId % 2) * 0.5f;
    }

    public virtual void SetBuildingLayer(int[] allGridList, int _grid)
    {
        mGridId = _grid;

        var position = mCacheTransfrom.localPosition;

        // A multi-cell building uses the mean depth of its anchor cell and the last cell in
        // allGridList, so the list must not be empty.
        if (mBuildingInfo.needGrid > 1)
        {
            position.z = (GetBuildingSorderLayer(mGridId) + GetBuildingSorderLayer(allGridList[allGridList.Length - 1])) * 0.5f;
        }
        else
        {
            position.z = GetBuildingSorderLayer(mGridId);
        }

        // Tweens to the new position lowered by 0.2 over 0.3 s; the z set above keeps the depth
        // order.
        mCacheTransfrom.DOLocalMove(position - new Vector3(0, 0.2f, 0), 0.3f);

        // The object is renamed to its grid id, so scene objects can be matched to cells by name.
        mCacheTransfrom.name = mGridId.ToString();
    }

    public virtual void CacheTransFromScaleDoTween()
    {
        // Resource and store buildings get no squash feedback.
        if (mBuildingInfo.uiType == (int)BuildingUITYPE.Resource || mBuildingInfo.uiType == (int)BuildingUITYPE.BuildingStore)
        {
            return;
        }
        if (mDir == (int)BuildingDir.left)
        {
            // Squashes to 1.05 x 0.95 over 0.25 s and then settles back over 0.15 s.
            mCacheTransfrom.DOScale(new Vector3(1.05f, 0.95f, 1), 0.25f).OnComplete(() =>
            {
                mCacheTransfrom.DOScale(Vector3.one, 0.15f);
            });
        }
        else
        {
            // Right-facing buildings are mirrored, so the squash keeps a negative x and settles on
            // MathUtilLite.DirX instead of Vector3.one.
            mCacheTransfrom.DOScale(new Vector3(-1.05f, 0.95f, 1), 0.25f).OnComplete(() =>
            {
                mCacheTransfrom.DOScale(MathUtilLite.DirX, 0.15f);
            });
        }
    }

    public virtual void DirectionChange(int _dir)
    {

    }

    public virtual void InitStart()
    {

    }

    public virtual void RefreshSkipTime()
    {
        if (beginBuilt != null && beginBuilt.mSkip != null)
        {
            beginBuilt.mSkip.RefreshSkipTime(TimeCall);
        }
    }

    public virtual void AnimatiorChange(object obj)
    {
        // obj must be a boxed int; the new state is stored before any branch runs.
        buildingState = (int)obj;
        switch ((InitialBuildingState)buildingState)
        {
            case InitialBuildingState.BeginBuiltStatus:
                // The duration is computed only once, while mTime is still zero, so a restored or
                // shortened time is kept.
                if (mBuildingInfo.comTime.Length > 0 && mTime == 0)
                {

                    if (mBuildingInfo.comTime.Length > 1)
                    {
                        // Duration follows how many of this building already exist, e.g. comTime
                        // {60, 120} with ExistCount 2 gives 120 + server time; ExistCount must be
                        // at least 1.
                        mTime = mBuildingInfo.comTime[PanelTheShopModel.GetProductShopData(mBuildingInfo.buildingId).ExistCount - 1] + GameData.mServerTimestamp;
                    }
                    else
                    {
                        mTime = mBuildingInfo.comTime[0] + GameData.mServerTimestamp;
                    }
                }
                AnimatiorChageBeginBuiltCall();
                break;
            case InitialBuildingState.FinishedStatus:
                // Makes sure a construction visual exists, so it can play its finish step even
                // when the building enters this state directly.
                if (beginBuilt == null)
                {
                    AnimatiorChageBeginBuiltCall();
                }
                if (beginBuilt)
                {
                    beginBuilt.FinishBuilt();
                    mChild.gameObject.SetActive(true);
                    // Tells the scene this cell is finished and waiting to be collected.
                    EntranceSceneCtrl.Instance.SendEvent((ushort)Command.Building_Finished, SpriteAnimatorStateOrLockColor.None, mGridId);
                }
                break;
        }
    }

    public virtual void EventResponse(object obj)
    {
        // obj is the clicked grid id.
        switch ((InitialBuildingState)buildingState)
        {
            case InitialBuildingState.BeginBuiltStatus:
                if (beginBuilt)
                {
                    // Every building under construction reacts; only the clicked one gets true, so
                    // the others can dismiss their state.
                    beginBuilt.BeginBuiltStateDispose((int)obj == mGridId);
                }
                break;
            case InitialBuildingState.FinishedStatus:
                if ((int)obj == mGridId && !isNetRequesting)
                {
                    isNetRequesting = true;
                    // The false flag marks a normal, non-diamond completion; CreatFinishCallBack
                    // receives the result.
                    NetMgr.BuildingCreatFinishToServer(mGridId, mBuildingInfo, false, CreatFinishCallBack);
                }
                break;
            default:
                break;
        }
    }

    private void CreatFinishCallBack(int msgID, object data, bool isSucceed)
    {
        // Cleared before the success check, so a failed request can be retried by clicking again.
        isNetRequesting = false;
        if (isSucceed)
        {
            SoundMgr.Instance.PlaySound("buildover", false, null);
            CreatFinish();
        }
    }

    public virtual void CreatFinish()
    {
        PlayerDate.Instance.FarmingBuildingMode.GetBuildingBuiltAwarde(mBuildingInfo, mCacheTransfrom.position, mOnlyId, true);
    }

    void AnimatiorChageBeginBuiltCall()
    {
        // Keeps at most one visual per building.
        if (beginBuilt != null)
        {
            return;
        }
        // Picks the visual by footprint size; needGrid must be 1, 2, 4, 9, 12, 16 or 20, or
        // beginBuilt stays null and the lines below fail.
        switch (mBuildingInfo.needGrid)
        {
            case 1:
                beginBuilt = EntranceSceneCtrl.Instance.simplePool.GetGo<BeginBuiltOne>();
                break;
            case 2:
                beginBuilt = EntranceSceneCtrl.Instance.simplePool.GetGo<BeginBuiltTwo>();
                break;
            case 4:
                beginBuilt = EntranceSceneCtrl.Instance.simplePool.GetGo<BeginBuiltTherr>();
                break;
            case 9:
                beginBuilt = EntranceSceneCtrl.Instance.simplePool.GetGo<BeginBuiltFive>();
                beginBuilt.LockBuilding_ShowSprite("BuidingProgress_3_3");
                break;
            case 12:
                beginBuilt = EntranceSceneCtrl.Instance.simplePool.GetGo<BeginBuilt_BlackMaket_3X4>();
                break;
            case 16:
                beginBuilt = EntranceSceneCtrl.Instance.simplePool.GetGo<BeginBuilt_Oil_4X4>();
                break;
            case 20:
                beginBuilt = EntranceSceneCtrl.Instance.simplePool.GetGo<BeginBult_Air>();
                break;
        }
        // The finished model stays hidden while the construction visual stands in for it.
        mChild.gameObject.SetActive(false);
        beginBuilt.mCacheTransfrom.SetParent(mCacheTransfrom);
        // The visual gets the saved record, the end time, the cell position, FinishCallBack for
        // skipping and TimeCall for when the timer ends.
        beginBuilt.InitData(PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(mGridId), mTime, MapBase.GetGridPosById(mGridId), FinishCallBack, TimeCall);
        beginBuilt.name = mGridId.ToString();

    }

    /// <summary>
    /// Variant for buildings that start locked; unlike AnimatiorChange, it never computes mTime on
    /// entering BeginBuiltStatus.
    /// </summary>
    public virtual void LockBuildingAnimatiorChange(object obj)
    {
        buildingState = (int)obj;
        switch ((InitialBuildingState)buildingState)
        {
            case InitialBuildingState.LockStatus:
                if (mSprite.sprite == null)
                {
                    // The lock sprite is loaded only once, by the model name plus "_Lock".
                    mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(mBuildingInfo.modleName + LOCK_NAME);
                }
                break;
            case InitialBuildingState.BeginBuiltStatus:
                mSprite.sprite = null;//优化内存
                mSprite.gameObject.SetActive(false);
                AnimatiorChageBeginBuiltCall();
                break;
            case InitialBuildingState.FinishedStatus:
                if (beginBuilt == null)
                {
                    AnimatiorChageBeginBuiltCall();
                }
                if (beginBuilt)
                {
                    beginBuilt.FinishBuilt();
                    mChild.gameObject.SetActive(true);
                    EntranceSceneCtrl.Instance.SendEvent((ushort)Command.Building_Finished, SpriteAnimatorStateOrLockColor.None, mGridId);
                }
                break;
        }
    }

    public virtual void LockBuildingEventResponse(object obj)
    {
        switch ((InitialBuildingState)buildingState)
        {
            case InitialBuildingState.LockStatus:
                if ((int)obj == mGridId)
                {
                    // Below the first required level, only a prompt naming that level is shown.
                    if (mBuildingInfo.level[0] > GamePlayerModel.UserData.Level)
                    {
                        UIEventManger.Instance.SendEvent((ushort)UIEvent.GetTextPromptPanel, string.Format(TableMgr.GetLanguageValue(532), mBuildingInfo.level[0]), mCacheTransfrom.position);
                    }
                    else
                    {
                        List<int> id = new List<int>();
                        id.Add(mBuildingInfo.buildingId);
                        // Cost is gold[mOnlyId] times the gold build-cost buff, truncated to int;
                        // e.g. 1000 * 0.9 gives 900.
                        infoStruct tmplt = new infoStruct(id, (int)TextPrompEnum.BuidlingBuildCost, mCacheTransfrom, (int)(mBuildingInfo.gold[mOnlyId] * OperahouseSystem.instance.GetBuffType_Value((int)OperateaeEnum.GoldBuildCost)));
                        UIEventManger.Instance.SendEvent((ushort)UIEvent.BuildingPrompUI, tmplt, null);
                        // Moves the intermediate tutorial on only for the first instance of that
                        // building at the matching step.
                        if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_IntroRepairOrderPort
                            && mBuildingInfo.buildingId == 60004 && mOnlyId == 0)
                        {
                            TutorialModel.NextStep(TutorialSection.IntermediateOrder);
                        }

                    }
                }
                break;
            case InitialBuildingState.BeginBuiltStatus:
                if (beginBuilt)
                {
                    beginBuilt.BeginBuiltStateDispose((int)obj == mGridId);
                }
                break;
            case InitialBuildingState.FinishedStatus:
                if ((int)obj == mGridId && !isNetRequesting)
                {
                    isNetRequesting = true;
                    NetMgr.BuildingCreatFinishToServer(mGridId, mBuildingInfo, false, CreatFinishCallBack);
                }
                break;
            default:
                break;
        }
    }

    #region 解决BigSnap方式出现的bug
    /// <summary>
    /// Called by the construction visual when its timer ends.
    /// </summary>
    public virtual void TimeCall()
    {

        mChild.gameObject.SetActive(true);
        EntranceSceneCtrl.Instance.SendEvent((ushort)Command.Building_Finished, SpriteAnimatorStateOrLockColor.None, mGridId);
    }

    public virtual void FinishCallBack(GameObject go)
    {
        // The true flag marks a diamond-skip completion, which is handled by
        // DiamondCreatFinishCallBack.
        if (!isNetRequesting)
        {
            isNetRequesting = true;
            NetMgr.BuildingCreatFinishToServer(mGridId, mBuildingInfo, true, DiamondCreatFinishCallBack);
        }
    }

    private void DiamondCreatFinishCallBack(int msgID, object data, bool isSucceed)
    {
        isNetRequesting = false;
        if (isSucceed)
        {
            // The skip cost is read from beginBuilt before DiamondCreatFinish releases it.
            diamond = beginBuilt.mSkip.myScript.GetSkipDiamond();

            // Deducts the diamonds and shows the change at the building's position.
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -diamond, mCacheTransfrom.position);
            DiamondCreatFinish();
            EntranceSceneCtrl.Instance.SendEvent((ushort)Command.Building_CompletionHandling, SpriteAnimatorStateOrLockColor.None, mGridId);
        }
    }

    public virtual void DiamondCreatFinish()
    {
        if (diamond > 0)
        {
            TDGAModel.ExpendDiamondConsume(diamond, ExpendDiamondType.SkipBuiltBuilding);
        }
        // Grants the same completion reward as a normal finish.
        PlayerDate.Instance.FarmingBuildingMode.GetBuildingBuiltAwarde(mBuildingInfo, mCacheTransfrom.position, mOnlyId, true);
        mChild.gameObject.SetActive(true);
        if (beginBuilt)
        {
            beginBuilt.FinishBuilt();
            beginBuilt.CompleteResponse();
            beginBuilt = null;
        }
        // Advances to the next state in InitialBuildingState order.
        buildingState++;
    }
    #endregion

    public virtual void HideCollider()
    {
        WelvaroDebug.Log("查看碰撞的禁用 ", mBuildingInfo.buildingId + "的碰撞已禁用", WelvaroDebug.SymbolType.Tag_LY);
        // Also disables the construction visual's collider, so no part of the building takes
        // clicks.
        collderBox.enabled = false;

        if (beginBuilt != null)
        {
            beginBuilt.HideCollider();
        }
    }

    public virtual void ShowCollider()
    {
        WelvaroDebug.Log("查看碰撞的禁用 ", mBuildingInfo.buildingId + "的碰撞已启用", WelvaroDebug.SymbolType.Tag_LY);
        collderBox.enabled = true;
        if (beginBuilt != null)
        {
            beginBuilt.ShowCollider();
        }
    }

    void OnDestroy()
    {
        Destroy();
    }

    /// <summary>
    /// Unity's OnDestroy routes here, so subclasses can extend teardown; OnDisable has also
    /// unregistered by then.
    /// </summary>
    public virtual void Destroy()
    {
        UnRegisterEvent();
    }

    /// <summary>
    /// Restores a building from a saved record.
    /// </summary>
    public abstract void InitDataForDB(ExistBuildingInfo _buildingInfo);
    /// <summary>
    /// Refreshes fields from the server after a reconnect.
    /// </summary>
    public abstract void InitDataForReconnection(ExistBuildingInfo _buildingInfo);

    public abstract void SetBuildingColor(Color _color);

    public virtual void OnShowUI() { }

    public virtual void OnHideUI() { }
}
