/*
 * Represents the casino building on the map. Outside friend mode it subscribes to click,
 * construction-dispose and building-buff events, and a click in the usual state opens the casino
 * panel for this grid. InitData sets up a newly placed casino with an end time built from config
 * plus the server timestamp. InitDataForDB restores a saved one, and in friend mode it spawns
 * pooled unlock and countdown objects for saved states 2 and 3. Construction ends through
 * CreatFinish (timer) or DiamondCreatFinish, and both finish by refreshing the casino resource
 * tip.
 */
using UnityEngine;
using Spine.Unity;

public class Building_Casino : BuildingBase, IEventListener
{
	/// <summary>
	/// The type argument is ignored; the base always receives Building_Casino.
	/// </summary>
	public Building_Casino(BuildingType type):base(BuildingType.Building_Casino)
	{
		
	}
	public int EventProority
	{
		get{return 0;}
	}
	protected override void RegisterEvent()
	{
		// Friend mode skips subscribing, so no HandleEvent case fires on a friend's map;
		// UnRegisterEvent skips the same mode so attach and detach stay paired.
		if(GameData.curPlayerModel == PlayerModel.FirendModel)
			return;
		BuildingManager.Instance.AttachEventListener(new ushort[]{ 
				     										(ushort)GlobalEvent.BuildingClickCallBack,
															(ushort)GlobalEvent.DestationBuildingState,
															},this);
		PlayerDate.Instance.AttachEventListener(new ushort[]{(ushort)GlobalEvent.FunctionBuilding},this);
	}
	protected override void UnRegisterEvent()
	{
		if(GameData.curPlayerModel == PlayerModel.FirendModel)
			return;
		// Detach from BuildingManager only when its instance still exists; PlayerDate is not
		// checked.
		if(BuildingManager.Instance)
		{
			BuildingManager.Instance.DetachEventListener(new ushort[]{ 
       														    (ushort)GlobalEvent.BuildingClickCallBack,
																(ushort)GlobalEvent.DestationBuildingState,
																},this);
		}
		PlayerDate.Instance.DetachEventListener(new ushort[]{(ushort)GlobalEvent.FunctionBuilding},this);
	}
	public bool HandleEvent (int id, object param1 = null, object param2 = null)
	{
		switch(id)
		{
			case GlobalEvent.FunctionBuilding:	//建筑功能buff加成
				if(((OperahouseSystemStruct)param1).BuffType==BuildingFunctionType.CasinoDwellingSpeedup)
				{
					// The buff pulls the end time earlier by a share of this level's configured
					// build time; e.g. comTime 600 and buff value 0.2 move mTime 120 earlier, with
					// the product truncated to int.
					mTime-=(int)(mBuildingInfo.comTime[mOnlyId]*OperahouseSystem.instance.GetBuffType_Value(BuildingFunctionType.CasinoDwellingSpeedup));
					// The new end time reaches the on-screen countdown only while a countdown
					// object exists.
					if(beginBuilt)
					{
						beginBuilt.SetTime(mTime);
					}
				}
				break;
			case GlobalEvent.BuildingClickCallBack://所有建筑点击点击回调。
				// param1 carries the clicked grid id, and EventResponse filters on it.
				EventResponse(param1);
				break;
			case GlobalEvent.DestationBuildingState:
				if(beginBuilt)
				{
					beginBuilt.BeginBuiltStateDispose(false);
				}
				break;
		}
		return false;
	}
	public override void EventResponse(object obj)
	{
		base.EventResponse(obj);
		// Only UsualStatus reacts here, so clicks in other states get only the base handling.
		InitialBuildingState curTmpState =(InitialBuildingState) buildingState;
		switch(curTmpState)
		{
			case InitialBuildingState.UsualStatus:
				// Every casino receives each click, so the grid id check makes only the clicked
				// one open its panel.
				if((int)obj == mGridId)//事件里面多传一个值。
				{
					UIEventManger.Instance.SendEvent(UIEvent.ChangeBuildCamse);
					UIMgr.Instance.ShowUI("PanelCasino",typeof(PanelCasinoCtrl),mGridId);
				}
				break;
		}
	}
	public override void AnimatiorChange(object obj)
	{
		base.AnimatiorChange(obj);
		InitialBuildingState curTmpState =(InitialBuildingState) buildingState;
		switch(curTmpState)
		{
			case InitialBuildingState.UsualStatus:
				mSkeleton.AnimationName = "working";
				break;
		}
	}
	//销毁建房对象。
	public override void ClearBeginBuilt ()
	{
		// Clearing and then nulling makes a second call do nothing.
		if(beginBuilt!=null)
		{
			beginBuilt.Clear();
			beginBuilt = null;
		}
	}
	public override void InitData (buildinginfo info)
	{
		base.InitData (info);
		mSkeleton = mChild.GetComponent<SkeletonAnimation>();
		mDir = 1;
		allowsNumber=1;
		if(info.comTime.Length>0)
		{
			if (info.comTime.Length>1) 
			{//判断建造时间。找到长度大于1的三个建筑。
				// With several entries the time is indexed by how many of this building already
				// exist; e.g. comTime {300,600,900} and ExistCount 1 give 600 plus the server
				// timestamp.
				mTime=info.comTime[PanelTheShopModel.GetProductShopData(info.buildingId).ExistCount]+GameData.mServerTimestamp;
			} 
			else {
				mTime=info.comTime[0]+GameData.mServerTimestamp;
			}
		}
	}
	public override void InitDataForDB (ExistBuildingInfo _buildingInfo)
	{
		// This calls base.InitData, not this class's override, so the new-building defaults are
		// skipped and the saved values below apply instead.
		base.InitData (_buildingInfo.mData);
		mSkeleton = mChild.GetComponent<SkeletonAnimation>();
		mGridId = _buildingInfo.mGrid;
		mDir = _buildingInfo.mDir;
		mTime = _buildingInfo.builtTime;
		mOnlyId = _buildingInfo.mOnlyId;
		if(GameData.curPlayerModel == PlayerModel.FirendModel)
		{
			// Only saved states 2 and 3 get construction visuals in friend mode.
			if(_buildingInfo.mState>1 && _buildingInfo.mState<4)
			{
				Effect_Samllking_Unlock mEffect_Samllking_Unlock = EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Samllking_Unlock>(null);
				TerrMap.Instance.friendObjectList.Add(new TmpPool("Effect_SmallKing_Built",mEffect_Samllking_Unlock));
				mEffect_Samllking_Unlock.InitData(mCacheTransfrom.position);
				mEffect_Samllking_Unlock.SetTransfrom(mCacheTransfrom,mBuildingInfo.needGrid);
				
				// A pooled countdown object is parented to this building and stands in for its
				// skeleton, which is hidden.
				BeginBuiltFive tmpFive = EntranceSceneCtrl.Instance.simplePool.GetGo<BeginBuiltFive>(null);
				//隐藏需要快的 skeltonAnimation。
				mChild.gameObject.SetActive(false);
				//初始化
				tmpFive.mCacheTransfrom.SetParent(mCacheTransfrom);
				// The countdown gets the saved data, end time and grid position, plus
				// FinishCallBack for clicks and TimeCall for when the timer runs out.
				tmpFive.InitData(
					PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(mGridId),
					mTime,
					MapBase.GetGridPosById(mGridId),
					new EventTriggerListener.VoidDelegate(FinishCallBack),
					new TimeCallBack(TimeCall));
				TerrMap.Instance.friendObjectList.Add(new TmpPool("BuildFinish_33",tmpFive));
			}
		}
		else 
		{
			allowsNumber       = _buildingInfo.mAllowsNumber;
			// The animation is applied only once the skeleton has an AnimationState.
			if (mSkeleton.AnimationState!=null)
			{
				AnimatiorChange(_buildingInfo.mState);
			}
		}
	}

	public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
	{
		mGridId     = _buildingInfo.mGrid;
		mDir        = _buildingInfo.mDir;
		mTime       = _buildingInfo.builtTime;
		mOnlyId     = _buildingInfo.mOnlyId;
		buildingState= _buildingInfo.mState;
		// Reconnection only refreshes fields; a saved state of exactly 3 also raises
		// FinisherCratEvent for this grid.
		if (buildingState==3)
		{
			EntranceSceneCtrl.Instance.SendEvent(EntranceEvent.FinisherCratEvent,
			                                     BuildingManager.BUILDINGTYPE,
			                                     mGridId);
		}
	}
	//建造完成回调
	public override void CreatFinish ()
	{
		if(beginBuilt!=null)
		{
			beginBuilt.CompleteResponse();
			beginBuilt = null;
			// The state advances by one only when a countdown was active.
			++buildingState;
			EntranceSceneCtrl.Instance.SendEvent(EntranceEvent.CratComplete,
			                                     BuildingManager.BUILDINGTYPE,
			                                     mGridId);
		}
		base.CreatFinish();
		// The tip refresh runs even when no countdown existed.
		PlayerDate.Instance.CasinoResourcesInstance.CasinoTip();
	}
	//计时回调
	public override void TimeCall ()
	{
		AnimatiorChange(InitialBuildingState.FinishedStatus);
		base.TimeCall ();
	}
	public override void FinishCallBack(GameObject go)
	{
		// Clicks on the countdown are ignored until it reports IsSkipOK.
		if (!beginBuilt.IsSkipOK())
		{
			return;
		}
		base.FinishCallBack(go);
	}
	public override void DiamondCreatFinish ()
	{
		//计时结束的时做的状态切换动画。
		AnimatiorChange(InitialBuildingState.FinishedStatus);
		base.DiamondCreatFinish ();
		PlayerDate.Instance.CasinoResourcesInstance.CasinoTip();
	}
	public override void SetBuildingColor (Color _color)
	{
		mSkeleton.Skeleton.SetColor(_color);
	}
}
