/*
 * Keeps the ship orders of a transit building for the player's own view and for a visited friend's
 * view. GetNewShipData sends a request, and RequestTickInfoFinish passes the boat list to
 * InitData. InitData parses each boat, updates sending ships against the server time, starts
 * return timers, and creates or reuses ship objects through AddShipWithData. Own data and friend
 * data are kept in separate dictionaries, while shipDict keeps a single set of scene objects for
 * both; IntermediateDataToMatchSelf binds those objects back to the player's own data. The check
 * methods report per-building tip flags through static actions, and the fill, send, skip and
 * thanks methods change box and ship data in place.
 */
using RALREREL;
using PRITANIA;
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public static class IntermediateOrderModel
{
	//订单状态回调
	public static Action<int, OrderTipEnum, bool> Event_BoxCanBeDone;

	//领取订单回调
	public static Action<int, OrderTipEnum, bool> Event_RewardCanBeHavres;

	//运送订单回调
	public static Action<int, OrderTipEnum, bool> Event_ShipCanBeSend;

	//网络请求结束回调
	public static Action Event_NetOver;

	//刷新新订单部分回调
	public static Action<int> Event_RefreshNewOrderSuccess;

	//单个船数据更新完成
	public static Action Event_DataInitialized;

	//船只返回结束
	public static Action<IntermediateShip> Event_ShipTimeUp;

	//帮助好友成功回调
	public static Action Event_FriendFillBoxSuccessful;

	//船只数据字典key:船只编号
	public static Dictionary<int, IntermediateShipData> ShipDataDict
	{
		// Returns only the player's own ship data; friend data sits in shipFriendDataDict, which
		// has no public accessor.
		get
		{
			return shipDataDict;
		}
	}

	//船只编号字典
	public static List<int> ShipIDList
	{
		// Kept in ascending order after every insertion, so callers that walk it visit ships in
		// order of ID.
		get
		{
			return shipIDList;
		}
	}

	//已经生成的船只字典，key:船只编号
	public static Dictionary<int, IntermediateShip> ShipDict
	{
		// Scene objects keyed by ship ID. This class adds entries but never removes any; ships
		// that are not in use are only deactivated.
		get
		{
			return shipDict;
		}
	}

	//缓存
	public static int CumulativeNumber
	{
		get
		{
			return cmulativeNumber;
		}

		set
		{
			cmulativeNumber = value;
		}
	}

	public const Int32 MIN_BOX_COUNT = 3;
	public const Int32 MAX_BOX_COUNT = 6;
	/// <summary>
	/// Used only as the starting capacity of the collections, not as a limit.
	/// </summary>
	public const Int32 MAX_SHIP_COUNT = 4;
	public const Int32 BUFF_REDUCED_TIME = 2 * 60 * 60;
	/// <summary>
	/// True from GetNewShipData until its response reaches RequestTickInfoFinish.
	/// </summary>
	public static bool NetIsLoading = false;

	private static Dictionary<int, IntermediateShipData> shipDataDict = new Dictionary<int, IntermediateShipData>(MAX_SHIP_COUNT);
	private static Dictionary<int, IntermediateShip> shipDict = new Dictionary<int, IntermediateShip>(MAX_SHIP_COUNT);
	private static List<int> shipIDList = new List<int>(MAX_SHIP_COUNT);

	private static Dictionary<int, IntermediateShipData> shipFriendDataDict = new Dictionary<int, IntermediateShipData>(MAX_SHIP_COUNT);


	private static int cmulativeNumber;
	private static Action<int> Event_OnPickWoodBuildingOut;
	private static Action<int> Event_OnPickWoodBuildingEnter;

	private static DelayCallback showDrinkGuideCallback;
	private static CallbackDelegate idleToWorkingStateCallback;
	private static DelayCallback idleToNormalModeCallback;

	//初期化数据
	public static void InitData(List<Intermediate_Ticket_Boat> shipItemInfoList)
	{
		// Removing the handler before adding it keeps exactly one subscription, however many times
		// InitData runs.
		OperahouseSystem.Event_GetBuff -= Event_GetBuff;
		OperahouseSystem.Event_GetBuff += Event_GetBuff;

		// Only the dictionary for the current mode is cleared, so the player's own data survives a
		// visit to a friend.
		if (GameData.curPlayerModel == PlayerModel.FirendModel)
		{
			shipFriendDataDict.Clear();
		}
		else
		{
			shipDataDict.Clear();
		}

		shipIDList.Clear();

		int nowTimeStamp = GameData.mServerTimestamp;

		//隐藏船只
		foreach (var item in shipDict)
		{
			item.Value.gameObject.SetActive(false);
		}

		foreach (var item in shipItemInfoList)
		{
			IntermediateShipData shipData = IntermediateShipData.ParseFromProtobuffData(item);

			//设置船只的状态
			if (shipData.ActionType == INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_SENDING)
			{
				// Example: a return stamp of 1000 with the server at 940 leaves 60, so a timer
				// starts. With the server at 1000 or later, the ship is marked returned at once
				// and its building is switched to the working state.
				int addDelayTime = shipData.BackInTimeStam - nowTimeStamp;

				if (addDelayTime <= 0)
				{
					shipData.BackInTimeStam = 0;
					shipData.ActionType = INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_REBACK;
					BuildingManager.Instance.SendEvent(
						InitialBuildingEventType.IntermediateBuildingTurnState, 
						shipData.GridID , 
						InitialBuildingState.WorkingStatus);
				}
				else
				{
					IntermediateShip oldShip;
					// The old ship's pending timer is detached first. Otherwise it would still
					// fire ShipBackInTimeUp for the same ship ID next to the new timer.
					if (GameData.curPlayerModel != PlayerModel.FirendModel
						&& shipDict.TryGetValue(shipData.ShipID, out oldShip)
						&& oldShip.ShipData != null && oldShip.ShipData.BackInTimeDelay != null)
					{
						TimeDelay.DetachTimeDelay(oldShip.ShipData.BackInTimeDelay);
						oldShip.ShipData.BackInTimeDelay = null;
					}

					// In friend mode no timer is started, so a sending ship keeps its sending
					// status in the data.
					if (GameData.curPlayerModel != PlayerModel.FirendModel)
					{
						shipData.BackInTimeDelay = TimeDelay.Delay(addDelayTime, ShipBackInTimeUp, shipData.ShipID);
						BuildingManager.Instance.SendEvent(
							InitialBuildingEventType.IntermediateBuildingTurnState, 
							shipData.GridID, 
							InitialBuildingState.UsualStatus);
					}
				}
			}
			else
			{
				BuildingManager.Instance.SendEvent(
					InitialBuildingEventType.IntermediateBuildingTurnState, 
					shipData.GridID, 
					InitialBuildingState.WorkingStatus);
			}

			//指定教程的调整
			if (GameData.curPlayerModel != PlayerModel.FirendModel
				&& shipData.ActionType == INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_REBACK
				&& TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_WaitShipBack)
			{
				if (shipData.ShipID == 0)
				{
					TutorialModel.NextStep(TutorialSection.IntermediateOrder);
				}
			}

			AddShipWithData(shipData);
		}

		// Fires once, after every ship in the list has been added.
		if (Event_DataInitialized != null)
		{
			Event_DataInitialized();
		}

		// These checks read ShipDataDict, which holds only the player's own data, so they run only
		// outside friend mode.
		if (GameData.curPlayerModel != PlayerModel.FirendModel)
		{
			ShipCanSend();
			RewardCanBeHavres();
		}
	}

	//获取新的订单数据
	public static void GetNewShipData()
	{
		NetIsLoading = true;

		NetMgr.Instance
		.Send(MSG.MSG_GET_INTERMEDIATE_TICKET_INFO , null , RequestTickInfoFinish);
	}

	//获取订单的回调
	public static void RequestTickInfoFinish(int msgID, object data, bool isSucceed)
	{
		NetIsLoading = false;

		// The response object is cast directly to Ticket_info.
		Ticket_info NewShipData = (Ticket_info ) data;

		InitData(NewShipData.boat_list);

		// Listeners are told only while the order UI is open.
		if (UIMgr.Instance.isOpenUI( "IntermediateOrderUI" ) && Event_NetOver != null )
		{
			Event_NetOver();
		}
	}

	//是否可以领取奖励
	public static void RewardCanBeHavres()
	{
		bool IsCanHavres = false;

		OrderTipEnum orderType = OrderTipEnum.Game_collectBox_icon;

		int buildingID = 0;

		// Sends one event per returned ship: true when any of its boxes is not empty, meaning it
		// still holds a reward to collect.
		foreach (IntermediateShipData shipData in ShipDataDict.Values)
		{
			if (shipData.ActionType != INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_REBACK)
			{
				continue;
			}
			buildingID = shipData.GridID;

			IsCanHavres = false;

			foreach (IntermediateBoxData boxData in shipData.BoxDict.Values)
			{
				if (!boxData.IsEmpty)
				{
					IsCanHavres = true;
					if (IsCanHavres)
					{
						break;
					}
				}
			}

			if (Event_RewardCanBeHavres != null)
			{
				Event_RewardCanBeHavres(buildingID , orderType , IsCanHavres);
			}
		}
	}

	//是否可以提交订单
	public static void BoxCanBeDone()
	{
		bool IsCanOperation = false;

		OrderTipEnum orderType = OrderTipEnum.Game_boxComplete_icon;

		int buildingID;

		// Looks only at waiting ships and sends true for a ship when any of its boxes can be
		// completed, stopping at the first such box.
		foreach (IntermediateShipData shipData in ShipDataDict.Values)
		{
			if (shipData.ActionType != INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_WAITTING)
			{
				continue;
			}

			buildingID = shipData.GridID;

			IsCanOperation = false;

			foreach (IntermediateBoxData boxData in shipData.BoxDict.Values)
			{
				if (boxData.IsCanComplete)
				{
					IsCanOperation = true;
				}

				if (IsCanOperation)
				{
					break;
				}
			}

			if (Event_BoxCanBeDone != null)
			{
				Event_BoxCanBeDone(buildingID , orderType , IsCanOperation);
			}

		}
	}

	//是否可以运送
	public static void ShipCanSend()
	{
		bool IsCanOperation = true;
		OrderTipEnum orderType = OrderTipEnum.Game_sendShip_icon;
		int buildingID = 0;

		// Sends one event for every ship: true only when the ship is full and still waiting.
		foreach (IntermediateShipData shipData in ShipDataDict.Values)
		{
			if (shipData.IsFull && shipData.ActionType == INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_WAITTING)
			{
				IsCanOperation = true;
			}
			else
			{
				IsCanOperation = false;
			}

			buildingID = shipData.GridID;
			if (Event_ShipCanBeSend != null)
			{
				Event_ShipCanBeSend(buildingID , orderType , IsCanOperation);
			}
		}
	}

	//生成船只
	private static void AddShipWithData(IntermediateShipData shipData)
    {
		// A new ship ID loads the prefab, creates an instance and registers it. A known ID reuses
		// the existing object and swaps in the new data.
		if (!shipDict.ContainsKey(shipData.ShipID))
		{
			GameObject shipBundle = ResMgr.Instance.Load("IntermediateShip", typeof(GameObject)) as GameObject;
			GameObject shipGameObject = UnityEngine.Object.Instantiate(shipBundle);

			//[40501]船重叠在建筑的层级,保证船不会比建筑高
			shipGameObject.transform.SetParent( GameSystem.Instance.terrainObjectContainer );

			IntermediateShip ship = shipGameObject.GetComponent<IntermediateShip>();
			ship.ShipData = shipData;
			ship.RefreshShipInitSpinAnimatorState();
			// Stores the data in the dictionary that matches the current mode, before the object
			// is registered.
			GetShipData(shipData);

			shipDict.Add(shipData.ShipID,ship );

			if (!shipIDList.Contains(shipData.ShipID))
			{
				shipIDList.Add(shipData.ShipID);
			}

			// Sorting after each insertion keeps GetAnFillableShipID scanning from the lowest ship
			// ID.
			shipIDList.Sort();

			shipDict[shipData.ShipID].gameObject.SetActive(true);
		}
		else
		{
			GetShipData(shipData);
			shipDict[shipData.ShipID].ShipData = shipData;
			shipDict[shipData.ShipID].RefreshShipInitSpinAnimatorState();

			if (!shipIDList.Contains(shipData.ShipID))
			{
				shipIDList.Add(shipData.ShipID);
			}

			shipIDList.Sort();

			shipDict[shipData.ShipID].gameObject.SetActive(true);
		}
	}

	//保存主人和好友的不同船只数据
	private static void GetShipData(IntermediateShipData shipData)
	{
		// Adds the entry or overwrites it by ship ID, so a repeated ID keeps only the latest data.
		if (GameData.curPlayerModel == PlayerModel.FirendModel)
		{
			if (shipFriendDataDict.ContainsKey(shipData.ShipID))
			{
				shipFriendDataDict[shipData.ShipID] = shipData;
			}
			else
			{
				shipFriendDataDict.Add(shipData.ShipID , shipData);
			}
		}
		else
		{
			if (shipDataDict.ContainsKey(shipData.ShipID))
			{
				shipDataDict[shipData.ShipID] = shipData;
			}
			else
			{
				shipDataDict.Add(shipData.ShipID , shipData);
			}
		}
	}

	//船只返回开始
	private static void ShipBackInTimeUp(object param)
	{
		// The parameter is the ship ID boxed when the timer was set up. The lookup uses
		// shipDataDict, which holds the player's own data.
		int index = (int)param;

		IntermediateShipData shipData = shipDataDict[index];
		shipData.ActionType = INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_REBACK;
		shipData.BackInTimeStam = 0;

		foreach (var item in shipData.BoxDict.Values)
		{
			item.IsSendOut = true;
		}

		if (GameData.curPlayerModel != PlayerModel.FirendModel)
		{
			if (Event_ShipTimeUp != null)
				Event_ShipTimeUp(shipDict[index]);

			RewardCanBeHavres();
		}
	}

	//填充箱子
	public static void FillBox(int shipID, int boxID, bool IsSelf = true)
	{
		// When filling a box for someone else, the current user is recorded as the box's helper.
		if (!IsSelf)
		{
			shipDict[shipID].ShipData.BoxDict[boxID].HelperId = GamePlayerModel.UserData.Id;
			shipDict[shipID].ShipData.BoxDict[boxID].HelperIcon = GamePlayerModel.UserData.Icon;
			shipDict[shipID].ShipData.BoxDict[boxID].HelperUrl = GamePlayerModel.UserData.HeadUrl;
			shipDict[shipID].ShipData.BoxDict[boxID].HelperName = GamePlayerModel.UserData.Name;
		}

		shipDict[shipID].ShipData.BoxDict[boxID].IsEmpty = false;

		TownHallModel.RecordTimeLimitAchievement(AchievementType.Amazingefficiency, 1);
	}

	//运送船只
	public static void SendShip(int shipID)
	{
		// BackInTimeStam must already hold the return time when this is called; the timer length
		// is that stamp minus the server time.
		IntermediateShipData shipData = ShipDict[shipID].ShipData;
		ChangeShipDataToSendOut(shipData);

		int addDelayTime = shipData.BackInTimeStam - GameData.mServerTimestamp;
		shipData.BackInTimeDelay = TimeDelay.Delay(addDelayTime, ShipBackInTimeUp, shipData.ShipID);

		// A full ship adds to an achievement. A partly filled ship instead clears its box-complete
		// tip.
		if (shipData.IsFull)
		{
			TownHallModel.AddAchievement(AchievementType.SeniorCaptain, 1);
		}
		else
		{
			if (Event_BoxCanBeDone != null)
			{
				Event_BoxCanBeDone(shipData.GridID, OrderTipEnum.Game_boxComplete_icon, false);
			}
		}
	}

	//运送船只
	public static void ChangeShipDataToSendOut(IntermediateShipData shipData)
	{
		shipData.ActionType = INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_SENDING;
		foreach (var item in shipData.BoxDict.Values)
		{
			// When the ship is not full, every box loses its double flag.
			if (shipData.IsFull == false)
			{
				item.IsDouble = false;
			}
		}
	}

	//感谢好友
	public static void ThanksFriend(int shipID, int boxID)
	{
		shipDict[shipID].ShipData.BoxDict[boxID].Thanks_flag = true;

		TownHallModel.RecordTimeLimitAchievement(AchievementType.Amazingefficiency, 1);
	}

	//运送船只返回
	public static void ShipArraivalSkip(int shipID)
	{
		// Marks the ship returned at once and detaches its timer, so ShipBackInTimeUp will not
		// also run for it later.
		IntermediateShipData shipData = shipDict[shipID].ShipData;
		ChangeShipDataToComeBack(shipData);

		TimeDelay.DetachTimeDelay(shipData.BackInTimeDelay);
		shipData.BackInTimeDelay = null;
	}

	//运送船只返回
	public static void ChangeShipDataToComeBack(IntermediateShipData shipData)
	{
		shipData.ActionType = INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_REBACK;

		foreach (var item in shipData.BoxDict.Values)
		{
			item.IsSendOut = true;
		}
	}

	//获取有可填充箱子的船只ID
	public static int GetAnFillableShipID()
	{
		// Despite its name, boxid holds a ship ID. The result is the lowest waiting ship with a
		// box that can be completed, or -1 when there is none; the tip flags are refreshed before
		// returning.
		int boxid = -1;
		foreach (int key in shipIDList)
		{
			IntermediateShipData shipData = ShipDict[key].ShipData;

			if (shipData.ActionType == INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_WAITTING)
			{
				foreach (var item in shipData.BoxDict.Values)
				{
					if (item.IsCanComplete)
					{
						boxid = key;
						break;
					}
				}
				if (boxid >= 0)
					break;
			}
		}
		BoxCanBeDone();
		return boxid;
	}

	//Mark框为需要帮助
	public static void MarkBoxRequireFriendHelp(int shipID, int boxID)
	{
		shipDict[shipID].ShipData.BoxDict[boxID].IsRequireFriendHelp = true;
	}

	//转换为ProtobuffData结构体
	public static Client_request_friend_help_data ConvertToProtobuffData(int userID)
	{
		// Convert.ToUInt32 throws OverflowException for a negative userID.
		return new Client_request_friend_help_data()
		{
			dest_user_id = Convert.ToUInt32( userID ),
			help_type = CLIENT_REQUEST_HELP_TYPE.CLIENT_REQUEST_HELP_TYPE_INTERMEDIATE_NEW
		};
	}

	//转变中转站数据到自己状态
	public static void IntermediateDataToMatchSelf()
	{
		// Detaches every ship object from its data and then rebinds only those with own data. Each
		// key in ShipDataDict must already have an object in shipDict, or the lookup throws.
		shipIDList.Clear();

		foreach (var item in shipDict)
		{
			item.Value.gameObject.SetActive(false);
			item.Value.ShipData = null;
		}

		foreach (var item in ShipDataDict)
		{
			ShipDict[item.Key].ShipData = item.Value;
			shipIDList.Add(item.Key);
			ShipDict[item.Key].gameObject.SetActive(true);
		}

		shipIDList.Sort();

		if (Event_DataInitialized != null)
		{
			Event_DataInitialized();
		}

		ShipCanSend();
		RewardCanBeHavres();
	}

	//是否可以向好友请求帮助
	public static bool JudgeYourCurrentMasterStartFriendHelp(int shipIndex)
	{
		// Returns false as soon as any box of the ship has already asked for help, and true
		// otherwise, including for a ship with no boxes.
		foreach (var item in shipDict[shipIndex].ShipData.BoxDict)
		{
			if (item.Value.IsRequireFriendHelp)
			{
				return false;
			}
		}

		return true;
	}

	//请求好友帮助信息
	public static void RequestIntermediateHelpInformation(int msgID, object data, bool isSucceed)
	{
		Server_response_help_status serverResult = (Server_response_help_status)data;

		// Only intermediate help responses are handled; all other types are ignored.
		if (serverResult.type == CLIENT_REQUEST_HELP_TYPE.CLIENT_REQUEST_HELP_TYPE_INTERMEDIATE_NEW)
		{
			int gid = (int)serverResult.grid;
			int boxid = (int)serverResult.box_id;

			// In the player's own view, the matching ship's box receives the helper's details and
			// is marked filled, and listeners are told once per match. In a friend's view, the box
			// is only marked filled.
			if (GameData.curPlayerModel != PlayerModel.FirendModel)
			{
				foreach (var shipItem in shipDict)
				{
					if (shipItem.Value.ShipData != null && shipItem.Value.ShipData.ShipID == gid)
					{
						shipItem.Value.ShipData.BoxDict[boxid].HelperId = (int)serverResult.helper_id;
						shipItem.Value.ShipData.BoxDict[boxid].HelperIcon = (int)serverResult.helper_icon;
						shipItem.Value.ShipData.BoxDict[boxid].HelperUrl = serverResult.helper_url;
						shipItem.Value.ShipData.BoxDict[boxid].HelperName = ComUtil.ParseUnicodeString( serverResult.helper_name);

						shipItem.Value.ShipData.BoxDict[boxid].IsEmpty = false;

						if (Event_FriendFillBoxSuccessful != null)
						{
							Event_FriendFillBoxSuccessful();
						}
					}
				}
			}
			else
			{
				foreach (var shipItem in ShipDataDict)
				{
					if (shipItem.Value.ShipID == gid)
					{
						shipItem.Value.BoxDict[boxid].IsEmpty = false;
					}
				}
			}
			
		}


	}

	//刷新等待中的订单
	public static IntermediateShip RequestRefreshNewOrderData(int msgID, object data, bool isSucceed)
	{
		Intermediate_Ticket_Response serverResult = (Intermediate_Ticket_Response)data;

		// Parses the refreshed order, adds it or replaces the ship with the same ID, and returns
		// that ship's scene object.
		IntermediateShipData shipData = IntermediateShipData.ParseFromProtobuffData(serverResult.ticket);

		AddShipWithData(shipData);

		return shipDict[shipData.ShipID];
	}

	//操作歌女资讯
	public static void Event_GetBuff(int Buff)
	{
	}
}
