/*
 * Persists player and debug settings in PlayerPrefs through the typed save and load helpers at the
 * bottom of PlayerProfile. Bools and ints become text, and each text is stored under
 * SecurityTool.EncryptString(key) as the encryption of key + "@" + value. Loading decrypts it,
 * splits at the first '@' and returns the value only when the embedded key matches. Loads of
 * missing bool, int and long entries write their default back. Many keys join a base name with an
 * id, a format placeholder or GamePlayerModel.UserData.Id. PolygonImage, also here, redraws a
 * Simple UI Image from its sprite's own mesh.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;
public class PlayerProfile
{
	/// <summary>
	/// Public so other code can use the raw key names; KeyProfileVersion is written unencrypted by
	/// SaveProfileVersion, while KeyDeviceUniqueID goes through the encrypted path in
	/// CheckDeviceUniqueID.
	/// </summary>
	public static string KeyProfileVersion = "profile_version";
	public static string KeyDeviceUniqueID = "device_unique_id";
	private static string KeySaveIntTest = "save_int_test";
	private static string KeySaveServerListHashCode = "KeySaveServerListHashCode";
	private static string KeyDebugServerIndex ="debug_server_index";
	private static string KeyServerIp = "KeyServerIp";
	private static string KeyServerPort = "KeyServerPort";
	private static string KeyServerPortList = "KeyServerPortList";
	private static string KeyDebugAccountNumber = "account_number";  
	private static string KeySaveFaceBookID = "save_string_facebookid"; 
	private static string KeySaveFaceBookName = "save_string_facebookname"; 


	/// <summary>
	/// The {0} in this key and in the decorate, achievement and repair keys is filled by
	/// string.Format with an id, e.g. 42 gives "tutorial_index+42", so each id gets its own entry.
	/// </summary>
	private static string KeyTutorialIndex = "tutorial_index+{0}";
	private static string KeyFactoryHarvestTutorial = "factory_harvest_tutorial";
	private static string KeyDecorateBuildingID = "dcorate_building_index+{0}";
	private static string KeyRateGameDisplayed = "rate_game_displayed";





	private static string KeyIsNpcAcc = "debug_isNpcAcc";
	private static string KeyIsClickRecyli = "KeyIsClickRecyli";
	private static string KeySaveFacebookShareCouont = "save_facebookshare_count";
	private static string KeySaveShowRecommandFriend = "save_show_recommand_friend";
	private static string KeySavePlayerHeadUnLockInfo = "save_player_head_unlock_info";
	private static string KeyAchievementID = "Achievement_Id_+{0}";
	private static string KeyRepairBuildingID = "RepairBuilding_Id +{0}";

	private static string KeySaveFaceBookHeadUrl = "KeySaveFaceBookHeadUrl";
	private static string KeySaveFaceBookHeadID = "KeySaveFaceBookHeadID";

	private static string KeyCurUserAccounts  = "KeyCurUserAccounts";
	private static string KeyCurUserPasswrod  = "KeyCurUserPasswrod";
	private static string KeySavePlayerGameAccount = "KeySavePlayerGameAccount";

	public static int ProfileVersion = 1;

	private static string KeyAvatarIconSwitch = "KeyAvatarIconSwitch";


	//-------------发布基地数量时 需要显示的key---------BEGIN------
	private static string KeyLoadTownHallIsTip = "load_town_hall_is_tip";
	private static string KeySaveTownHallIsTipInUI = "save_town_hall_is_tip_in_ui";
	private static string KeyTownHallCurrentLevel = "key_town_hall_current_level";
	//-------------发布基地数量时 需要显示的key---------END------

	/// <summary>
	/// For debug purpose
	/// </summary>
	public static void SaveIntTest(int _test)
	{
		SaveIntValue(KeySaveIntTest, _test);
	}

	/// <summary>
	/// For debug purpose
	/// </summary>
	public static int LoadIntTest()
	{
		return LoadIntValue(KeySaveIntTest, 0);
	}

	/// <summary>
	/// For debug purpose
	/// </summary>
	public static bool HasIntTest()
	{
		// True only when the stored value is exactly 1; if nothing is stored, the load writes 0
		// first and this returns false.
		return LoadIntTest() == 1;
	}

	#region Clock Mode

	private static string KeyTargetFrameRate
	{
		// string.Format with no arguments returns the literal unchanged, so this key is fixed and
		// shared by every user, unlike the user-id keys below.
		get { return string.Format("TargetFrameRate_"); }
	}

	#endregion

	#region Pass Login

	private static string KeyShowAchievementHelp
	{
		// Embeds the current GamePlayerModel.UserData.Id, so the key, and the value it reaches,
		// follows whichever user is set at call time.
		get { return string.Format("{0}_show_achievement", GamePlayerModel.UserData.Id); }
	}

	private static string KeyTimeLimitAchievement
	{
		get { return string.Format("{0}_time_limit_achievement", GamePlayerModel.UserData.Id); }
	}

	private static string KeyFactoryHarvest
	{
		get { return string.Format("{0}_factory_harvest", GamePlayerModel.UserData.Id); }
	}

	/// <summary>
	/// 保存目标帧率
	/// </summary>
	public static void SaveTargetFrameRate(int value)
	{
		// Applies the rate to the engine and to AppMgr at once, then persists it;
		// LoadTargetFrameRate only reads the stored number and applies nothing.
		Application.targetFrameRate = value;
		AppMgr.GAME_FRAME_RATE = value;
		SaveIntValue(KeyTargetFrameRate, value);
	}
	
	/// <summary>
	/// 获取目标帧率
	/// </summary>
	public static int LoadTargetFrameRate()
	{
		// Falls back to 30 when nothing valid is stored, and LoadIntValue then writes that 30
		// back.
		return LoadIntValue(KeyTargetFrameRate, 30);
	}
	public static void SaveDebugIsClickRecyli(bool _bool)
	{
		SaveBoolValue(KeyIsClickRecyli,_bool);
	}
	public static bool LoadDebugIsClickRecyli()
	{
		return LoadBoolValue(KeyIsClickRecyli,false);
	}
	public static void SaveDebugIsNpcAcc(bool _bool)
	{
		SaveBoolValue(KeyIsNpcAcc,_bool);
	}
	public static bool LoadDebugIsNpcAcc()
	{
		return LoadBoolValue(KeyIsNpcAcc,false);
	}
	public static void SaveDebugServerIndex(int serverIndex)
	{
		SaveIntValue(KeyDebugServerIndex,serverIndex);
	}
	public static int LoadDebugServerIndex() {
		// The default index here is 1, not 0.
		return LoadIntValue(KeyDebugServerIndex,1);
	}

	/// <summary>
	/// 保存当前服务器配置表HashCode
	/// </summary>
	public static void SaveServerListHashCode(int hashCode)
	{
		SaveIntValue(KeySaveServerListHashCode,hashCode);
	}

	/// <summary>
	/// 获取当前服务器配置表HashCode
	/// </summary>
	public static int LoadServerListHashCode()
	{
		return LoadIntValue(KeySaveServerListHashCode,0);
	}

	public static void SaveServerIp(string serverIp)
	{
		SaveStringValue(KeyServerIp,serverIp);
	}
	public static string LoadServerIp() {
		return LoadStringValue(KeyServerIp);
	}
	public static void SaveServerPortList(string serverPortList)
	{
		SaveStringValue(KeyServerPortList,serverPortList);
	}

	public static string LoadServerPortList() 
	{
		// The stored value is a colon-separated list, e.g. "8001:8002:8003" splits into three
		// entries; a missing value splits into one empty string, so the result is then empty.
		string[] portList=  LoadStringValue(KeyServerPortList).Split(':');
		// Picks one entry by RandomTools.Int over indices 0 to Length-1, so repeated calls may
		// return different ports.
		return portList[RandomTools.Int(0,portList.Length-1)];
	}

	#region 获取服务器测试端口
	/// <summary>
	/// 获取服务器测试端口
	/// </summary>
	public static int LoadServerPort()
	{
		return LoadIntValue(KeyServerPort,0);
	}

	/// <summary>
	/// 保存服务器测试端口
	/// </summary>
	public static void SaveServerPort(int serverPort)
	{
		SaveIntValue(KeyServerPort,serverPort);
	}
	
	#endregion	 
	public static void SaveDebugAccountNumber(string number)
	{
		SaveStringValue(KeyDebugAccountNumber, number);
	}
	public static string LoadDebugAccountNumber() 
	{
		return LoadStringValue(KeyDebugAccountNumber);
	}

	public static void SaveAchievementIdValue(int id,int value) 
	{
		// Id 5 gives the key "Achievement_Id_+5"; the load below defaults to -1 for ids never
		// saved.
		var key = string.Format(KeyAchievementID,id);
		SaveIntValue(key,value);
	}
	public static  int LoadAchievementIdValue(int id)
	{
		var key = string.Format(KeyAchievementID,id);
		return LoadIntValue(key,-1);
	}
	
	public static void SaveRepairBuildingCount(int id,int value) 
	{
		// Each building id keeps its own counter; ids never saved load as 0.
		var key = string.Format(KeyRepairBuildingID,id);
		SaveIntValue(key,value);
	}
	public static  int LoadRepairBuildingCount(int id)
	{
		var key = string.Format(KeyRepairBuildingID,id);
		return LoadIntValue(key,0);
	}


	/// <summary>
	/// 保存建筑物是否装饰鼠标点击过的状态
	/// </summary>
	public static void SaveDecorateBuildingIsClickValue(int id,bool value)
	{
		var key = string.Format(KeyDecorateBuildingID,id);
		SaveBoolValue(key,value);
	}



	/// <summary>
	/// 读取建筑物是否装饰鼠标点击过的状态
	/// </summary>
	public static bool LoadDecorateBuildingIsClickValue(int id)
	{
		var key = string.Format(KeyDecorateBuildingID,id);
		return LoadBoolValue(key,false);
	}

	/// <summary>
	/// 保存收获教程是否完成的状态
	/// </summary>
	public static void SaveFactoryHavestTutorialValue(bool finalValue)
	{
		// Joins a fixed prefix with the per-user KeyFactoryHarvest, e.g. user id 7 gives
		// "factory_harvest_tutorial7_factory_harvest", so each user has a separate completion
		// flag.
		SaveBoolValue(KeyFactoryHarvestTutorial + KeyFactoryHarvest,finalValue);
	}
	/// <summary>
	/// 加载收获教程是否完成
	/// </summary>
	public static bool IsFactoryHavestTutorialFinish()
	{
		return LoadBoolValue(KeyFactoryHarvestTutorial + KeyFactoryHarvest,false);
	}

	/// <summary>
	/// 保存FaceBookID
	/// </summary>
	public static void SaveFaceBookID(string facebookid)
	{
		SaveStringValue(KeySaveFaceBookID,facebookid);
	}
	
	/// <summary>
	/// 加载FaceBookID
	/// </summary>
	public static string LoadFaceBookID()
	{
		return LoadStringValue(KeySaveFaceBookID);
	}
	
	/// <summary>
	/// 保存FaceBook名称
	/// </summary>
	public static void SaveFaceBookName(string facebookname)
	{
		SaveStringValue(KeySaveFaceBookName,facebookname);
	}
	
	/// <summary>
	/// 加载FaceBook名称
	/// </summary>
	public static string LoadFaceBookName()
	{
		return LoadStringValue(KeySaveFaceBookName);
	}

	public static string LoadFaceBookHeadUrl()
	{
		return LoadStringValue(KeySaveFaceBookHeadUrl);
	}

	public static void SaveFaceBookHeadUrl(string value)
	{
		SaveStringValue(KeySaveFaceBookHeadUrl,value);
	}
	public static int LoadFaceBookHeadID()
	{
		return LoadIntValue(KeySaveFaceBookHeadID,0);
	}

	public static void SaveFaceBookHeadID(int value)
	{
		SaveIntValue(KeySaveFaceBookHeadID,value);
	}

	public static int LoadUserAccount()
	{
		return LoadIntValue(KeyCurUserAccounts,0);
	}
	
	public static void SaveUserAccount(int value)
	{
		SaveIntValue(KeyCurUserAccounts,value);
	}
	
	public static string LoadUserPasswrod()
	{
		return LoadStringValue(KeyCurUserPasswrod);
	}
	
	public static void SaveUserPasswrod(string value)
	{
		SaveStringValue(KeyCurUserPasswrod,value);
	}
	/// <summary>
	/// 保存成就帮助显示设置
	/// </summary>
	public static void SaveShowAchievementHelp(bool showHelp)
	{
		SaveBoolValue(KeyShowAchievementHelp, showHelp);
	}

	/// <summary>
	/// 获取成就帮助显示设置
	/// </summary>
	public static bool LoadShowAchievementHelp()
	{
		// Defaults to true, so help shows until it is saved as false for this user.
		return LoadBoolValue(KeyShowAchievementHelp, true);
	}

	public static void SaveTutorialIndex( int key )
	{
		// Takes the id from PlayerDate.USER_ID cast to int, not from GamePlayerModel.UserData.Id
		// like the other per-user keys; save and load must see the same id to reach the same
		// entry.
		var finalKey = string.Format( KeyTutorialIndex , (int)PlayerDate.USER_ID );
		SaveIntValue( finalKey , key );
	}
	public static int LoadeTutorialIndex()
	{
		var finalKey = string.Format( KeyTutorialIndex , (int)PlayerDate.USER_ID );
		return LoadIntValue( finalKey , 0 );
	}

	public static void SaveTimeLimitAchievement(List<TimeLimitAchievement> timeLimitData)
	{
		// Serializes the whole list with LitJson and overwrites the previous JSON for this user.
		string str = JsonMapper.ToJson(timeLimitData);
		SaveStringValue(KeyTimeLimitAchievement, str);
	}

	public static List<TimeLimitAchievement> LoadTimeLimitAchievement()
	{
		string str = LoadStringValue(KeyTimeLimitAchievement);
		// An empty result covers both a missing entry and one whose decrypted key did not match.
		if (string.IsNullOrEmpty(str))
		{
			// This fallback of three activity types with empty record lists is returned but not
			// stored; it is persisted only once SaveTimeLimitAchievement is called.
			List<TimeLimitAchievement> list = new List<TimeLimitAchievement>();
			TimeLimitAchievement limit = new TimeLimitAchievement();
			limit.type = (int) Cmd.ACTIVITY_TYPE.ACTIVITY_TYPE_STRETCH;//伸展台
			limit.recordList = new List<TimeLimitAchievementRecord>();
			list.Add(limit);
			limit = new TimeLimitAchievement();
			limit.type = (int) Cmd.ACTIVITY_TYPE.ACTIVITY_TYPE_WEDDING;//婚礼
			limit.recordList = new List<TimeLimitAchievementRecord>();
			list.Add(limit);
			limit = new TimeLimitAchievement();
			limit.type = (int) Cmd.ACTIVITY_TYPE.ACTIVITY_TYPE_AMUSEPARK;//游乐园
			limit.recordList = new List<TimeLimitAchievementRecord>();
			list.Add(limit);
			return list;
		}
		// Parsed with LitJson; malformed JSON is not caught here.
		return JsonMapper.ToObject<List<TimeLimitAchievement>>(str);
	}

	public static void SaveRateGameDisplayed(bool displayed)
	{
		// Joins a fixed prefix with the per-user KeyRateGameCount, so the displayed flag is kept
		// per user.
		var key = KeyRateGameDisplayed + KeyRateGameCount;
		SaveBoolValue(key, displayed);
	}

	public static bool LoadRateGameDisplayed()
	{
		var key = KeyRateGameDisplayed + KeyRateGameCount;
		return LoadBoolValue(key, false);
	}
	#endregion

	#region TDGA

	private static string KeyTDGAOrderID
	{
		get { return string.Format("{0}_TDGA_order_id", GamePlayerModel.UserData.Id); }
	}

	private static string KeyRateGameCount
	{
		get { return string.Format("{0}_rate_game_count", GamePlayerModel.UserData.Id); }
	}

	public static void SaveTDGAOrderID(string orderID)
	{
		SaveStringValue(KeyTDGAOrderID, orderID);
	}

	public static string LoadTDGAOrderID()
	{
		return LoadStringValue(KeyTDGAOrderID);
	}

	#endregion

	#region FacebookShare
	/// <summary>
	/// 保存Facebook 分享一次
	/// </summary>
	public static void SaveIsFaceBookShare(bool isShare)
	{
		SaveBoolValue(KeySaveFacebookShareCouont,isShare);
	}
	/// <summary>
	/// 加载facebook分享的显示状态
	/// </summary>
	public static bool LoadIsFaceBookShare()
	{
		return LoadBoolValue(KeySaveFacebookShareCouont,false);
	}

	#endregion

	#region TodyShowFriends
	/// <summary>
	/// 保存本日内是否显示过推荐好友
	/// </summary>
	/// <param name="isShow"></param>
	public static void SaveIsShowTodayReccommandFriends(bool isShow)
	{
		SaveBoolValue(KeySaveShowRecommandFriend,isShow);
	}
	/// <summary>
	/// 加载今日内推荐好友显示状态
	/// </summary>
	/// <returns>true 表示显示过了</returns>
	public static bool  LoadIsShowTodayReccommandFriends()
	{
		return LoadBoolValue(KeySaveShowRecommandFriend,false);
	}

	#endregion

	#region 头像解锁信息

	/// <summary>
	/// 保存头像解锁状态：
	/// 1：已解锁，2：未解锁 -1：未知状态
	/// </summary>
	/// <param name="headId"></param>
	/// <param name="status"></param>
	public static void SavePlayerHeadUnLockInfo(int headId,int  status)
	{
		// The head id is appended directly, e.g. head 3 gives "save_player_head_unlock_info3".
		SaveIntValue(KeySavePlayerHeadUnLockInfo + headId,status);
	}
	public static int LoadPlayerHeadUnLockInfo(int headId)
	{
		return LoadIntValue(KeySavePlayerHeadUnLockInfo + headId,-1);
	}

	#endregion


	#region 玩家是否有游戏账号

	/// <summary>
	/// 保存玩家是否拥有游戏账号
	/// </summary>
	/// <param name="displayed"></param>
	public static void SavePlayerGameAccount(bool displayed)
	{
		// Appends the per-user SaveUserID text, so each user id has its own flag.
		SaveBoolValue(KeySavePlayerGameAccount + SaveUserID,displayed);
	}

	/// <summary>
	/// 加载玩家是否拥有游戏账号
	/// </summary>
	public static bool LoadPlayerGameAccount()
	{
		return  LoadBoolValue(KeySavePlayerGameAccount + SaveUserID,false);
	}

	/// <summary>
	/// 获取saveUserID
	/// </summary>
	private static string SaveUserID
	{
		get { return string.Format("{0}_save_user_id", GamePlayerModel.UserData.Id); }
	}

	#endregion

	#region 玩家是否点击发布基地列表

	/// <summary>
	/// 保存发布基地是否有数字提示
	/// </summary>
	/// <param name="isTip"></param>
	public  static  void SaveTownHallIsTip(bool isTip)
	{
		SaveBoolValue(KeyLoadTownHallIsTip,isTip);
	}
	/// <summary>
	/// 加载发布基地 是否显示提示
	/// </summary>
	public static bool LoadTownHallIsTip()
	{
		return LoadBoolValue(KeyLoadTownHallIsTip,false);
	}

	/// <summary>
	/// 保存发布基地界面的数字提示
	/// </summary>
	/// <param name="isTip"></param>
	public static void SaveTownHallIsTipInUI(bool isTip)
	{
		SaveBoolValue(KeySaveTownHallIsTipInUI,isTip);
	}
	/// <summary>
	/// 获取发布基地界面的数字提示
	/// </summary>
	public static bool LoadTownHallIsTipInUI()
	{
		return LoadBoolValue(KeySaveTownHallIsTipInUI,false);
	}

	/// <summary>
	/// 保存当前的大本营等级
	/// </summary>
	/// <param name="level"></param>
	public static void SaveTownHallCurrentLevel(int level)
	{
		SaveIntValue(KeyTownHallCurrentLevel,level);
	}

	/// <summary>
	/// 获取当前的大本营等级
	/// </summary>
	public static int LoadTownHallCurrentLevel()
	{ 
		// Defaults to level 1 when nothing is stored.
		return LoadIntValue(KeyTownHallCurrentLevel,1);
	}
	#endregion

	/// <summary>
	/// 保存头像图标开关
	/// </summary>
	/// <param name="isTip"></param>
	public static void SaveTownHallAvatarIconSwitch (bool isTip)
	{
		SaveBoolValue(KeyAvatarIconSwitch,isTip);
	}

	/// <summary>
	/// 加载头像图标开关
	/// </summary>
	public static bool LoadTownHallAvatarIconSwitch()
	{
		// Defaults to true, unlike most flags in this class.
		return  LoadBoolValue(KeyAvatarIconSwitch,true);
	}

	#region Common

	public static void ClearProfile()
	{
		// DeleteAll removes every PlayerPrefs entry, including the device UID and keys written
		// outside this class; Save flushes the deletion at once.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}

	public static bool CheckDeviceUniqueID()
	{
		// LoadStringValue gives empty both when no UID was stored and when the stored entry does
		// not decode to this key.
		string previousUID = LoadStringValue(KeyDeviceUniqueID);
		if (!string.IsNullOrEmpty(previousUID))
		{
			// Returns false when the stored UID differs from the current device's.
			return previousUID.Equals(CommonTools.GetDeviceUID());
		}

		// No usable UID is stored, as on a first run or after ClearProfile, so the current device
		// UID is adopted and accepted.
		SaveStringValue(KeyDeviceUniqueID, CommonTools.GetDeviceUID());
		return true;
	}

	public static bool HasKey(string key)
	{
		// Callers pass the plain key, and the same encryption used when saving locates the entry;
		// only presence is checked, not whether the value decrypts to a matching key.
		var encryptKey = SecurityTool.EncryptString(key);
		return PlayerPrefs.HasKey(encryptKey);
	}



	#endregion

	#region Base

	private static void SaveProfileVersion(int version)
	{
		// Writes the raw key and int directly, outside the encrypted key@value format that every
		// other saver uses.
		PlayerPrefs.SetInt(PlayerProfile.KeyProfileVersion, version);
		PlayerPrefs.Save();
	}

	private static void SaveBoolValue(string key, bool finalValue)
	{
		// true is stored as 1 and false as 0.
		SaveIntValue(key, finalValue == true ? 1 : 0);
	}

	private static void SaveIntValue(string key, int finalValue)
	{
		// Ints and longs are kept as decimal text, which the loaders read back with int.Parse or
		// long.Parse.
		SaveStringValue(key, finalValue.ToString());
	}

	private static void SaveLongValue(string key, long finalValue)
	{
		SaveStringValue(key, finalValue.ToString());
	}

	private static void SaveStringValue(string key, string finalValue)
	{
		// The PlayerPrefs key is the encrypted plain key, and the value encrypts key + "@" +
		// value, e.g. "key_town_hall_current_level@3"; embedding the key lets LoadStringValue
		// reject a value not stored under the key it was asked for.
		string encryptKey = SecurityTool.EncryptString(key);

		var encryptVal = CombineEncryptKeyAndValue(key, finalValue);
		PlayerPrefs.SetString(encryptKey, encryptVal);
		// Each save flushes PlayerPrefs to storage at once.
		PlayerPrefs.Save();
	}

	private static bool LoadBoolValue(string key, bool defaultValue)
	{
		var loadedValue = LoadStringValue(key);
		if (!string.IsNullOrEmpty(loadedValue))
		{
			// Any stored number other than 1 reads as false; int.Parse throws if the text is not
			// an integer.
			int intValue = int.Parse(loadedValue);
			return intValue == 1 ? true : false;
		}
		else
		{
			// A missing or rejected entry is replaced by the default, so this load also writes and
			// flushes PlayerPrefs.
			SaveBoolValue(key, defaultValue);
			return defaultValue;
		}
	}

	private static int LoadIntValue(string key, int defaultValue)
	{
		var loadedValue = LoadStringValue(key);
		if (!string.IsNullOrEmpty(loadedValue))
		{
			int intValue = int.Parse(loadedValue);
			return intValue;
		}
		else
		{
			// Writing the default back means later loads return that same value even if nothing
			// else saves it.
			SaveIntValue(key, defaultValue);
			return defaultValue;
		}
	}

	/// <summary>
	/// Public, unlike the other typed loaders; it parses with long.Parse.
	/// </summary>
	public static long LoadLongValue(string key, long defaultValue)
	{
		var loadedValue = LoadStringValue(key);
		if (!string.IsNullOrEmpty(loadedValue))
		{
			long longValue = long.Parse(loadedValue);
			return longValue;
		}
		else
		{
			SaveLongValue(key, defaultValue);
			return defaultValue;
		}
	}

	private static string LoadStringValue(string key)
	{
		string encryptKey = SecurityTool.EncryptString(key);
		if (PlayerPrefs.HasKey(encryptKey))
		{
			string encryptVal = PlayerPrefs.GetString(encryptKey);

			var splitedVal = SplitDecryptKeyAndValue(encryptVal);

			// The split yields at most two parts, so a length of 2 means an '@' was found.
			if (splitedVal != null && splitedVal.Length == 2)
			{
				// Keys must contain no '@': the split is made at the first one, so such a key's
				// part would not match and the load would return empty.
				if (splitedVal[0].Equals(key))
				{
					return splitedVal[1];
				}
				else
				{
					return string.Empty;
				}
			}
			else
			{
				return string.Empty;
			}
		}
		else
		{
			return string.Empty;
		}
	}

	private static string CombineEncryptKeyAndValue(string key, string val)
	{
		return SecurityTool.EncryptString(key + "@" + val);
	}

	private static string[] SplitDecryptKeyAndValue(string encryptString)
	{
		if (!string.IsNullOrEmpty(encryptString))
		{
			var decryptString = SecurityTool.DecryptString(encryptString);
			// A count of 2 splits only at the first '@', so values may hold '@' themselves, e.g.
			// "k@a@b" gives "k" and "a@b".
			var arr = decryptString.Split(new char[] { '@' }, 2);
			return arr;
		}

		// Null stands for an empty stored string, and the caller then returns empty.
		return null;
	}

	#endregion
}

namespace UnityEngine.UI
{
	/// <summary>
	/// Replaces a Simple Image's four-vertex quad with the sprite's own vertices and triangles,
	/// stretched over the RectTransform.
	/// </summary>
	[AddComponentMenu("UI/Effects/PolygonImage", 16)]
	[RequireComponent(typeof(Image))]
	public class PolygonImage : BaseMeshEffect
	{
		private RectTransform rectTransform;
		private Image image;
		/// <summary>
		/// Scratch buffers shared by all instances; UIVertex is a struct, so each Add copies the
		/// current contents of vertice.
		/// </summary>
		static Vector3[] fourCorners = new Vector3[4];
		static UIVertex vertice = new UIVertex();

		protected PolygonImage() { }

		public override void ModifyMesh(VertexHelper vh)
		{
			if (!isActiveAndEnabled)
			{
				return;
			}
		
			// The components are looked up on first use and then cached.
			if (rectTransform == null)
			{
				rectTransform = GetComponent<RectTransform>();
			}

			if (image == null)
			{
				image = GetComponent<Image>();
			}

			// Only Simple images are remeshed; sliced, tiled and filled types keep their default
			// mesh.
			if (image.type != Image.Type.Simple)
			{
				return;
			}

			Sprite sprite = image.overrideSprite;
			// With no sprite there is no mesh to copy, and a mesh of six indices, that is two
			// triangles, is left as the default quad.
			if (sprite == null || sprite.triangles.Length == 6)
			{
				return;
			}

			// The mesh is rebuilt only from the four-vertex quad; any other vertex count is left
			// alone.
			if (vh.currentVertCount != 4)
			{
				return;
			}

			// GetLocalCorners fills bottom-left, top-left, top-right and bottom-right, so corners
			// 0 and 2 span the whole rect.
			rectTransform.GetLocalCorners(fourCorners);

			int vertexCount = sprite.vertices.Length;
			var vertices = new List<UIVertex>(vertexCount);
			Vector2 texturePivot = sprite.bounds.center;
			// Reciprocals of the bounds size, so an offset from the bounds center times this lies
			// in -0.5..0.5.
			Vector2 cornerPivotFactor = new Vector2(1 / sprite.bounds.size.x, 1 / sprite.bounds.size.y);

			for (int i = 0; i < vertexCount; i++)
			{
				// Maps the vertex to 0..1 across the bounds, e.g. center (0,0), size (2,4) and
				// vertex (0.5,-1) give 0.75 and 0.25, which on a rect from (-50,-50) to (50,50)
				// lands at (25,-25).
				float factorX = (sprite.vertices[i].x - texturePivot.x) * cornerPivotFactor.x + 0.5f;
				float factorY = (sprite.vertices[i].y - texturePivot.y) * cornerPivotFactor.y + 0.5f;

				vertice.position = new Vector2(Mathf.Lerp(fourCorners[0].x, fourCorners[2].x, factorX), Mathf.Lerp(fourCorners[0].y, fourCorners[2].y, factorY));
				// Each vertex takes the Image color and the sprite's own UV for that index.
				vertice.color = image.color;
				vertice.uv0 = sprite.uv[i];

				vertices.Add(vertice);
			}

			int triangleCount = sprite.triangles.Length;
			var triangles = new List<int>(triangleCount);

			for (int i = 0; i < triangleCount; i++)
			{
				// Sprite triangle indices refer to the order of sprite.vertices, which is the
				// order the vertices were added above.
				triangles.Add(sprite.triangles[i]);
			}

			// Clearing drops the original quad before the sprite mesh is added.
			vh.Clear();
			vh.AddUIVertexStream(vertices, triangles);
		}
	}
}
