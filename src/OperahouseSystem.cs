/*
 * Tracks a timed theatre buff and a reward cooldown for building 60011, from server data and UI
 * events. OnInitData takes theatre data, or null, and sets BuffType, the cooldown OverTime and the
 * buff duration OverTimeMainUI. It schedules two TimeDelay callbacks: BoxOK1 when the cooldown
 * ends and BoxOK2 when the buff ends. UI event 142 picks a buff and sends request 391; a
 * successful reply 5047 restarts both timers and broadcasts the new state.
 * Event_OperahouseLookVideo tells listeners, by the building's grid, whether its video tip icon
 * should show.
 */
using System;
using System.Collections.Generic;
using RALREREL;
using UnityEngine;

public class OperahouseSystem : EventNode, IEventListener, IMode
{
	/// <summary>
	/// Set in Awake, so it holds the most recently awakened component.
	/// </summary>
	public static OperahouseSystem instance;

	public static Action<int> Event_GetBuff;

	public static Action<int, OrderTipEnum, bool> Event_OperahouseLookVideo;

	/// <summary>
	/// -1 means no buff and 8 marks an expired buff time. Only 2, 3 and 4 set GameDef.IsBuffOpen.
	/// </summary>
	public int BuffType = -1;
	public const int pm_MoneyDecorative = 4;

	/// <summary>
	/// Seconds left on the cooldown; -1 until data arrives, 0 once BoxOK1 fires.
	/// </summary>
	public float OverTime = -1f;

	public float OverTimeMainUI = -1f;

	/// <summary>
	/// Filled lazily by Update from BuffType. Types without an icon leave it null, so the lookup
	/// repeats every frame.
	/// </summary>
	private Sprite currentSprite;

	public string[] SendToSqlMessage = new string[]
	{
		"OperHouseSysytem"
	};

	/// <summary>
	/// Cooldown timer; BoxOK1 fires when it runs out.
	/// </summary>
	public TimeDelayData JiShiOpen;

	/// <summary>
	/// Buff timer; BoxOK2 fires when it runs out.
	/// </summary>
	public TimeDelayData JiShiOpenMianUI;

	/// <summary>
	/// Reward id and amount from randomchestById(6), sent to the server only for buff type 1.
	/// </summary>
	public KeyValuePair<int, int> RewardID;

	private void Awake()
	{
		OperahouseSystem.instance = this;
	}

	private void Start()
	{
		PlayerDate.Instance.AttachEventNode(this);
		this.AttachEventListener(new ushort[]
		{
			141,
			142
		}, this);
		NetMgr.Instance.AttachEventListener(5047, this);
		// Unity's Invoke calls a method by name with no arguments, so this reaches the empty
		// parameterless overload one second later.
		base.Invoke("OnInitData", 1f);
	}

	public void OnDestroy()
	{
		PlayerDate.Instance.DetachEventNode(this);
		this.DetachEventListener(new ushort[]
		{
			141,
			142
		}, this);
		NetMgr.Instance.DetachEventListener(5047, this);
	}

	public void Update()
	{
		if (this.currentSprite == null)
		{
			this.currentSprite = this.GetCurrenTypeString();
		}
		// Pushes event 144 every frame while the cooldown timer has time left, so the UI can show
		// a countdown.
		if (this.JiShiOpen != null && this.JiShiOpen.GetRemainingTime() >= 0f)
		{
			UIEventManger.Instance.SendEvent(144, new OperahouseSystemStruct(this.BuffType, (this.JiShiOpen == null) ? 0f : this.JiShiOpen.GetRemainingTime(), this.currentSprite, (this.JiShiOpenMianUI == null) ? 0f : this.JiShiOpenMianUI.GetRemainingTime(), base.transform), null);
		}
	}

	public void OnInitData()
	{
	}

	/// <summary>
	/// obj is cast to Game_data_theatre, so any other type throws. A null obj means there is no
	/// theatre record.
	/// </summary>
	public void OnInitData(object obj)
	{
		int num = 0;
		ExistBuildingInfo buildingData = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(60011, 0);
		if (buildingData != null)
		{
			num = buildingData.mGrid;
		}
		if (obj != null)
		{
			Game_data_theatre game_data_theatre = (Game_data_theatre)obj;
			this.OverTime = 0f;
			this.OverTimeMainUI = 0f;
			this.BuffType = -1;
			// 8 stands only if buff_type is THEATRE_TYPE_NO_BUFF; otherwise the next block
			// overwrites it.
			if ((int)game_data_theatre.buff_time - GameData.mServerTimestamp <= 0)
			{
				this.BuffType = 8;
			}
			if (game_data_theatre.buff_type != THEATRE_REWARD_TYPE.THEATRE_TYPE_NO_BUFF)
			{
				this.BuffType = (int)game_data_theatre.buff_type;
				// Remaining buff seconds. Example: buff_time 5000 at server time 4400 gives 600.
				this.OverTimeMainUI = (float)((int)game_data_theatre.buff_time - GameData.mServerTimestamp);
				// Detaching the old timer first stops its callback from firing after the new one
				// is set.
				if (this.JiShiOpenMianUI != null)
				{
					TimeDelay.DetachTimeDelay(this.JiShiOpenMianUI);
				}
				this.JiShiOpenMianUI = TimeDelay.Delay(this.OverTimeMainUI, new DelayCallback(this.BoxOK2), null, false, null, 0, 0f);
			}
			if (this.JiShiOpen != null)
			{
				TimeDelay.DetachTimeDelay(this.JiShiOpen);
			}
			// This can be zero or negative, which the next check treats as cooldown over.
			this.OverTime = (float)((int)game_data_theatre.theatre_time - GameData.mServerTimestamp);
			if (OperahouseSystem.Event_OperahouseLookVideo != null && buildingData != null)
			{
				if (this.OverTime <= 0f)
				{
					OperahouseSystem.Event_OperahouseLookVideo(num, OrderTipEnum.Game_videoBuilding_tip_icon, true);
				}
				else
				{
					OperahouseSystem.Event_OperahouseLookVideo(num, OrderTipEnum.Game_videoBuilding_tip_icon, false);
				}
			}
			this.JiShiOpen = TimeDelay.Delay(this.OverTime, new DelayCallback(this.BoxOK1), null, false, null, 0, 0f);
			// Holds only for BuffType 2, 3 or 4.
			if (this.BuffType <= 4 && this.BuffType != 1 && this.BuffType > 1)
			{
				GameDef.IsBuffOpen = true;
			}
			else
			{
				GameDef.IsBuffOpen = false;
			}
		}
		else
		{
			// Without data, the tip icon shows only once the building's state is at least 4.
			ExistBuildingInfo buildingData2 = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(60011, 0);
			if (buildingData2 != null)
			{
				int mState = buildingData2.mState;
				if (OperahouseSystem.Event_OperahouseLookVideo != null && mState >= 4)
				{
					OperahouseSystem.Event_OperahouseLookVideo(num, OrderTipEnum.Game_videoBuilding_tip_icon, true);
				}
			}
			this.BuffType = -1;
		}
		// On the main UI, with the building's tip on and no running cooldown, this flags the main
		// panel and shows the tip icon.
		if (UIMgr.Instance.isOpenUI("PanelMainUI") && PlayerDate.Instance.FarmingBuildingMode.GetTrademarketTip(60011) && (this.JiShiOpen == null || (this.JiShiOpen != null && OperahouseSystem.instance.JiShiOpen.GetRemainingTime() <= 0f)))
		{
			PanelMainUICtrl.instance.OperaHouseCanLookVideoBuff();
			if (OperahouseSystem.Event_OperahouseLookVideo != null)
			{
				OperahouseSystem.Event_OperahouseLookVideo(num, OrderTipEnum.Game_videoBuilding_tip_icon, true);
			}
		}
	}

	public void ToMianUI()
	{
		UIEventManger.Instance.SendEvent(142, new OperahouseSystemStruct(this.BuffType, this.OverTime, this.GetCurrenTypeString(), this.OverTimeMainUI, base.transform), true);
	}

	public void OnLogin()
	{
	}

	public void OnClear()
	{
	}

	public void OnSave()
	{
	}

	public bool IsLoginDatatOk
	{
		get
		{
			return false;
		}
	}

	/// <summary>
	/// Ends the cooldown. Event 145 carries cooldown 0 and buff 1, then event 146 fires and the tip
	/// icon is shown.
	/// </summary>
	public void BoxOK1(object a)
	{
		this.OverTime = 0f;
		int num = 0;
		ExistBuildingInfo buildingData = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(60011, 0);
		if (buildingData != null)
		{
			num = buildingData.mGrid;
		}
		UIEventManger.Instance.SendEvent(145, new OperahouseSystemStruct(this.BuffType, 0f, this.GetCurrenTypeString(), 1f, base.transform), true);
		UIEventManger.Instance.SendEvent(146, null, null);
		if (OperahouseSystem.Event_OperahouseLookVideo != null && buildingData != null)
		{
			OperahouseSystem.Event_OperahouseLookVideo(num, OrderTipEnum.Game_videoBuilding_tip_icon, true);
		}
	}

	/// <summary>
	/// Event 145 goes out before BuffType is cleared, so it still carries the buff that is ending.
	/// </summary>
	public void BoxOK2(object a)
	{
		this.OverTimeMainUI = 0f;
		UIEventManger.Instance.SendEvent(145, new OperahouseSystemStruct(this.BuffType, 1f, this.GetCurrenTypeString(), 0f, base.transform), true);
		this.BuffType = -1;
		GameDef.IsBuffOpen = false;
	}

	/// <summary>
	/// Returns the multiplier for _BuffType, or 1 when that type is not active. Example: BuffType 2
	/// with argument 2 gives 1.1, with argument 3 gives 1.
	/// </summary>
	public float GetBuffType_Value(int _BuffType)
	{
		if (_BuffType != this.BuffType)
		{
			return 1f;
		}
		switch (this.BuffType)
		{
		case 1:
			return 1f;
		case 2:
			return 1.1f;
		case 3:
			return 1.1f;
		case 4:
			return 0.9f;
		case 5:
		case 6:
		case 7:
			return 0.05f;
		default:
			return 1f;
		}
	}

	/// <summary>
	/// Types 1, -1, 8 and any other unlisted value map to no name and return null.
	/// </summary>
	private Sprite GetCurrenTypeString()
	{
		string text = string.Empty;
		switch (this.BuffType)
		{
		case 1:
			text = string.Empty;
			break;
		case 2:
			text = "Game_video_buff_coin_get_increase_icon";
			break;
		case 3:
			text = "Game_video_buff_exp_get_increase_icon";
			break;
		case 4:
			text = "Game_video_buff_building_cost_reduce_icon";
			break;
		case 5:
			text = "Game_video_buff_product_time_reduce_icon";
			break;
		case 6:
			text = "Game_video_buff_building_time_reduce_icon";
			break;
		case 7:
			text = "Game_video_buff_planeship_time_reduce_icon";
			break;
		}
		if (text == string.Empty)
		{
			return null;
		}
		return ComUtil.GetSpriteForGUI_AtlasBySpriteName(text);
	}

	/// <summary>
	/// A product is attached only when ID is nonzero. Convert.ToUInt32 throws OverflowException on
	/// negative ID or Mount.
	/// </summary>
	public void AddRecordinformation(int type = 1, int Time = 0, int ID = 0, int Mount = 0)
	{
		Client_request_theatre client_request_theatre = new Client_request_theatre();
		if (ID != 0)
		{
			Reward_random_product reward_random_product = new Reward_random_product();
			reward_random_product.reward_id = Convert.ToUInt32(ID);
			reward_random_product.reward_num = Convert.ToUInt32(Mount);
			client_request_theatre.product = reward_random_product;
		}
		client_request_theatre.type = (THEATRE_REWARD_TYPE)type;
		NetMgr.Instance.Send(391, client_request_theatre, null);
	}

	/// <summary>
	/// Returns false on every path.
	/// </summary>
	public bool HandleEvent(int id, object param1 = null, object param2 = null)
	{
		switch (id)
		{
		case 141:
			UIEventManger.Instance.SendEvent(141, new OperahouseSystemStruct(this.BuffType, this.OverTime, this.GetCurrenTypeString(), this.OverTimeMainUI, base.transform), null);
			break;
		case 142:
		{
			int num = 0;
			ExistBuildingInfo buildingData = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(60011, 0);
			if (buildingData != null)
			{
				num = buildingData.mGrid;
				if (OperahouseSystem.Event_OperahouseLookVideo != null)
				{
					OperahouseSystem.Event_OperahouseLookVideo(num, OrderTipEnum.Game_videoBuilding_tip_icon, false);
				}
			}
			// param1 must be a boxed int, or the cast throws.
			this.BuffType = (int)param1;
			this.TDGA(this.BuffType);
			this.RewardID = TableMgr.Instance.randomchestById(6);
			if (this.BuffType == 1)
			{
				// Only the video reward type sends the random chest id and amount.
				this.AddRecordinformation(this.BuffType, (int)this.OverTime, this.RewardID.Key, this.RewardID.Value);
			}
			else
			{
				this.AddRecordinformation(this.BuffType, (int)this.OverTime, 0, 0);
			}
			break;
		}
		case 5047:
		{
			Server_response_theatre server_response_theatre = (Server_response_theatre)param1;
			if (server_response_theatre.status == THEATRE_REWARD_STATUS.THEATRE_REWARD_STATUS_SUCCESS)
			{
				// The restart uses fixed lengths of 3600 and 1200 seconds rather than values from
				// the reply.
				this.OverTime = 3600f;
				this.OverTimeMainUI = 1200f;
				this.JiShiOpen = TimeDelay.Delay(this.OverTime, new DelayCallback(this.BoxOK1), null, false, null, 0, 0f);
				this.JiShiOpenMianUI = TimeDelay.Delay(this.OverTimeMainUI, new DelayCallback(this.BoxOK2), null, false, null, 0, 0f);
				// For types outside 2 to 4, the field is zeroed but JiShiOpenMianUI stays
				// scheduled, so BoxOK2 still fires. The events below read that timer, not the
				// field.
				if (this.BuffType <= 4 && this.BuffType != 1 && this.BuffType > 1)
				{
				}
				else
				{
					this.OverTimeMainUI = 0f;
				}
				UIEventManger.Instance.SendEvent(144, new OperahouseSystemStruct(this.BuffType, this.JiShiOpen.GetRemainingTime(), this.GetCurrenTypeString(), this.JiShiOpenMianUI.GetRemainingTime(), base.transform), null);
				PlayerDate.Instance.SendEvent(143, new OperahouseSystemStruct(this.BuffType, this.JiShiOpen.GetRemainingTime(), this.GetCurrenTypeString(), this.JiShiOpenMianUI.GetRemainingTime(), base.transform), null);
				if (OperahouseSystem.Event_GetBuff != null)
				{
					OperahouseSystem.Event_GetBuff(this.BuffType);
				}
				// This stores the remaining seconds until the server's finish time.
				// The timers and events above were already built from the fixed 1200-second value.
				this.OverTimeMainUI = (float)((int)server_response_theatre.buff_finish_time - GameData.mServerTimestamp);
				// The field now holds the server-based value, but this event again reads the
				// remaining time from the 1200-second timer.
				UIEventManger.Instance.SendEvent(142, new OperahouseSystemStruct(this.BuffType, this.JiShiOpen.GetRemainingTime(), this.GetCurrenTypeString(), this.JiShiOpenMianUI.GetRemainingTime(), base.transform), true);
				UIEventManger.Instance.SendEvent(146, null, null);
				// Outside 2 to 4, the server-based value is dropped again and the buff flag is
				// cleared.
				if (this.BuffType <= 4 && this.BuffType != 1 && this.BuffType > 1)
				{
					GameDef.IsBuffOpen = true;
				}
				else
				{
					this.OverTimeMainUI = 0f;
					GameDef.IsBuffOpen = false;
				}
			}
			else
			{
				// On failure, only the status is logged; timers and BuffType keep the values set
				// by event 142.
				Log.Error.Invoke("返回错误" + server_response_theatre.status);
			}
			break;
		}
		}
		return false;
	}

	public int EventProority
	{
		get
		{
			return 0;
		}
	}

	/// <summary>
	/// Sends one analytics event per buff type from 1 to 7; any other value sends nothing.
	/// </summary>
	private void TDGA(int Type)
	{
		switch (Type)
		{
		case 1:
			TDGAModel.UserDefineEvent(SelfEvent.videoRward);
			break;
		case 2:
			TDGAModel.UserDefineEvent(SelfEvent.goldBuff);
			break;
		case 3:
			TDGAModel.UserDefineEvent(SelfEvent.EXPBuff);
			break;
		case 4:
			TDGAModel.UserDefineEvent(SelfEvent.builtDelTime);
			break;
		case 5:
			TDGAModel.UserDefineEvent(SelfEvent.ReduceProcessBuff);
			break;
		case 6:
			TDGAModel.UserDefineEvent(SelfEvent.reduceBuildBuff);
			break;
		case 7:
			TDGAModel.UserDefineEvent(SelfEvent.reduceArriveBuff);
			break;
		}
	}
}
