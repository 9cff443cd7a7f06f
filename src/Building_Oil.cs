/*
 * Runs the oil well building, which starts locked and goes through an unlock-and-build flow.
 * Confirming the unlock sends a server request, and its success callback sets the build end time,
 * enters the begin-built state and records the gold cost. InitDataForDB chooses by saved state
 * between a lock sprite and the skeleton. Clicks in the usual or working state open the oil well
 * UI and may advance the oil well tutorial. Completion by timer or by diamonds sets allowsNumber
 * to 1 both locally and in the saved building data, then raises OilObServation with the grid id.
 */
using UnityEngine;
using Spine.Unity;

public class Building_Oil : BuildingBase, IEventListener
{
	public Building_Oil(BuildingType type):base(BuildingType.Building_Oil)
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
		// Besides building events, the well listens for the UI unlock confirmation.
		UIEventManger.Instance.AttachEventListener(new ushort[]{ 
				     										    (ushort)UIEvent.OKUnLockBuilding,
															    },this);
		PlayerDate.Instance.AttachEventListener(new ushort[]{(ushort)GlobalEvent.FunctionBuilding},this);
	}
	
	protected override void UnRegisterEvent()
	{
		if(GameData.curPlayerModel == PlayerModel.FirendModel)
			return;
		// Each manager is checked before detaching; PlayerDate is not.
		if(UIEventManger.Instance)
		{
			UIEventManger.Instance.DetachEventListener(new ushort[]{ 
			     										(ushort)UIEvent.OKUnLockBuilding,
														 },this);
		}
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
				// The cast is done once and feeds two independent checks, so one event can trigger
				// both.
				OperahouseSystemStruct tmpType=(OperahouseSystemStruct)param1;
				if(tmpType.BuffType==BuildingFunctionType.CasinoDwellingSpeedup)
				{
					// Same arithmetic as the other buildings: comTime 600 and buff 0.2 move mTime
					// 120 earlier, truncated.
					mTime-=(int)(mBuildingInfo.comTime[mOnlyId]*OperahouseSystem.instance.GetBuffType_Value(BuildingFunctionType.CasinoDwellingSpeedup));
					if(beginBuilt)
					{
						beginBuilt.SetTime(mTime);
					}
				}
				// Production time is reduced only when the oil well dictionary exists and has at
				// least one key.
				if(tmpType.BuffType==BuildingFunctionType.OilIncreased && OilWellDataModel.OilWellDataDic!=null 
				   && OilWellDataModel.OilWellDataDic.Keys.Count>0)
				{//石油减产出时间
					OilWellDataModel.ReduceCreateTime(mGridId);
				}
				break;
				
			case GlobalEvent.BuildingSending://建筑并没有解锁默认状态
				// param2 is passed on as the state to display for this grid.
				if((int)param1 == mGridId)
				{	LockBuildingAnimatiorChange(param2);	}
				break;
			case GlobalEvent.BuildingClickCallBack://建筑未解锁时的动画调取设置
				LockBuildingEventResponse(param1);
				break;
			case GlobalEvent.DestationBuildingState:
				if(beginBuilt)
				{
					beginBuilt.BeginBuiltStateDispose(false);
				}
				break;
			case UIEvent.OKUnLockBuilding://建筑请求解锁事件
				// The confirmation is matched by transform reference rather than by grid id.
				if(((infoStruct)param1).Sendtranfrom == mCacheTransfrom)
				{
					// The request is asynchronous; nothing changes until the callback runs.
					NetMgr.UnLockBuildingToServer ( mGridId,mBuildingInfo.uiType,
						                                     new CallbackDelegate(RequestUnLockBuildingToServerCallBack));
				}
				break;
		}
		return false;
	}
	private void RequestUnLockBuildingToServerCallBack(int msgID, object obj, bool isSucceed)
	{
		// On failure the well stays as it was.
		if(isSucceed)
		{
			SoundMgr.Instance.PlaySound("buildstart");
			// The end time is the configured time for mOnlyId plus the server timestamp; e.g. 1200
			// gives timestamp + 1200.
			mTime = mBuildingInfo.comTime[mOnlyId]+GameData.mServerTimestamp;
			LockBuildingAnimatiorChange(BuildingState.BeginBuiltState);
			// The gold cost recorded for the unlock is also indexed by mOnlyId.
			PlayerDate.Instance.FarmingBuildingMode.LockBuildingForUnlockChange(mGridId,mBuildingInfo.gold[mOnlyId]);
		}
	}
	//未解锁点击事件
	public override void LockBuildingEventResponse(object obj)
	{
		base.LockBuildingEventResponse(obj);
		// buildingState is read after the base call.
		InitialBuildingState curTmpState =(InitialBuildingState) buildingState;
		switch(curTmpState)
		{
			case InitialBuildingState.UsualStatus:
			case InitialBuildingState.WorkingStatus:
				if((int)obj == mGridId)//事件里面多传一个值。
				{
					UIMgr.Instance.ShowUI("PanelOilUICtrl",typeof(OilWellUICtrl),mGridId);
					UIEventManger.Instance.SendEvent(UIEvent.ChangeBuildCamse);
				}
				break;
		}
		// The tutorial step is checked for every click, whatever the state, but advances only for
		// this grid at the open-oil-well index.
		if(TutorialModel.GetSectionIndex(TutorialSection.OilWell) == TutorialModel.Index_OpenOilWell&&(int)obj == mGridId)
		{
			TutorialModel.NextStep(TutorialSection.OilWell);
		}
	}
	//建筑没有解锁默认状态
	public override void LockBuildingAnimatiorChange(object obj)
	{
		base.LockBuildingAnimatiorChange(obj);
		
		InitialBuildingState curTmpState =(InitialBuildingState) buildingState;
		switch(curTmpState)
		{
			case InitialBuildingState.BeginBuiltStatus:
				// While building, the countdown object shows the sprite named by modleName plus
				// LOCK_NAME.
				beginBuilt.LockBuilding_ShowSprite(mBuildingInfo.modleName+LOCK_NAME);
				break;
			case InitialBuildingState.UsualStatus:
				mSkeleton.AnimationName = "idle";break;
			case InitialBuildingState.WorkingStatus:
				mSkeleton.AnimationName = "working";break;
		}
	}
	//销毁建房对象。
	public override void ClearBeginBuilt ()
	{
		if(beginBuilt!=null)
		{
			beginBuilt.Clear();
			beginBuilt = null;
		}
	}
	public override void InitStart ()
	{
		base.InitStart ();
		// Animation is set here only when no countdown object is present.
		if(GameData.curPlayerModel!= PlayerModel.FirendModel )//好友模型不需要接收这个消息
		{
			if(beginBuilt==null)
			{
				LockBuildingAnimatiorChange(buildingState);
			}
		}
	}
	
	public override void InitDataForDB (ExistBuildingInfo _buildingInfo)
	{
		base.InitData (_buildingInfo.mData);
		// buildingState must be set before LockBuildingAnimatiorChange below, which reads it.
		buildingState =_buildingInfo.mState;
		mSkeleton = mChild.GetComponent<SkeletonAnimation>();
		// The child is found by LOCK_NAME and then renamed, so this lookup only works while
		// mSprite is still unset.
		if (mSprite ==null) 
		{
			mSprite = mCacheTransfrom.Find(LOCK_NAME).GetComponent<SpriteRenderer>();
		}
		mSprite.gameObject.name = mBuildingInfo.modleName;
		mGridId = _buildingInfo.mGrid;
		mDir = _buildingInfo.mDir;
		mTime = _buildingInfo.builtTime;
		allowsNumber=_buildingInfo.mAllowsNumber;
		mOnlyId = _buildingInfo.mOnlyId;
		if(GameData.curPlayerModel == PlayerModel.FirendModel)
		{
			// In friend mode only the unlock effect is spawned for states 2 and 3; no countdown
			// object is created.
			if(_buildingInfo.mState>1 && _buildingInfo.mState<4)
			{
				Effect_Samllking_Unlock mEffect_Samllking_Unlock = EntranceSceneCtrl.Instance.simplePool.GetGo<Effect_Samllking_Unlock>(null);
				TerrMap.Instance.friendObjectList.Add(new TmpPool("Effect_SmallKing_Built",mEffect_Samllking_Unlock));
				mEffect_Samllking_Unlock.InitData(mCacheTransfrom.position);
				mEffect_Samllking_Unlock.SetTransfrom(mCacheTransfrom,mBuildingInfo.needGrid);
			}
		}
		else
		{
			if (mSkeleton.AnimationState != null)
				LockBuildingAnimatiorChange(buildingState);
		}
		// This runs in both modes: saved state 3 or above shows the skeleton, and lower values
		// show the sprite; e.g. 2 shows the sprite.
		if (_buildingInfo.mState >= 3)
		{
			mSprite.gameObject.SetActive(false);
			mSkeleton.gameObject.SetActive(true);
		}
		else 
		{
			mSprite.gameObject.SetActive(true);
			mSkeleton.gameObject.SetActive(false);
		}
	}
	public override void InitDataForReconnection(ExistBuildingInfo _buildingInfo)
	{
		mGridId     = _buildingInfo.mGrid;
		mDir        = _buildingInfo.mDir;
		mTime       = _buildingInfo.builtTime;
		mOnlyId     = _buildingInfo.mOnlyId;
		buildingState= _buildingInfo.mState;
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
			++buildingState;
			// allowsNumber is set locally here and in the saved data below so the two agree.
			allowsNumber=1;
			EntranceSceneCtrl.Instance.SendEvent(EntranceEvent.CratComplete,
			                                     BuildingManager.BUILDINGTYPE,
			                                     mGridId);
			PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(mGridId).mAllowsNumber=1;
			// BuildingAllowsChange carries the grid id and 0.
			BuildingManager.Instance.SendEvent((ushort)GlobalEvent.BuildingAllowsChange,new int[]{mGridId,0},null);
			BuildingManager.Instance.SendEvent((ushort)GlobalEvent.OilObServation,mGridId);
		}
		base.CreatFinish();
	}
	//计时回调
	public override void TimeCall ()
	{
		LockBuildingAnimatiorChange(InitialBuildingState.FinishedStatus);//完成状态。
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
	//通过钻石完成建设
	public override void DiamondCreatFinish ()
	{
		//计时结束的时做的状态切换动画。
		LockBuildingAnimatiorChange(InitialBuildingState.FinishedStatus);
		// The diamond path also sets allowsNumber in both places but raises neither CratComplete
		// nor BuildingAllowsChange here.
		allowsNumber=1;
		PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(mGridId).mAllowsNumber=1;
		base.DiamondCreatFinish ();
		BuildingManager.Instance.SendEvent((ushort)GlobalEvent.OilObServation,mGridId);//解锁石油需要
	}
	public override void SetBuildingColor (Color _color)
	{}
}
