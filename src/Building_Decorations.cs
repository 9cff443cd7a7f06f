/*
 * Base for placed decorations: it loads the sprite, start time and counters from config or saved
 * data, and may attach a pooled butterfly. It listens on BuildingManager for tap, state and
 * outline events. A tap on its own grid moves the camera, asks the farming model for a tip and
 * outlines the building. Subclasses override EventResponse, AnimatiorChange and SetBuildingColor
 * to add animation. In friend mode no listeners are attached, and event 1 is attached only when
 * carryEffect is not "0" in host mode.
 */
using System;
using UnityEngine;

public class Building_Decorations : Building_Outline, IEventListener
{
    private Effect_Butterfly butterfly;
    public Building_Decorations(BuildingType type) : base(BuildingType.Housing)
    {
    }

    public int EventProority
    {
        get { return 0; }
    }

    protected override void RegisterEvent()
    {
        // UnRegisterEvent returns at the same check, so attach and detach stay paired.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }
        BuildingManager.Instance.AttachEventListener(new ushort[]
                                                     {
                                                         45,
                                                         43,
                                                         5
                                                     }, this);
    }

    /// <summary>
    /// Returns the butterfly to the shared pool and drops the reference, so a second call does
    /// nothing.
    /// </summary>
    public override void ClearBeginBuilt()
    {
        if (butterfly != null)
        {
            EntranceSceneCtrl.Instance.simplePool.DesGo<Effect_Butterfly>(butterfly);
            butterfly = null;
        }
    }

    protected override void UnRegisterEvent()
    {
        // Runs before the friend-mode check, so the outline is cleared in every mode.
        HideOutline();
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }
        if (BuildingManager.Instance)
        {
            BuildingManager.Instance.DetachEventListener(new ushort[]
                                                         {
                                                             45,
                                                             43,
                                                             5
                                                         }, this);
            // Same condition as the attach in InitData and InitDataForDB, so event 1 is detached
            // only where it was attached.
            if (mBuildingInfo.carryEffect != "0" && GameData.curPlayerModel == PlayerModel.HostModel)
            {
                BuildingManager.Instance.DetachEventListener(new ushort[] { 1 }, this);
            }
        }
    }

    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case 43:
            {
                // param1 is a boxed int grid id. Every listening building sees the event, and only
                // the matching one reacts.
                int targetId = (int)param1;
                if (targetId == mGridId)
                {
                    // Empty in this class; subclasses override it.
                    AnimatiorChange(param2);
                }
                break;
            }
            case 45:
            {
                EventResponse(param1);
                break;
            }
            case 5:
            {
                HideOutline();
                break;
            }
            case 1:
            {
                int targetId = (int)param1;
                if (targetId == mGridId)
                {
                    // Spawns a pooled leaf effect at the Vector3 passed in param2.
                    Effect_Leaf leaf = EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Leaf>();
                    leaf.InitData((Vector3)param2);
                }
                break;
            }
        }
        return false;
    }

    public override void EventResponse(object obj)
    {
        if ((Int32)obj == mGridId)
        {
            MapMgr.Instance.MoveCameraToIncludePosition(gameObject);
            PlayerDate.Instance.FarmingBuildingMode.GetHouseTip(mGridId);
            ShowOutline();
        }
    }

    public override void AnimatiorChange(System.Object obj)
    {
    }

    public override void InitData(buildinginfo info)
    {
        base.InitData(info);
        allowsNumber = 0;
        mDir = 1;
        if (info.comTime.Length > 0)
        {
            if (info.comTime.Length > 1)
            {
                // With several entries, the time is picked by the copy count in the shop data. For
                // example, comTime {60, 120} with ExistCount 1 gives 120 plus the server
                // timestamp. ExistCount is an index, so it must be below comTime.Length.
                mTime = info.comTime[PanelTheShopModel.GetProductShopData(info.buildingId).ExistCount] + GameData.mServerTimestamp;
            }
            else
            {
                mTime = info.comTime[0] + GameData.mServerTimestamp;
            }
        }
        mSprite = mChild.GetComponent<SpriteRenderer>();
        if (mSprite != null)
        {
            mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(info.modleName);
        }
        
        if (mBuildingInfo.carryEffect != "0" && GameData.curPlayerModel == PlayerModel.HostModel)
        {
            BuildingManager.Instance.AttachEventListener(1, this);
        }
        AddEffectButterfly();
    }

    public override void InitDataForDB(ExistBuildingInfo _buildingInfo)
    {
        // Calls base.InitData, not this class's InitData, so the config start time and the
        // allowsNumber reset are skipped. The saved grid, direction, built time and count replace
        // them.
        base.InitData(_buildingInfo.mData);
        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        mBuildingInfo = _buildingInfo.mData;
        mTime = _buildingInfo.builtTime;
        mOnlyId = _buildingInfo.mOnlyId;
        AnimatiorChange(_buildingInfo.mState);
        allowsNumber = _buildingInfo.mAllowsNumber;

        mSprite = mChild.GetComponent<SpriteRenderer>();
        if (mSprite != null)
        {
            mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(mBuildingInfo.modleName);
        }
        if (mBuildingInfo.carryEffect != "0" && GameData.curPlayerModel == PlayerModel.HostModel)
        {
            BuildingManager.Instance.AttachEventListener(1, this);
        }

        AddEffectButterfly();
    }

    public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
    {

    }

    private void AddEffectButterfly()
    {
        // Only these building ids can carry a butterfly.
        if (mBuildingInfo.buildingId == 50008 || mBuildingInfo.buildingId == 50051 || mBuildingInfo.buildingId == 50052
            || mBuildingInfo.buildingId == 50051 || mBuildingInfo.buildingId == 50034 || mBuildingInfo.buildingId == 50042)
        {
		 	int randomValue = UnityEngine.Random.Range(0,100);

            // Range(0, 100) gives 0 to 99, so values 71 to 99 spawn one: 29 chances in 100.
            if (randomValue > 70)
            {
                butterfly = EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Butterfly>();
                butterfly.transform.SetParent(mCacheTransfrom);
                // Building 50008 gets its own offset; the rest share (0, 0.5).
                if (mBuildingInfo.buildingId == 50008)
                {
                    butterfly.InitData(new Vector3(-0.08f, 0.15f, -0.001f));
                }
                else
                {
                    butterfly.InitData(new Vector3(0, 0.5f, -0.001f));
                }
            }
        }
    }

    public override void FinishCallBack(GameObject go)
    {
        base.FinishCallBack(go);
        AnimatiorChange(InitialBuildingState.FinishedStatus);
    }

    public override void TimeCall()
    {
        base.TimeCall();
        AnimatiorChange(InitialBuildingState.FinishedStatus);
    }

    /// <summary>
    /// Only sprite-based decorations are tinted here; the Spine subclasses override this with a
    /// skeleton tint.
    /// </summary>
    public override void SetBuildingColor(Color _color)
    {
        if (mSprite != null)
        {
            mSprite.color = _color;
        }
    }
}
