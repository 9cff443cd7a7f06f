/*
 * Represents the opera house building. Outside friend mode it subscribes to state-send, click,
 * construction-dispose and buff events, and a click in the usual or working state opens the opera
 * house panel. Setup follows the casino: InitData derives the end time from config, and
 * InitDataForDB restores saved data and, in friend mode, spawns pooled unlock and countdown
 * objects. On completion by timer or diamonds it saves the state through
 * FinishBuiltExistBuildingInfo. It also fires Event_OperahouseLookVideo when that event has
 * subscribers, and refreshes the main UI's video-buff indicator.
 */
using UnityEngine;
using Spine.Unity;

public class Building_OperaHouse : BuildingBase, IEventListener
{
	public Building_OperaHouse(BuildingType type):base(BuildingType.Building_OperaHouse)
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
		BuildingManager.Instance.AttachEventListener(new ushort[]{ 
																(ushort)GlobalEvent.BuildingSending,
				     										    (ushort)GlobalEvent.BuildingClickCallBack,
																(ushort)GlobalEvent.DestationBuildingState,
															    },this);
		PlayerDate.Instance.AttachEventListener(new ushort[]{(ushort)GlobalEvent.FunctionBuilding},this);
	}
	protected override void UnRegisterEvent()
	{
		if(GameData.curPlayerModel == PlayerModel.FirendModel)
			return;
		if(BuildingManager.Instance)
		{
			BuildingManager.Instance.DetachEventListener(new ushort[]{
																    (ushort)GlobalEvent.BuildingSending,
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
					// The end time moves earlier by a share of the configured time; e.g. 600 with
					// buff 0.2 gives 120 earlier, truncated.
					mTime-=(int)(mBuildingInfo.comTime[mOnlyId]*OperahouseSystem.instance.GetBuffType_Value(BuildingFunctionType.CasinoDwellingSpeedup));
					if(beginBuilt)
					{
						beginBuilt.SetTime(mTime);
					}
				}
				break;
			case GlobalEvent.BuildingSending:
				// param2 is passed on as the state to animate for this grid.
				if((int)param1 == mGridId)
				{
					AnimatiorChange(param2);
				}
				break;
			case GlobalEvent.BuildingClickCallBack://所有建筑点击点击回调。
				// Grid filtering happens inside EventResponse.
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
		InitialBuildingState curTmpState =(InitialBuildingState) buildingState;
		switch(curTmpState)
		{
			case InitialBuildingState.UsualStatus:
			case InitialBuildingState.WorkingStatus:
				if((int)obj == mGridId)//事件里面多传一个值。
				{
					UIEventManger.Instance.SendEvent(UIEvent.ChangeBuildCamse);
					// obj equals mGridId after the check above, so the panel receives this grid
					// id.
					UIMgr.Instance.ShowUI("PanelOperahouseUI",typeof(PanelOperahouseUICtrl),obj);
				}
				break;
		}
	}
	public override void AnimatiorChange(object obj)
	{
		// The override adds nothing; all animation comes from the base.
		base.AnimatiorChange(obj);
	}
	public override void InitData (buildinginfo info)
	{
		base.InitData (info);
		mSkeleton = mChild.GetComponent<SkeletonAnimation>();
		mDir = 1;
		// New opera houses start with allowsNumber 3, where the casino uses 1.
		allowsNumber=3;
		if(info.comTime.Length>0)
		{
			if (info.comTime.Length>1) 
			{//判断建造时间。找到长度大于1的三个建筑。
				// For example, comTime {300,600,900} with ExistCount 2 gives 900 plus the server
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
		// This calls base.InitData, so the override's defaults are skipped; allowsNumber comes
		// from the save only outside friend mode.
		base.InitData (_buildingInfo.mData);
		mSkeleton = mChild.GetComponent<SkeletonAnimation>();
		mGridId = _buildingInfo.mGrid;
		mDir = _buildingInfo.mDir;
		mTime = _buildingInfo.builtTime;
		mOnlyId = _buildingInfo.mOnlyId;
		if(GameData.curPlayerModel == PlayerModel.FirendModel)
		{
			// Only saved states 2 and 3 get the unlock effect and countdown in friend mode.
			if(_buildingInfo.mState>1 && _buildingInfo.mState<4)
			{
				Effect_Samllking_Unlock mEffect_Samllking_Unlock = EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Samllking_Unlock>(null);
				TerrMap.Instance.friendObjectList.Add(new TmpPool("Effect_SmallKing_Built",mEffect_Samllking_Unlock));
				mEffect_Samllking_Unlock.InitData(mCacheTransfrom.position);
				mEffect_Samllking_Unlock.SetTransfrom(mCacheTransfrom,mBuildingInfo.needGrid);
				
				BeginBuiltFive tmpFive = EntranceSceneCtrl.Instance.simplePool.GetGo<BeginBuiltFive>(null);
				//隐藏需要快的 skeltonAnimation。
				mChild.gameObject.SetActive(false);
				//初始化
				tmpFive.mCacheTransfrom.SetParent(mCacheTransfrom);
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
			// The animation is applied directly, without checking AnimationState first.
			AnimatiorChange(_buildingInfo.mState);
			allowsNumber       = _buildingInfo.mAllowsNumber;
		}
	}
	public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
	{
		mGridId     = _buildingInfo.mGrid;
		mDir        = _buildingInfo.mDir;
		mTime       = _buildingInfo.builtTime;
		mOnlyId     = _buildingInfo.mOnlyId;
		buildingState= _buildingInfo.mState;
		// A saved state of exactly 3 raises FinisherCratEvent for this grid.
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
			// The state advances before FinishBuiltExistBuildingInfo below, so the advanced value
			// is what gets saved.
			++buildingState;
			EntranceSceneCtrl.Instance.SendEvent(EntranceEvent.CratComplete,
			                                     BuildingManager.BUILDINGTYPE,
			                                     mGridId);
			PlayerDate.Instance.FarmingBuildingMode.FinishBuiltExistBuildingInfo(mGridId,buildingState);//保存数据。
			//通知首页蓝色提示
			if (OperahouseSystem.Event_OperahouseLookVideo!=null) 
			{
				// Invoking only when the delegate is non-null avoids a call with no subscribers.
				OperahouseSystem.Event_OperahouseLookVideo(mGridId,OrderTipEnum.Game_videoBuilding_tip_icon,true);
			}
			PanelMainUICtrl.instance.OperaHouseCanLookVideoBuff();
		}
		base.CreatFinish();
	}
	//计时回调
	public override void TimeCall ()
	{
		AnimatiorChange(InitialBuildingState.FinishedStatus);
		base.TimeCall ();
	}
	public override void FinishCallBack(GameObject go)
	{
		// Countdown clicks are ignored until it reports IsSkipOK.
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
		//通知首页蓝色提示
		if (OperahouseSystem.Event_OperahouseLookVideo!=null) 
		{
			OperahouseSystem.Event_OperahouseLookVideo(mGridId,OrderTipEnum.Game_videoBuilding_tip_icon,true);
		}
		PanelMainUICtrl.instance.OperaHouseCanLookVideoBuff();
		base.DiamondCreatFinish ();
		// Here the save runs after the base call, so it stores whatever state the base left.
		PlayerDate.Instance.FarmingBuildingMode.FinishBuiltExistBuildingInfo(mGridId,buildingState);//保存数据。
	}
	public override void SetBuildingColor (Color _color)
	{
		//spine 直接白色光罩
		mSkeleton.Skeleton.SetColor(_color);
	}
}
