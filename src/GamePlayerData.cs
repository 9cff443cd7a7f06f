/*
 * Holds one player's profile and currency values behind properties. The HeadUrl, Icon, Prosperity
 * and Level setters notify listeners through public Action fields. HeadUrl, Icon and Level notify
 * only when the value actually changes, while Prosperity notifies on every set. SetPlayerData
 * writes the backing fields directly. It bulk-loads icon, level, head URL and prosperity without
 * raising any callback and without the icon save that the Icon setter does, but it still persists
 * the head URL through PlayerProfile.
 */
using UnityEngine;

public class GamePlayerData
{
	private int id;
	private string headUrl;
	private int icon;
	private string name;
	private int prosperity;
	private int maxProsperity;
	private int exp;
	private int maxExp;
	private int level;
	private int gold;
	private int diamond;
	private int friendshipPoint;
	private int activityCurrency;
	private int favorability;
	private int favorabilityLevel;
	private int hallowmasCurrency;
	private int dailyTaskTotalScore;
	private int appCount;

	/// <summary>
	/// Only the id is set here; every other field keeps its default (0 or null) until it is filled.
	/// </summary>
	public GamePlayerData( int userID )
	{
		id = userID;
	}

	public int Id {
		get {
			return id;
		}
		set {
			id = value;
		}
	}

	public string HeadUrl {
		get {
			return headUrl;
		}
		set {
			// Assigning the same URL again is ignored, so Delegate_HeadUrlChanged does not fire.
			if( value != headUrl )
			{
				headUrl = value;
				if( Delegate_HeadUrlChanged != null )
				{
					Delegate_HeadUrlChanged( headUrl );
				}
			}
		}
	}

	public System.Action<string> Delegate_HeadUrlChanged;

	public int Icon {
		get {
			return icon;
		}
		set {
			// On a real change, the new id is first saved through PlayerProfile, then stored, then
			// sent to listeners; an equal value skips all three steps.
			if( value != icon )
			{
				//save the users facebook avatar id
				PlayerProfile.SaveFaceBookHeadID( value );
				
				icon = value;
				if( Delegate_IconChanged != null )
				{
					Delegate_IconChanged( icon );
				}
			}
		}
	}

	public System.Action<int> Delegate_IconChanged;

	public string Name {
		get {
			return name;
		}
		set {
			name = value;
		}
	}

	public int Prosperity {
		get {
			return prosperity;
		}
		set {
			prosperity = value;
			// There is no equality check here, so listeners run even for an unchanged value, for
			// example after adding 0.
			if( Delegate_ProsperityChanged != null )
			{
				Delegate_ProsperityChanged( prosperity );
			}
		}
	}

	public System.Action<int> Delegate_ProsperityChanged;
	public int MaxProsperity {
		get {
			return maxProsperity;
		}
		set {
			maxProsperity = value;
		}
	}

	public int Exp {
		get {
			return exp;
		}
		set {
			exp = value;
		}
	}

	public int MaxExp {
		get {
			return maxExp;
		}
		set {
			maxExp = value;
		}
	}

	public int Level {
		get {
			return level;
		}
		set {
			// Change-only guard: setting the level it already has raises no Delegate_LevelChanged.
			if( level != value )
			{
				level = value;
				if( Delegate_LevelChanged != null )
				{
					Delegate_LevelChanged( level );
				}
			}
		}
	}

	public System.Action<int> Delegate_LevelChanged;

	public int Gold {
		get {
			return gold;
		}
		set {
			gold = value;
		}
	}

	public int Diamond {
		get {
			return diamond;
		}
		set {
			diamond = value;
		}
	}

	public int FriendshipPoint {
		get {
			return friendshipPoint;
		}
		set {
			friendshipPoint = value;
		}
	}

	public int ActivityCurrency {
		get {
			return activityCurrency;
		}
		set {
			activityCurrency = value;
		}
	}

	public int Favorability {
		get {
			return favorability;
		}
		set {
			favorability = value;
		}
	}

	public int FavorabilityLevel {
		get {
			return favorabilityLevel;
		}
		set {
			favorabilityLevel = value;
		}
	}

	public int HallowmasCurrency {
		get {
			return hallowmasCurrency;
		}
		set {
			hallowmasCurrency = value;
		}
	}

	public int AvatarID {
		get {
			// Computed on each read from the current id rather than stored, so it follows later Id
			// changes; for example, id 7 gives 700.
			return id * 100;
		}
	}

    public int DailyTaskTotalScore
    {
        get
        {
            return this.dailyTaskTotalScore;
        }
        set
        {
            this.dailyTaskTotalScore = value;
        }
    }

	public int AppCount {
		get{
			return this.appCount;
		}
		set{
			this.appCount = value;
		}
	}

	/// <summary>
	/// 设置玩家数据
	/// </summary>
	/// <param name="icon">玩家头像Icon.</param>
	/// <param name="level">Level.</param>
	/// <param name="headUrl">头像地址.</param>
	/// <param name="prosperity">繁荣度.</param>
	public void SetPlayerData( int icon, int level, string headUrl,int prosperity  )
	{
		// These assignments go to the fields, not the properties, so Delegate_IconChanged,
		// Delegate_LevelChanged, Delegate_HeadUrlChanged and Delegate_ProsperityChanged do not
		// fire here.
		this.icon = icon;
		this.level = level;
		this.headUrl = headUrl;
		this.prosperity = prosperity;
		PlayerProfile.SaveFaceBookHeadUrl( headUrl );
	}

}
