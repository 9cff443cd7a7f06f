/*
 * Drives an in-game debug panel that exists only when GameData.DebugEnabled is set; otherwise
 * Awake destroys it and its reporter at once. Awake wires the buttons, toggles and dropdown to
 * handlers that save debug choices through PlayerProfile, send test requests through NetMgr, or
 * change timing and tutorial state. Server-data checks and server-list notices both append to one
 * growing text record, debugCallRecord, which is shown in serverListText. The server-data check
 * registers this object as an event listener just before sending its request, and HandleEvent
 * detaches it once the reply arrives.
 */
using protos.game_protobuf;
using Spine.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// 测试工具控制
/// </summary>
public class DebugUI : MonoBehaviour, IEventListener
{
    /// <summary>
    /// 切换账号事件
    /// </summary>
    public static Action Event_AccountChange;
    public static bool isNpcAcc;
    public Toggle npcToggle;

    /// <summary>
    /// Set in Awake only when debugging is enabled, so Instance stays null in builds where the
    /// panel destroys itself.
    /// </summary>
    private static DebugUI instance;
    public static DebugUI Instance
    {
        get { return instance; }
    }

    public Button debugSwitchButton;
    public Button advancedDebugSwitchButton;
    /// <summary>
    /// 高级界面
    /// </summary>
    public GameObject advanceDebugObjcet;
    public GameObject debugPanel;
    public Text versionNumberText;
    /// <summary>
    /// Mirrors isFaceBookIDToggle through OnIsFacebookIDValueChanged and stays true until that
    /// toggle changes.
    /// </summary>
    public bool isFaceBookId = true;


    public Button addExpButton;
    public Dropdown severDropDown;
    public Button changeAccounButton;
    public Button serverGameDataButton;
    public Button skipAllTutorialButton;

    public InputField addExpInputField;
    public InputField newAccountInputField;
    public Text accountResultText;
    public Text userIdText;
    public Text gameStateText;
    public Text analyzeInfoText;

    public GameObject reporter;
    public Button timePerLineButton;
    public Button timeTotalTimeButton;
    public InputField timePerLineInput;
    public InputField timeTotalTimeInput;

    public Dropdown dropDown;
    public Toggle clickRecyli;
    /// <summary>
    /// Amount from the last add-experience click, kept so RequestAddExpFinish applies the same
    /// value the request sent.
    /// </summary>
    private int exp;

    public Text serverListText;
    public GameObject serverListObject;
    public Button serverListShowButton;

    public InputField enterAccount;
    /// <summary>
    /// 使用 facebook id？
    /// </summary>
    public Toggle isFaceBookIDToggle;

    /// <summary>
    /// Format for one mismatch line: {0} is the label, {1} the server value, {2} the client value
    /// and {3} the NumberCompare result.
    /// </summary>
    private string stencil = "{0}数量有差异:Server:{1}.client:{2}.差值:{3}\n";
    /// <summary>
    /// Text shared by HandleEvent and ShowServerList; it only grows, and the whole of it is shown
    /// each time.
    /// </summary>
    private string debugCallRecord = "Debug call record:\n";
    /// <summary>
    /// Counts the server-data replies handled so far and numbers each section of the record.
    /// </summary>
    private int index;

    public int EventProority
    {
        // Always reports priority 0 to the event system.
        get { return 0; }
    }

    void Awake()
    {
        // Without debugging, the reporter and this object are destroyed and Awake returns before
        // any listener or instance is set.
        if (!GameData.DebugEnabled)
        {
            DestroyImmediate(reporter);
            DestroyImmediate(gameObject);
            return;
        }

        instance = this;
        debugSwitchButton.onClick.AddListener(OnDebugSwitchClick);
        advancedDebugSwitchButton.onClick.AddListener(OnadvancedDebugSwitchButtonlick);
        // The listener is attached before isOn is restored, so if the saved value differs from the
        // scene default the change event fires and writes the same value back.
        npcToggle.onValueChanged.AddListener(IsNpcAccton);
        npcToggle.isOn = PlayerProfile.LoadDebugIsNpcAcc();
        clickRecyli.onValueChanged.AddListener(IsClickRecyli);
        clickRecyli.isOn = PlayerProfile.LoadDebugIsClickRecyli();

        addExpButton.onClick.AddListener(OnAddExpButtonClick);
        changeAccounButton.onClick.AddListener(OnChangeAccountButtonClick);
        serverGameDataButton.onClick.AddListener(OnSeverGameDataButtonClick);
        skipAllTutorialButton.onClick.AddListener(OnSkipAllTutorialButtonClick);
        severDropDown.onValueChanged.AddListener(OnSeverDropDownValueChanged);
        serverListShowButton.onClick.AddListener(OnServerListShowButtonClick);

        timePerLineButton.onClick.AddListener(OnTimePerLineButtonClick);
        timeTotalTimeButton.onClick.AddListener(OnTotalTimeButtonClick);

        isFaceBookIDToggle.onValueChanged.AddListener(OnIsFacebookIDValueChanged);
        // Static subscription: every server list that NetMgr reports is appended to the shared
        // record.
        NetMgr.Event_ShowServerList += ShowServerList;
    }

    private void OnIsFacebookIDValueChanged(bool arg0)
    {
        isFaceBookId = arg0;
    }

    private void OnadvancedDebugSwitchButtonlick()
    {
        // The advanced view can only be toggled while the basic panel is open, and doing so closes
        // the basic panel.
        if (debugPanel.activeSelf)
        {
            advanceDebugObjcet.SetActive(!advanceDebugObjcet.activeSelf);
            debugPanel.SetActive(false);
        }
    }

    private void OnTotalTimeButtonClick()
    {
        float limitTime = 0;
        // Non-numeric text leaves limitTime at 0 rather than throwing, and that 0 is passed on.
        float.TryParse(timeTotalTimeInput.text, out limitTime);
        DynamicSlider.DebugUILimitTime(limitTime);
    }

    private void OnTimePerLineButtonClick()
    {
        float time = 0;
        // Parsed the same way as the total time, so bad text yields 0.
        float.TryParse(timePerLineInput.text, out time);
        DynamicSlider.DebugUIPerLine(time);
    }

    private void IsNpcAccton(bool arg0)
    {
        PlayerProfile.SaveDebugIsNpcAcc(arg0);
    }

    void Start()
    {
        accountResultText.text = PlayerProfile.LoadDebugAccountNumber();

        // Assigning the value can raise onValueChanged, which was hooked in Awake and saves the
        // same index back.
        severDropDown.value = PlayerProfile.LoadDebugServerIndex();

        // The panel starts hidden on every run, whatever its state in the scene.
        debugPanel.SetActive(false);
    }

    void Update()
    {
        // Refreshed every frame so the id and state labels follow changes made anywhere in the
        // game.
        this.userIdText.text = PlayerDate.USER_ID.ToString();
        this.gameStateText.text = GameData.GameState + "\n" + GameData.curPlayerModel;
    }

    public void OnDebugSwitchClick()
    {
        debugPanel.SetActive(!debugPanel.activeSelf);
        if (advanceDebugObjcet.activeSelf)
        {
            advanceDebugObjcet.SetActive(false);
        }
        // The device info text is rebuilt on every toggle, including when the panel is being
        // hidden.
        analyzeInfoText.text = "广告码:" + SdkToU3d.GetADCode() + "\n" + "国家缩写:" + SdkToU3d.GetCountryAbbreviation() + "\n" + "设备语言:" + SdkToU3d.GetEquipmentLanguage() + "\n";
    }

    private void OnSeverDropDownValueChanged(int index)
    {
        PlayerProfile.SaveDebugServerIndex(index);
    }

    public void OnChangeAccountButtonClick()
    {
        // The server index is read first because PlayerPrefs.DeleteAll wipes all stored
        // preferences; the new account number and this index are then saved again.
        int index = PlayerProfile.LoadDebugServerIndex();
        PlayerPrefs.DeleteAll();
        PlayerProfile.SaveDebugAccountNumber(newAccountInputField.text);
        accountResultText.text = PlayerProfile.LoadDebugAccountNumber();
        PlayerProfile.SaveDebugServerIndex(index);

        // Listeners are notified only after the new account and server index are stored.
        if (Event_AccountChange != null)
            Event_AccountChange();
    }

    public void OnSkipAllTutorialButtonClick()
    {
        TutorialModel.DebugSkipAllTutorial();
        // Some restart operate.
        GameData.GameState = GameState.HomePage;
    }

    public void OnAddExpButtonClick()
    {
        // Empty input defaults to 100; otherwise int.Parse throws on text that is not a whole
        // number, and no request is sent.
        if (addExpInputField == null || string.IsNullOrEmpty(addExpInputField.text))
        {
            exp = 100;
        }
        else
        {
            exp = int.Parse(addExpInputField.text);
        }

        // The amount is cast to uint for the request, and RequestAddExpFinish runs when the server
        // replies.
        NetMgr.SendActImportantData(RALREREL.IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_EXP, (uint)exp, RALREREL.CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, RALREREL.CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_UPDATE_IMPORTANT_DATA, RequestAddExpFinish);
    }

    public void OnSeverGameDataButtonClick()
    {
        // The listener is attached before the request is sent so the reply is not missed;
        // HandleEvent detaches it after one reply.
        NetMgr.Instance.AttachEventListenerNow((int)NetResponseCMD.GET_PLAYER_SERVERDATA_RESP, this);
        NetMgr.Instance.Send(385, null);
    }

    public void RequestAddExpFinish(int msgID, object data, bool isSucceed)
    {
        if (isSucceed == false)
        {
            return;
        }

        // On success the experience change is shown from the world position of the CanvasOutline
        // object found two levels above this panel.
        Vector3 expPos = ComUtil.CanvasToWorldPosition(transform.parent.parent.Find("CanvasOutline").GetComponent<RectTransform>(), AppMgr.Instance.mainCamera, Vector2.zero);
        GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, exp, expPos);
    }

    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch (id)
        {
            // Each reply adds a numbered section: gold, diamonds, prosperity and experience are
            // compared with the client model, and a stencil line is added for each mismatch;
            // friend points are only logged. E.g. server gold 120 against client 100 adds a line
            // with 120, 100 and NumberCompare(120, 100).
            case (int)NetResponseCMD.GET_PLAYER_SERVERDATA_RESP:
                index++;
                User_info user_data = param1 as User_info;
                debugCallRecord += "\n 第" + index + "次进度查询\n";
                debugCallRecord += "用户金币数:" + user_data.money.money + "\n";
                if ((int)user_data.money.money != GamePlayerModel.UserData.Gold)
                {
                    int difference = MathUtilLite.NumberCompare((int)user_data.money.money, GamePlayerModel.UserData.Gold);
                    debugCallRecord += string.Format(stencil, "金币数", user_data.money.money, GamePlayerModel.UserData.Gold, difference);
                }
                debugCallRecord += "用户钻石数:" + user_data.money.diamond + "\n";
                if ((int)user_data.money.diamond != GamePlayerModel.UserData.Diamond)
                {
                    int difference = MathUtilLite.NumberCompare((int)user_data.money.diamond, GamePlayerModel.UserData.Diamond);
                    debugCallRecord += string.Format(stencil, "钻石数", user_data.money.diamond, GamePlayerModel.UserData.Diamond, difference);
                }
                debugCallRecord += "用户繁荣度:" + user_data.money.flourish + "\n";
                if ((int)user_data.money.flourish != GamePlayerModel.UserData.Prosperity)
                {
                    int difference = MathUtilLite.NumberCompare((int)user_data.money.flourish, GamePlayerModel.UserData.Prosperity);
                    debugCallRecord += string.Format(stencil, "繁荣度", user_data.money.flourish, GamePlayerModel.UserData.Prosperity, difference);
                }
                // Experience is printed for both sides, while the other values print only the
                // server figure.
                debugCallRecord += "服务端经验值:" + user_data.money.exp + "\n";
                debugCallRecord += "客户端经验值:" + GamePlayerModel.UserData.Exp + "\n";
                if ((int)user_data.money.exp != GamePlayerModel.UserData.Exp)
                {
                    int difference = MathUtilLite.NumberCompare((int)user_data.money.exp, GamePlayerModel.UserData.Exp);
                    debugCallRecord += string.Format(stencil, "经验值", user_data.money.exp, GamePlayerModel.UserData.Exp, difference);
                }
                debugCallRecord += "用户友情点:" + user_data.money.friend_score + "\n";
                serverListText.text = debugCallRecord;
                // Detaching here means each button press yields one handled reply.
                NetMgr.Instance.DetachEventListenerNow((int)NetResponseCMD.GET_PLAYER_SERVERDATA_RESP, this);
                break;
        }

        // Returns false in every case, including for the reply it handled.
        return false;
    }

    public void ShowRewardedVideo()
    {
        // Integer Random.Range excludes its upper bound, so the task comes from keys 0, 1 or 2,
        // and its progress is advanced by 65.
        DailyTaskData dataModel = DailyTaskDataModel.TaskDataDic[UnityEngine.Random.Range(0, 3)];
        DailyTaskDataModel.ChangeTaskProgress(dataModel.TaskType, 65);
    }

    public void HandleShowResult(ShowResult result)
    {
        // The timeout-reconnect flag is cleared whatever the result; only a failure is logged.
        NetMgr.Instance.DisablePauseTimeoutReconnect = false;

        if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }

    public void GetFaceBookLogin()
    {
        // Sends the first ten characters of the fixed display name, along with a fixed id and
        // avatar.
        string name = "Demo Player-Sample".Substring(0, 10);
        // The Facebook login flag is set before the bind request, so it is already true even if
        // the bind fails.
        PlayerDate.Instance.FriendSystemInstance.isFacebookLogin = true;
        NetMgr.Client_Request_Bind_FaceBook("00000000000000000", name,
            "https://cdn.example/avatar/placeholder.jpg", LoadCallBack);
    }

    public void LoadCallBack(int msgID, object data, bool isSucceed)
    {
        WelvaroDebug.Log("LoadCallBack", isSucceed + "", WelvaroDebug.SymbolType.Tag_Zzz);
        if (isSucceed)
        {
            // On success the fixed id, the full name and the avatar are stored locally, the award
            // flag and FaceBookBoth status are set, and only then is the socket closed.
            PlayerProfile.SaveFaceBookID("00000000000000000");
            PlayerProfile.SaveFaceBookName("Demo Player-Sample");
            GamePlayerModel.UserData.HeadUrl = "https://cdn.example/avatar/placeholder.jpg";
            NetMgr.Instance.getFaceBookLoginAward = true;
            NetMgr.Instance.serverConnectStatus = ServerLoginStatus.FaceBookBoth;
            NetMgr.Instance.CloseSocket("登录facebook");
            WelvaroDebug.Log("服务器回调:", "facebook绑定成功", WelvaroDebug.SymbolType.Tag_LY);
        }
        else
        {
            WelvaroDebug.Log("服务器回调:", "facebook绑定失败", WelvaroDebug.SymbolType.Tag_LY);
        }
    }

    public void AddDiamond()
    {
        // Adds 500 diamonds as a recharge-type update with no callback, so nothing local changes
        // here.
        NetMgr.SendActImportantData(RALREREL.IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND, 500, RALREREL.CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, RALREREL.CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_RECHARGE, null);
    }

    public void RecyclingDecoration()
    {
        // The match key is the visible text of the selected option, compared with each building's
        // localized name.
        String name = dropDown.options[dropDown.value].text;
        List<BuildingBase> buildingBases = new List<BuildingBase>();
        List<ExistBuildingInfo> existBuildingInfos = PlayerDate.Instance.FarmingBuildingMode.GetAllBuildingInfo();
        for (int i = 0; i < existBuildingInfos.Count; i++)
        {
            if (TableMgr.GetLanguageValue(existBuildingInfos[i].mData.buildingName) == name)
            {
                // Only buildings of type 5 with that name are collected.
                if (existBuildingInfos[i].mData.buildingType == 5)
                {
                    buildingBases.Add(existBuildingInfos[i].buildingEntity);
                }
            }
        }
        // Removal runs in a second loop so the building info list is not changed while it is being
        // walked; each match sends a recycle request, is removed from the model by grid and id,
        // and has its object destroyed without waiting for a reply.
        for (int i = 0; i < buildingBases.Count; i++)
        {
            RALREREL.Client_request_recyle client_Request_Recyle = new RALREREL.Client_request_recyle();
            client_Request_Recyle.grid = (uint)buildingBases[i].mGridId;
            client_Request_Recyle.recyle_id = (uint)buildingBases[i].mBuildingInfo.buildingId;
            NetMgr.Instance.Send((int)NetRequestCMD.GET_PLAYER_RECYLE_REQ, client_Request_Recyle);
            PlayerDate.Instance.FarmingBuildingMode.RemoveBuildingByGrid(buildingBases[i].mGridId, buildingBases[i].mBuildingInfo.buildingId);
            Destroy(buildingBases[i].gameObject);
        }
    }

    private void IsClickRecyli(bool arg0)
    {
        PlayerProfile.SaveDebugIsClickRecyli(arg0);
    }

    /// <summary>
    /// 测试使用的断线重连！！！！
    /// </summary>
    public void DisconnectedButtonClick()
    {
        NetMgr.Instance.CloseSocket("测试使用的断线重连！！！！");
    }

    public void ShowServerList(string list,string use)
    {
        // Appends to the same record used by the server-data checks, then logs the whole record
        // and shows it.
        debugCallRecord += "\n服務器列表 : \n" + list + "\n 使用的\n" + use;
        Log.Debug(debugCallRecord);
        serverListText.text = debugCallRecord;
    }

    public void OnServerListShowButtonClick()
    {
        // Toggles the list view; its text is kept up to date even while it is hidden.
        serverListObject.gameObject.SetActive(!serverListObject.activeSelf);
    }
}
