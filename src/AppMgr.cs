/*
 * Sets up the app from one scene component. Awake publishes the static Instance, picks a stored
 * language code and a font from the system and device language, and applies the saved frame rate.
 * Every frame, Update moves the shared server and local clocks in GameData forward and then ticks
 * Timer and TimeDelay. The properties wrap PlayerPrefs keys, and each setter saves at once.
 * OnApplicationPause lowers the frame rate while the app is in the background and restores it on
 * return.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Main
/// </summary>
public class AppMgr : EventNode
{
    /// <summary>
    /// Frame rate applied while paused, so the app does little work in the background;
    /// GAME_FRAME_RATE comes back on resume.
    /// </summary>
    public const int BackGround_Frame_Rate = 1;

    /// <summary>
    /// Assigned only in Awake, so reads before Awake runs return null.
    /// </summary>
    public static AppMgr Instance { get; private set; }

    #region 基础属性
    /// <summary>
    /// 当前主摄像机
    /// </summary>
    private Camera mMainCamera;
    private const string mLanguageValueKey = "ACCPICLanguageValueKEY";
    private const string mSoundValueKey = "ACCPICSoundValueKEY";
    private const string mMusicValueKey = "ACCPICMusicValueKEY";

    private const string mLoginYTDValueKey = "ACCPICLoginYTDValueKEY";
    private const string mInstallingLoginFirstValueKey = "ACCPICInstallingLoginFirstKEY";

    private const string mIsUnityAdsValueKey2 = "ACCPICIsUnityAdsValueKEY";
    private const string mYTDValueKey = "ACCPICYTDValueKEY";
    private const string mInstallationYTDValueKey = "ACCPICInstallationYTDValueKEY";

    #endregion
    /// <summary>
    /// Looks up the camera by scene object name on first use. It also looks it up again if the
    /// cached camera was destroyed, because Unity's == null is true for destroyed objects.
    /// </summary>
    public Camera mainCamera
    {
        get {
            if (mMainCamera == null) {
                mMainCamera = GameObject.Find ("Main Camera").GetComponent<Camera> ();
            }

            return mMainCamera;
        }
    }

    public void Awake ()
    {
        Instance = this;

        //设置游戏语言
        mMainCamera  = GameObject.Find ("Main Camera").GetComponent<Camera> ();
        // Keeps only the part before the first dash, so "zh-TW" gives "zh"; a string with no dash
        // is kept whole.
        string language=SdkToU3d.GetEquipmentLanguage().Split('-')[0];
        // A Chinese system language with prefix "zh" or an empty prefix stores 0 with the
        // simplified font. Any other prefix stores 1 with the traditional font, and a non-Chinese
        // system stores 2 with English. This runs on every launch, so a value written through
        // LanguageValue is replaced at the next start.
        if (Application.systemLanguage==SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            if (language== "zh" || string.IsNullOrEmpty(language))
            {
                    PlayerPrefs.SetInt(mLanguageValueKey, 0);//0：简体；1：繁体；2：其他
					GameDef.Changefont(Fontlanguage.Chinese);
            }
            else
            {
                    PlayerPrefs.SetInt(mLanguageValueKey, 1);//0：简体；1：繁体；2：其他
					GameDef.Changefont(Fontlanguage.Chinesetraditional);
            }
        }
        else
        {
                PlayerPrefs.SetInt(mLanguageValueKey, 2);//0：简体；1：繁体；2：其他
				GameDef.Changefont(Fontlanguage.English);
        }
        PlayerPrefs.Save();

        // OnApplicationPause reuses GAME_FRAME_RATE on resume, so it must hold the loaded rate
        // before it is applied.
        GAME_FRAME_RATE = PlayerProfile.LoadTargetFrameRate();

        Application.targetFrameRate = GAME_FRAME_RATE;
    }
    
    void Update()
    {
        // mTime counts down the part of a second that is left. Each time it drops below zero, one
        // whole second is added back and one tick is counted. For example, mTime 0.1 with a 1.3 s
        // frame goes to -1.2, then -0.2, then 0.8, giving two ticks.
        mTime -= RealTime.deltaTime;
        
        var _tmps = 0;
        while (mTime < 0)
        {
            mTime = ++mTime;
            _tmps++;
        }
        
        if (_tmps > 0)
        {
            // The whole-second server clock moves by the tick count, so a long frame still adds
            // every second it spanned.
            GameData.mServerTimestamp += _tmps;
        }
        
        // The millisecond clocks carry the fractional remainder between frames: a remainder of 0.4
        // plus a 16.7 ms frame gives 17.1, which adds 17 and keeps 0.1. The local clock uses
        // Time.deltaTime, which Unity scales by Time.timeScale, while the server clocks use
        // RealTime.
        mServerMsRemainder += RealTime.deltaTime * 1000;
        int _serverMs = (int)mServerMsRemainder;
        mServerMsRemainder -= _serverMs;
        GameData.mServerTimestampLong += _serverMs;
        mLocalMsRemainder += Time.deltaTime * 1000;
        int _localMs = (int)mLocalMsRemainder;
        mLocalMsRemainder -= _localMs;
        GameData.mLocalTimestampLong += _localMs;
        
        // Timer and TimeDelay are ticked after the clocks move, so they see this frame's
        // timestamps.
        Timer.Update();
        TimeDelay.Update();
    }

    public int LanguageValue
    {
        get
        {
            return PlayerPrefs.GetInt(mLanguageValueKey, 0);
        }
        set
        {
            PlayerPrefs.SetInt(mLanguageValueKey, value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Stored inverted: 0 means on, so a missing key (default 0) reads true, and setting false
    /// writes 1. IsInstallingLoginFirst and isUnityAds use the same encoding.
    /// </summary>
    public bool SoundValue
    {
        get
        {
            return PlayerPrefs.GetInt(mSoundValueKey, 0)==0?true:false;
        }
        set
        {
            PlayerPrefs.SetInt(mSoundValueKey, value?0:1);
            PlayerPrefs.Save();
        }
    }
    public bool MusicValue
    {
        get
        {
             return PlayerPrefs.GetInt(mMusicValueKey, 0)==0?true:false;
        }
        set
        {
            PlayerPrefs.SetInt(mMusicValueKey, value?0:1);
            PlayerPrefs.Save();
        }
    }

    public int loginYTD
    {
        get
        {
            return PlayerPrefs.GetInt(mLoginYTDValueKey, 0);
        }
        set
        {
            PlayerPrefs.SetInt(mLoginYTDValueKey, value);
            PlayerPrefs.Save();
        }
    }

    public bool IsInstallingLoginFirst
    {
        get
        {
            return PlayerPrefs.GetInt(mInstallingLoginFirstValueKey, 0) == 0 ? true : false;
        }
        set
        {
            PlayerPrefs.SetInt(mInstallingLoginFirstValueKey, value ? 0 : 1);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// PlayerPrefs key names for the two string properties below; their getters return an empty
    /// string when nothing has been stored.
    /// </summary>
    string mAccountInfo = "APPCPIPlayerAccountInfoSave";
    string mPwdInfo = "APPCPIPlayerPwdInfoSave";
    public string accountInfo
    {
        get { return PlayerPrefs.GetString(mAccountInfo,string.Empty); }
        set
        {
            PlayerPrefs.SetString(mAccountInfo, value);
            PlayerPrefs.Save();
        }
    }
    public string pwdInfo
    {
        get { return PlayerPrefs.GetString(mPwdInfo, string.Empty); }
        set
        {
            PlayerPrefs.SetString(mPwdInfo, value);
            PlayerPrefs.Save();
        }
    }
    
    public bool isUnityAds
    {
        get 
        { 
            return PlayerPrefs.GetInt(mIsUnityAdsValueKey2, 0) == 0 ? true : false;
        }
        set
        {
            PlayerPrefs.SetInt(mIsUnityAdsValueKey2, value ? 0 : 1);
            PlayerPrefs.Save();
        }
    }

    public int YTD
    {
        get { return PlayerPrefs.GetInt(mYTDValueKey, 0); }
        set
        {
            PlayerPrefs.SetInt(mYTDValueKey, value);
            PlayerPrefs.Save();
        }
    }

    public int InstallationYTD
    {
        get { return PlayerPrefs.GetInt(mInstallationYTDValueKey, 0); }
        set
        {
            PlayerPrefs.SetInt(mInstallationYTDValueKey, value);
            PlayerPrefs.Save();
        }
    }

    //捕获屏幕图片
	public  Sprite JieTu;
	/// <summary>
	/// Countdown to the next whole-second tick in Update; it starts at one full second.
	/// </summary>
	private float mTime = 1;
	/// <summary>
	/// Fractional milliseconds carried between frames, so truncating to int each frame does not
	/// make the long timestamps drift.
	/// </summary>
	private float mServerMsRemainder;
	private float mLocalMsRemainder;
	/// <summary>
	/// Waits for the end of the frame because ReadPixels copies from the current render target. It
	/// then copies rect into a texture at its origin, uploads it with Apply, and wraps it as a
	/// sprite with its pivot at the bottom-left, stored in JieTu. Width and height are truncated to
	/// int.
	/// </summary>
	IEnumerator<WaitForEndOfFrame> GetShotSprite(Rect rect)
	{
		
		
		yield return new WaitForEndOfFrame();
		Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
		screenShot.ReadPixels(rect, 0, 0);
		screenShot.Apply();
		JieTu = Sprite.Create(screenShot, new Rect(0, 0, rect.width, rect.height), new Vector2(0, 0));
	}

    public static int GAME_FRAME_RATE = 30;

    /// <summary>
    /// Unity calls this with true when the app goes to the background and with false when it
    /// returns.
    /// </summary>
    public void OnApplicationPause(bool pause)
    {
        if (pause == true)
        {
            Application.targetFrameRate = BackGround_Frame_Rate;
        }
        else
        {
            Application.targetFrameRate = GAME_FRAME_RATE;
        }
    }
}
