/*
 * Collects shared game-wide constants and a few static helpers: Unity layer indices, pool and
 * asset key strings, the active UI font, a Unix-seconds time converter, the network-wait overlay
 * and the flow for visiting a friend's island. Changefont loads a font and assigns it through
 * Currentlagfont, whose setter stores it in the public currentlagfont field and raises
 * FontChange_Event for listeners. LoadingFriendIsland does its island switch inside a screen-fade
 * callback and ends by calling NetIsLoading to hide the overlay. All state here is static, so
 * every caller shares it.
 */
using System;
using UnityEngine;
using RALREREL;
using DG.Tweening;

public static class GameDef
{
    /// <summary>
    /// INIT_USER takes its value from UIEventDefineEnum.ObjInitializeProgress, so it follows that
    /// enum, while the three loading steps are fixed at 110, 111 and 112 and LANGUAGE_CHANGE at
    /// 6310.
    /// </summary>
    public enum GameEvent { LOADING_01 = 110, LOADING_02 = 111, LOADING_03 = 112, INIT_USER = UIEventDefineEnum.ObjInitializeProgress, LANGUAGE_CHANGE = 6310 }
    public const int ACTION_TYPE_ONLY_CLIENT=1; // 只执行客户端
    public const int ACTION_TYPE_SERVER_AND_CLIENT=0; // 服务器端和客户端都执行

    #region Unity Layers Def
    /// <summary>
    /// Unity layer indices, not masks; for a raycast or culling mask shift them, e.g. 1 &lt;&lt;
    /// Layer_Casino is 1024. Indices 0 to 5 follow Unity's built-in layers, and 8 to 15 are user
    /// layers whose numbers must match the project's layer settings.
    /// </summary>
    public const int Layer_Default = 0;
    public const int Layer_TransparentFX = 1;
    public const int Layer_IngoreRaycast = 2;
    public const int Layer_Water = 4;
    public const int Layer_UI = 5;
    public const int Layer_Buliding = 8;
    public const int Layer_BuiltObject = 9;
    public const int Layer_Casino = 10;
    public const int Layer_RandomReward = 11;
    public const int Layer_HelpFriend = 12;
    public const int Layer_LockedItem = 13;
    public const int Layer_Tutorial = 14;
    public const int Layer_TipClick = 15;
    #endregion

    #region Pool Def
    /// <summary>
    /// Only the string values matter to anything compared against them, and several differ from the
    /// field name, e.g. Tip_Fly holds "TipFly" and Game_BuildingIcon_atlas01 holds
    /// "Game_BuildingIcon01_atlas".
    /// </summary>
    public const string water_prefab = "water_prefab";
	public const string GameFile_00_Atlas = "GameFile_00_atlas";
    public const string GameFile_01_Atlas = "GameFile_01_atlas";
    public const string GameFile_02_Atlas = "GameFile_02_atlas";
	public const string GameFile_03_Atlas = "GameFile_03_atlas";
    public const string GameGUI_Ranking_Atlas = "GameGUI_Leaderboards_atlas";
    public const string GUI_01_Atlas = "GameGUI_01_atlas";
    public const string GUI_02_Atlas = "GameGUI_02_atlas";
    public const string NeedLoadGUI02_atlas = "NeedLoadGUI02_atlas";
    public const string GameFile_ProductIcon01_atlas = "GameFile_ProductIcon01_atlas";
    public const string GameFile_ProductIcon02_atlas = "GameFile_ProductIcon02_atlas";
    public const string GameFile_ProductIcon_atlas = "GameFile_ProductIcon_atlas";
    public const string Game_BuildingIcon_atlas = "Game_BuildingIcon_atlas";
    public const string Game_BuildingIcon_atlas01 = "Game_BuildingIcon01_atlas";
    public const string Game_BuildingIcon_atlas02 = "Game_BuildingIcon02_atlas";
    public const string Game_AchievementIcon_atlas = "AchievementIcon_atlas";
    public const string Game_GameGUI_Pyramid = "GameGUI_Pyramid_atlas";
    public const string PutGreyMat = "Grey";
    public const string EpisodesMat = "2DWave";
    public const string USTTF = "US";
    public const string ZHTTF = "ZH";
    public const string water_float = "float";
    public const string Tip_Fly = "TipFly";
    public const string HouseTip = "HouseTip";
	public const string Friend_NeedHelp_Tip = "FriendHelpTip";
	public const string BuildingProcutionTip = "BuildingProcutionTip";
	public const string Thewidget = "Thewidget"; 
	public const string SkipImageCommon = "SkipImageCommonUI";
	public const string HelpBtn = "helpBtnUI";
    public const string TownHallAndBuiltTip = "TownHallAndBuiltTip";
    public const string Bubble = "Bubble";
    public const string SeaChest = "SeaChest";
	public const string FriendWateringTip="Friend_WateringTip";
    public const string RandomRewardSprite = "RandomRewardSprite";
    public const string RandomReward = "RandomReward";

    public const string intermediateBox = "IntermediateBox";
	public const string TradeboxPredf = "TradeboxPredf";
    public const string TradeboxPredfLevelAndGet = "TradeboxPredfLevelAndGet";
    /// <summary>
    /// The numbers in these field names don't match the suffixes in their values, e.g. Built05
    /// holds "BuildFinish_33", so search by the value when tracing where one is used.
    /// </summary>
    public const string Built05 = "BuildFinish_33";
    public const string BeginBuilt_Air = "BuildFinish_45";
    public const string BeginBuilt_Oil = "BuildFinish_44";
    public const string BeginBuilt_BlackMaket = "BuildFinish_34";
    public const string ArrowTips = "UpArrowTips";
   
  
   
    public const string mTerrain_Prefab = "terrainItem";
    public const string Plant_crop = "Plantcrop";
    public const string Animation_GiftBox = "GiftBoxUI";
  
    public const string Built_Extend_Panlt = "BuiltTerrainExtend";
    public const string Effect_Leaf = "Effect_Leaf";
    public const string Effect_SmallKing_Built = "Effect_SmallKing_Built";
    public const string Effect_Smallking_ExtendPanlt = "Effect_Smallking_ExtendPanlt";
    public const string Effect_Terrain = "Effect_Terrain";
    public const string Effect_Water = "Effect_Water";
    public const string Effect_Sleep = "Effect_Sleep";
    public const string Effect_Butterfly = "Effect_Butterfly";
    public const string Effect_Watering = "Effect_Watering";
    public const string Pool_OrderTip = "OrderTip";
    public const string Pool_CasinoTip = "CasinoTip";
    #endregion

    #region Font ID

    /// <summary>
    /// Raised by the Currentlagfont setter with the newly assigned font; subscribers are called on
    /// every assignment, including null or the same font again.
    /// </summary>
    public static Action<Font> FontChange_Event;
    /// <summary>
    /// Write-only property, so reads go to the currentlagfont field directly. The setter stores
    /// first and then notifies, so a handler that reads currentlagfont already sees the new font.
    /// </summary>
    public static Font Currentlagfont
    {
        set
        {
            currentlagfont = value;
            if (FontChange_Event != null) FontChange_Event(currentlagfont);
        }
    }

    /// <summary>
    /// Loads a font from Resources by language and publishes it through Currentlagfont. If the
    /// asset is missing or isn't a Font, the as-cast yields null and listeners receive null. A
    /// Fontlanguage value without a case leaves the font unchanged and raises no event.
    /// </summary>
    public static void Changefont(Fontlanguage font_type)
    {
        switch (font_type)
        {
            case Fontlanguage.Chinese:
                Currentlagfont = Resources.Load("Font/CN/CNS") as Font;
                break;
            case Fontlanguage.Chinesetraditional:
                Currentlagfont = Resources.Load("Font/TW/CNT") as Font;
                break;
            case Fontlanguage.English:
                Currentlagfont = Resources.Load("Font/En/En_0") as Font;
                break;
        }
    }
    #endregion


    public static bool DailyGetMessage = false;

    public static bool IsActivityOpen = false;
    public static bool IsBuffOpen = false;
    public static Font currentlagfont = null;
   
    /// <summary>
    /// Converts seconds since the Unix epoch into a local DateTime. The epoch is built with
    /// unspecified kind, which ToLocalTime treats as UTC, so an input of 3600 gives one hour after
    /// the epoch in UTC, expressed in local time. Negative seconds give times before the epoch.
    /// </summary>
    public static DateTime GetTime(int seconds)
    {
        DateTime start = new DateTime(1970, 1, 1).ToLocalTime();
        TimeSpan toNow = new TimeSpan(0, 0, seconds);
        return start.Add(toNow);
    }

    #region 网络加载表现
    public static bool WaitNet = false;
    public static GameObject gameLoadingNetUI = null;
    /// <summary>
    /// Shows or hides the shared network-wait overlay. The first Is_NETING call instantiates the
    /// prefab and sets its Canvas to the UI sorting layer, order 1042 from UIDef.GetDepth and the
    /// main camera; later calls only reactivate it. Any other state hides the overlay if it exists.
    /// It is never destroyed here, so the same instance is reused.
    /// </summary>
    public static void NetIsLoading(INTERNE_STATE netState)
    {
        if (netState == INTERNE_STATE.Is_NETING)
        {
            if (gameLoadingNetUI == null)
            {
                gameLoadingNetUI = GameObject.Instantiate(Resources.Load("UI/LoadingNet/PanelLoadingNetUI")) as GameObject;
                Canvas mCanvas = gameLoadingNetUI.GetComponent<Canvas>();
                mCanvas.sortingLayerName = "UI";
                mCanvas.sortingOrder = UIDef.GetDepth("PanelLoadingNetUI");
                mCanvas.worldCamera = AppMgr.Instance.mainCamera;
            }
            else
                gameLoadingNetUI.SetActive(true);
        }
        else
        {
            if (gameLoadingNetUI != null)
            {
                gameLoadingNetUI.SetActive(false);
            }
        }
       
    }
    #endregion

    //好友相关的界面
    #region Friends Island
    public static void LoadingFriendIsland(Friend_data data, Action callback = null)
    {
        // Nothing happens unless CacheFriendData accepts the data; in that case callback never
        // runs and the overlay is left as it was. Otherwise everything below runs inside the
        // callback handed to GameSystem.ScreenFadeOut.
        if (PlayerDate.Instance.mFriendIsLandModel.CacheFriendData(data))
        {
            GameSystem.ScreenFadeOut(new TweenCallback(() =>
                {

                PlayerDate.Instance.mFriendIsLandModel.EnterFriendIsLand((int)data.user_id);

                // The mode is tested before it is switched. Coming from the player's own island,
                // this branch returns to the home page, sets FirendModel, rebuilds the main UI,
                // shows the friend main panel and moves MapBase.mGameBuilding to y = -100. Already
                // in friend mode, the else branch recycles the shown friend buildings and
                // refreshes the friend panel instead.
                if (GameData.curPlayerModel == PlayerModel.LocalModel)
                {
                    UIMgr.Instance.PopToHomePage();
                    GameData.curPlayerModel = PlayerModel.FirendModel;
                    PanelMainUICtrl.instance.InitMainUI();
                    UIMgr.Instance.ShowUI(UIDef.PanelFriendMainUI, typeof(PanelFriendMainUICtrl));
                    MapBase.mGameBuilding.position = new Vector3(0, -100, 0);
                    PlayerDate.Instance.FarmingBuildingMode.HideBuildingTip();
                }
                else
                {
                    UIMgr.Instance.PopToViweFriendPage();
                    TerrMap.Instance.RecycleAllFriendBuildings();
                    PanelFriendMainUICtrl.instance.RefreshUI();
                }


                // Buildings load only after either branch has set the mode and UI. The callback
                // runs next, and the network overlay is hidden last.
                PlayerDate.Instance.mFriendIsLandModel.LoadFriendBuilding();
                if(callback!=null)
                    callback();

                NetIsLoading(INTERNE_STATE.No_NETING);

            }));
        }
    }

    #endregion

    // 好友缩小还是展开大岛上的界面
    public static bool StartInterdiateFreindHelp = false;
    public static bool StartStoreHouse = false;
    public static bool StartIntermediateHouse = false;
    public static bool IsDragForFactory = false;

    //箱子弹出开始等级
    public const int GET_SEA_CHEST_LEVEL_START = 7;

    //箱子弹出结束等级
    public const int GET_SEA_CHEST_LEVEL_END = 45;

    //每次增加2个
    public static int AddBoxKeyUpMount=2;

    public const string rewardPrebaf = "rewardPrebaf";
}
