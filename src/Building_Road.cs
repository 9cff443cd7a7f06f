/*
 * Chooses a road's sprite and direction from a RoadLogic table row, keyed by this grid and by the
 * string GetRoadInfo returns. It then tells every grid GetRoadInfo collected in _grids to
 * recompute, through GetRoadLogic events. InitData or InitDataForDB must run first, because
 * AnimatiorChange uses _grids and mSprite. The flow matches the fence's, with three differences.
 * Roads pass true as GetRoadInfo's fourth flag. They store the row's dir in mDir. They leave the
 * scale alone when the row's suffix is "-1". In friend mode roads do not subscribe, and layouts
 * come from the friend island model.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// 建筑类-路
/// </summary>
public class Building_Road : BuildingBase, IEventListener
{
    /// <summary>
    /// The type argument is ignored; the base always receives BuildingType.Building_Road.
    /// </summary>
    public Building_Road(BuildingType type) : base(BuildingType.Building_Road)
    {
    }
    /// <summary>
    /// -带初始化参数的构造函数
    /// </summary>
    /// <param name="info"></param>
    public override void InitData(buildinginfo info)
    {
        base.InitData(info);

        _grids = new List<int>();
        allowsNumber = 0;
        mDir = 1;
        // A new road takes its mOnlyId from the shop's ExistCount for this buildingId.
        mOnlyId = PanelTheShopModel.GetProductShopData(info.buildingId).ExistCount;
        this.mSprite = mChild.GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// 数据库建筑信息初始化
    /// </summary>
    /// <param name="_buildingInfo"></param>
    public override void InitDataForDB(ExistBuildingInfo _buildingInfo)
    {
        base.InitData(_buildingInfo.mData);

        _grids = new List<int>();
        mGridId = _buildingInfo.mGrid;
        allowsNumber = 0;
        // Unlike fences, roads keep the stored direction, although AnimatiorChange then overwrites
        // mDir from the table row.
        mDir = _buildingInfo.mDir;
        mTime = 0;
        mOnlyId = _buildingInfo.mOnlyId;

        mSprite = mChild.GetComponent<SpriteRenderer>();

        // Picks the sprite at once and also sends refresh events to the grids that GetRoadInfo
        // lists.
        AnimatiorChange(0);
    }



    public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
    {
        
    }

    public override void SetBuildingColor(Color _color)
    {
        mSprite.color = _color;
    }

    private List<int> _grids;       //延伸路的表
    private RoadLogic road;
    protected override void RegisterEvent()
    {
        // Roads on a friend's island never subscribe, so GetRoadLogic does not reach them there.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }
        BuildingManager.Instance.AttachEventListener(new ushort[] {(ushort)EventName.GetRoadLogic }, this);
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
            BuildingManager.Instance.DetachEventListener(new ushort[] {(ushort)EventName.GetRoadLogic }, this);
        }
    }
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {

        switch ((EventName)id)
        {
            case EventName.GetRoadLogic:
                // param1 is unboxed as an int grid id; only the road on that grid recomputes
                // itself.
                if ((int)param1 == mGridId)
                {
                    AnimatiorChange(0);
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// 状态改变
    /// </summary>
    /// <param name="obj"></param>
    public override void AnimatiorChange(object obj)
    {
        // Cleared first so the ref list holds only the grids from this call.
        _grids.Clear();
        switch ((int)obj)
        {
            // Cases 0 and 1 differ only in GetRoadInfo's second flag: false here, true in case 1.
            case 0:
                if (GameData.curPlayerModel == PlayerModel.FarmModel)
                {
                    // On the player's own farm the layout is GetAllBuildingInfo; other modes use
                    // the friend island's CurrentAllExistBuildingInfo.
                    road = TableMgr.Instance.GetRoadLogicByKeys(mGridId,
                    PlayerDate.Instance.FarmingBuildingMode.GetRoadInfo(mGridId, false, ref _grids, true, PlayerDate.Instance.FarmingBuildingMode.GetAllBuildingInfo()));
                }
                else
                {
                    road = TableMgr.Instance.GetRoadLogicByKeys(mGridId,
                    PlayerDate.Instance.FarmingBuildingMode.GetRoadInfo(mGridId, false, ref _grids, true, PlayerDate.Instance.mFriendIsLandModel.CurrentAllExistBuildingInfo));
                }
                break;
            case 1:
                if (GameData.curPlayerModel == PlayerModel.FarmModel)
                {
                    road = TableMgr.Instance.GetRoadLogicByKeys(mGridId,
                   PlayerDate.Instance.FarmingBuildingMode.GetRoadInfo(mGridId, true, ref _grids, true, PlayerDate.Instance.FarmingBuildingMode.GetAllBuildingInfo()));
                }
                else
                {
                    road = TableMgr.Instance.GetRoadLogicByKeys(mGridId,
                   PlayerDate.Instance.FarmingBuildingMode.GetRoadInfo(mGridId, true, ref _grids, true, PlayerDate.Instance.mFriendIsLandModel.CurrentAllExistBuildingInfo));
                }
                break;
            case 2:
                // Case 2 always uses the key "2222" and calls GetRoadInfo only to fill _grids.
                road = TableMgr.Instance.GetRoadLogicByKeys(mGridId, "2222");
                if (GameData.curPlayerModel == PlayerModel.FarmModel)
                {
                    PlayerDate.Instance.FarmingBuildingMode.GetRoadInfo(mGridId, true, ref _grids, true, PlayerDate.Instance.FarmingBuildingMode.GetAllBuildingInfo());
                }
                else
                {
                    PlayerDate.Instance.FarmingBuildingMode.GetRoadInfo(mGridId, true, ref _grids, true, PlayerDate.Instance.mFriendIsLandModel.CurrentAllExistBuildingInfo);
                }
                break;
        }
        // One GetRoadLogic event per collected grid makes each of those roads recompute its own
        // sprite.
        for (int i = 0; i < _grids.Count; i++)
        {
            BuildingManager.Instance.SendEvent((ushort)EventName.GetRoadLogic, _grids[i]);
        }
        // The sprite name is modleName joined with the row's nameSuffix by GetStringAdd.
        mSprite.sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(MathUtilLite.GetStringAdd(mBuildingInfo.modleName, road.nameSuffix));
        // mDir follows the chosen row, so the saved direction matches the displayed one.
        mDir = road.dir;
        // A "-1" suffix leaves localScale unchanged. Otherwise a positive dir sets the normal
        // scale, and zero or negative sets MathUtilLite.DirX.
        if (road.nameSuffix != "-1")
        {
            if (road.dir > 0)
            {
                mCacheTransfrom.localScale = Vector3.one;
            }
            else
            {
                mCacheTransfrom.localScale = MathUtilLite.DirX;
            }
        }
    }

    public override void EventResponse(object obj)
    {
    }

    /// <summary>
    /// Overridden with an empty body, so calls to this tween do nothing for roads.
    /// </summary>
    public override void CacheTransFromScaleDoTween()
    {
    }

    public int EventProority { get { return 0; } }
}
