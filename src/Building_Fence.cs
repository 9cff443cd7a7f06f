/*
 * Chooses a fence's sprite and facing from a FenceLogic table row, keyed by this grid and by the
 * string that GetRoadInfo returns. It also tells every grid GetRoadInfo wrote into _grids to
 * refresh. InitData or InitDataForDB must run first, because AnimatiorChange relies on _grids and
 * mSprite. The refresh is an event loop: AnimatiorChange sends GetFenceLogic with each collected
 * grid id, and every fence registered outside friend mode whose mGridId matches reruns
 * AnimatiorChange(0). In friend mode the building list comes from the friend island model instead
 * of the player's own farm.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class Building_Fence : BuildingBase,IEventListener
{
    /// <summary>
    /// The type argument is ignored; the base always receives BuildingType.Building_Fence.
    /// </summary>
    public Building_Fence(BuildingType type) : base(BuildingType.Building_Fence)
    {
    }

    //-带初始化参数的构造函数
    public override void InitData(buildinginfo info)
    {
        base.InitData(info);

        // AnimatiorChange clears this list and GetRoadInfo refills it, so it must exist before the
        // first AnimatiorChange call.
        _grids = new List<int>();
        allowsNumber = 0;
        mDir = 1;
        // mSprite must be set here because both AnimatiorChange and SetBuildingColor write to it.
        mSprite = mChild.GetComponent<SpriteRenderer>();
    }

    public override void InitDataForDB(ExistBuildingInfo _buildingInfo)
    {
        base.InitData(_buildingInfo.mData);

        _grids = new List<int>();
        mGridId = _buildingInfo.mGrid;
        // The direction is forced to 1 instead of using the stored mDir; the facing is recomputed
        // by AnimatiorChange anyway.
        mDir =1;
        mBuildingInfo = _buildingInfo.mData;
        mTime = 0;
        mOnlyId =0;
        mSprite = mChild.GetComponent<SpriteRenderer>();
        // Picks the sprite at once from the current layout, and also sends refresh events to the
        // grids GetRoadInfo lists.
        AnimatiorChange(0);
    }

    public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
    {
    }

    public override void SetBuildingColor(Color _color)
    {
        mSprite.color = _color;
    }

    private List<int> _grids;
    private FenceLogic road;
    protected override void RegisterEvent()
    {
        // Fences on a friend's island never subscribe, so they do not react to GetFenceLogic
        // refreshes.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }
        BuildingManager.Instance.AttachEventListener(new ushort[] { (ushort)EventName.GetFenceLogic }, this);
    }

    protected override void UnRegisterEvent()
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }
        // The manager's Unity object check guards teardown, when the manager may already be
        // destroyed.
        if (BuildingManager.Instance)
        {
            BuildingManager.Instance.DetachEventListener(new ushort[] {(ushort) EventName.GetFenceLogic }, this);
        }
    }

    public bool HandleEvent(int id, object param1, object param2)
    {
        switch ((EventName)id)
        {
            case EventName.GetFenceLogic:
                // param1 is unboxed as an int grid id; only the fence standing on that grid
                // recomputes itself.
                if ((int)param1 == mGridId)
                {
                    AnimatiorChange(0);
                }
                break;
        }
        // Always returns false whatever the event.
        return false;
    }


    public override void AnimatiorChange(object obj)
    {
        // Cleared first so the ref list holds only the grids from this call.
        _grids.Clear();
        switch ((int)obj)
        {
            // Cases 0 and 1 differ only in the second GetRoadInfo flag: false here, true in case
            // 1. Fences pass false as the fourth flag, where roads pass true.
            case 0:
                if (GameData.curPlayerModel == PlayerModel.FarmModel)
                {
                    // On the player's own farm the layout comes from GetAllBuildingInfo; any other
                    // mode uses the friend island's CurrentAllExistBuildingInfo.
                    road = TableMgr.Instance.GetFenceLogicByKeys(mGridId, PlayerDate.Instance.FarmingBuildingMode.GetRoadInfo(mGridId, false, ref _grids, false, PlayerDate.Instance.FarmingBuildingMode.GetAllBuildingInfo()));
                }
                else
                {
                    road = TableMgr.Instance.GetFenceLogicByKeys(mGridId, PlayerDate.Instance.FarmingBuildingMode.GetRoadInfo(mGridId, false, ref _grids, false, PlayerDate.Instance.mFriendIsLandModel.CurrentAllExistBuildingInfo));
                }
                break;
            case 1:
                if (GameData.curPlayerModel == PlayerModel.FarmModel)
                {
                    road = TableMgr.Instance.GetFenceLogicByKeys(mGridId, PlayerDate.Instance.FarmingBuildingMode.GetRoadInfo(mGridId, true, ref _grids, false, PlayerDate.Instance.FarmingBuildingMode.GetAllBuildingInfo()));
                }
                else
                {
                    road = TableMgr.Instance.GetFenceLogicByKeys(mGridId, PlayerDate.Instance.FarmingBuildingMode.GetRoadInfo(mGridId, true, ref _grids, false, PlayerDate.Instance.mFriendIsLandModel.CurrentAllExistBuildingInfo));
                }
                break;
            case 2:
                // Case 2 uses the fixed key "2222" for the table row and calls GetRoadInfo only to
                // fill _grids; its return value is dropped.
                road = TableMgr.Instance.GetFenceLogicByKeys(mGridId, "2222");
                if (GameData.curPlayerModel == PlayerModel.FarmModel)
                {
                    PlayerDate.Instance.FarmingBuildingMode.GetRoadInfo(mGridId, true, ref _grids, false, PlayerDate.Instance.FarmingBuildingMode.GetAllBuildingInfo());
                }
                else
                {
                    PlayerDate.Instance.FarmingBuildingMode.GetRoadInfo(mGridId, true, ref _grids, false, PlayerDate.Instance.mFriendIsLandModel.CurrentAllExistBuildingInfo);
                }
                break;

        }
        // Sends one GetFenceLogic event per grid in _grids, so those fences recompute their own
        // sprites.
        for (int i = 0; i < _grids.Count; i++)
        {
            BuildingManager.Instance.SendEvent((ushort)EventName.GetFenceLogic, _grids[i]);
        }
        // The sprite name is modleName joined with the row's nameSuffix by GetStringAdd.
        mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(MathUtilLite.GetStringAdd(mBuildingInfo.modleName, road.nameSuffix));
        // A positive dir keeps the normal scale; zero or negative uses MathUtilLite.DirX.
        if (road.dir > 0)
        {
            mCacheTransfrom.localScale = Vector3.one;
        }
        else
        {
            mCacheTransfrom.localScale = MathUtilLite.DirX;
        }
    }

    public override void EventResponse(object obj)
    {
    }

    public int EventProority { get { return 0; } }

}
