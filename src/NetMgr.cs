/*
 * Keeps one game-server socket session for a Unity client: it picks an endpoint, logs in, keeps a
 * heartbeat, matches replies to requests and reconnects after drops or long pauses. NetClient
 * events arrive off the main thread, so its handlers mostly set flags or fill queues, and
 * FixedUpdate later turns these into login requests, loading screens, error popups and callback
 * calls. Send numbers each request with a rising msgID kept in callbackDict, and Receive finds it
 * again by the reply's flow and hands the result to NetAPI before queueing it. An HTTP version
 * check can replace the server list, ping each host and cache the fastest address and its ports
 * for later reconnects. The static helpers at the end build protobuf requests and pass them to
 * Send through Instance.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;
using System.IO.Compression;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

using DG.Tweening;
using SimpleJson;
using System.Text;

using LitJson;
using protos;
using protos.game_protobuf;
using RALREREL;
using PRITANIA;
using QUABEVEX;


/// <summary>
/// Singleton session owner: Awake sets Instance, so the static helpers below need Awake to have
/// run. It also handles its own disconnect event and the entrance scene's version event through
/// HandleEvent.
/// </summary>
public class NetMgr : EventNodeThreadSafety, IEventListener {
    // Event ids NetAPI sends on NetMgr: the fixed ones equal their listeners' literals, the rest sit past NetManager.max.
    public enum EventCode { ResourceDataOver = 5006, GetLevelConfig, SetGamblingConfig, GetBuildConfig, GetBioConfig, GetPropConfig, AchiveConfigOver, GetLevelConfigInfo, GetRechargeInfos, AlchemyData_Res, StorageData_Res, GetLivestockProductInfo, OperateOver, UserBaseDataOver,
        GetTheatreInfo = 5047, GetResponseMessage = 5052, GetWarehouseMessage, GetOtherPlayerInfo, DailyRewardInfo, DailyRewardItemsInfo, GetModifyBaseinfo, GetRepurchaseGoods, YieldRepurchase }
    /// <summary>
    /// Copied into login and Facebook-bind requests as tunnel_id.
    /// </summary>
    public int tunnelID = 2;

    #region 有关PHP服的Url和端口

    /// <summary>
    /// Suffixes that AnalysisJson appends to notice field names; language 2 picks the English one
    /// and any other value the Chinese one.
    /// </summary>
    public const string Notice_CN = "_cn";
    public const string Notice_EN = "_en";

    /// <summary>
    /// Built-in hosts, indexed by finalChoosedServerIndex together with serverPortList; Initialize
    /// and the debug branch of Reconnect resolve entry 2 through DNS and parse the others as
    /// literal addresses. CreatServerList replaces the contents with hosts from the version reply.
    /// </summary>
    private List<string> serverIPList = new List<string>() { "192.168.196.66", "203.0.113.10", "game-server.example" };
    /// <summary>
    /// Ports per server name from the version reply; each entry's port is appended under its name,
    /// and PingCallBack and GetIPEndPoint look names up by the server index written as text.
    /// </summary>
    private Dictionary<string, List<int>> phpServerPortDict = new Dictionary<string, List<int>>();
    /// <summary>
    /// Port for each built-in host at the same index; Initialize ignores the value for index 2 and
    /// picks a random port instead.
    /// </summary>
    private List<int> serverPortList = new List<int>() { 10000, 10000, 7101 };
    #endregion

    /// <summary>
    /// Turns headers and messages into bytes for Send, and splits arriving bytes into decoded
    /// messages for Client_DataArrived.
    /// </summary>
    private MsgDecode msgDecode = new MsgDecode();
    /// <summary>
    /// Raises its events on its own thread, which is why the handlers below defer UI work to
    /// FixedUpdate.
    /// </summary>
    private NetClient client;

    /// <summary>
    /// Raised with a description and the chosen address once a server is known, either from the
    /// cache or after every ping has answered.
    /// </summary>
    public static Action<string,string> Event_ShowServerList;
    /// <summary>
    /// Raised from LoginCallBack when login succeeds or creates a new user.
    /// </summary>
    public static Action Event_LoadingInitData;
    /// <summary>
    /// Raised from LoginCallBack when the server rejects the Facebook ID or the account.
    /// </summary>
    public static Action Event_LoginFailure;

    #region 记录登入失败后断线的时间
    /// <summary>
    /// Stored when the app pauses after a login; OnApplicationPause compares it with the time of
    /// resume.
    /// </summary>
    DateTime pausedDateTime;
    #endregion

    #region Constant
    // "定时发送心跳包的时间（单位：秒）
    public const int SEND_HEARTBEAT_INTERVAL = 10;
    // 定时刷新服务器时间的时间（单位：秒）
    public const int REFRESH_SERVER_TIME_INTERVAL = 20;
    // 多久没接到心跳回包视为超时（单位：秒）
    public const int HEARTBEAT_TIMEOUT = 11;
    // 心跳超时上线
    public const int HEARTBEAT_TIMEOUT_COUNT_LIMIT = 2;
    // 消息接收超时时间
    public const int RECEIVE_MESSAGE_TIME_OUT = 33;
    // 多久没网就会断线重连（单位：秒）
    public const int PAUSE_TRIGGER_RECONNECT_TIME = 15;
    #endregion

    #region 服务器信息
    /// <summary>
    /// 使用的测服索引
    /// </summary>
    private int finalChoosedServerIndex;
    #endregion

    #region Privates
    /// <summary>
    /// Seconds until the next server-time request; it counts down only while connected.
    /// </summary>
    private float refreshServerTimeTimer = 20;
    /// <summary>
    /// Seconds until the next heartbeat. Only Receive and the reset methods refill it, so once it
    /// reaches zero a heartbeat goes out on each fixed step until any message arrives.
    /// </summary>
    private float sendHeartbeatTimer = 10;
    /// <summary>
    /// Counts down only while checkHeartbeatWorking is set; each time it reaches zero,
    /// heartbeatTimeoutCount grows by one and the timer refills to HEARTBEAT_TIMEOUT.
    /// </summary>
    private float heartbeatTimeoutTimer = 11;
    /// <summary>
    /// Missed heartbeat periods; at HEARTBEAT_TIMEOUT_COUNT_LIMIT (2) the socket is closed, about
    /// 22 seconds after the first unanswered heartbeat.
    /// </summary>
    private float heartbeatTimeoutCount = 0f;
    /// <summary>
    /// Set when a heartbeat is sent and cleared by any incoming message, so the timeout runs only
    /// while a heartbeat is waiting for traffic.
    /// </summary>
    private bool checkHeartbeatWorking = false;
    /// <summary>
    /// Marks that a pause began after a login, so the resume branch measures the gap.
    /// </summary>
    private bool shouldRequestServerTime = false;
    /// <summary>
    /// True from a Reconnect after an earlier login until the login reply arrives; it decides
    /// whether that reply counts as a relogin and whether connecting shows the loading screen.
    /// </summary>
    private bool isReconnecting = false;
    /// <summary>
    /// Set by the first login reply; only QuitGameButtonClick clears it.
    /// </summary>
    private bool isFirstLoginSucceed = false;
    /// <summary>
    /// Set when a login reply arrives while isReconnecting is true.
    /// </summary>
    private bool isReLoginSucceed = false;
    /// <summary>
    /// Set on the socket thread by Client_Connected and consumed by FixedUpdate, which sends the
    /// login from the main thread.
    /// </summary>
    private bool shouldStartLogin;
    /// <summary>
    /// The same hand-off for BoltToLink; Client_Connected sets it only while reconnecting.
    /// </summary>
    private bool shouldShowLoadingUI;
    /// <summary>
    /// Set when the first login reply arrives; FixedUpdate clears it.
    /// </summary>
    private bool processFirstLogin;
    /// <summary>
    /// Endpoint used by GameLogin and by the non-debug branch of Reconnect; set from the cache or
    /// after pinging in the version check.
    /// </summary>
    private IPEndPoint currentServerPoint;

    /// <summary>
    /// While true, RequestLogin skips the stored Facebook ID; the account branch sets it back to
    /// false.
    /// </summary>
    public bool isAccountLogin;

    /// <summary>
    /// With None, a disconnect shows the reconnect dialog; with any other value HandleEvent
    /// reconnects at once and sets it back to None. QuitGameButtonClick sets AccountsLogin.
    /// </summary>
    public ServerLoginStatus serverConnectStatus = ServerLoginStatus.None;
    public bool getFaceBookLoginAward = false;
    /// <summary>
    /// Next request number: each Send takes the current value and adds one, so numbers start at
    /// 1000 and do not repeat within a run.
    /// </summary>
    private int msgID = 1000;
    /// <summary>
    /// Request number of the last login; Receive gives login replies (cmd 2) this flow so that they
    /// reach LoginCallBack.
    /// </summary>
    private int loginMsgID;
    private string userName;
    /// <summary>
    /// Pending requests by request number; an entry leaves when its reply arrives, when it times
    /// out, or when ResetVariables clears them all.
    /// </summary>
    private Dictionary<int, CallbackItem> callbackDict = new Dictionary<int, CallbackItem>();
    /// <summary>
    /// Handlers for messages the server sends without a request, keyed by command; entries stay for
    /// the whole run.
    /// </summary>
    private Dictionary<int, CallbackItem> serverPushCallbackDict = new Dictionary<int, CallbackItem>();

    /// <summary>
    /// Commands whose errors do not ask the player to reconnect; several are sent by the friend,
    /// profile, daily task, casino and leaderboard helpers at the end of the file.
    /// </summary>
    private HashSet<int> noNeedReconnectCMDSet = new HashSet<int>();

    /// <summary>
    /// Filled by Receive on the socket thread and by ProcessCallbackTimeout, and drained on the
    /// main thread by ProcessCallback.
    /// </summary>
    private Queue<CallbackItem> postCallbackQueue = new Queue<CallbackItem>();
    /// <summary>
    /// Errors gathered until the next FixedUpdate shows them together in one popup.
    /// </summary>
    private Queue<ErrorMessage> errorMessageQueue = new Queue<ErrorMessage>();

    /// <summary>
    /// Set in Awake; the static helpers and GameLogin reach the session through it.
    /// </summary>
    public static NetMgr Instance { get; private set; }

    /// <summary>
    /// 本测试测服 或 外网测服为FALSE  强制为TRUE
    /// </summary>
    private bool disablePauseTimeoutReconnect = false;
    #endregion

    /// <summary>
    /// Listener priority reported to the event system; fixed at 0.
    /// </summary>
    public int EventProority {
        get {
            return 0;
        }
    }

    public bool IsFirstLoginSucceed {
        get {
            return isFirstLoginSucceed;
        }
    }

    public bool IsReconnecting {
        get {
            return isReconnecting;
        }
    }

    public bool IsReLoginSucceed {
        get {
            return isReLoginSucceed;
        }
    }

    /// <summary>
    /// May change after the version check, because PingCallBack writes the fastest host's index
    /// into the same field.
    /// </summary>
    public int ServerIndex {
        get {
            return finalChoosedServerIndex;
        }
    }

    /// <summary>
    /// Wires the NetClient events and fills the set of commands that should not trigger a
    /// reconnect. The debug account name loaded here is the guest name that FixedUpdate's login
    /// uses; DebugUI account changes refresh it.
    /// </summary>
    private void Awake() {        
        userName = PlayerProfile.LoadDebugAccountNumber();
        Instance = this;
        DebugUI.Event_AccountChange += ChangeUserNameValue;

        GameLoginSystem.Event_SaveQuitGameButtonClick += QuitGameButtonClick;
        client = new NetClient();
        client.Connected += Client_Connected;
        client.DataArrived += Client_DataArrived;
        client.Disconnected += Client_Disconnected;
        client.ErrorReceived += Client_ErrorReceived;
        client.StateChanged += Client_StateChanged;

        noNeedReconnectCMDSet.Add(1025);
        noNeedReconnectCMDSet.Add(1026);
        noNeedReconnectCMDSet.Add(1027);
        noNeedReconnectCMDSet.Add(1028);
        noNeedReconnectCMDSet.Add(1029);
        noNeedReconnectCMDSet.Add(1030);
        noNeedReconnectCMDSet.Add(1031);
        noNeedReconnectCMDSet.Add(1032);
        noNeedReconnectCMDSet.Add(1034);
        noNeedReconnectCMDSet.Add(1035);
        noNeedReconnectCMDSet.Add(1036);
        noNeedReconnectCMDSet.Add(1537);
        noNeedReconnectCMDSet.Add(1538);
        noNeedReconnectCMDSet.Add(1539);
        noNeedReconnectCMDSet.Add(1540);
        noNeedReconnectCMDSet.Add(1541);
        noNeedReconnectCMDSet.Add(1542);
        noNeedReconnectCMDSet.Add(1543);
        noNeedReconnectCMDSet.Add(1544);
        noNeedReconnectCMDSet.Add(1545);
        noNeedReconnectCMDSet.Add(1546);
        noNeedReconnectCMDSet.Add(1553);
        noNeedReconnectCMDSet.Add(1554);
        noNeedReconnectCMDSet.Add(1555);
        noNeedReconnectCMDSet.Add(1556);
        noNeedReconnectCMDSet.Add(1793);
        noNeedReconnectCMDSet.Add(1794);
        noNeedReconnectCMDSet.Add(2049);
        noNeedReconnectCMDSet.Add(2050);
        noNeedReconnectCMDSet.Add(2051);
        noNeedReconnectCMDSet.Add(2052);
        noNeedReconnectCMDSet.Add(2053);
        noNeedReconnectCMDSet.Add(2054);
        noNeedReconnectCMDSet.Add(2055);
        noNeedReconnectCMDSet.Add(2056);
    }
    /// <summary>
    /// Queues the error for the next FixedUpdate instead of showing it at once, so callers on the
    /// socket thread can use it. Example: cmd 1025 with "Time out!" becomes "ID 1025(0x401)"
    /// followed by the text on a new line, and needReconnect is false because 1025 is in the set.
    /// </summary>
    public void ShowErrorUI(int cmd, string errorMessage) {
        ErrorMessage error = new ErrorMessage();
        error.message = string.Format("ID {0}(0x{0:X}) \n {1}", cmd, errorMessage);
        error.needReconnect = !noNeedReconnectCMDSet.Contains(cmd);
        this.errorMessageQueue.Enqueue(error);
    }

    /// <summary>
    /// Outside the MiningGame scene it listens for event 111 from the entrance scene; it always
    /// listens for its own 5003 disconnect event. HandleEvent handles both.
    /// </summary>
    private void Start() {        
        if (SceneManager.GetActiveScene().name != "MiningGame") {
            EntranceSceneCtrl.Instance.AttachEventListener(111, this);
        }

        AttachEventListener(5003, this);
    }

    /// <summary>
    /// Acts once per shouldShowLoadingUI request. If LoadingUI is already open under other screens,
    /// it pops down to it; if it is not open, it clears to the home page and opens a new one.
    /// </summary>
    private void BoltToLink() {
        if (shouldShowLoadingUI) {
            shouldShowLoadingUI = false;

            if (UIMgr.Instance.isOpenUI("LoadingUI")) {
                if (UIMgr.Instance.GetCurrentOpenedUIName() != "LoadingUI") {
                    UIMgr.Instance.PopUnitlMeetUI("LoadingUI", null);
                }
            } else {
                UIMgr.Instance.PopToHomePage();
                LoadingUI loadingUI = UIMgr.Instance.ShowUI<LoadingUI>("LoadingUI");
                loadingUI.InitData();
            }
        }    
    }

    /// <summary>
    /// Main-thread pump: first it acts on flags set by socket callbacks, then it shows errors,
    /// expires requests and runs callbacks in that order, so a request that times out on this step
    /// gets its callback on the same step.
    /// </summary>
    private void FixedUpdate() {
        BoltToLink();

        if(shouldStartLogin) {
            shouldStartLogin = false;
            // The empty password is passed on; RequestLogin reads stored credentials itself.
            RequestLogin(userName, string.Empty);
        }
             
        if (processFirstLogin) {
            processFirstLogin = false;            
        }

        ProcessErrorMessage();
        ProcessCallbackTimeout();
        ProcessCallback();

        try {
                // Timers count only while connected, so time spent offline adds nothing to the
                // heartbeat or to the time refresh.
                if (client.State == SocketState.Connected) {
                    sendHeartbeatTimer -= Time.fixedDeltaTime;
                    if (sendHeartbeatTimer <= 0f) {
                        // Example: with the 10-second interval, the first heartbeat goes out about
                        // 10 seconds after the last incoming message.
                        Send(4386);
                        checkHeartbeatWorking = true;
                    }

                    refreshServerTimeTimer -= Time.fixedDeltaTime;
                    if (refreshServerTimeTimer <= 0f) {
                        Send(4369);
                        // Unlike the heartbeat timer, the time-refresh timer is refilled right
                        // here, so it repeats every 20 seconds whatever arrives.
                        refreshServerTimeTimer = REFRESH_SERVER_TIME_INTERVAL;
                    }

                    if (checkHeartbeatWorking) {
                        heartbeatTimeoutTimer -= Time.fixedDeltaTime;
                        // Example: a heartbeat goes out at T; with no incoming message the count
                        // reaches 1 at T+11 and 2 at T+22, which closes the socket.
                        if (heartbeatTimeoutTimer <= 0f) {
                            heartbeatTimeoutCount++;
                            heartbeatTimeoutTimer = HEARTBEAT_TIMEOUT;
                            if (heartbeatTimeoutCount >= HEARTBEAT_TIMEOUT_COUNT_LIMIT) {
                                // Clearing the flag stops the countdown, so the close happens
                                // once.
                                checkHeartbeatWorking = false;
                                client.Close("心跳停止");
                            }
                        }
                    }
                }
        } catch (System.Exception ex) {
            // Exceptions from the timer step are only logged, and FixedUpdate goes on running on
            // later steps.
            Debug.LogError(ex.ToString());
        }
    }

    /// <summary>
    /// Connects to a built-in host: index 2, unless a debug build picks a saved index. Example:
    /// index 2 gets Random.Range(7101, 7111), whose integer upper bound is exclusive, so a port
    /// from 7101 to 7110; indexes 0 and 1 use port 10000 from serverPortList. For index 2 the first
    /// address from DNS is used.
    /// </summary>
    public void Initialize() {
        IPEndPoint point = null;
        finalChoosedServerIndex = 2;
        if (GameData.DebugEnabled) {
            finalChoosedServerIndex = PlayerProfile.LoadDebugServerIndex();
        }
        IPAddress ipAddress = null;
        int serverPort = serverPortList[finalChoosedServerIndex];

        if (this.finalChoosedServerIndex == 2) {
            serverPort = UnityEngine.Random.Range(7101, 7111);
        }

        if (this.finalChoosedServerIndex == 2) {
            ipAddress = Dns.GetHostAddresses(serverIPList[finalChoosedServerIndex])[0];
        } else {
            ipAddress = IPAddress.Parse(serverIPList[finalChoosedServerIndex]);
        }

        point = new IPEndPoint(ipAddress, serverPort);
        client.Connect(point);
    }

    #region 构造消息包并且发送

    /// <summary>
    /// 发送数据
    /// </summary>
    /// <param name="cmd">数据指令ID</param>
    /// <param name="message">数据内容</param>
    /// <param name="callback">数据返回</param>
    /// <returns>本次发送数据的编号</returns>
    public int Send(ushort cmd, object message = null, CallbackDelegate callback = null) {

        // Only a connected client sends; otherwise nothing is recorded and -1 is returned, which
        // the helpers below pass back to their callers.
        if (client.State == SocketState.Connected) {
            int sendMsgID = msgID;
            msgID++;

            // The commands sent by the heartbeat and time-refresh timers get no pending entry, so
            // they never time out and never run a callback.
            if (cmd != 4386 && cmd != 4369) {
                CallbackItem item = new CallbackItem();
                item.cmd = cmd;
                item.msgID = sendMsgID;
                item.callback = callback;
                // Real time since startup, so ProcessCallbackTimeout measures wall time even when
                // Time.timeScale changes.
                item.timeStamp = Time.realtimeSinceStartup;
                // Dictionary.Add throws on a repeated key; the rising msgID keeps keys distinct.
                callbackDict.Add(sendMsgID, item);
            }

            // The request number travels in the header so that the reply can carry it back as its
            // flow.
            TPkgHeader header = new TPkgHeader(cmd, 0, 0, sendMsgID, 0);
            byte[] data = msgDecode.Encode(header, message, true);
            client.Send(data);

            if (cmd != 4386 && cmd != 4369) {
                // Login (cmd 1) and empty messages are logged without a body, so the login body,
                // which can hold a password, is not written out.
                if (message == null || cmd == 1) {
                    WelvaroDebug.Log("NetMgr", string.Format("发送了编号 {0}, ID {1}(0x{1:X})的消息", sendMsgID, cmd), WelvaroDebug.SymbolType.Send);
                }
                else {
                    WelvaroDebug.Log("NetMgr", string.Format("发送了编号 {0}, ID {1}(0x{1:X})的消息, 消息内容：{2}", sendMsgID, cmd, ParseDataToString(message)), WelvaroDebug.SymbolType.Send);
                }
            }

            return sendMsgID;
        }
        else {
            Debug.LogError("网络已经断开，发送消息不成功 : " + cmd);
            return -1;
        }
    }
    #endregion

    /// <summary>
    /// Any incoming message counts as a sign of life: it refills the heartbeat timer, stops the
    /// timeout and resets the miss count.
    /// </summary>
    private void HavestHeartBeat() {
        sendHeartbeatTimer = SEND_HEARTBEAT_INTERVAL;
        checkHeartbeatWorking = false;
        heartbeatTimeoutTimer = HEARTBEAT_TIMEOUT;
        heartbeatTimeoutCount = 0;
    }

    /// <summary>
    /// Runs on NetClient's thread for each decoded message. It finds the waiting request by flow,
    /// or builds an item without a callback for unasked messages, lets NetAPI update game state,
    /// then queues the items for the main thread.
    /// </summary>
    private void Receive(MsgData msgData, object msg = null) {
        HavestHeartBeat();

        // Command 8721 ends here, after only resetting the heartbeat state; it reaches neither
        // NetAPI nor any callback.
        if (msgData.cmd == 8721) {
            return;
        }

        // 4374 closes the socket and ends handling of the message.
        if (msgData.cmd == 4374) {
            client.Close("GameServer Session失效");
            return;
        }

        // 48 also closes the socket but, unlike 4374, the message still goes on to NetAPI and the
        // callbacks.
        if (msgData.cmd == 48) {
            client.Close("Game Server Kick User");
        }

        // Login replies take the stored login request number as their flow, so the lookup below
        // finds LoginCallBack.
        if (msgData.cmd == 2) {
            msgData.flow = this.loginMsgID;
        }

        int flow = (int)msgData.flow;

        CallbackItem item = null;
        // A matched request leaves callbackDict here, so ProcessCallbackTimeout cannot also fire
        // for it.
        if (callbackDict.ContainsKey(flow)) {
            item = callbackDict[flow];
            item.cmd = msgData.cmd;
            item.msg = msg;
            callbackDict.Remove(flow);
        }
        else {
            // An unmatched message gets an item with no callback; it is still queued and logged.
            item = new CallbackItem();
            item.cmd = msgData.cmd;
            item.msg = msg;
        }
        // Keeps the request's own item, so that both it and a push handler can run for one
        // message.
        CallbackItem reply = item;

        // A registered push handler for this command takes over item, so NetAPI receives the push
        // handler's item and both items are queued.
        if (serverPushCallbackDict.ContainsKey(msgData.cmd)) {
            item = serverPushCallbackDict[msgData.cmd];
            item.cmd = msgData.cmd;
            item.msg = msg;
        }

        // 256 marks a finished login: during a reconnect it counts as a relogin, otherwise as the
        // first login.
        if (msgData.cmd == 256) {
            if (isReconnecting) {
                isReconnecting = false;
                isReLoginSucceed = true;
            } else {
                isFirstLoginSucceed = true;
                processFirstLogin = true;
            }
        }
        NetAPI.ReceiveManage(msgData.cmd, msg, item);

        // Queued only once NetAPI has set isSucceed: this runs on NetClient's thread, and
        // FixedUpdate may call a queued callback at any moment.
        postCallbackQueue.Enqueue(reply);
        if (item != reply) {
            postCallbackQueue.Enqueue(item);
        }
    }

    /// <summary>
    /// Drops every pending request, queued callback and queued error without calling them, resets
    /// DailyRewardModel and refills the timers; used before reconnecting and when returning to the
    /// login screen.
    /// </summary>
    private void ResetVariables() {
        callbackDict.Clear();
        postCallbackQueue.Clear();
        errorMessageQueue.Clear();

        DailyRewardModel.ResetData();
        refreshServerTimeTimer = REFRESH_SERVER_TIME_INTERVAL;
        sendHeartbeatTimer = SEND_HEARTBEAT_INTERVAL;
        heartbeatTimeoutTimer = HEARTBEAT_TIMEOUT;
        heartbeatTimeoutCount = 0;
    }

    /// <summary>
    /// Starts a connection only when the socket is Unconnected; the NetIsLoading call runs either
    /// way. isReconnecting is set only if a login has succeeded before, so a reconnect before any
    /// login still counts as a first login when its reply arrives.
    /// </summary>
    public void Reconnect() {
        if (client.State == SocketState.Unconnected) {
            ResetVariables();
            if (isFirstLoginSucceed || isReLoginSucceed) {
                isReconnecting = true;
            }
            IPAddress ipAddress;

            if (GameData.DebugEnabled) {
                if (finalChoosedServerIndex == 2) {
                    ipAddress = Dns.GetHostAddresses(serverIPList[finalChoosedServerIndex])[0];
                } else {
                    ipAddress = IPAddress.Parse(serverIPList[finalChoosedServerIndex]);
                }
                // Debug builds use the built-in host list with its fixed port, without the random
                // port Initialize picks for index 2.
                currentServerPoint = new IPEndPoint(ipAddress, serverPortList[finalChoosedServerIndex]);
            } else {
                // Other builds use the address and the colon-separated port list cached by the
                // version check; for example "7101:7102:7103" splits into three entries and
                // RandomTools.Int(0, 3) picks the index.
                ipAddress = Dns.GetHostAddresses(PlayerProfile.LoadServerIp())[0];
                string[] portList = PlayerProfile.LoadServerPortList().Split(':');
                currentServerPoint = new IPEndPoint(ipAddress, int.Parse(portList[RandomTools.Int(0, portList.Length)]));
            }

            client.Connect(currentServerPoint);

        }
        GameDef.NetIsLoading(INTERNE_STATE.No_NETING);
    }
    /// <summary>
    /// Push handlers stay for the whole run; Receive queues them alongside the request's own
    /// callback. Dictionary.Add throws if the command already has a handler.
    /// </summary>
    public void RegisterServerPushMessage(int cmd, CallbackDelegate callback) {
        CallbackItem item = new CallbackItem();
        item.cmd = cmd;
        item.callback = callback;
        this.serverPushCallbackDict.Add(cmd, item);
    }

    /// <summary>
    /// Expires at most one request per fixed step and does nothing while disconnected. The first
    /// request found waiting 33 seconds or more gets isSucceed false and a timeout text as msg, is
    /// queued for its callback and reported as an error. Login requests (cmd 1) are never expired
    /// here.
    /// </summary>
    private void ProcessCallbackTimeout() {
        if (client.State != SocketState.Connected) {
            return;
        }

        foreach (var item in callbackDict) {
            float current = Time.realtimeSinceStartup;
            float interval = current - item.Value.timeStamp;
            if (item.Value.cmd == 1) {
                continue;
            }

            if (interval >= RECEIVE_MESSAGE_TIME_OUT) {
                item.Value.msg = "超时！！！";
                item.Value.isSucceed = false;
                postCallbackQueue.Enqueue(item.Value);
                callbackDict.Remove(item.Key);
                this.ShowErrorUI(item.Value.cmd, "Time out!");
                // The loop stops right after the removal, because a Dictionary cannot be
                // enumerated further once it has changed.
                break;
            }
        }
    }

    /// <summary>
    /// Drains everything that Receive and the timeout check queued. It logs every item except
    /// commands 8721 and 4370, then calls each callback with the request number, the message and
    /// the success flag; items without a callback are only logged.
    /// </summary>
    private void ProcessCallback() {
        while (postCallbackQueue.Count > 0) {
            var item = postCallbackQueue.Dequeue();

            if (item.cmd != 8721 && item.cmd != 4370) {
                if (item.msg == null) {
                    WelvaroDebug.Log("NetMgr", string.Format("收到了编号 {0}, ID {1}(0x{1:X})的消息", item.msgID, item.cmd), WelvaroDebug.SymbolType.Receive);
                } else {
                    WelvaroDebug.Log("NetMgr", string.Format("收到了编号 {0}, ID {1}(0x{1:X})的消息, 消息内容：{2}", item.msgID, item.cmd, ParseDataToString(item.msg)), WelvaroDebug.SymbolType.Receive);
                }
            }

            if (item.callback != null) {
                item.callback(item.msgID, item.msg, item.isSucceed);
            }
        }
    }

    /// <summary>
    /// Merges all queued errors into one popup, one line each; the popup offers a reconnect if any
    /// of them asked for one. Example: an error for 1025 (no reconnect) plus an error for 307
    /// (reconnect) gives needReconnect true.
    /// </summary>
    private void ProcessErrorMessage() {
        if (errorMessageQueue.Count > 0) {
            string message = string.Empty;
            StringBuilder builder = new StringBuilder(100);
            bool needReconnect = false;
            while (errorMessageQueue.Count > 0) {
                ErrorMessage item = errorMessageQueue.Dequeue();
                needReconnect |= item.needReconnect;
                builder.AppendLine(item.message);
            }
            message = builder.ToString();

            NetErrorUICtrl netErrorUI = UIMgr.Instance.ShowUI<NetErrorUICtrl>("NetErrorUI");
            netErrorUI.Initialize(message, needReconnect);
        }
    }

    #region NetClient 通知事件函数
    void Client_StateChanged(object sender, NetSockStateChangedEventArgs e) {
        Debug.Log("NetMgr *** State: " + e.PrevState.ToString() + " -> " + e.NewState.ToString());
    }

    /// <summary>
    /// Adds the socket error code when the exception is a SocketException, then sends event 5004 to
    /// listeners.
    /// </summary>
    void Client_ErrorReceived(object sender, NetSockErrorReceivedEventArgs e) {
        if (e.Exception.GetType() == typeof(SocketException)) {
            SocketException ex = (SocketException)e.Exception;
            Debug.Log("NetMgr *** Error: " + e.Function + " - " + ex.SocketErrorCode.ToString() + "\r\n" + ex.ToString());
        } else {
            Debug.Log("NetMgr *** Error: " + e.Function + "\r\n" + e.Exception.ToString());
        }
        SendEvent(5004);
    }

    /// <summary>
    /// Sends 5003, which HandleEvent turns into a reconnect dialog or a direct reconnect.
    /// </summary>
    void Client_Disconnected(object sender, NetSocketDisconnectedEventArgs e) {
        Debug.Log("NetMgr *** Disconnected: " + e.Reason);
        SendEvent(5003);
    }

    /// <summary>
    /// One arrival can hold several messages; Decode returns them keyed by header, and each goes
    /// through Receive in turn.
    /// </summary>
    void Client_DataArrived(object sender, NetSockDataArrivalEventArgs e) {
        Dictionary<MsgData, object> list = msgDecode.Decode(e.Data, e.Data.Length);
        foreach (KeyValuePair<MsgData, object> item in list) {
            Receive(item.Key, item.Value);
        }
    }

    /// <summary>
    /// Runs on the socket thread: it requests server time, resets the heartbeat state and leaves
    /// the login and the loading screen to FixedUpdate through flags. Listeners get 5002.
    /// </summary>
    void Client_Connected(object sender, NetSocketConnectedEventArgs e) {
        this.Send(4369);
        ResetTimerAndCount();
        if (isReconnecting) {
            shouldShowLoadingUI = true;
        }
        shouldStartLogin = true;

        SendEvent(5002);
    }

    /// <summary>
    /// Picks the login type in this order: the saved Facebook ID unless isAccountLogin is set, then
    /// the saved account number with a non-empty password, otherwise a guest login with the ad code
    /// plus userName, or a fixed device id for the debug NPC account. In debug builds, text in
    /// DebugUI's account field overrides the choice as Facebook or guest.
    /// </summary>
    public void RequestLogin(string userName, string password) {
        Login_request request = new Login_request();
        request.tunnel_id = Convert.ToUInt32(this.tunnelID);
        if (!string.IsNullOrEmpty(PlayerProfile.LoadFaceBookID()) && !isAccountLogin) {
            request.platform = Platform_ID.PLATFORM_FACEBOOK;
            request.facilities = PlayerProfile.LoadFaceBookID();
        } else if (PlayerProfile.LoadUserAccount() != 0 && !string.IsNullOrEmpty(PlayerProfile.LoadUserPasswrod())) {
            isAccountLogin = false;
            request.facilities = "0";
            request.platform = Platform_ID.PLATFORM_ACCOUNT;
            request.user_id = (uint)PlayerProfile.LoadUserAccount();
            request.user_pwd = PlayerProfile.LoadUserPasswrod();
        } else {
            request.platform = Platform_ID.PLATFORM_GUEST;
            request.facilities = SdkToU3d.GetADCode() + userName;
            // NPC 账号，由 DebugUI 设置
            if (PlayerProfile.LoadDebugIsNpcAcc()) {
                request.facilities = "NPC_ACCOUNT_DEVICE_ID";
            }
        }

        if (GameData.DebugEnabled && !string.IsNullOrEmpty(DebugUI.Instance.enterAccount.text)) {
            if (DebugUI.Instance.isFaceBookId) {
                request.platform = Platform_ID.PLATFORM_FACEBOOK;
                request.facilities = DebugUI.Instance.enterAccount.text;
            } else {
                request.platform = Platform_ID.PLATFORM_GUEST;
                request.facilities = DebugUI.Instance.enterAccount.text;
            }
        }
        // The number is kept so that Receive can route the login reply here; it is -1 if the
        // socket has dropped.
        loginMsgID = Send(1, request, LoginCallBack);
        WelvaroDebug.Log("排查用户登陆信息", request.platform + "--" + request.facilities, WelvaroDebug.SymbolType.Tag_LY);
    }

    /// <summary>
    /// Success or user creation raises Event_LoadingInitData. A missing Facebook link shows a
    /// dialog, raises Event_LoginFailure and forgets the saved Facebook ID; an account error does
    /// the same but forgets the saved account and password. Any other status only forgets the
    /// account, so the next RequestLogin falls back to Facebook or guest.
    /// </summary>
    private void LoginCallBack(int msgID, object data, bool isSucceed) {
        Login_reply reply = data as Login_reply;
        if (reply.status == Login_Status.LOGIN_SUCCESS || reply.status == Login_Status.LOGIN_CREATE_USER) {
            if (Event_LoadingInitData != null) {
                Event_LoadingInitData();
            }
        } else if (reply.status == Login_Status.LOGIN_FACEBOOK_NOT_FOUND) {
            this.ShowReconnectUI(RecnnectType.FacebookUnBoth, 601, 691);
            if (Event_LoginFailure != null) {
                Event_LoginFailure();
            }
            PlayerProfile.SaveFaceBookID(string.Empty);
        } else if (reply.status == Login_Status.LOGIN_ACCOUNT_ERROR) {
            this.ShowReconnectUI(RecnnectType.FacebookUnBoth, 601, 692);
            if (Event_LoginFailure != null) {
                Event_LoginFailure();
            }
            PlayerProfile.SaveUserAccount(0);
            PlayerProfile.SaveUserPasswrod(string.Empty);
        } else {
            PlayerProfile.SaveUserAccount(0);
            PlayerProfile.SaveUserPasswrod(string.Empty);
        }
    }

    /// <summary>
    /// Clears the loading request flag and shows the reconnect dialog, with title and content texts
    /// looked up by id in the language table.
    /// </summary>
    public void ShowReconnectUI(RecnnectType type, int title, int conten) {
        LoadingUI.isNetRequesting = false;
        ReconnectUICtrl reconnectUI = UIMgr.Instance.ShowUI<ReconnectUICtrl>("ReconnectUI");
        reconnectUI.InitialData(type, true, TableMgr.GetLanguageValue(title),
            TableMgr.GetLanguageValue(conten), string.Empty, string.Empty);
    }
    #endregion

    #region Utils
    /// <summary>
    /// Used only for logging: value types and strings print through ToString, other objects as
    /// JSON, and a fixed text replaces the result if JSON fails; null gives an empty string.
    /// </summary>
    private string ParseDataToString(object data) {
        string result = string.Empty;
        if (data != null) {
            Type dataType = data.GetType();
            if (dataType.IsValueType || data is string) {
                result = data.ToString();
            } else {
                try {
                    result = JsonMapper.ToJson(data);
                } catch {
                    result = "解析数据出错";
                }
            }
        }
        return result;
    }
    #endregion

    public void CloseSocket(string reason) {
        client.Close(reason);
    }

    public void CloseSocketSliently() {
        client.CloseSliently();
    }

    public void SetLoginSuccess() {
        client.isLoginSuccess = true;
    }

    /// <summary>
    /// Runs the base class's quit handling, then closes the socket.
    /// </summary>
    public override void OnApplicationQuit() {
        base.OnApplicationQuit();
        client.Close("退出游戏");
    }

    /// <summary>
    /// Does nothing before PlayerDate exists. On pause after a login it stores the time, unless
    /// disablePauseTimeoutReconnect is set. On resume outside the editors, a gap of 15 seconds or
    /// more, or a negative gap from a clock change, closes the socket silently and reconnects; a
    /// shorter gap after a login just asks for server time. Example: a 20-second pause gives 20 ≥
    /// 15, so a reconnect.
    /// </summary>
    public void OnApplicationPause(bool pause) {
        if (PlayerDate.Instance) {
            if (pause) {
                if (disablePauseTimeoutReconnect) {
                    return;
                }

                if (isFirstLoginSucceed || IsReLoginSucceed) {
                    pausedDateTime = DateTime.Now;
                    shouldRequestServerTime = true;
                }
            } else {
                if (shouldRequestServerTime) {
                    shouldRequestServerTime = false;
                    if (Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.LinuxEditor) {
                        TimeSpan interval = (DateTime.Now - pausedDateTime);
                        if (interval.TotalSeconds >= PAUSE_TRIGGER_RECONNECT_TIME || interval.TotalSeconds < 0) {
                            this.CloseSocketSliently();
                            this.Reconnect();
                        } else if (isFirstLoginSucceed || IsReLoginSucceed) {
                            this.Send(4369);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Lets other code turn off the pause check; while it is true, no pause time is recorded and
    /// resuming does nothing.
    /// </summary>
    public bool DisablePauseTimeoutReconnect {
        get {
            return disablePauseTimeoutReconnect;
        }
        set {
            this.disablePauseTimeoutReconnect = value;
        }
    }

    /// <summary>
    /// 111 starts the version check coroutine. 5003, raised on disconnect, shows the reconnect
    /// dialog when serverConnectStatus is None; otherwise it reconnects at once and resets the
    /// status to None. Both 5003 paths send UI event 125, and the method always returns false.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null) {
        switch (id) {
            case 111:
                StartCoroutine(VerifiedVersion());
                break;
            case 5003:
                if (serverConnectStatus == ServerLoginStatus.None) {
                    ShowReconnectUI(RecnnectType.Recnnect, 608, 609);
                } else {
                    Reconnect();
                    serverConnectStatus = ServerLoginStatus.None;
                }
                UIEventManger.Instance.SendEvent(125, null, null);
                break;
        }
        return false;
    }

    #region 请求版本信息
    /// <summary>
    /// Coroutine: posts the platform and a fixed version field to the version endpoint and branches
    /// on "result". "NO" means continue: with notice flag "1" it shows the announcement, otherwise
    /// it uses the cached server unless the reply text changed, in which case it clears the cache
    /// and pings a new list. "TEST" pings the list and saves debug index 1; any other result shows
    /// an update dialog whose close button opens "url". If the request fails, closing the dialog
    /// retries.
    /// </summary>
    private IEnumerator VerifiedVersion() {
        string versionNumber = SdkToU3d.GetTheVersionNumber();
        if (DebugUI.Instance != null) {
            DebugUI.Instance.versionNumberText.text = versionNumber + " : " + GameData.BuildId;
        }
        WWWForm form = new WWWForm();
        form.AddField("system", 1);
        form.AddField("version", "1.0.8");

        // Reset to the default here too, because PingCallBack may overwrite the index with the
        // fastest host.
        finalChoosedServerIndex = 2;
        if (GameData.DebugEnabled) {
            finalChoosedServerIndex = PlayerProfile.LoadDebugServerIndex();
        }

        WWW w = new WWW(GameData.GetPHPServerUrl(PHPServetType.VersionVerification), form);
        yield return w;
        if (string.IsNullOrEmpty(w.error)) {
            if (w.isDone) {
                Log.Warning(versionNumber + "--" + w.text);
                var jd = JsonMapper.ToObject(w.text);
                string version = jd["result"].ToString();
                bool status = version == "NO" ? true : false;                
                string tagertUrl = jd["url"].ToString();
                
                bool flag = jd["notice"]["flag"].ToString() == "1" ? true : false;
                if (status) {
                    if (flag) {
                        AnalysisJson(jd);
                    } else {
                        string jsonText = w.text;
                        bool needClearServerData = false;
                        // Compares a hash of the whole reply text with the saved hash; any change
                        // to the reply text clears the cached address and ports and forces a new
                        // ping round.
                        if (PlayerProfile.LoadServerListHashCode() != jsonText.GetHashCode()) {
                            PlayerProfile.SaveServerListHashCode(jsonText.GetHashCode());
                            PlayerProfile.SaveServerIp(string.Empty);
                            PlayerProfile.SaveServerPort(0);
                            PlayerProfile.SaveServerPortList(string.Empty);
                            needClearServerData = true;
                        }
                        if (!needClearServerData) {
                            IPAddress ipAddress;
                            // The cached value may be a host name, so a failed parse falls back to
                            // the first address from DNS.
                            bool success = IPAddress.TryParse(PlayerProfile.LoadServerIp(), out ipAddress);
                            if (!success) {
                                ipAddress = Dns.GetHostAddresses(PlayerProfile.LoadServerIp())[0];
                            }

                            // Only stores the endpoint; GameLogin connects to it later.
                            currentServerPoint = new IPEndPoint(ipAddress, PlayerProfile.LoadServerPort());
                            if (Event_ShowServerList != null) {
                                Event_ShowServerList("已经缓存了最快的服务器", PlayerProfile.LoadServerIp());
                            }
                        } else {
                            CreatServerList(jd);
                            CreatePing();
                        }
                    }
                } else if (version == "TEST") {
                    Log.Warning("你是審核人員 要進入外網測試服！！！");
                    CreatServerList(jd);
                    CreatePing();
                    PlayerProfile.SaveDebugServerIndex(1);
                } else {
                    // The handler is a static delegate, so setting it replaces any handler set
                    // before; here the close button opens the target URL.
                    InformUICtrl.Del_CloseButtonClick = () => {
                        Application.OpenURL(tagertUrl);
                    };
                    UIMgr.Instance.ShowUI("InformUI", typeof(InformUICtrl), new int[] { 621, 622, 623, 2 });
                }
            }
        } else {
            InformUICtrl.Del_CloseButtonClick = () => {
                StartCoroutine(VerifiedVersion());
            };
            InformUICtrl informUI = UIMgr.Instance.ShowUI<InformUICtrl>("InformUI");
            informUI.SetContentText(TableMgr.GetLanguageValue(624),w.error ,string.Empty, InformUI.AbnormalInteraction);
        }
    }

    /// <summary>
    /// Rebuilds serverIPList from the reply's "server" array, whose entries carry "name" and "ip"
    /// as "host:port". Example: {name "0", ip "a:7101"} and {name "0", ip "a:7102"} leave
    /// serverIPList as [a] and the ports under "0" as [7101, 7102]. pingReslut is cleared so that
    /// PingCallBack's completion count starts again.
    /// </summary>
    private void CreatServerList(JsonData jd) {
        pingReslut.Clear();
        serverIPList.Clear();
        JsonData jb = jd["server"];
        for (int i = 0; i < jb.Count; i++) {
            string name = jb[i]["name"].ToString();
            string[] ip_port = jb[i]["ip"].ToString().Split(':');
            string ip = ip_port[0];
            string port = ip_port[1];

            if (phpServerPortDict.ContainsKey(name)) {
                phpServerPortDict[name].Add(int.Parse(port));
            } else {
                phpServerPortDict.Add(name, new List<int> { int.Parse(port) });
            }

            if (!serverIPList.Contains(ip)) {
                serverIPList.Add(ip);
            }
        }
    }

    /// <summary>
    /// Ends the session to return to login. It marks NetClient as not logged in, sets AccountsLogin
    /// so that a later disconnect event reconnects without the dialog, clears pending state, closes
    /// silently and clears every login flag so that the next login counts as the first. It then
    /// opens LoadingUI in game-login mode.
    /// </summary>
    private void QuitGameButtonClick() {
        client.isLoginSuccess = false;
        serverConnectStatus = ServerLoginStatus.AccountsLogin;
        ResetVariables();
        client.CloseSliently();
        isReconnecting = false;
        isFirstLoginSucceed = false;
        isReLoginSucceed = false;

        UIMgr.Instance.PopToHomePage();
        LoadingUI loadingUI = UIMgr.Instance.ShowUI<LoadingUI>("LoadingUI");
        loadingUI.IsGameLogin(string.Empty, string.Empty);
    }
    #endregion

    /// <summary>
    /// Connects to the endpoint chosen by the version check, so VerifiedVersion or PingCallBack
    /// must have set currentServerPoint first.
    /// </summary>
    public static void GameLogin() {          
        Instance.client.Connect(Instance.currentServerPoint);       
    }
    #region 连接测速
    /// <summary>
    /// 各服务器的 ping 结果
    /// </summary>
    Dictionary<int, long> pingReslut = new Dictionary<int, long>();

    /// <summary>
    /// Best delay so far, starting at ScoketPing's connect timeout; a host wins only with a delay
    /// no larger than this.
    /// </summary>
    long serverTimeOut = ScoketPing.Connect_TimeOut;
    /// <summary>
    ///  //test[NEW] 1.添加选择逻辑函数
    /// </summary>
    private void CreatePing() {
        // Pings every listed host; the index passed along lets PingCallBack map each answer back
        // to serverIPList.
        for (int i = 0; i < serverIPList.Count; i++) {
            IPAddress ipAddress;
            bool success = IPAddress.TryParse(serverIPList[i], out ipAddress);
            if (!success) {
                ipAddress = Dns.GetHostAddresses(serverIPList[i])[0];
            }
            UnityPing.CreatePing(ipAddress.ToString(), i, PingCallBack);
        }
    }
    /// <summary>
    /// Called once per host. It keeps the lowest delay seen, and when every host has answered it
    /// builds the endpoint for the winner, saves the winner's port list as text and raises
    /// Event_ShowServerList. Example: delays of 80 and then 45 end with index 1 and 45.
    /// </summary>
    private void PingCallBack(int index, long time, string status) {

        // Among equal delays (all timed out, for one) the last to report is chosen.
        if (serverTimeOut >= time) {
            serverTimeOut = time;//记录最快的服务器
            finalChoosedServerIndex = index;
        }
        pingReslut.Add(index, time);
        Log.Warning("服务器的Index:" + index + "-延迟：" + time + "-" + status);
        // The completion check relies on CreatServerList having cleared pingReslut.
        if (pingReslut.Count == serverIPList.Count) {
            Log.Warning("已经确定要连接的服务器:" + finalChoosedServerIndex + "延迟:" + serverTimeOut);
            currentServerPoint = GetIPEndPoint(finalChoosedServerIndex);
            string tempString = string.Empty;
            // Ports are found by the index written as text, so the server names in the reply must
            // be their positions ("0", "1", ...) for this lookup to find them.
            foreach (var item in phpServerPortDict[finalChoosedServerIndex.ToString()]) {
                tempString = tempString + item + ":";
            }            
            // Example: ports [7101, 7102] build "7101:7102:", and dropping the last character
            // gives "7101:7102", the form that Reconnect splits on ':'.
            PlayerProfile.SaveServerPortList(tempString.Remove(tempString.Length - 1));
            if (Event_ShowServerList != null) {
                Event_ShowServerList(ShowServerList(), Instance.serverIPList[Instance.finalChoosedServerIndex]);
            }
        }
    }

    /// <summary>
    /// Lists one host per line, with a trailing newline after the last one.
    /// </summary>
    public string ShowServerList() {
        string serverStrList = string.Empty;
        for (int i = 0; i < Instance.serverIPList.Count; i++) {
            serverStrList = serverStrList + Instance.serverIPList[i] + "\n";
        }
        return serverStrList;
    }

    /// <summary>
    /// 根據IP地址和回應時間 選擇tcp端口
    /// </summary>
    private IPEndPoint GetIPEndPoint(int index) {
        // Picks a random port from the named list and saves the host text and the port, so that
        // the cached path in VerifiedVersion can rebuild the endpoint later.
        IPEndPoint point = null;
        IPAddress ipAddress = null;
        int port = 0;
        port = phpServerPortDict[index.ToString()][RandomTools.Int(0, phpServerPortDict[index.ToString()].Count)];
        bool success = IPAddress.TryParse(serverIPList[index], out ipAddress);
        if (!success) {
            ipAddress = Dns.GetHostAddresses(serverIPList[index])[0];
        }

        PlayerProfile.SaveServerIp(serverIPList[index]);
        PlayerProfile.SaveServerPort(port);
        point = new IPEndPoint(ipAddress, port);
        return point;
    }

    /// <summary>
    /// Picks language-specific field names and shows the announcement dialog. Example: language 2
    /// reads "notice_title_en", and any other value reads "notice_title_cn"; the URL field has no
    /// suffix.
    /// </summary>
    void AnalysisJson(JsonData jd) {
        string notice_title = "notice_title";
        string notice_content = "notice_content";
        string button_content = "button_content";

        switch (AppMgr.Instance.LanguageValue) {
            case 2:
                notice_title += Notice_EN;
                notice_content += Notice_EN;
                button_content += Notice_EN;
                break;
            default:
                notice_title += Notice_CN;
                notice_content += Notice_CN;
                button_content += Notice_CN;
                break;
        }

        ReconnectUICtrl reconnectUI = UIMgr.Instance.ShowUI<ReconnectUICtrl>("ReconnectUI");
        reconnectUI.InitialData(RecnnectType.Announcement, false, jd["notice"]["data"][notice_title].ToString(),
            jd["notice"]["data"][notice_content].ToString(), jd["notice"]["data"]["notice_url"].ToString(), jd["notice"]["data"][button_content].ToString());
    }
    #endregion

    /// <summary>
    /// Does the timer part of ResetVariables and also stops a running heartbeat timeout, leaving
    /// pending requests in place; Client_Connected calls it.
    /// </summary>
    protected void ResetTimerAndCount() {
        refreshServerTimeTimer = REFRESH_SERVER_TIME_INTERVAL;
        sendHeartbeatTimer = SEND_HEARTBEAT_INTERVAL;
        heartbeatTimeoutTimer = HEARTBEAT_TIMEOUT;
        heartbeatTimeoutCount = 0;
        checkHeartbeatWorking = false;
    } 

    /// <summary>
    /// Keeps the guest login name in step with DebugUI's account changes.
    /// </summary>
    private void ChangeUserNameValue() {
        userName = PlayerProfile.LoadDebugAccountNumber();
    }

    #region 向服务器发消息
    /// <summary>
    /// 更新重要数据
    /// </summary>
    /// <param name="dataType">要更新的数据类型</param>
    /// <param name="dataValue">数据值</param>
    /// <param name="act">更新方式：更新数据(UPDATE SET)，增加数据值(UPDATE +=)，减少数据值(UPDATE -=)</param>
    /// <param name="callback">回调</param> 
    public static int SendActImportantData(IMPORTANT_DATA_TYPE dataType, uint dataValue, CLIENT_REQUEST_ACT_TDATA_YPE act, CLIENT_REQUEST_IMPROTANT_DATA_TYPE requestType, CallbackDelegate callback = null) {
        // Debug builds turn a real recharge request into a test recharge before sending. One entry
        // goes out under command 339; SendActImportantDataList sends many entries under the same
        // command.
        if (requestType == CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_RECHARGE) {
            if (GameData.DebugEnabled) {
                requestType = CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_TEST_RECHARGE;
            }
        }
        Client_request_important_data request = new Client_request_important_data();
        Client_request_important_data_info info = new Client_request_important_data_info();
        info.data_type = dataType;
        info.data_value = dataValue;
        info.act = act;
        info.request_type = requestType;
        request.list.Add(info);
        return Instance.Send(339, request, callback);
    }

    public static int SendActImportantDataList(List<Client_request_important_data_info> dataList, CallbackDelegate callback = null) {
        Client_request_important_data request = new Client_request_important_data();
        request.list.AddRange(dataList);
        return Instance.Send(339, request, callback);
    }

    #region 仓库
    /// <summary>
    /// 添加或者删除一个物品
    /// </summary>
    /// <param name="productID">物品ID</param>
    /// <param name="productCount">数量</param>
    /// <param name="canExceedWareHouseLimit">是否允许超过仓库上限</param>
    /// <param name="actType">类型（添加或删除）</param>
    /// <param name="callback">回调</param>
    /// <returns> -1：网络连接断开，不能发送消息 </returns>
    public static int SendActWarehouseData(uint productID, uint productCount, bool canExceedWareHouseLimit, CLIENT_REQUEST_ACT_TDATA_YPE actType, CallbackDelegate callback = null) {
        // flow is set to 0 only when the count is positive; otherwise the message default stays.
        Client_request_warehouse request = new Client_request_warehouse();
        Client_request_warehouse_info info = new Client_request_warehouse_info();
        info.product_id = productID;
        info.count = productCount;
        info.type = actType;
        request.across = canExceedWareHouseLimit;
        if (info.count > 0) {
            request.flow = 0;
        }
        request.list.Add(info);        
        return Instance.Send(337, request, callback);
    }

    /// <summary>
    /// 添加或删除多个物品
    /// </summary>
    /// <param name="dataList">一组物品ID和数量</param>
    /// <param name="callback">回调</param>
    public static void SendActWarehouseDataList(List<Client_request_warehouse_info> dataList, CallbackDelegate callback) {
        // across is set to true here, so batches may go over the warehouse limit, and flow is set
        // to 0 for a non-empty list. The request number from Send is dropped.
        Client_request_warehouse request = new Client_request_warehouse();
        request.across = true;
        if (dataList.Count > 0) {
            request.flow = 0;
        }
        request.list.AddRange(dataList);
        Instance.Send(337, request, callback);
    }

    /// <summary>
    /// Builds the material cost from the upgrade table for the current level, read as id/count
    /// pairs. Example: [101, 5, 102, 3] gives two entries, id 101 with count 5 and id 102 with
    /// count 3. The new capacity comes from the table row for the next level.
    /// </summary>
    public static int SendUpgradeWarehouse(CallbackDelegate callback) {
        Client_request_upgrade_warehouse request = new Client_request_upgrade_warehouse();
        //扣除物料
        int[] itemInfoList = TableMgr.Instance.GetWarehouseUpgradeRequireItems(WarehouseModel.Level);
        for (int j = 0; j < itemInfoList.Length; j += 2) {
            Warehouse_info info = new Warehouse_info();
            info.product_id = (uint)itemInfoList[j];
            info.product_count = (uint)itemInfoList[j + 1];
            request.pro_list.Add(info);
        }

        //增加仓库容量
        int nextLevel = WarehouseModel.Level + 1;
        int capacity = TableMgr.Instance.GetWarehouseLevelUpInfoByLevel(nextLevel).capacity;
        request.new_capacity = (uint)capacity;

        return Instance.Send(341, request, callback);
    }
    #endregion
    #region 动植物建筑升级
    /// <summary>
    /// Extends a livestock grid; drill extends and Client_Request_Extend use the same command 283
    /// with a different type.
    /// </summary>
    public static int Client_Request_ExtendBiology(int _grid, bool isUseDiamond, CallbackDelegate callback) {
        Client_request_extend request = new Client_request_extend();
        Client_request_extend_info info = new Client_request_extend_info();
        info.grid = (uint)_grid;
        info.type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_LIVESTOCK;
        info.use_diamond = isUseDiamond;
        request.list.Add(info);
        return Instance.Send(283, request, callback);
    }
    #endregion
    #region 动植物收获
    //收获
    public static int Client_Request_ReapBiology(int _grid, int posIndex, CallbackDelegate callback) {
        Client_request_livestock_pro request = new Client_request_livestock_pro();
        Client_request_livestock_pro_info info = new Client_request_livestock_pro_info();
        info = new Client_request_livestock_pro_info();
        // Harvest and feed both go out as command 277 and are told apart by info.cmd.
        info.cmd = Client_request_cmd.CLINET_REQUEST_CMD_HARVEST;
        info.grid = Convert.ToUInt32(_grid);
        info.only_id = Convert.ToUInt32(posIndex);
        request.list.Add(info);
        return Instance.Send(277, request, callback);
    }

    #endregion
    #region 动植物喂食
    /// <summary>
    /// 动植物喂食
    /// </summary>
    public static int Client_Request_FeedBiology(int _grid, int posIndex, long time, bool isUseDiamond, CallbackDelegate callback) {
        Client_request_livestock_pro request = new Client_request_livestock_pro();
        Client_request_livestock_pro_info info = new Client_request_livestock_pro_info();
        info.cmd = Client_request_cmd.CLINET_REQUEST_CMD_PLANT_OR_PROCESSING;
        info.grid = Convert.ToUInt32(_grid);
        info.only_id = Convert.ToUInt32(posIndex);
        // Feeding also sends a time value and whether diamonds pay for it.
        info.time = Convert.ToInt64(time);
        info.use_diamond = isUseDiamond;
        request.list.Add(info);
        return Instance.Send(277, request, callback);
    }

    #endregion

    #region 动植物加速
    /// <summary>
    /// Diamond skips for livestock, drill, factory and regrowing plots all use command 285 and are
    /// told apart by info.type.
    /// </summary>
    public static int Client_Request_SkipBiologyByDiamond(int _grid, int posIndex, CallbackDelegate callback) {
        Client_request_use_diamond request = new Client_request_use_diamond();
        Client_request_use_diamond_info info = new Client_request_use_diamond_info();
        info.type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_LIVESTOCK;
        info.grid = Convert.ToUInt32(_grid);
        info.only_id = Convert.ToUInt32(posIndex);
        request.list.Add(info);
        return Instance.Send(285, request, callback);
    }

    #endregion
    #region 石油建筑升级
    public static void Client_Request_ExtendDrill(int _grid, bool isUseDiamond, CallbackDelegate callback) {
        Client_request_extend request = new Client_request_extend();
        Client_request_extend_info info = new Client_request_extend_info();
        info.grid = (uint)_grid;
        info.type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DRILL;
        info.use_diamond = isUseDiamond;
        request.list.Add(info);
        Instance.Send(283, request, callback);
    }
    #endregion
    #region 石油收获
    public static int Client_Request_ReapOilProduct(int _grid, int posIndex, CallbackDelegate callback) {
        // Oil and factory harvests send the info object itself under command 281, not a list
        // wrapper, with a single index.
        Client_request_reap_factory_pro_info info = new Client_request_reap_factory_pro_info();
        info.type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DRILL;
        info.grid = Convert.ToUInt32(_grid);
        info.index_list.Add(Convert.ToUInt32(posIndex));
        return Instance.Send(281, info, callback);
    }

    #endregion
    #region 石油升级
    public static int Client_Request_UpgradeDrill(int _grid, int posIndex, CallbackDelegate callback) {
        // The drill upgrade sends one grid and one position index under command 311.
        Client_request_update_drill request = new Client_request_update_drill();
        request.grid = Convert.ToUInt32(_grid);
        request.list.Add(Convert.ToUInt32(posIndex));
        return Instance.Send(311, request, callback);
    }

    #endregion
    #region 石油加速

    public static int Client_Request_SkipOilByDiamond(int _grid, int posIndex, CallbackDelegate callback) {
        Client_request_use_diamond request = new Client_request_use_diamond();
        Client_request_use_diamond_info info = new Client_request_use_diamond_info();
        info.type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DRILL;
        info.grid = Convert.ToUInt32(_grid);
        info.only_id = Convert.ToUInt32(posIndex);
        request.list.Add(info);
        return Instance.Send(285, request, callback);
    }

    #endregion

    /// <summary>
    /// 更新或者删除一个高级订单到
    /// </summary>
    /// <param name="planeData"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    public static int UpdateAdvancedOrderInfo(AdvancedPlaneData planeData, CallbackDelegate callback = null) {
        // AdvancedPlaneData does the conversion; this one command both updates and deletes an
        // order.
        Highorder_info info = AdvancedPlaneData.ConvertToProtobuffData(planeData);
        return Instance.Send(371, info, callback);
    }
    /// <summary>
    /// 基础订单完成的通知
    /// </summary>
    public static int SendFinishPrimaryOrder(uint position, uint taskID, bool byDiamond, CallbackDelegate callback) {
        // The three primary order requests share command 307; act_type and flow tell finish (3),
        // delete (2) and create (1) apart.
        Client_request_act_primary_ticket request = new Client_request_act_primary_ticket();
        request.type = TICKET_TYPE.TICKET_TYPE_PRIMARY;
        request.act_type = TICKET_ACT_TYPE.TICKET_ACT_TYPE_FINISH;
        request.position = position;
        request.flow = 3;
        request.number = taskID;
        request.use_diamond = byDiamond;
        return Instance.Send(307, request, callback);
    }
    /// <summary>
    /// 删除基础订单的请求
    /// </summary>
    public static int SendDeletePrimaryOrder(uint position, ulong nextTaskTime, CallbackDelegate callback) {
        Client_request_act_primary_ticket request = new Client_request_act_primary_ticket();
        request.type = TICKET_TYPE.TICKET_TYPE_PRIMARY;
        request.act_type = TICKET_ACT_TYPE.TICKET_ACT_TYPE_DELETE;
        request.position = position;
        request.flow = 2;
        // Deleting sends the time of the next task instead of a task id.
        request.time = nextTaskTime;
        return Instance.Send(307, request, callback);
    }

    /// <summary>
    /// 创建基础订单的请求
    /// </summary>
    public static int SendCreatePrimaryOrder(uint position, uint taskID, bool byDiamond, CallbackDelegate callback) {
        Client_request_act_primary_ticket request = new Client_request_act_primary_ticket();
        request.type = TICKET_TYPE.TICKET_TYPE_PRIMARY;
        request.act_type = TICKET_ACT_TYPE.TICKET_ACT_TYPE_CREATE;
        request.position = position;
        request.flow = 1;
        request.number = taskID;
        //判断是否为活动期间 
        request.ticket_type = GameDef.IsActivityOpen ? TICKET_SUB_TYPE.TICKET_SUB_TYPE_2 : TICKET_SUB_TYPE.TICKET_SUB_TYPE_1;
        request.use_diamond = byDiamond;
        return Instance.Send(307, request, callback);
    }

    /// <summary>
    /// 工厂加工协议
    /// </summary>
    public static void SendFctoryProcessPro(int _grid, GoingProductCache _item, FactoryBoxData _data, bool isDiamond, CallbackDelegate callback) {
        Client_request_process_factory_pro request = new Client_request_process_factory_pro();
        Client_request_process_factory_pro_info info = new Client_request_process_factory_pro_info();
        info.grid = (uint)_grid;
        info.only_id = (uint)_data.BoxId;

        info.index = (uint)_data.Index;
        info.product_id = (uint)_item.productId;
        // The processing time comes from the product table, not from the caller.
        info.time = (uint)TableMgr.Instance.GetProductinInfoById(_item.productId).putTime;
        info.use_diamond = isDiamond;
        request.list.Add(info);
        Instance.Send(279, request, callback);
    }


    /// <summary>
    /// 工厂使用钻石跳过加工协议
    /// </summary>
    public static void SendFctoryUseDiamondSkipProcess(int _grid, int _onlyId, CLIENT_REQUEST_TYPE _type, CallbackDelegate callback) {
        Client_request_use_diamond request = new Client_request_use_diamond();
        Client_request_use_diamond_info info = new Client_request_use_diamond_info();
        info.type = _type;
        info.grid = (uint)_grid;
        info.only_id = (uint)_onlyId;
        request.list.Add(info);
        Instance.Send(285, request, callback);
    }

    /// <summary>
    /// 工厂收获物品协议
    /// </summary>
    public static int SendFactoryHarvestPro(int _grid, int _index, CallbackDelegate callback) {
        Client_request_reap_factory_pro_info info = new Client_request_reap_factory_pro_info();
        info.type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_FACTORY;
        info.grid = (uint)_grid;
        info.index_list.Add((uint)_index);
        return Instance.Send(281, info, callback);
    }

    /// <summary>
    ///  //test/建造建筑
    /// </summary>
    public static void BuildingCreatByRepertoryToServer(BuildingBase _building, CallbackDelegate callback) {
        // Placing a building from storage uses command 381 and sends the building's mDir number
        // cast to the direction enum.
        Client_request_build_recyle_dec request = new Client_request_build_recyle_dec();
        request.grid = (uint)_building.mGridId;
        request.id = (uint)_building.mBuildingInfo.buildingId;
        request.direction = (RALREREL.Building_direction)((int)_building.mDir);
        Instance.Send(381, request, callback);
    }
    /// <summary>
    /// 建造建筑
    /// </summary>
    public static void BuildingCreatToServer(BuildingBase _building, CallbackDelegate callback) {
        // Maps uiType to a request type: 1 gives plant for building 10001 and fisher otherwise; 0,
        // 5 and 6 give special decoration when the building costs items and plain decoration
        // otherwise; 18 gives drill; unlisted values give special. Example: uiType 5 with a
        // non-empty itemsCost gives SPECIAL_DECORATE.
        Client_request_build request = new Client_request_build();
        Client_request_build_info info = new Client_request_build_info();
        switch (_building.mBuildingInfo.uiType) {
            case 1:
                if (_building.mBuildingInfo.buildingId == 10001) {
                    info.type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_PLANT;
                }
                else {
                    info.type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_FISHER;
                }

                break;
            case 2:
                info.type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_REPRODUCIBLE;
                break;
            case 3:
                info.type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_LIVESTOCK;
                break;
            case 4:
                info.type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_FACTORY;
                break;
            case 0:
            case 5:
            case 6:
                if (_building.mBuildingInfo.itemsCost.Length > 0) {
                    info.type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_SPECIAL_DECORATE;
                }
                else {
                    info.type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DECORATE;
                }
                break;
            case 18:
                info.type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DRILL;
                break;
            default:
                info.type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_SPECIAL;
                break;
        }

        info.grid = (uint)_building.mGridId;
        info.direction = (uint)_building.mDir;
        info.building_id = (uint)_building.mBuildingInfo.buildingId;
        request.list.Add(info);
        Instance.Send(287, request, callback);
    }

    public static void BuildingCreatFinishToServer(int _grid, buildinginfo _building, bool isDiamond, CallbackDelegate callback) {
        Client_request_finish_building request = new Client_request_finish_building();
        CLIENT_REQUEST_TYPE build_type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_PLANT;
        // This mapping is narrower than the one in BuildingCreatToServer: uiType 1 is always
        // plant, and decorations fall to special.
        switch (_building.uiType) {
            case 1:
                build_type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_PLANT;
                break;
            case 2:
                build_type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_REPRODUCIBLE;
                break;
            case 3:
                build_type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_LIVESTOCK;
                break;
            case 4:
                build_type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_FACTORY;
                break;
            case 18:
                build_type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DRILL;
                break;
            default:
                build_type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_SPECIAL;
                break;
        }
        request.type = build_type;
        request.grid = (uint)_grid;
        request.use_diamond = isDiamond;
        Instance.Send(289, request, callback);
    }

    /// <summary>
    /// //test[NEW]清除建筑
    /// </summary>
    public static void Building_Recyle_Dec_ToServer(BuildingBase _info, CallbackDelegate callback) {
        Client_request_recyle request = new Client_request_recyle();
        // The grid comes from TerrMap's originalGrid, not from the building passed in.
        request.grid = (uint)TerrMap.Instance.originalGrid;
        request.recyle_id = (uint)_info.mBuildingInfo.buildingId;
        Instance.Send(379, request, callback);
    }

    public static int Client_Request_Extend(int _grid, CLIENT_REQUEST_TYPE _type,bool isDiamond, CallbackDelegate callback) {
        Client_request_extend request = new Client_request_extend();
        Client_request_extend_info info = new Client_request_extend_info();
        info.grid = (uint)_grid;
        info.type = _type;
        info.use_diamond = isDiamond;
        request.list.Add(info);
        return Instance.Send(283, request, callback);
    }

    /// <summary>
    /// 移动建筑
    /// </summary>
    public static void Move_Building_ToServer(int oldGrid, int oldDir, BuildingBase building, CallbackDelegate callBack) {
        Client_request_move_building request = new Client_request_move_building();
        Move_building_postion pos = new Move_building_postion();
        // Same mapping as BuildingCreatToServer, except that decorations always map to plain
        // decoration.
        switch (building.mBuildingInfo.uiType) {
            case 1:
                if (building.mBuildingInfo.buildingId == 10001) {
                    pos.building_type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_PLANT;
                }
                else {
                    pos.building_type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_FISHER;
                }
                break;
            case 2:
                pos.building_type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_REPRODUCIBLE;
                break;
            case 3:
                pos.building_type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_LIVESTOCK;
                break;
            case 4:
                pos.building_type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_FACTORY;
                break;
            case 0:
            case 5:
            case 6:
                pos.building_type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DECORATE;
                break;
            default:
                pos.building_type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_SPECIAL;
                break;
        }

        // Only values that changed are set; an unchanged grid or direction keeps the message
        // default. Example: a pure rotation leaves new_grid unset and sets direction.
        if (building.mGridId != oldGrid) {
            pos.new_grid = (uint)building.mGridId;
        }
        if (building.mDir != oldDir) {
            // mDir 1 means north; any other value means east.
            if (building.mDir == 1) {
                pos.direction = Building_direction.DIRECTION_NORTH;
            }
            else {
                pos.direction = Building_direction.DIRECTION_EAST;
            }
        }

        pos.grid = (uint)oldGrid;

        request.move_list.Add(pos);
        Instance.Send(273, request, callBack);
    }

    /// <summary>
    /// //test[NEW迷你地图]解锁建筑
    /// </summary>
    public static void UnLockBuildingToServer(int _grid, int _uitype, CallbackDelegate callBack) {
        Unlock_building request = new Unlock_building();
        // Only uiType 18 unlocks as a drill; every other type is sent as special.
        switch (_uitype) {
            case 18:
                request.building_type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DRILL;
                break;
            default:
                request.building_type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_SPECIAL;
                break;
        }
        request.grid = (uint)_grid;
        Instance.Send(309, request, callBack);
    }

    /// <summary>
    /// 结束扩建磁场
    /// </summary>
    public static void Client_Request_Finish_Extend(int _grid, int[] items, CallbackDelegate callBack) {
        Client_request_finish_extend request = new Client_request_finish_extend();
        request.grid = (uint)_grid;
        // Items are id/count pairs, and only even indexes start an entry. Example: [201, 4, 202,
        // 1] gives two entries, 201×4 and 202×1.
        if (items.Length > 0) {
            for (int i = 0; i < items.Length; i++) {
                if (i % 2 == 0) {
                    Finish_extend_items info = new Finish_extend_items();
                    info.need_id = (uint)items[i];
                    info.need_num = (uint)items[i + 1];
                    request.items.Add(info);
                }
            }
        }
        Instance.Send(361, request, callBack);
    }

    /// <summary>
    /// 帮助好友 //test[NEW]--
    /// </summary>
    /// <param name="type">帮助类型.</param>
    /// <param name="_gridId">Mask grid.土地格子ID.</param>
    /// <param name="_sub_id">填写高级订单ID，筛子建筑丢骰子的格子.</param>
    public static void Client_Request_Help_Friend(int _friendId, CLIENT_REQUEST_HELP_TYPE _type, int _gridId, CallbackDelegate callback, int _sub_id = 0) {
        Clinet_request_help_friend request = new Clinet_request_help_friend();
        request.dest_user_id = (uint)_friendId;
        request.type = _type;
        request.id = (uint)_gridId;
        // sub_id defaults to 0 when no order or dice grid applies.
        request.sub_id = (uint)_sub_id;
        Instance.Send(1031, request, callback);
    }

    /// <summary>
    /// //test[NEW好友]请求好友游戏数据
    /// </summary>
    public static void Client_Request_Friend_GameData(int _friendId, CallbackDelegate callback) {
        // Stores the friend id before sending; flow carries the same id so that the reply can be
        // tied to that friend.
        PlayerDate.Instance.mFriendIsLandModel.needInFriendId = _friendId;
        Friend_request_info request = new Friend_request_info();
        request.type = FRIEND_REQUEST_TYPE.FRIEND_REQUEST_TYPE_GET_DATA;
        request.user_id = (uint)_friendId;
        request.flow = (uint)_friendId;   //test[NEW好友]--这儿传好友ID，主要为了收到发回好友游戏数据的协议时，作为返回标志--
        Instance.Send(1027, request, callback);
    }

    /// <summary>
    /// //test[NEWLY或者UPD]通过钻石购买物品
    /// </summary>
    /// <param name="_proId">Pro identifier.物品 ID.</param>
    /// <param name="_num">Number.物品购买数量.</param>
    public static void Client_Request_Buy_Prop_Used_Diamond(int _proId, int _num, CallbackDelegate callback) {
        Client_request_buy_prop_used_diamond request  = new Client_request_buy_prop_used_diamond();
        request.prop_id = (uint)_proId;
        request.prop_num = (uint)_num;
        Instance.Send(377, request, callback);
    }

    // test[NEW好友] 更新星球 成就
    public static int SendUpdateAchievement(AchievementItemData data, CallbackDelegate callback) {
        // Sends a single achievement as a one-entry list under command 389.
        Townhall_achievement_items_info info = AchievementItemData.ConvertToProtobuffData(data);
        Townhall_achievement_request_info request = new Townhall_achievement_request_info();
        request.list.Add(info);
        return Instance.Send(389, request, callback);
    }

    #region //好友功能

    /// <summary>
    /// //test[NEWLY或者UPD]请求好友列表
    /// </summary>
    public static void Client_Request_FriendList(CallbackDelegate callback) {
        // The friend list request has no body.
        Instance.Send(1029, null, callback);
    }

    #endregion

    //UPD
    public static void Client_Request_Bind_FaceBook(string facebookID, string facebookName, string facebookUrl, CallbackDelegate callback) {
        Guest_request_bind_facebook request = new Guest_request_bind_facebook();
        request.tunnel_id = Convert.ToUInt32(Instance.tunnelID);
        request.id = facebookID;
        // The display name goes through ComUtil.GetUnicodeString before it is sent.
        request.name = ComUtil.GetUnicodeString(facebookName);
        request.icon_url = facebookUrl;
        Instance.Send(17, request, callback);
    }

    #region 可生长采集

    /// <summary>
    /// 生长收获
    /// </summary>
    /// <param name="gridID">Grid I.</param>
    /// <param name="reapCount">Reap count.</param>
    /// <param name="callback">Callback.仓库有足够的空间【收获产品】看到相同的迷你仓库有足够的空间</param>
    public static void Client_Request_ReapRenew(int gridID, int reapCount, CallbackDelegate callback) {
        Client_request_harvest_reproducible request = new Client_request_harvest_reproducible();
        Client_request_harvest_reproducible_info info = new Client_request_harvest_reproducible_info();
        info.grid = Convert.ToUInt32(gridID);
        info.count = Convert.ToUInt32(reapCount);
        request.list.Add(info);
        // The list holds exactly one entry here, so this check always passes.
        if (request.list.Count >= 1) {
            Instance.Send(313, request, callback);
        }
    }

    /// <summary>
    /// 钻石跳过可生长的时间
    /// </summary>
    /// <returns><c>true</c>, if skip renew by diamond was cliented, <c>false</c> otherwise.</returns>
    /// <param name="gridID">Grid I.</param>
    public static int Client_Request_SkipRenew_ByDiamond(int gridID, CallbackDelegate callback) {
        Client_request_use_diamond request = new Client_request_use_diamond();
        Client_request_use_diamond_info info = new Client_request_use_diamond_info();
        info.type = CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_REPRODUCIBLE;
        info.grid = Convert.ToUInt32(gridID);
        // Regrowing plots have no sub-position, so only_id is 0.
        info.only_id = Convert.ToUInt32(0);
        request.list.Add(info);
        return Instance.Send(285, request, callback);
    }

    /// <summary>
    /// 好友请求帮助可生长建筑浇水的方法
    /// </summary>
    /// <returns><c>true</c>, if fried hel renew was cliented, <c>false</c> otherwise.</returns>
    /// <param name="gridID">Grid I.</param>
    public static int Client_Request_Friend_HelRenew(int gridID, CallbackDelegate callback) {
        Client_request_help_watering request = new Client_request_help_watering();
        request.grid = Convert.ToUInt32(gridID);
        return Instance.Send(395, request, callback);
    }

    /// <summary>
    /// Clinets the request clean renew.
    /// </summary>
    /// <returns><c>true</c>, if request clean renew was cliented, <c>false</c> otherwise.</returns>
    /// <param name="gridID">Grid I.</param>
    /// <param name="callback">Callback.</param>
    public static int Client_Request_Clean_Renew(int gridID, bool isUseDiamond, CallbackDelegate callback) {
        Client_request_harvest_eradicate request = new Client_request_harvest_eradicate();
        request.use_diamond = isUseDiamond;
        request.grid_list.Add(Convert.ToUInt32(gridID));
        return Instance.Send(315, request, callback);
    }

    #endregion

    # region //好友系统
    /// <summary>
    /// 添加或删除好友
    /// </summary>
    public static int Client_Request_Act_Friend(bool isAdd, int FriendId, CallbackDelegate callback) {
        Friend_request_info request = new Friend_request_info();
        // Both branches set user_id and flow to the friend id; only type differs.
        if (isAdd) { //AddMore
            request.type = FRIEND_REQUEST_TYPE.FRIEND_REQUEST_TYPE_ADD;
            request.user_id = Convert.ToUInt32(FriendId);
            request.flow = Convert.ToUInt32(FriendId);   //test[NEW好友]0603--服务器是不用这个标志区分添加删除的，它是做回调标志
        } else {
            request.type = FRIEND_REQUEST_TYPE.FRIEND_REQUEST_TYPE_DELETE;
            request.user_id = Convert.ToUInt32(FriendId);
            request.flow = Convert.ToUInt32(FriendId);
        }
        return Instance.Send(1025, request, callback);
    }

    /// <summary>
    /// 点赞的方法
    /// </summary>
    public static int Client_Request_Like_Friend(int FriendId, CallbackDelegate callback) {
        Friend_request_info request = new Friend_request_info();
        request.type = FRIEND_REQUEST_TYPE.FRIEND_REQUEST_TYPE_THUMBS_UP;
        request.user_id = Convert.ToUInt32(FriendId);
        request.flow = Convert.ToUInt32(FriendId);
        // Likes share command 1025 with adding and deleting friends and differ by type.
        return Instance.Send(1025, request, callback);
    }

    /// <summary>
    /// 帮助好友完成高级订单
    /// </summary>
    public static int Client_Request_Help_AdvancedOrder(int FriendId, int orderID, int boxID, CallbackDelegate callback) {
        // boxID goes into id and orderID into sub_id, the reverse of the parameter order.
        Clinet_request_help_friend request = new Clinet_request_help_friend();
        request.dest_user_id = Convert.ToUInt32(FriendId);
        request.type = CLIENT_REQUEST_HELP_TYPE.CLIENT_REQUEST_HELP_TYPE_ADVANCE;
        request.id = Convert.ToUInt32(boxID);
        request.sub_id = Convert.ToUInt32(orderID);
        return Instance.Send(1031, request, callback);
    }

    /// <summary>
    /// 帮助好友完成高级订单
    /// </summary>
    public static int Client_Request_Help_AdvancedOrderData(int FriendId, CallbackDelegate callback) {
        Client_request_friend_help_data request = new Client_request_friend_help_data();
        request.dest_user_id = Convert.ToUInt32(FriendId);
        request.help_type = CLIENT_REQUEST_HELP_TYPE.CLIENT_REQUEST_HELP_TYPE_ADVANCE;
        // Fetches help data for advanced orders under command 1035, separate from the help action
        // itself under 1031.
        return Instance.Send(1035, request, callback);
    }

    #endregion
    #region //FacebookFriend

    /// <summary>
    /// Facebook添加好友到专门好友系统
    /// </summary>
    public static void Client_Request_Add_FacebookFriend(List<string> data, CallbackDelegate callback) {
        // An empty list sends nothing, and the callback is never called.
        if (data.Count > 0) {
            Request_add_facebook_friends request = new Request_add_facebook_friends();
            for (int i = 0; i < data.Count; i++) {
                request.facebook_id.Add(data[i]);
            }
            Instance.Send(19, request, callback);
        }
    }

    #endregion //E_FriendFacebook
    #region //赌场请求门票信息

    public static void CasinoRequestActTicket(GAMBLING_GAME_TYPE gameType, GAMBLING_ACTION_TYPE actType, CallbackDelegate callback) {
        Client_Request_Gambling send = new Client_Request_Gambling();
        send.game_type = gameType;
        send.act_type = actType;
        Instance.Send(2053, send, callback);
    }
    #endregion

    #region //个人中心服务器发生请求
    /// <summary>
    /// 发送更新头像地址
    /// </summary>
    public static void UpdateFacebookHeadUrl(Clinet_request_modify_base_info info, CallbackDelegate callback) {
        // Sends the prepared message unchanged as command 1793.
        Instance.Send(1793, info, callback);
    }
    #endregion
    #region //通行证每日任务请求
    /// <summary>
    /// 请求通行证每日任务列表
    /// </summary>
    /// <returns>The daily task data.</returns>
    /// <param name="callback">Callback.</param>
    public static int Client_Request_DailyTaskData(CallbackDelegate callback) {
        // Requesting the task list has no body.
        return Instance.Send(2049,null,callback);
    }
    /// <summary>
    /// 进度更新通行证每日任务列表
    /// </summary>
    /// <returns>The daily task data.</returns>
    /// <param name="callback">Callback.</param>
    public static int Client_Request_Act_DailyTaskData(int taskID,int changeCount, CallbackDelegate callback) {
        // Progress updates and reward claims share command 2051 and differ by type; only the
        // update sends change_count.
        Client_request_act_daily_task request = new Client_request_act_daily_task();
        request.task_id = Convert.ToUInt32(taskID);
        request.type = DAILY_TASK_REQUEST_TYPE.UPDATE_TASK_INFO;
        request.change_count = Convert.ToUInt32(changeCount);
        return Instance.Send(2051, request, callback);
    }
    /// <summary>
    /// 请求完成通行证每日任务
    /// </summary>
    /// <returns>The daily task data.</returns>
    /// <param name="callback">Callback.</param>
    public static int Client_Request_Finish_DailyTask(int taskID, CallbackDelegate callback) {
        Client_request_act_daily_task request = new Client_request_act_daily_task();
        request.task_id = Convert.ToUInt32(taskID);
        request.type = DAILY_TASK_REQUEST_TYPE.REQUEST_TASK_REWARD;
        return Instance.Send(2051, request, callback);
    }
    #endregion
    #region 排行榜请求
    public static void Clinet_Request_Leaderboards(GET_LEADERBOARDS_TYPE type, CallbackDelegate callback) {
        Clinet_Request_Leaderboards send = new Clinet_Request_Leaderboards();
        // Sends only the board type under command 2055; the request number is dropped.
        send.type = type;
        Instance.Send(2055, send, callback);
    }
    #endregion
}
#endregion
