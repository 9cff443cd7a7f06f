/*
 * Represents the import port, which is gated by player level. While the player is below the first
 * configured level, the port plays idle and a click shows a prompt naming that level. Otherwise it
 * plays working and a click opens the port UI for this grid. It subscribes only to click events,
 * and only outside friend mode.
 */
using UnityEngine;
using Spine.Unity;

public class Building_ImportPort : BuildingBase, IEventListener
{
	public Building_ImportPort(BuildingType type):base(BuildingType.Building_ImportPort)
	{
		
	}
	public int EventProority
	{
		get{return 0;}
	}
	protected override void RegisterEvent()
	{
		if(GameData.curPlayerModel == PlayerModel.FirendModel)
			return;
		BuildingManager.Instance.AttachEventListener((ushort)GlobalEvent.BuildingClickCallBack,this);
	}
	protected override void UnRegisterEvent()
	{
		if(GameData.curPlayerModel == PlayerModel.FirendModel)
			return;
		if(BuildingManager.Instance)
			BuildingManager.Instance.DetachEventListener((ushort)GlobalEvent.BuildingClickCallBack,this);
	}
	public bool HandleEvent (int id, object param1 = null, object param2 = null)
	{
		switch(id)
		{
			case GlobalEvent.BuildingClickCallBack:
				// Only clicks whose grid id matches this port are handled.
				if((int)param1 == mGridId)
					EventResponse(param1);
				break;
		}
		return false;
	}
	public override void AnimatiorChange(object obj)
	{
		// The gate is level[0] against the player's level; e.g. 10 against level 8 gives idle,
		// while level 10 or higher gives working.
		int openLevel = mBuildingInfo.level[0];
		if(openLevel>GamePlayerModel.UserData.Level)
			mSkeleton.AnimationName = "idle";
		else 
			mSkeleton.AnimationName = "working";
	}
	public override void EventResponse(object obj)
	{
		int openLevel = mBuildingInfo.level[0];
		if(openLevel>GamePlayerModel.UserData.Level)
		{
			SoundMgr.Instance.PlaySound("UI_negtive");
			// A localized format string is filled with the required level and shown at the port's
			// position.
			UIEventManger.Instance.SendEvent(UIEvent.Prompt,string.Format(TableMgr.GetLanguageValue(532),openLevel),mCacheTransfrom.position);
		}else
		{
			UIEventManger.Instance.SendEvent(UIEvent.ChangeBuildCamse);
			UIMgr.Instance.ShowUI("PortOfEntryUI",typeof(PortOfEntryUI),mGridId);
		}
	}
	public override void InitDataForDB (ExistBuildingInfo _buildingInfo)
	{
		base.InitData (_buildingInfo.mData);
		mSkeleton = mChild.GetComponent<SkeletonAnimation>();
		mGridId = _buildingInfo.mGrid;
		mDir = _buildingInfo.mDir;
		mTime = _buildingInfo.builtTime;
		mOnlyId = _buildingInfo.mOnlyId;
		// The saved state is passed, but this AnimatiorChange ignores its argument and decides by
		// level alone.
		AnimatiorChange(_buildingInfo.mState);
		allowsNumber = _buildingInfo.mAllowsNumber;
	}
	public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
	{}
	public override void SetBuildingColor (Color _color)
	{}
}
