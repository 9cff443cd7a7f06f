/*
 * Links the town hall to its Spine skeleton and the town hall UI. Events 43 or 47 with the marker
 * -2 switch the animation to the level given in param2. Event 45 on its grid sends event 125 and
 * opens the UI. Loading takes the first animation from the stored state and, in farming mode only,
 * runs the town hall level and time-limited achievement checks.
 */
using UnityEngine;
using Spine.Unity;
using LitJson;

/// <summary>
/// 市中心建筑
/// </summary>
public class lBuilding_TownHall : BuildingBase , IEventListener
{
    private SkeletonAnimation mSkeleton;
    /// <summary>
    /// The type argument is ignored; the base always gets BuildingType.Building_TownHall.
    /// </summary>
    public lBuilding_TownHall (BuildingType type) : base(BuildingType.Building_TownHall)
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
        }
    }

    protected override void UnRegisterEvent()
    {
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
           case 47:
           case 43:
               // -2 is the town hall marker, as -1 is the warehouse's, so both buildings can share
               // events 43 and 47.
               if ((int)param1 == -2)
               {
                   AnimatiorChange(param2);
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
        if ((int)obj == mGridId)
        {
            // Event 125 is sent before the UI opens.
            UIEventManger.Instance.SendEvent(125, null, null);
            UIMgr.Instance.ShowUI<TownHallUICtrl>("TownHallUI");
        }
    }

    public override void AnimatiorChange(object obj)
    {
        // No dash, unlike the warehouse: level 5 plays "Lv5".
        mSkeleton.AnimationName = "Lv" + obj;
    }
    
    public override void InitDataForDB(ExistBuildingInfo _buildingInfo)
    {
        base.InitData(_buildingInfo.mData);
        mSkeleton = mChild.GetComponent<SkeletonAnimation>();
        mGridId = _buildingInfo.mGrid;
        mOnlyId = _buildingInfo.mOnlyId;
        mDir = _buildingInfo.mDir;
        allowsNumber = 1;
        // mState supplies the level for the first animation, which needs mSkeleton set just above.
        AnimatiorChange((object)_buildingInfo.mState);
        // These checks run only in FarmingModel, so the friend view skips them.
        if (GameData.curPlayerModel == PlayerModel.FarmingModel)
        {
            TownHallModel.CheckTownHallLevel();
            TownHallModel.CheckTimeLimitAchievementState();
        }
    }
    
    public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
    {
    }

    public override void SetBuildingColor(Color _color)
    {
        mSkeleton.Skeleton.SetColor(_color);
    }
}
