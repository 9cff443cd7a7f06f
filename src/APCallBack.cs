/*
 * Receives callbacks from the native SDK and from the game server for purchases, price lists,
 * Facebook login, binding, sharing and friend lists. It turns them into server requests, saved
 * profile data and reward pop-ups. Awake publishes the component as Instance, and Start registers
 * server push handlers, including the recharge notice. While a purchase is in progress, the
 * server's recharge notice is parked in thirdPartyFeedbackJson until CloseWebview replays it, so
 * rewards appear only after the payment view closes. Almost every end path clears IsPurchasing and
 * NetMgr's DisablePauseTimeoutReconnect; SaveAccountUI raises the latter before starting a
 * Facebook login.
 */
using System;
using System.Collections.Generic;
using LitJson;
using protos.game_protobuf;
using SimpleJson;
using UnityEngine;
using UnityEngine.UI;

public class APCallBack : MonoBehaviour
{
	/// <summary>
	/// Maps the message id returned by NetMgr.SendActImportantData to the amount requested, so the
	/// money or diamond callback can show the right quantity; each entry is removed when its
	/// callback runs.
	/// </summary>
	private Dictionary<int, int> purchaseCachedDict = new Dictionary<int, int>();
	/// <summary>
	/// Shared purchase state: PURCHASING makes ServerNotifyRechargeSuccess stash its payload
	/// instead of rewarding, and FINISH marks a stashed payload that CloseWebview should replay.
	/// </summary>
	public static PurchaseState userPurchaseState;
	public static Action<int> Event_ActicitRechargeSuccess;
	public static Action<int> Event_ActicitySendRecording;
	public static Action Event_RefreshPurchasePrice;
	public static Action Event_RefreshFriendListSuccess;
	public static Action Event_BindFacebookFinished;
	public static bool IsPurchasing;
	private string provisionalNameData = string.Empty;
	private string thirdPartyFeedbackJson;
	private string facebookID;
	private string facebookName;
	private string facebookUrl;
	public string currencyCode;
	/// <summary>
	/// Twelve product slots filled by GetPurchasPrice; afterwards slots 0-5 hold type 1 products
	/// and slots 6-11 hold type 0 products, each half in ascending real price, with the three
	/// arrays kept index-aligned.
	/// </summary>
	public double[] myPurchaseRealPrice = new double[12];
	public int[] myPurchaseVirtualPrice = new int[12];
	public int[] myPurchaseVirtualType = new int[12];
	public static APCallBack Instance = null;

	public enum DIAMOND_PURCHASING
	{
		One_IsLand_12_Dimond_300_AppStone,
		One_IsLand_30_Dimond_800_AppStone,
		One_IsLand_68_Dimond_1800_AppStone,
		One_IsLand_128_Dimond_3500_AppStone,
		One_IsLand_258_Dimond_7500_AppStone,
		One_IsLand_648_Dimond_21000_AppStone
	}

	public enum StatisticsType
	{
		NpcSend,
		achPlane,
		randomReward,
		casioReward,
		seaBox,
		everyReward,
		HallowmasBox,
		LevelUp,
		buildingConstruction,
		achAccomplishment,
		friendSend,
		watchVideo
	}

	public enum CustomSelfType
	{
		primaryOrder,
		immediteBox,
		sendShip,
		sendFullShip,
		fillHighBox,
		SendPlane,
		blackOrder,
		DeletePrimary,
		DeleteBlack,
		DelayTime,
		VideoRward,
		GoldBuff,
		EXPBuff,
		ProcessBuff,
		BuildBuff,
		ArriveBuff,
		RequestHelpImmediate,
		RequestHelpHigh,
		RequestHelpWater,
		AchImmediate,
		AchHigh,
		AchWater,
		UpNormal,
		UpSpecial,
		BuyNormal,
		BuySpecial
	}

	public enum SEE_THE_VIDEO_CALLBACK
	{
		GET_RANDOM_REWARDS,
		ADD_PRENCETAGE_GOLD,
		ADD_PRENCETAGE_EXP,
		REDUCE_BUILT_GOLDE,
		REDUCE_PRODUCT_TIME,
		REDUCE_BUILT_TIME,
		REDUCE_PLANE_TIME
	}

	public enum ConsumeType
	{
		SkipPlantTime,
		SkipReapTime,
		SkipGrowTime,
		SkipCreateTime,
		SkipOilTime,
		SkipFishTime,
		SkipBuildTime,
		SpecialStuff,
		NormalStruff,
		SkipImmdiateReturnTime,
		SkipHighWaiteTime,
		BuyNewBox,
		BuyBlackBox,
		SkipTradeTime,
		SkipPrimaryTime,
		SkipBlackTime,
		SkipPortTime
	}

	public const string RECHARGE_RECORD = "RECHARGE_RECORD";

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		// Pushes are routed by message id; the recharge push reaches ServerNotifyRechargeSuccess
		// with the raw JSON string as its data.
		NetMgr.Instance.RegisterServerPushMessage(1558, TradeMarketModel.RequestPlayerBuyFeedback);
		NetMgr.Instance.RegisterServerPushMessage(1034, IntermediateOrderModel.RequestIntermediateHelpInformation);
		NetMgr.Instance.RegisterServerPushMessage(770, DailyRewardModel.OnInitSelfData);
		NetMgr.Instance.RegisterServerPushMessage(772, DailyRewardModel.OnInitOneSelfData);
		NetMgr.Instance.RegisterServerPushMessage(516, ServerNotifyRechargeSuccess);
	}

	public void OneEnterGameChangeNameToGameCenter(string Name)
	{
		// Only the empty string is skipped; the name is kept in provisionalNameData so
		// RequestChangeNameFinish can copy it into the user data when the server answers.
		if (Name != string.Empty)
		{
			Clinet_request_modify_base_info clinet_request_modify_base_info = new Clinet_request_modify_base_info();
			this.provisionalNameData = Name;
			// The UTF-8 encode and decode gives back the same text for any well-formed string, and
			// the player's current icon index is resent together with the new name.
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(Name);
			clinet_request_modify_base_info.name = System.Text.Encoding.UTF8.GetString(bytes);
			clinet_request_modify_base_info.icon_index = (uint)GamePlayerModel.UserData.Icon;
			NetMgr.Instance.Send(1793, clinet_request_modify_base_info, this.RequestChangeNameFinish);
		}
	}

	public void RequestChangeNameFinish(int msgID, object data, bool isSucceed)
	{
		GamePlayerModel.UserData.Name = this.provisionalNameData;
	}

	public void CloseWebview()
	{
		// A stashed payload is replayed only if the notice arrived (FINISH) before the view
		// closed. The state is reset to DEFAULT first, so the replay takes the reward branch
		// instead of being stashed again.
		if (userPurchaseState == PurchaseState.FINISH && !string.IsNullOrEmpty(thirdPartyFeedbackJson))
		{
			userPurchaseState = PurchaseState.DEFAULT;
			this.ServerNotifyRechargeSuccess(0, thirdPartyFeedbackJson, true);
		}
		// Whatever happened, the stash and the purchase flags are cleared so that a later purchase
		// starts fresh.
		thirdPartyFeedbackJson = null;
		IsPurchasing = false;
		NetMgr.Instance.DisablePauseTimeoutReconnect = false;
		userPurchaseState = PurchaseState.DEFAULT;
	}

	private void PurchaseFailed(string response)
	{
		IsPurchasing = false;
		NetMgr.Instance.DisablePauseTimeoutReconnect = false;
	}

	private void SendVerifyDataToPHPFinished(string response)
	{
		IsPurchasing = false;
		NetMgr.Instance.DisablePauseTimeoutReconnect = false;
	}

	private void SendVerifyDataToPHPFailed(string response)
	{
		IsPurchasing = false;
		NetMgr.Instance.DisablePauseTimeoutReconnect = false;
	}

    //充值成功回调，充值API都走这里
	public void ServerNotifyRechargeSuccess(int msgID, object data, bool isSucceed)
	{
		// Line breaks are stripped before parsing. Every payload needs a numeric active_id,
		// because it is parsed before the state check.
		string text = (string)data;
		text = text.Replace("\r\n", string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty);
		WelvaroDebug.Log("内购", "充值成功:" + text, WelvaroDebug.SymbolType.Dash);
		JsonObject jsonObject = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(text);
		int num = int.Parse(jsonObject["active_id"].ToString());
		// While the payment view is still open, the notice is only stored and marked FINISH;
		// CloseWebview later calls this method again with the stored text.
		if (userPurchaseState == PurchaseState.PURCHASING)
		{
			thirdPartyFeedbackJson = text;
			userPurchaseState = PurchaseState.FINISH;
		}
        else
		{
            if (Event_ActicitRechargeSuccess != null)
			{
				Event_ActicitRechargeSuccess(num);
			}

			if (Event_ActicitySendRecording != null)
			{
				// When an activity listens for recording, the third-party payment UI is hidden
				// before that listener runs.
				UIMgr.Instance.HideUI("ThirdPartyPaymentUI", null);
				Event_ActicitySendRecording(num);
			}

			// Each content entry becomes one reward: type 1 is shown as coins, type 2 as diamonds,
			// and any other type passes its number through as a string. Example:
			// [{type:2,value:300},{type:7,value:1}] gives names ["Store_diamond_2","7"] and
			// amounts [300,1].
			JsonArray jsonArray = jsonObject["content"] as JsonArray;
			string[] array = new string[jsonArray.Count];
			int[] array2 = new int[jsonArray.Count];
			int num2 = 0;
			foreach (JsonObject jsonObject2 in jsonArray)
			{
				int num3 = int.Parse(jsonObject2["type"].ToString());
				array2[num2] = int.Parse(jsonObject2["value"].ToString());
				if (num3 == 1)
				{
					array[num2] = "Store_coin_4";
				}
				else if (num3 == 2)
				{
					array[num2] = "Store_diamond_2";
				}
				else
				{
					array[num2] = num3.ToString();
				}
				num2++;
			}
			PanelGiftBoxUICtrl.DefaultChangeData(array, array2);
			// A pooled gift box shows the rewards; its fly-out callback goes to
			// RequestTopUpCallBack, which clears the purchase flags.
			PanelGiftBoxUICtrl go = EntranceSceneCtrl.Instance.simplePool.GetGo<PanelGiftBoxUICtrl>(null);
			go.InitData(array, array2, delegate(TipFlyMessage[] message)
			{
				this.RequestTopUpCallBack(message);
			});
			TDGAModel.OnChargeSuccess(PlayerProfile.LoadTDGAOrderID());
		}
	}

	public void HandlePurchasedItemInEditor(int type, int mount)
	{
		// Editor path: fires the activity event with the current activity id, then asks the server
		// directly to add money or diamonds.
		if (Event_ActicitRechargeSuccess != null)
		{
			Event_ActicitRechargeSuccess(ActivityMode.instance.ActicityID);
		}
		// Any other type sends nothing and caches the amount under key 0. Dictionary.Add throws on
		// a key already present, so each pending request needs a distinct id.
		int num = 0;
		switch ((RALREREL.IMPORTANT_DATA_TYPE)type)
		{
		case RALREREL.IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_MONEY:
			num = NetMgr.SendActImportantData(RALREREL.IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_MONEY, (uint)mount, RALREREL.CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, RALREREL.CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_RECHARGE, new CallbackDelegate(this.RequestMoneyCallBack));
			break;
		case RALREREL.IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND:
			num = NetMgr.SendActImportantData(RALREREL.IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND, (uint)mount, RALREREL.CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, RALREREL.CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_RECHARGE, new CallbackDelegate(this.RequestDiamondCallBack));
			break;
		}
		this.purchaseCachedDict.Add(num, mount);
	}

	public void RequestMoneyCallBack(int msgID, object data, bool isSucceed)
	{
		// The flags are cleared before the success check, so a failed request also ends the
		// purchase.
		IsPurchasing = false;
		NetMgr.Instance.DisablePauseTimeoutReconnect = false;
		if (isSucceed)
		{
			// The amount comes from the entry HandlePurchasedItemInEditor cached under this
			// message id; that entry is removed on success and on failure alike.
			int num = this.purchaseCachedDict[msgID];
			string[] array = new string[]
			{
				"Store_coin_4"
			};
			int[] array2 = new int[]
			{
				num
			};
			PanelGiftBoxUICtrl.DefaultChangeData(array, array2);
			PanelGiftBoxUICtrl go = EntranceSceneCtrl.Instance.simplePool.GetGo<PanelGiftBoxUICtrl>(null);
			go.InitData(array, array2, delegate(TipFlyMessage[] message)
			{
				this.RequestTopUpCallBack(message);
			});
			TDGAModel.OnChargeSuccess(PlayerProfile.LoadTDGAOrderID());
		}
		this.purchaseCachedDict.Remove(msgID);
	}

	public void RequestDiamondCallBack(int msgID, object data, bool isSucceed)
	{
		// Same flow as RequestMoneyCallBack, but the reward is shown as diamonds.
		IsPurchasing = false;
		NetMgr.Instance.DisablePauseTimeoutReconnect = false;
		if (isSucceed)
		{
			int num = this.purchaseCachedDict[msgID];
			string[] array = new string[]
			{
				"Store_diamond_2"
			};
			int[] array2 = new int[]
			{
				num
			};
			PanelGiftBoxUICtrl.DefaultChangeData(array, array2);
			PanelGiftBoxUICtrl go = EntranceSceneCtrl.Instance.simplePool.GetGo<PanelGiftBoxUICtrl>(null);
			go.InitData(array, array2, delegate(TipFlyMessage[] message)
			{
				this.RequestTopUpCallBack(message);
			});
			TDGAModel.OnChargeSuccess(PlayerProfile.LoadTDGAOrderID());
		}
		this.purchaseCachedDict.Remove(msgID);
	}

	public void RequestTopUpCallBack(TipFlyMessage[] messages)
	{
		// Every reward is set to fly toward the player before PanelGiftBoxUICtrl plays its default
		// animation, and the purchase flags are cleared only after that.
		for (int i = 0; i < messages.Length; i++)
		{
			messages[i].flyType = TipFlyMessage.FlyType.Player;
			WelvaroDebug.Log("内购", "充值成功播放动画 " + messages[i].name, WelvaroDebug.SymbolType.Dash);
			WelvaroDebug.Log("内购", "充值成功播放动画 " + messages[i].mount, WelvaroDebug.SymbolType.Dash);
		}
		PanelGiftBoxUICtrl.DefaultCallBack(messages);
		IsPurchasing = false;
		NetMgr.Instance.DisablePauseTimeoutReconnect = false;
		WelvaroDebug.Log("内购", "充值成功播放动画 " + messages.Length, WelvaroDebug.SymbolType.Dash);
	}

	public void gameCenterLoadCallBack(string s)
	{
		PlayerPrefs.SetString("gameCenterName", s);
	}

	public void facebookLoadCallBack(string js)
	{
		// The connection status picks one of two modes. FaceBookBoth, which LoadCallBack sets
		// after a successful bind, means: save the id, log in again and reset the status. Any
		// other status parses the name and picture and asks the server to bind.
		JsonObject jsonObject = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(js);
		this.facebookID = jsonObject["id"].ToString();
		if (NetMgr.Instance.serverConnectStatus == ServerLoginStatus.FaceBookBoth)
		{
			PlayerProfile.SaveFaceBookID(this.facebookID);
			NetMgr.GameLogin();
			NetMgr.Instance.serverConnectStatus = ServerLoginStatus.None;
		}
		else
		{
			// The display name is the first space-separated word cut to ten characters, e.g.
			// "Abcdefghijkl Xyz" gives "Abcdefghij".
			this.facebookName = jsonObject["name"].ToString().Split(new char[]
			{
				' '
			})[0];
			if (this.facebookName.Length > 10)
			{
				this.facebookName = this.facebookName.Substring(0, 10);
			}
			WelvaroDebug.Log("FacebookLoadCallback", "Facebook Name : " + this.facebookName, WelvaroDebug.SymbolType.Dash);
			// The avatar address is read from picture.data.url and becomes the player's head URL
			// before the bind request is sent.
			JsonObject jsonObject2 = jsonObject["picture"] as JsonObject;
			JsonObject jsonObject3 = jsonObject2["data"] as JsonObject;
			this.facebookUrl = jsonObject3["url"].ToString();
			GamePlayerModel.UserData.HeadUrl = this.facebookUrl;
			PlayerDate.Instance.FriendSystemInstance.isFacebookLogin = true;
			WelvaroDebug.Log("SDK 回调", "FaceBook登陆成功", WelvaroDebug.SymbolType.Tag_LY);
			NetMgr.Client_Request_Bind_FaceBook(this.facebookID, this.facebookName, GamePlayerModel.UserData.HeadUrl, new CallbackDelegate(this.LoadCallBack));
		}
	}public void facebookLoginFailed(string reason)
    {
        // Failure only logs the reason and lets pause-timeout reconnects happen again.
        WelvaroDebug.Log("SDK 回调", "FaceBook登陆失败：" + reason, WelvaroDebug.SymbolType.Tag_LY);
        NetMgr.Instance.DisablePauseTimeoutReconnect = false;
    }

	public void LoadCallBack(int msgID, object data, bool isSucceed)
	{
		// On success the id and name are persisted, the login award flag is set and the status is
		// switched to FaceBookBoth before the socket closes. While that status holds,
		// facebookLoadCallBack takes its login branch.
		if (isSucceed)
		{
			TDGAModel.UserDefineEvent(SelfEvent.LoadFaceBook);
			PlayerProfile.SaveFaceBookID(this.facebookID);
			PlayerProfile.SaveFaceBookName(this.facebookName);
			NetMgr.Instance.getFaceBookLoginAward = true;
			NetMgr.Instance.serverConnectStatus = ServerLoginStatus.FaceBookBoth;
			NetMgr.Instance.CloseSocket("登陆facebook");
			if( Event_BindFacebookFinished!= null )
				Event_BindFacebookFinished();
			WelvaroDebug.Log("服务器回调:", "facebook绑定成功", WelvaroDebug.SymbolType.Tag_LY);
		}
		else
		{
			WelvaroDebug.Log("服务器回调:", "facebook绑定失败", WelvaroDebug.SymbolType.Tag_LY);
		}
		// Cleared on both outcomes, so reconnects resume whether or not the bind worked.
		NetMgr.Instance.DisablePauseTimeoutReconnect = false;
	}

	public void FaceBookFriendListCallBack(string js)
	{
		// Collects every friend id from data[] and sends them in one request; an empty list sends
		// nothing. Success chains into AddCallback, then RequestFriendListFinish.
		JsonObject jsonObject = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(js);
		JsonArray jsonArray = jsonObject["data"] as JsonArray;
		List<string> list = new List<string>();
		for (int i = 0; i < jsonArray.Count; i++)
		{
			JsonObject jsonObject2 = jsonArray[i] as JsonObject;
			list.Add(jsonObject2["id"].ToString());
		}
		if (jsonArray.Count > 0)
		{
			NetMgr.Client_Request_Add_FacebookFriend(list, new CallbackDelegate(this.AddCallback));
		}
	}

	public void AddCallback(int msgID, object data, bool isSucceed)
	{
		if (isSucceed)
		{
			NetMgr.Client_Request_FriendList(new CallbackDelegate(this.RequestFriendListFinish));
		}
	}

	public void RequestFriendListFinish(int msgID, object data, bool isSucceed)
	{
		if (isSucceed)
		{
			// When isSucceed is true, data is read as a Friends_module_info. The friend panel
			// replays its opening animation and stamps RequestTime only if it is the UI currently
			// open.
			PRITANIA.Friends_module_info friends_module_info = (PRITANIA.Friends_module_info)data;
			if (friends_module_info.status == PRITANIA.FRIEND_MODULE_ACT_RETURN_STATUS.FRIEND_MODULE_ACT_RETURN_STATUS_SUCCESS)
			{
				PlayerDate.Instance.FriendSystemInstance.RefreshData(friends_module_info);
				if (PanelFriendUICtrl.Instance != null && UIMgr.Instance.GetCurrentOpenedUIName() == "PanelFriendUI")
				{
					PanelFriendUICtrl.Instance.OpenUIAnimation();
					PanelFriendUICtrl.RequestTime = GameData.mServerTimestamp;
				}
				if (Event_RefreshFriendListSuccess != null)
				{
					Event_RefreshFriendListSuccess();
				}
				WelvaroDebug.Log("FriendModel", "刷新列表数据完成", WelvaroDebug.SymbolType.Tag_Zzz);
			}
			else
			{
				Log.Error("出错啦" + friends_module_info.status);
			}
		}
		NetMgr.Instance.DisablePauseTimeoutReconnect = false;
	}

	public void GetPurchasPrice(string js)
	{
		Log.Warning(" SdkToU3d.GetBuyPrice");
		Log.Warning("数据：" + js);
		// Expects at least twelve products, each with a pipe-separated description: field 1 is the
		// virtual amount and field 2 its type. For example, "x|800|1" gives amount 800 and type 1.
		JsonData jsonData = JsonMapper.ToObject(js);
		JsonData jsonData2 = jsonData["products"];
		for (int i = 0; i < 12; i++)
		{
			this.myPurchaseRealPrice[i] = double.Parse(jsonData2[i]["price"].ToString());
			this.myPurchaseVirtualPrice[i] = int.Parse(jsonData2[i]["description"].ToString().Split(new char[]
			{
				'|'
			})[1]);
			this.myPurchaseVirtualType[i] = int.Parse(jsonData2[i]["description"].ToString().Split(new char[]
			{
				'|'
			})[2]);
		}
		// Type 1 products are packed into slots 0-5 and type 0 into slots 6-11; other types are
		// dropped. A half with fewer than six entries keeps zeros, which sort to its front, and a
		// seventh type 0 product indexes past slot 11 and throws.
		int[] array = new int[12];
		double[] array2 = new double[12];
		int num = 0;
		for (int j = 0; j < 12; j++)
		{
			if (this.myPurchaseVirtualType[j] == 1)
			{
				array[num] = this.myPurchaseVirtualPrice[j];
				array2[num] = this.myPurchaseRealPrice[j];
				num++;
			}
		}
		num = 6;
		for (int k = 0; k < 12; k++)
		{
			if (this.myPurchaseVirtualType[k] == 0)
			{
				array[num] = this.myPurchaseVirtualPrice[k];
				array2[num] = this.myPurchaseRealPrice[k];
				num++;
			}
		}
		// Exchange sort of each half by ascending real price, swapping the virtual amount along so
		// pairs stay together; the int passes exactly through the double temp. E.g. prices
		// [4.99,0.99] become [0.99,4.99].
		for (int l = 0; l < 6; l++)
		{
			for (int m = l + 1; m < 6; m++)
			{
				if (array2[l] > array2[m])
				{
					double num2 = array2[l];
					array2[l] = array2[m];
					array2[m] = num2;
					num2 = (double)array[l];
					array[l] = array[m];
					array[m] = (int)num2;
				}
			}
		}
		for (int n = 6; n < 12; n++)
		{
			for (int num3 = n + 1; num3 < 12; num3++)
			{
				if (array2[n] > array2[num3])
				{
					double num2 = array2[n];
					array2[n] = array2[num3];
					array2[num3] = num2;
					num2 = (double)array[n];
					array[n] = array[num3];
					array[num3] = (int)num2;
				}
			}
		}
		// The sorted values replace the fields, then the currency code is stored and listeners are
		// told to refresh the displayed prices.
		for (int num4 = 0; num4 < 12; num4++)
		{
			this.myPurchaseVirtualPrice[num4] = array[num4];
			this.myPurchaseRealPrice[num4] = array2[num4];
			UnityEngine.Debug.LogWarning(this.myPurchaseVirtualPrice[num4] + "myPurchaseVirtualPrice");
			UnityEngine.Debug.LogWarning(this.myPurchaseRealPrice[num4] + "myPurchaseRealPrice");
		}
		this.currencyCode = jsonData["currencyCode"].ToString();
		if (Event_RefreshPurchasePrice != null)
		{
			Event_RefreshPurchasePrice();
		}
	}

	public void FacebookShareCallBack(string result)
	{
		// Any completed share is saved as shared, but only the result "hasReward" asks the server
		// to add five diamonds, which ReturnShareReward then shows.
		PlayerProfile.SaveIsFaceBookShare(true);
		NetMgr.Instance.DisablePauseTimeoutReconnect = false;
		if (result.Equals("hasReward"))
		{
			NetMgr.SendActImportantData(RALREREL.IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND, 5u, RALREREL.CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, RALREREL.CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_UPDATE_IMPORTANT_DATA, new CallbackDelegate(this.ReturnShareReward));
		}
	}

	public void FacebookShareFailed()
	{
		NetMgr.Instance.DisablePauseTimeoutReconnect = false;
	}

	public void ReturnShareReward(int msgID, object data, bool isSucceed)
	{
		if (isSucceed)
		{
			// On success, the five diamonds are logged as a Facebook-share gain and shown in a
			// pooled gift box under the fixed entry 150017 with the default fly animation.
			TDGAModel.GetDiamondStatistics(5.0, GetDiamondType.facebookshare);
			string[] array = new string[]
			{
				150017.ToString()
			};
			int[] array2 = new int[]
			{
				5
			};
			PanelGiftBoxUICtrl.DefaultChangeData(array, array2);
			PanelGiftBoxUICtrl go = EntranceSceneCtrl.Instance.simplePool.GetGo<PanelGiftBoxUICtrl>(null);
			go.InitData(array, array2, new GiftBoxCallBack(this.GiftCallBack));
		}
	}

	public void GiftCallBack(TipFlyMessage[] flyMessages)
	{
		PanelGiftBoxUICtrl.DefaultCallBack(flyMessages);
	}

	public void UpdateFaceBookHeadUrl(string url)
	{
		Log.Debug(url);
		// Same name and picture parsing as the bind branch of facebookLoadCallBack, but the
		// picture URL is sent as a base-info update. HeadUrl is set now and set again when the
		// server confirms.
		JsonObject jsonObject = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(url);
		this.facebookID = jsonObject["id"].ToString();
		this.facebookName = jsonObject["name"].ToString().Split(new char[]
		{
			' '
		})[0];
		if (this.facebookName.Length > 10)
		{
			this.facebookName = this.facebookName.Substring(0, 10);
		}
		WelvaroDebug.Log("FacebookLoadCallback", "Facebook Name : " + this.facebookName, WelvaroDebug.SymbolType.Dash);
		JsonObject jsonObject2 = jsonObject["picture"] as JsonObject;
		JsonObject jsonObject3 = jsonObject2["data"] as JsonObject;
		this.facebookUrl = jsonObject3["url"].ToString();
		GamePlayerModel.UserData.HeadUrl = this.facebookUrl;
		NetMgr.UpdateFacebookHeadUrl(new Clinet_request_modify_base_info
		{
			url = this.facebookUrl
		}, delegate(int msgID, object data, bool isSucceed)
		{
			this.UpdateFaceBookHeadUrlCallback(msgID, data, isSucceed);
		});
	}

	private void UpdateFaceBookHeadUrlCallback(int msgID, object data, bool isSucceed)
	{
		if (isSucceed)
		{
			GamePlayerModel.UserData.HeadUrl = this.facebookUrl;
		}
	}
}
