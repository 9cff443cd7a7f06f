/*
 * Drives the login and loading screen. It routes login-page button clicks to NetMgr or the SDK and
 * advances a progress bar as load-stage events arrive. When loading ends it hides itself and
 * either opens the main panels on first entry or pops to the home page after a relogin. A static
 * isNetRequesting flag blocks repeated login clicks until NetMgr's init event reaches InitData.
 * Update also animates a server-check message until the server list arrives, and shifts the
 * movingList layers with smoothed device tilt. Awake subscribes to static events, and Start caches
 * layer positions and attaches the id-based listeners that HandleEvent serves.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class LoadingUI : UGUIUIBase, IEventListener
{
    /// <summary>
    /// Because the flag is static, every LoadingUI shares it. Each login handler sets it and only
    /// InitData clears it, so further clicks are ignored while a request is pending.
    /// </summary>
    public static bool isNetRequesting = false;
    public GameObject progressBar;
    public RectTransform progressImage;
    public Text loadingText;
    public Text tipsText;
    public RectTransform[] movingList;
    public GameObject speedLineFX;
    public Text userIdText;
    public RectTransform outline;
    public GameObject ProgressGameObject;

    public Text tipWaitServerText;

    // 加速度
    public float xAcceleration;
    public float yAcceleration;
    public float xLastAcceleration;
    public float yLastAcceleration;
    /// <summary>
    /// This attribute binds to xTotal below; the comment line between them does not change its
    /// target.
    /// </summary>
    [Range(-1, 1)]

    //屏幕加速值
    public float xTotal;
    [Range(-1, 1)]
    public float yTotal;

    // 平滑抗抖动加速度
    public float xAntiShakeTotal;
    public float yAntiShakeTotal;
    // 相对于当前最大能量的百分比
    public float xPercent;
    public float yPercent;
    /// <summary>
    /// Holds the starting anchoredPosition of each movingList entry, captured in Start. Parallax
    /// offsets are always added to these, so index i must match movingList[i].
    /// </summary>
    private List<Vector2> cachedPosition;
    /// <summary>
    /// Only y (40.3) is a fixed bar height; UpdateLoadingProgress rewrites x as the bar width. The
    /// Vector3 literal converts to Vector2, dropping z.
    /// </summary>
    private Vector2 loadingBarSize = new Vector3(0, 40.3f);
    /// <summary>
    /// This is the bar width at 100%, so progress 0.1 gives a width of 70.4.
    /// </summary>
    private float loadingBarMaxWidth = 704;
    public float xFirstLevelMoveRange = 20;
    public float yFirstLevelMoveRange = 10;
    /// <summary>
    /// Layer i moves (i + 1) times the base range, scaled by this factor.
    /// </summary>
    [Range(0, 2)] public float moveRangeScaleFactor = 0.7f;

    /// <summary>
    /// The accumulated tilt is rounded to multiples of these steps, so small jitter leaves the
    /// layers in place.
    /// </summary>
    public float xAntiShakeDelta = 0.05f;
    public float yAntiShakeDelta = 0.08f;
    public float xAccelerationMax = 0.5f;
    public float yAccelerationMax = 0.5f;
    /// <summary>
    /// Holds the last smoothed acceleration, blended with each new reading in
    /// GetSmoothedAcceleration.
    /// </summary>
    private Vector3 previousAccel;
    /// <summary>
    /// Set once the first entry into the main UI completes. After that, LOADING_03 during a relogin
    /// goes to EnterSceneAfterReLogin.
    /// </summary>
    private bool hasEnterGameNormally = false;

    private string currentTipLanguage;          //此时服务器等待的语言  根据游戏当前语言改变而改变
    /// <summary>
    /// Awake indexes this with AppMgr.Instance.LanguageValue, so that value must be 0 to 2.
    /// </summary>
    private string[] tipLanguage = { "正在检查服务器连接", "正在检查服务器连接", "Checking Connections with Servers" };

    /// <summary>
    /// IsGameLogin sets this, which stops the waiting-text animation in Update.
    /// </summary>
    private bool isServerChecked;
    private float tipWaitTime;
    /// <summary>
    /// Counts the dots still to append in the waiting-text cycle; 0 means the next tick restarts
    /// from the bare text.
    /// </summary>
    private int laanguageIndex = 0;

    public int EventProority
    {
        get { return 0; }
    }

    protected override List<string> FindNames
    {
        get
        {
            return new List<string>(0);
        }
    }

    private void Awake()
    {
        GameData.AdjustUILayoutOnIPhoneX(outline);
        // When NetMgr raises Event_LoadingInitData, it reaches InitData, which resets the bar and
        // the click guard.
        NetMgr.Event_LoadingInitData += LoadInitData;
        TableMgr.Event_FiledTableDone += FileTabelDone;
        currentTipLanguage = tipLanguage[AppMgr.Instance.LanguageValue];
    }

    private void FileTabelDone()
    {
    }

    private void Start()
    {
        // Positions are cached before any Update runs, since Update reads cachedPosition[i] for
        // every layer.
        cachedPosition = new List<Vector2>(movingList.Length);
        for (int i = 0; i < movingList.Length; i++)
        {
            cachedPosition.Add(movingList[i].anchoredPosition);
        }
        // The bar starts at zero width.
        progressImage.sizeDelta = loadingBarSize;
        // Seeds the smoothing with the live reading, so the first frame does not blend toward
        // zero.
        previousAccel = Input.acceleration;
        // Progress stages arrive as events, all handled in HandleEvent: VISTOR_CHECK from NetMgr,
        // LOADING_01 from TableMgr, and LOADING_02, LOADING_03 and INIT_USER from
        // EntranceSceneCtrl.
        NetMgr.Instance.AttachEventListener((int)SGJID.VISTOR_CHECK, this);
        TableMgr.Instance.AttachEventListener((int)GameDef.GameEvent.LOADING_01, this);
        EntranceSceneCtrl.Instance.AttachEventListener((int)GameDef.GameEvent.LOADING_02, this);
        // LOADING_03 is attached only while the first entry has not completed.
        if (!hasEnterGameNormally)
        {
            EntranceSceneCtrl.Instance.AttachEventListener((int)GameDef.GameEvent.LOADING_03, this);
        }
        EntranceSceneCtrl.Instance.AttachEventListener((int)GameDef.GameEvent.INIT_USER, this);
        // The server list event ends the connection-check text and starts the login in
        // IsGameLogin.
        NetMgr.Event_ShowServerList += IsGameLogin;
        // The login page's buttons reach this screen's handlers through its GameLoginSystem.
        GameLoginSystem gameLoginSystem = GetComponentInChildren<GameLoginSystem>(true);
        gameLoginSystem.Event_FaceBookLoginButtonClick += FacebookLoginButtontClick;
        gameLoginSystem.Event_AccountLoginButtonClick += AccountLoginButtontClick;
        gameLoginSystem.Event_StartGameButtonClick += StartGameButtontClick;
        gameLoginSystem.InitData(true);
    }


    void FacebookLoginButtontClick()
    {
        // A click is ignored while another login is pending.
        if (isNetRequesting)
        {
            return;
        }
        isNetRequesting = true;
        SoundMgr.Instance.PlayOneShot("UI_tap", 1f);
        // Records which login path is in progress before the SDK call.
        NetMgr.Instance.serverConnectStatus = ServerLoginStatus.FaceBookBoth;
        SdkToU3d.FacebookLogin();
    }


    void AccountLoginButtontClick(string userID, string userPassword)
    {
        if (isNetRequesting)
        {
            return;
        }
        isNetRequesting = true;
        NetMgr.Instance.serverConnectStatus = ServerLoginStatus.AccountsLogin;
        SoundMgr.Instance.PlayOneShot("UI_tap", 1f);
        int result = 0;
        // GameLogin runs only when the id and password pass CheckAccountPasswrod. Otherwise the
        // request flag stays set until InitData.
        if (ComUtil.CheckAccountPasswrod(userID, userPassword, ref result))
        {
            NetMgr.Instance.isAccountLogin = true;
            NetMgr.GameLogin();
        }
    }

    void StartGameButtontClick()
    {
        if (isNetRequesting)
        {
            return;
        }
        isNetRequesting = true;
        // Starts a login with the AccountsLogin status but no id or password.
        NetMgr.Instance.serverConnectStatus = ServerLoginStatus.AccountsLogin;
        SoundMgr.Instance.PlayOneShot("UI_tap", 1f);
        NetMgr.GameLogin();
    }
    private void Update()
    {
        // Until the server list arrives, the text changes every 0.1 s: the bare text, then one to
        // six dots, then back. Because tipWaitTime starts at 0, the first frame sets the bare
        // text.
        if (!isServerChecked)
        {
            tipWaitTime -= Time.deltaTime;
            if (tipWaitTime < 0)
            {
                tipWaitTime = 0.1f;
                if (laanguageIndex == 0)
                {
                    laanguageIndex = 6;
                    tipWaitServerText.text = currentTipLanguage;
                }
                else
                {
                    laanguageIndex--;
                    tipWaitServerText.text += ".";
                }
            }
        }

        // Only the frame-to-frame change of the smoothed reading is added to the totals. The sum
        // telescopes, so with both starting at zero, xTotal equals the latest smoothed x.
        Vector3 outVector3 = GetSmoothedAcceleration();
        xAcceleration = outVector3.x;
        yAcceleration = outVector3.y;
        float deltaX = xAcceleration - xLastAcceleration;
        float deltaY = yAcceleration - yLastAcceleration;

        xLastAcceleration = xAcceleration;
        yLastAcceleration = yAcceleration;
        xTotal += deltaX;
        yTotal += deltaY;

        // 抗抖动 进行向下取整
        if (xTotal > -0.05f && xTotal < 0.05f)
        {
            xAntiShakeTotal = 0;
        }
        else
        {
            // Outside the ±0.05 dead zone, the total is rounded to the nearest multiple of
            // xAntiShakeDelta and then clamped. For example, 0.23 / 0.05 = 4.6 rounds to 5, giving
            // 0.25, which lies within ±0.5.
            xAntiShakeTotal = Mathf.RoundToInt(xTotal / xAntiShakeDelta) * xAntiShakeDelta;
            xAntiShakeTotal = Mathf.Clamp(xAntiShakeTotal, -xAccelerationMax, xAccelerationMax);
        }
        // The y axis uses the same ±0.05 dead zone as x but its own step. For example, 0.06 / 0.08
        // = 0.75 rounds to 1, giving 0.08.
        if (yTotal > -0.05f && yTotal < 0.05f)
        {
            yAntiShakeTotal = 0;
        }
        else
        {
            yAntiShakeTotal = Mathf.RoundToInt(yTotal / yAntiShakeDelta) * yAntiShakeDelta;
            yAntiShakeTotal = Mathf.Clamp(yAntiShakeTotal, -yAccelerationMax, yAccelerationMax);
        }
        // This is the fraction of the clamped maximum, from -1 to 1; for example, 0.25 / 0.5 =
        // 0.5.
        xPercent = xAntiShakeTotal / xAccelerationMax;
        yPercent = yAntiShakeTotal / yAccelerationMax;

        // 限定移动范围
        float xMoveRange = xPercent * xFirstLevelMoveRange;
        float yMoveRange = yPercent * yFirstLevelMoveRange;

        for (int i = 0; i < movingList.Length; i++)
        {
            // Deeper layers move further. With xPercent 0.5 the base range is 0.5 × 20 = 10, so
            // the layer at index 1 targets its cached x plus 10 × 2 × 0.7 = 14.
            float xPosition = cachedPosition[i].x + xMoveRange * (i + 1) * moveRangeScaleFactor;
            float yPosition = cachedPosition[i].y + yMoveRange * (i + 1) * moveRangeScaleFactor;
            // Each frame closes 20% of the remaining gap to the target, so the motion eases and
            // its speed depends on the frame rate.
            movingList[i].anchoredPosition = Vector2.Lerp(movingList[i].anchoredPosition,
                new Vector2(xPosition, yPosition), 0.2f);
        }
    }
    protected override void OnShow(object param1)
    {
        base.OnShow(param1);
    }
    public void IsGameLogin(string serverList, string useServer)
    {
        // Triggered by NetMgr.Event_ShowServerList, with both string arguments ignored. Hiding the
        // progress object and setting isServerChecked ends the waiting animation.
        ProgressGameObject.SetActive(false);
        isServerChecked = true;
        // In debug mode the login waits for a tap on the tip text, which gets an EventTrigger with
        // a PointerClick entry for that purpose.
        if (GameData.DebugEnabled)
        {
            tipWaitServerText.text = "测试模式有暂停！点击字幕开始游戏！！！";

            EventTrigger trigger = tipWaitServerText.gameObject.AddComponent<EventTrigger>();
            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerClick;
            entry.callback.AddListener(
                delegate (BaseEventData baseEventData1)
                {
                    tipWaitServerText.gameObject.SetActive(false); NetMgr.GameLogin();
                });
            trigger.triggers.Add(entry);
        }
        else
        {
            tipWaitServerText.gameObject.SetActive(false);
            NetMgr.GameLogin(); 
        }
    }

    public void InitData()
    {
        // Clears the click guard so the login buttons work again, and restarts the bar at zero.
        isNetRequesting = false;
        ProgressGameObject.SetActive(true);
        UpdateLoadingProgress(0);
        progressBar.SetActive(true);
        loadingText.gameObject.SetActive(true);
        GameDef.NetIsLoading(INTERNE_STATE.No_NETING);
    }

    /// <summary>
    /// 获取平滑插值的加速度值
    /// </summary>
    /// <returns></returns>
    Vector3 GetSmoothedAcceleration()
    {
        // Lerp with t = 0.1 weights the new reading 0.9 and the previous smoothed value 0.1.
        Vector3 acc = Vector3.Lerp(Input.acceleration, previousAccel, 0.1f);
        previousAccel = acc;
        return acc;
    }


    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        // Each case moves the bar to a fixed stage: 0.05, then 0.1, then 0.15, then 0.15 to 0.99
        // during user init, then full. The method always returns false.
        switch (id)
        {
            //Loading固定工作初始化完成
            case (int)GameDef.GameEvent.LOADING_01:
                UpdateLoadingProgress(0.05f);
                loadingText.text = TableMgr.GetLanguageValue(600);
                // The PlayerPrefs flag marks the first launch on this device. On that launch the
                // code shows the first tip and schedules SdkToU3d.GetGameCenterName through Timer
                // with delay 5.
                if (PlayerPrefs.GetInt("OneEnterSence", 0) == 0)
                {
                    PlayerPrefs.SetInt("OneEnterSence", 1);
                    Timer.AddDelayFunc(5, () => { SdkToU3d.GetGameCenterName(); }, true);
                    tipsText.text = TableMgr.GetLanguageValue(100001);
                }
                else
                {
                    // Integer Random.Range excludes its upper bound, so the tip id is 100001 to
                    // 100016.
                    tipsText.text = TableMgr.GetLanguageValue(UnityEngine.Random.Range(100001, 100017));
                }
                tipsText.GetComponent<FontChangeScript>().SetFont();
                loadingText.GetComponent<FontChangeScript>().SetFont();
                break;
            //连接服务器成功
            case (int)GameDef.GameEvent.LOADING_02:
                UpdateLoadingProgress(0.1f);
                break;

            //获取数据成功
            case (int)SGJID.VISTOR_CHECK:
                userIdText.text = PlayerDate.USER_ID.ToString();
                // After a successful relogin, the bar is not moved back to 0.15.
                if (!NetMgr.Instance.IsReLoginSucceed)
                {
                    UpdateLoadingProgress(0.15f);
                }
                break;

            //表格初始化完成
            case (int)GameDef.GameEvent.LOADING_03:
                // On a relogin the bar tweens to full width over 2 seconds and enters only when
                // the tween completes. hasEnterGameNormally picks the relogin path once a first
                // entry has happened.
                if (NetMgr.Instance.IsReLoginSucceed)
                {
                    progressImage.DOSizeDelta(new Vector2(loadingBarMaxWidth, loadingBarSize.y), 2).OnComplete(() =>
                    {
                        if (hasEnterGameNormally)
                        {
                            EnterSceneAfterReLogin();

                        }
                        else
                        {
                            EnterSenceAfterFristLogin();
                        }

                    });
                }
                else
                {
                    // Otherwise the bar jumps to full and the first entry runs at once.
                    UpdateLoadingProgress(1f);
                    EnterSenceAfterFristLogin();
                }
                // Both branches run these two calls immediately, without waiting for the tween.
                ActivityMode.instance.StartCoroutineLoadData();
                ThirdPartyPaymentModel.Instance.RequestOpenThirdPartyPayment();
                break;
            case (int)GameDef.GameEvent.INIT_USER:
                // param1 must be a boxed float, since unboxing to float fails for any other type.
                // Progress p maps to 0.15 + 0.84p, so p = 0.5 gives 0.57, a width of 401.28.
                UpdateLoadingProgress(0.15F + (float)param1 * 0.84F);
                break;
        }
        return false;
    }

    /// <summary>
    /// If set, this is invoked inside the fade-in callback after a relogin.
    /// </summary>
    public static Action Event_RECONNECTION = null;

    private void UpdateLoadingProgress(float percent)
    {
        // The width is percent times loadingBarMaxWidth, while the height stays 40.3. Percent is
        // not clamped here.
        loadingBarSize.x = loadingBarMaxWidth * percent;
        progressImage.sizeDelta = loadingBarSize;
    }
    public void EnterSenceAfterFristLogin()
    {
        // Runs only while LoadingUI is the current UI; otherwise the method only stops the loading
        // sound.
        if (UIMgr.Instance.GetCurrentOpenedUIName() == "LoadingUI")
        {
            UIMgr.Instance.HideUI(UIName);
            UIMgr.Instance.ShowUI("PanelMainUI", typeof(PanelMainUICtrl));
            AccountUICtrl.Instance.InitData();
            UIMgr.Instance.ShowUI("PanelInfoUICtrl", typeof(PanelInfoUICtrlCtrl), true);
            UIMgr.Instance.ShowUI("PanelInfoFloatUICtrl", typeof(PanelInfoFloatUICtrl));
                DailyRewardLoginVerification();
            // Marks the first entry, so a later LOADING_03 after a relogin goes to
            // EnterSceneAfterReLogin.
            hasEnterGameNormally = true;
            // 播放相机
            MapMgr.Instance.PlayEnterGameCameraScaleIn();
            // The language refresh, level-based UI setup, SDK enter-game reports and order
            // verification wait until the screen fade-in completes.
            GameSystem.ScreenFadeIn(() =>
            {
                TableMgr.Instance.SendEvent((int)GameDef.GameEvent.LANGUAGE_CHANGE, null);
                PanelMainUICtrl.instance.InitUIAccording(GamePlayerModel.UserData.Level);
                PlayerDate.Instance.FarmingBuildingMode.ResetAirAndPort();
                SdkToU3d.EnterGame(GamePlayerModel.UserData.Id.ToString(), GamePlayerModel.UserData.Level.ToString(), GameData.DebugEnabled, GameData.GetPHPServerIP());
                SdkToU3d.GetBuyPrice(GameData.GetPHPServerIP());
                ThirdPartyPaymentModel.Instance.VerifyUnfinishedOrder();


            });
            // This request is sent immediately rather than inside the fade callback, and its reply
            // goes to TradeMarketModel.EnterSenceTradeMarketTip.
            NetMgr.Instance.Send((ushort)RALREREL.GAME_CLIENT_REQUEST_GET_OPEN_PLATFORM_AWARD_INFO.GAME_MESSAGE_TYPE_SHELF_CONTENT, null, TradeMarketModel.EnterSenceTradeMarketTip);
        }
        SoundMgr.Instance.StopAloneSound();
    }

    private void EnterSceneAfterReLogin()
    {
        // Unlike the first entry, this path pops the existing UI stack to the home page instead of
        // opening the main panels again.
        PanelInfoUICtrlCtrl.AnimationKill();
        UIMgr.Instance.PopToHomePage();
            DailyRewardLoginVerification();
            TutorialUICtrl.Instance.CheckToShowTutorial();
        GameSystem.ScreenFadeIn(() =>
        {
            TableMgr.Instance.SendEvent((int)GameDef.GameEvent.LANGUAGE_CHANGE, null);
            PanelMainUICtrl.instance.InitUIAccording(GamePlayerModel.UserData.Level);
            PlayerDate.Instance.FarmingBuildingMode.ResetAirAndPort();
            if (Event_RECONNECTION != null)
            {
                Event_RECONNECTION();
            }
            // The flag is cleared before the request, so each time it is set the 10-diamond award
            // is requested once. The reply goes to ReturnLoadReward.
            if (NetMgr.Instance.getFaceBookLoginAward)
            {
                NetMgr.Instance.getFaceBookLoginAward = false;
                NetMgr.SendActImportantData(RALREREL.IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND, 10, RALREREL.CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, RALREREL.CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_UPDATE_IMPORTANT_DATA, ReturnLoadReward);
            }
            SdkToU3d.EnterGame(GamePlayerModel.UserData.Id.ToString(), GamePlayerModel.UserData.Level.ToString(), GameData.DebugEnabled, GameData.GetPHPServerIP());
            SdkToU3d.GetBuyPrice(GameData.GetPHPServerIP());
            ThirdPartyPaymentModel.Instance.VerifyUnfinishedOrder();

            
        });
    }


    private void GiftCallBack(TipFlyMessage[] flyMessages)
    {
        // Each fly message's amount is recorded as a Facebook login award before the default
        // gift-box callback runs.
        for (int i = 0; i < flyMessages.Length; i++)
        {
            TDGAModel.GetDiamondStatistics(flyMessages[i].mount, GetDiamondType.facebookLoginAward);

        }
        PanelGiftBoxUICtrl.DefaultCallBack(flyMessages);
    }

    public void ReturnLoadReward(int msgID, object data, bool isSucceed)
    {
        if (isSucceed)
        {
            // Only when the server reports success does a pooled gift box appear, for 10 of item
            // 150017.
            string[] giftName = { 150017.ToString() };
            int[] giftNumber = { 10 };
            PanelGiftBoxUICtrl.DefaultChangeData(giftName, giftNumber);
            PanelGiftBoxUICtrl panelgiftbox = EntranceSceneCtrl.Instance.simplePool.GetGo<PanelGiftBoxUICtrl>();
            panelgiftbox.InitData(giftName, giftNumber, GiftCallBack);
        }
    }
    public void DailyRewardLoginVerification()
    {
        // Above level 3 the daily reward panel opens and the flag is cleared. At level 3 or below
        // the reward is taken directly and the flag stays set.
        if (GameDef.DailyGetMessage)
        {
            if (GamePlayerModel.UserData.Level > 3)
            {
                UIMgr.Instance.ShowUI("PanelDailyrewardUI", typeof(DailyRewardUICtrl));
                TutorialModel.HideCurrentStep(TutorialSection.VisitNPCIsland);
                GameDef.DailyGetMessage = false;
            }
            else
            {
                DailyRewardModel.GainTodayReward(null, new Vector3(), false);
            }
        }
    }


    private void LoadInitData()
    {
        // This is the handler for NetMgr.Event_LoadingInitData, subscribed in Awake.
        this.InitData();
    }
    protected override void OnHide(object param1)
    {
        base.OnHide(param1);
    }
}
