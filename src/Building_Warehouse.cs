/*
 * Links the warehouse building to its Spine skeleton. The animation shown is named after the
 * warehouse level and is updated from events 43 or 47 that carry the marker -1, or from
 * WarehouseModel.Event_LevelUp. A tap on its grid (event 45) opens the warehouse UI. In the friend
 * view the building listens only for event 47.
 */
using UnityEngine;
using Spine.Unity;

/// <summary>
/// 仓库
/// </summary>
public class Building_Warehouse : BuildingBase , IEventListener
{
    private SkeletonAnimation mSkeleton;
    public Building_Warehouse(BuildingType type) : base(BuildingType.Building_Warehouse)
    {

    }
    public int EventProority
    {
        get
        {
            return 0;
        }
    }
    
    protected override void RegisterEvent()
    {
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            BuildingManager.Instance.AttachEventListener(new ushort[] { 47 }, this);
        }
        else
        {
            BuildingManager.Instance.AttachEventListener(new ushort[] { 43, 45 }, this);
            // Removing the handler first keeps a repeated registration from adding it twice.
            WarehouseModel.Event_LevelUp -= RefreshBuildingLevel;
            WarehouseModel.Event_LevelUp += RefreshBuildingLevel;
        }
    }

    protected override void UnRegisterEvent()
    {
        // Removed in both views; removing a handler that was never added has no effect.
        WarehouseModel.Event_LevelUp -= RefreshBuildingLevel;
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            if (BuildingManager.Instance)
            {
                BuildingManager.Instance.DetachEventListener(new ushort[] { 47 }, this);
            }
        }
        else
        {
            if (BuildingManager.Instance)
            {
                BuildingManager.Instance.DetachEventListener(new ushort[] { 43, 45 }, this);
            }
        }
        
    }

    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
       switch(id)
       {
           case 43:
           case 47:
               // param1 -1 marks a warehouse level update, with the level in param2; both must be
               // boxed ints or the casts throw.
               if ((int)param1 == -1)
               {
                   RefreshBuildingLevel((int)param2);
               }
               break ;
           case 45:
		   EventResponse(param1);
               break ;
       }
	   return false;
    }

    public override void EventResponse(object obj)
    {
        int _temp = (int)obj;
        if (_temp == mGridId)
        {
            UIMgr.Instance.ShowUI<WarehouseUICtrl>("WarehouseUI");
        }
    }

    public override void InitDataForDB(ExistBuildingInfo _buildingInfo)
    {
        base.InitData(_buildingInfo.mData);
        // mSkeleton is set only here, so level or colour changes made before this call throw.
        mSkeleton = mChild.GetComponent<SkeletonAnimation>();
        mGridId = _buildingInfo.mGrid;
        mDir = _buildingInfo.mDir;
        mOnlyId = _buildingInfo.mOnlyId;
        // At most one warehouse is allowed.
        allowsNumber = 1;
    }
    
    public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
    {
    }

    private void RefreshBuildingLevel(int level)
    {
        // Level 3 plays the animation "Lv-3".
        mSkeleton.AnimationName = "Lv-" + level;
    }

    public override void SetBuildingColor(Color _color)
    {
        mSkeleton.Skeleton.SetColor(_color);
    }
}
