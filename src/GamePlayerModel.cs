/*
 * A static model holds the current player's GamePlayerData and applies changes to it.
 * ChangePlayerData calls ChangePlayerDataResult to validate and apply a change, then chooses how
 * to notify. With no position it raises Event_PlayerDataChangedNoneAnimation. With a position, a
 * positive value goes through IncreasePlayerData to a fly-tip UI event, and a negative value goes
 * through DecreasePlayerData to a label UI event plus Event_PlayerDataDecrease. CreatUserData must
 * run before InitializeData or any change, because those dereference userData without a null
 * check.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using protos.game_protobuf;
using protos;

public static class GamePlayerModel
{
	private static GamePlayerData userData;

	public static GamePlayerData UserData {
		get {
			return userData;
		}
		set {
			userData = value;
		}
	}

	/// <summary>
	/// Per-flow flags: index flow-1 holds 1 while pending, and CheckStringAddOrDeleteClear resets
	/// it to 0.
	/// </summary>
	static List<int> BothCheckingAction = new List<int>();

	/// <summary>
	/// The first entry is the PlayerPrefs key prefix, which gets the flow number appended.
	/// </summary>
	static string[] SendToSqlMessage = new string[]{ "PlayerDaterADDOrDEL" };

	public static System.Action<List<DeleteMessage>, Vector3> Event_PlayerDataDecrease;
	/// <summary> 无动画效果的玩家数据改变 </summary>
	public static System.Action<APPlayerDaterEnum, int> Event_PlayerDataChangedNoneAnimation;

	/// <summary> 有动画效果的玩家数据改变 </summary>
	public static System.Action<APPlayerDaterEnum, int> Event_PlayerDataChangeWithOutAnimation;

	public static System.Action Event_InitializeMainUIData;

	public static void AddOrDeleteDataBack(object param1, object param2)
	{
		// Acts only on the PlayerDataAddOrDele action, where param2 carries the flow number; both
		// arguments must be boxed ints, or the unboxing casts throw.
		if((int)param1 ==(int)PlayerActionEvent.PlayerDataAddOrDele)
		{
			CheckStringAddOrDeleteClear((int)param2);
		}		
	}
    

	/// <summary>
	/// 增加玩家数据.
	/// </summary>
	/// <param name="type">玩家数据类型.</param>
	/// <param name="value">增加/减少 (数值为正就是增加 ，数值为负是减少).</param>
	private static void IncreasePlayerData( APPlayerDaterEnum type, object value, Vector3 startPos)
	{
		// message.name takes a table id chosen by type; any other type leaves name unset.
		TipFlyMessage message = new TipFlyMessage();

		if( type == APPlayerDaterEnum.gold )
		{
			message.name = "150016";
		}
		else if( type == APPlayerDaterEnum.diamond )
		{
			message.name = "150017";
		}
		else if( type == APPlayerDaterEnum.exp )
		{
			message.name = "150028";
		}
		else if( type == APPlayerDaterEnum.activityMonetary )
		{
			message.name = "150031";
		}
		else if( type == APPlayerDaterEnum.friendshipPoint )
		{
			message.name = "150099";
		}
		else if( type == APPlayerDaterEnum.prosperity )
		{
			message.name = "150027";
		}

		// The zero vector serves as "no position", so a real start point at the origin also takes
		// the no-animation branch.
		if( startPos != default(Vector3) )
		{
			message.mount = ( int )value;
			message.flyType = TipFlyMessage.FlyType.Player;
			message.startPosition = startPos;

			UIEventManger.Instance.SendEvent( MainUIEvent.CreateTipFly, message );
		}
		else
		{
			if( Event_PlayerDataChangeWithOutAnimation != null )
			{
				Event_PlayerDataChangeWithOutAnimation.Invoke( type, ( int )value );
			}

		}
	}

	/// <summary>
	/// Decreases the player data.
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="value">减少的值</param>
	/// <param name="stratPos">From 点.</param>
	private static void DecreasePlayerData( APPlayerDaterEnum type, object value, Vector3 stratPos)
	{
		// Uses the same ids as IncreasePlayerData, parsed to int; an unmatched type leaves 0.
		int str = 0;//表里的id
		if( type == APPlayerDaterEnum.gold )
		{
			str = Convert.ToInt32( "150016" );
		}
		else if( type == APPlayerDaterEnum.diamond )
		{
			str = Convert.ToInt32( "150017" );
		}
		else if( type == APPlayerDaterEnum.exp )
		{
			str = Convert.ToInt32( "150028" );
		}
		else if( type == APPlayerDaterEnum.activityMonetary )
		{
			str = Convert.ToInt32( "150031" );
		}
		else if( type == APPlayerDaterEnum.friendshipPoint )
		{
			str = Convert.ToInt32( "150099" );
		}
		else if( type == APPlayerDaterEnum.prosperity )
		{
			str = Convert.ToInt32( "150027" );
		}

		int model = ( int )value;
		if( stratPos != default(Vector3) )
		{
			// The same single-item list goes both to the UI event and to Event_PlayerDataDecrease.
			List<DeleteMessage> str2 = new List<DeleteMessage>();
			str2.Add( new DeleteMessage( model, str ) );

			UIEventManger.Instance.SendEvent( MainUIEvent.CreateDelateLable, str2, stratPos );
			if( Event_PlayerDataDecrease != null )
			{
				Event_PlayerDataDecrease.Invoke( str2, stratPos );
			}
		}
		else
		{
			if( Event_PlayerDataChangeWithOutAnimation != null )
			{
				Event_PlayerDataChangeWithOutAnimation.Invoke( type, ( int )value );
			}
		}
	}

	/// <summary>
	/// 改变玩家数据.
	/// </summary>
	/// <param name="type">玩家数据的类型.</param>
	/// <param name="value">改变的数值 - 传增加或减少数值型整数.</param>
	/// <returns><c>true</c> if the change was applied.</returns>
	public static bool ChangePlayerDataResult( APPlayerDaterEnum type, object value )
	{
		// Each currency case rejects a change that would push the total below zero, returning
		// false without writing. For example, gold 30 with value -50 gives -20, so it returns
		// false and gold stays 30. The name, head URL and maxExp cases apply without checks,
		// maxProsperity does nothing, and unlisted types return true.
		switch( type )
		{
			case APPlayerDaterEnum.user_headUrl:
				userData.HeadUrl = ( string )value;
				break;
			
			case APPlayerDaterEnum.user_Name:
				userData.Name = ( ( string )value );
				break;
			
			case APPlayerDaterEnum.prosperity:
				if( userData.Prosperity + ( int )value < 0 )
				{
					return false;
				}

				userData.Prosperity += ( int )value;

				// The achievement receives the raw delta, which includes negative changes.
				TownHallModel.AddAchievement( AchievementType.Prosperous, ( int )value );

				break;
			
			case APPlayerDaterEnum.maxProsperity:
				break;
			
			case APPlayerDaterEnum.exp:
				// Only positive experience is accepted; 0 or a negative value returns false.
				if( ( int )value > 0 )
				{
					float buffVal = OperahouseSystem.instance.GetBuffType_Value( ( int )BuffType.ExpAdd );
					// The buff is applied as a multiplier and rounded up, so value 10 with buff
					// 1.25 gives CeilToInt(12.5) = 13.
					int addVal = Mathf.CeilToInt( buffVal * ( int )value );
					userData.Exp += addVal;
					int level = userData.Level;
					int maxExp = userData.MaxExp;
					// Level and maxExp are passed by ref, so the table lookup updates both from
					// the new experience total before they are written back.
					TableMgr.Instance.CheckLevelUpByCurExpAndLevel( userData.Exp, ref level, ref maxExp );
					userData.MaxExp = maxExp;
					if( userData.Level != level )
					{
						userData.Level = level;
					}

					// Runs on every positive experience gain while the level is 3 or more, not
					// only when that level is first reached.
					if( userData.Level >= 3 )
					{
						PlayerDate.Instance.FarmingBuildingMode.ResetAirAndPort();
					}
				}
				else
				{
					return false;
				}

				break;
			
			case APPlayerDaterEnum.maxExp:
				userData.MaxExp = ( int )value;
				break;
			
			case APPlayerDaterEnum.gold:
				if( userData.Gold + ( int )value < 0 )
				{
					return false;
				}

					// The negative-total check above used the unbuffed value. Gains are boosted,
					// for example 100 × 1.5 = 150, and the achievement records the boosted amount;
					// losses are applied as given.
					if( ( int )value > 0 )
					{
						float buffValue = OperahouseSystem.instance.GetBuffType_Value( ( int )BuffType.GoldAdd );
						int addValue = Mathf.CeilToInt( ( int )value * buffValue );

						TownHallModel.AddAchievement( AchievementType.Richman, addValue );

						userData.Gold += addValue;
					}
					else
					{
						userData.Gold += ( int )value;
					}
				break;
			
			case APPlayerDaterEnum.diamond:
				if( userData.Diamond + ( int )value < 0 )
				{
					return false;
				}

				// No buff applies to diamonds, unlike gold and experience.
				userData.Diamond += ( int )value;
				break;
			
			case APPlayerDaterEnum.friendshipPoint:
				if( userData.FriendshipPoint + ( int )value < 0 )
				{
					return false;
				}

				userData.FriendshipPoint += ( int )value;
				break;
			
			case APPlayerDaterEnum.activityMonetary:
				if( userData.ActivityCurrency + ( int )value < 0 )
				{
					return false;
				}

				userData.ActivityCurrency += ( int )value;
				break;
			case APPlayerDaterEnum.HalloweenCandy:
				if( userData.HallowmasCurrency + ( int )value < 0 )
				{
					return false;
				}

				userData.HallowmasCurrency += ( int )value;
				break;
			
		}
		return true;
	}

	public static void CheckStringAddOrDeleteClear(int flow)
	{
		// Flow 0 means nothing to clear. Otherwise the Count check guards the index, and for flow
		// 3 the key becomes the prefix plus "3", which is set to an empty string.
		if (flow==0)
		{
			return;
		}
		if(BothCheckingAction.Count>=flow && BothCheckingAction[flow-1] == 1)
		{
			BothCheckingAction[flow-1] = 0;
			PlayerPrefs.SetString(SendToSqlMessage[0]+flow.ToString(), string.Empty);
		}
	}
    
	/// <summary>
	/// Creates the player data.
	/// </summary>
	/// <param name="userId">User id.</param>
	public static void CreatUserData( int userId )
	{
		// The first call creates the record and records a load count. Later calls reuse the same
		// object and change only Id, so old values and delegate subscribers remain.
		if( userData == null )
		{
			userData = new GamePlayerData( userId );
			//---数数功能添加
			TDGAModel.RecordLoadCount();
		}
		else
		{
			UserData.Id = userId;
		}
	}

	//main ui init
	public static void InitializeData( object param1 )
	{
		// Needs userData created beforehand by CreatUserData.
		User_info finalUserinfo = ( User_info )param1;
		//--ｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ 等级相关
		int ret = 0;
		int level = TableMgr.Instance.GetLevelByCurExp( ( int )finalUserinfo.money.exp, ref ret );
		// This path bypasses the setter callbacks, so subscribers learn of the loaded values only
		// through Event_InitializeMainUIData at the end.
		userData.SetPlayerData( (int)finalUserinfo.@base.icon_index, level, ( string )finalUserinfo.@base.facebook_url, ( int )finalUserinfo.money.flourish );
		userData.Name = ComUtil.ParseUnicodeString( finalUserinfo.@base.name );
		// Maximum prosperity is seeded with the same flourish value as current prosperity.
		userData.MaxProsperity = (int)finalUserinfo.money.flourish;
		userData.Exp = (int)finalUserinfo.money.exp;
		userData.MaxExp = ret;
		userData.Gold = ( int )finalUserinfo.money.money;
		userData.Diamond = ( int )finalUserinfo.money.diamond;
		userData.FriendshipPoint = (int)finalUserinfo.money.friend_score;
		userData.Favorability = (int)finalUserinfo.@base.people_linking;
		userData.FavorabilityLevel = (int)finalUserinfo.@base.people_linking_level;
		userData.ActivityCurrency = 20000;
		userData.DailyTaskTotalScore = ( int )finalUserinfo.money.task_score;
		userData.AppCount = (int)finalUserinfo.money.app_count;
		if( Event_InitializeMainUIData != null )
		{
			Event_InitializeMainUIData.Invoke();
		}
	}

	/// <summary>
	/// gif box changePlayerData
	/// </summary>
	/// <param name="type"></param>
	/// <param name="value"></param>
	public static void GiftBoxChangePlayerData( APPlayerDaterEnum type, object value )
	{
		// A rejected change is only logged; nothing is thrown and the data is left as it was.
		bool ret = ChangePlayerDataResult( type, value );
		if( !ret )
		{
			Debug.LogError( "礼包增加玩家数据出错::类型::" + type.ToString() + ";;数值::" + value );
		}
	}
    /// <summary>
    /// 改变玩家数据.
    /// </summary>
    /// <param name="type">玩家数据类型.</param>
    /// <param name="value">减少/增加的值.</param>
    /// <param name="position">More then zero is within animation 动画 is between animation.</param>
    public static void ChangePlayerData( APPlayerDaterEnum type, object value, Vector3 position = default(Vector3) )		// default( Vector3 )  if then zero no begining from any point; or else has effect
	{
		// For non-name types, value must be a boxed int for the casts below. The name and head URL
		// types skip notification entirely, since casting their strings to int would throw.
		bool ret = ChangePlayerDataResult( type, value );
		if( ret )
		{
			if( type == APPlayerDaterEnum.user_Name || type == APPlayerDaterEnum.user_headUrl )
			{
			}
			else
			{
				if( position == default(Vector3) )
				{				
					// 无加减效果
					if( Event_PlayerDataChangedNoneAnimation != null )
					{
						// Listeners receive the requested value, not the amount actually applied;
						// a gain of 10 experience reports 10 even when the buff added 13.
						Event_PlayerDataChangedNoneAnimation.Invoke( type, ( int )value );
					}
				}
				else if( ( int )value > 0 )
				{
					IncreasePlayerData( type, value, position);
				}
				else if( ( int )value < 0 )
				{
					DecreasePlayerData( type, value, position);
				}
			}
			
		}
	}
	
	
	/// <summary>
	/// 检查是否有高像素的图， 有append _large 为高清的 ，没有的继续请求
	/// </summary>
	private static void CheckFacebookHealIsHD()
	{
		Debug.Log( "看看 =-&&&&&&&&&&    url是啥样的" + UserData.HeadUrl );
		
		// A null URL is skipped; a URL containing "50x50" triggers a new head URL request through
		// SdkToU3d using the stored Facebook id.
		if( UserData.HeadUrl != null )
		{
			if( UserData.HeadUrl .Contains( "50x50" ) )
			{
				Debug.Log( "我要替换  ----   url    了" );
				SdkToU3d.GetFacebookHeadUrlInfo( PlayerProfile.LoadFaceBookID() );
			}
		}
		
	}
	
}
