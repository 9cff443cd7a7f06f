/*
 * Fishing building covering two grids. It shows a Spine clip for its field state and a pooled
 * harvest bubble when ripe. State arrives either as a saved int from InitDataForDB or as a
 * {product, state} int array through event 44, and both paths go through AnimatiorChange. A tap
 * opens the planting UI, or, once a bubble exists, asks PlantingfieldModel for the harvest tip.
 * Outline events save, hide and restore the outline around drags, and events 9 and 10 hide and
 * re-show the bubble.
 */
using Spine.Unity;
using UnityEngine;

public class Building_Fisher : Building_Outline, IEventListener
{
    BubblePool bubble;
    /// <summary>
    /// Set when event 5 hides a visible outline, so event 4 can put it back.
    /// </summary>
    private bool shouldRestoreOutline=false;
    /// <summary>
    /// Holds the two grid ids the building covers; refreshed on every event 44.
    /// </summary>
    int[] mGrids = new int[2] { 0, 0 };

    public Building_Fisher(BuildingType type) : base(BuildingType.Building_Fisher)
    {
    }

    public int EventProority
    {
        get { return 0; }
    }

    protected override void RegisterEvent()
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }
        //注册拖动和点击事件监听
        BuildingManager.Instance.AttachEventListener(new ushort[]
                                                     {
                                                         44,
                                                         45,
                                                         9,
                                                         10,
                                                         2,
                                                         3,
                                                         4,
                                                         5
                                                     }, this);
    }

    protected override void UnRegisterEvent()
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            return;
        }
        //注销拖动和点击事件监听
        if (BuildingManager.Instance)
        {
            BuildingManager.Instance.DetachEventListener(new ushort[]
                                                         {
                                                             44,
                                                             45,
                                                             9,
                                                             10,
                                                             2,
                                                             3,
                                                             4,
                                                             5
                                                         }, this);
        }
    }
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            case 5:
            {
                // Only save the outline state if we're not in dragging mode
                if (!HarvestDrag.IS_DRAGGING && !TintFieldImageButton.StartDragGesture) {
                    shouldRestoreOutline = isOutlined;
                    HideOutline();
                }
                break;
            }
            case 2:
            {
                HideOutline();
                break;
            }
            case 3:
            {
                int targetId = (int)param1;
                if (targetId == mGridId)
                {
                    ShowOutline();
                }
                break;
            }
            case 4:
            {
                // Only restore outline if it was shown before dragging
                if (shouldRestoreOutline && !isOutlined) {
                    // The flag is cleared first, so one save allows only one restore.
                    shouldRestoreOutline = false;
                    ShowOutline();
                }
                break;
            }
            case 44:
            {
                // Recomputed from mDir and mGridId each time, so both covered grids match after a
                // move or a turn.
                mGrids = ComUtil.GetBuildingListIdByGridNumberAndDir(2,mDir, mGridId);
                int targetId = (int)param1;
                // A match on either grid hides the outline and applies the state array from
                // param2.
                if (targetId == mGrids[0] || targetId == mGrids[1])
                {
                    HideOutline();
                    AnimatiorChange(param2);
                }
                break;
            }
            case 45:
            {
                int targetId = (int)param1;
                if (targetId == mGridId)
                {
                    // The grid check is done here, so EventResponse itself runs without one.
                    ShowOutline();
                    EventResponse(param1);
                }
                break;
            }
            case 9:
            {
                if(bubble!=null)
                {
                    bubble.HideTip();
                }
                break;
            }
            case 10:
            {

                if (bubble != null)
                {
                    bubble.ShowTip(mCacheTransfrom.position + MathUtilLite.mHarves_Tip_PosByGrid(mBuildingInfo.buildingId));
                }
                break;
            }
        }
        return false;
    }

    public override void EventResponse(object obj)
    {
        MapMgr.Instance.MoveCameraToIncludePosition(gameObject);
        SoundMgr.Instance.PlaySound("tap-Funitrue");
        // With no bubble, the planting UI opens with the grid id from obj; with one, the tap goes
        // to PlantingfieldModel instead.
        if (bubble == null)
        {
            UIMgr.Instance.ShowUI("PlantingfieldUI", typeof(PlantingfieldUICtrl), obj);
        }
        else
        {
            PlantingfieldModel.TipToGetYuChuang(mGridId);
        }
    }

    public override void AnimatiorChange(object obj)
    {
        int[] objArray;
        // A plain int, as passed from InitDataForDB, is the server's Farmland_status (1 idle,
        // 2 planting, 3 ripe). It is mapped to TianState, as Building_Tian does for event 47, and
        // the product comes from the field data. A visited friend's spot stays idle, as before.
        if (obj is int)
        {
            int state = (int)TianState.idle;
            int product = 0;
            if (GameData.curPlayerModel != PlayerModel.FirendModel)
            {
                switch ((RALREREL.Farmland_status)(int)obj)
                {
                    case RALREREL.Farmland_status.FARMLAND_STATUS_PLANTING:
                        state = (int)TianState.wroking2;
                        break;
                    case RALREREL.Farmland_status.FARMLAND_STATUS_RIPE:
                        state = (int)TianState.ripe;
                        break;
                }
                if (PlantingfieldModel.BothPlantDict.ContainsKey(mGridId))
                {
                    product = PlantingfieldModel.BothPlantDict[mGridId].ProductID;
                }
            }
            objArray = new int[2] { product, state };
        }
        else
        {
            // Any other type leaves objArray null and the next line throws. Callers must therefore
            // pass an int or an int[] with at least two entries.
            objArray = obj as int[];
        }
        // Index 1 is the state; index 0 is the product id, used only when a bubble is created.
        buildingState = objArray[1];
        switch ((TianState)buildingState)
        {
            case TianState.idle:
                {
                    // Going back to idle returns the bubble to the pool.
                    if (bubble != null)
                    {
                        bubble.DesPool();
                        bubble = null;
                    }
                    // A random start of 0 to 1.2 seconds keeps several fishers out of step.
                    mSkeleton.AnimationState.SetAnimation(0, "idle", true).trackTime = UnityEngine.Random.Range(0, 1.2f);
                    break;
                }
            case TianState.seeding:
            case TianState.wroking1:
            // The three growing states share one clip and leave any existing bubble as it is.
            case TianState.wroking2:
                {
                    mSkeleton.AnimationState.SetAnimation(0, "working", true).trackTime = UnityEngine.Random.Range(0, 1.2f);
                    break;
                }
            case TianState.ripe:
                {
                    mSkeleton.AnimationState.SetAnimation(0, "full", true).trackTime = UnityEngine.Random.Range(0, 1.2f);
                    // The bubble is made once; a repeated ripe state only replays the clip.
                    if (bubble == null)
                    {
                        bubble = EntranceSceneCtrl.Instance.simplePool.GetGo<BubblePool>();
                        bubble.InitData(objArray[0], this);
                        bubble.ShowTip(mCacheTransfrom.position + MathUtilLite.mHarves_Tip_PosByGrid(mBuildingInfo.buildingId));
                    }
                    break;
                }
        }
    }

    public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
    {
    }

    public override void InitData(buildinginfo info)
    {
        base.InitData(info);
        mSkeleton = mChild.GetComponent<Spine.Unity.SkeletonAnimation>();
        mDir = 1;
        // New buildings start with direction 1 and an allowsNumber of 1.
        allowsNumber = 1;
    }

    public override void InitDataForDB(ExistBuildingInfo _buildingInfo)
    {
        base.InitData(_buildingInfo.mData);
        mSkeleton = mChild.GetComponent<Spine.Unity.SkeletonAnimation>();
        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        allowsNumber = _buildingInfo.mAllowsNumber;
        mOnlyId = _buildingInfo.mOnlyId;
        // Passes an int, so AnimatiorChange takes its Farmland_status path.
        AnimatiorChange(_buildingInfo.mState);
    }

    public override void SetBuildingLayer(int[] allGridList, int _grid)
    {
        base.SetBuildingLayer(allGridList, _grid);
        // InitDataForDB runs before TerrMap places the building, so a bubble made there is moved
        // to the placed spot here.
        if (bubble != null)
        {
            // The tip position depends on both the building's transform and its building id.
            bubble.ShowTip(mCacheTransfrom.position + MathUtilLite.mHarves_Tip_PosByGrid(mBuildingInfo.buildingId));
        }
    }

    public override void SetBuildingColor(Color _color)
    {
        mSkeleton.Skeleton.SetColor(_color);
    }
}
