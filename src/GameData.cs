/*
 * Holds the game's shared static state and helpers. These cover server URL building, screen design
 * constants, the grid cell table used to place random rewards, the current game state with its
 * change event, loaded atlases and materials, and a config parsed from a text asset. Server URL
 * methods read DebugEnabled, so the first URL request also loads the config. Reward placement
 * scans gridItemInfo for free cells, drops cells that already hold a reward, then draws one at
 * random.
 */
using UnityEngine;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class GameData
{
    #region php服务器通信Url

    /// <summary>
    /// Path suffixes appended to a host from phpServerIPList. GetPHPServerUrl indexes this list
    /// with the integer value of a PHPServetType, so entries must keep the same order as that
    /// enum's values.
    /// </summary>
    static List<string> phpVersionVerifyUrlList = new List<string>
    {
        "api/version-control",  //服务器版本验证Url
        "api/activity", //活动信息Url
        "api/activity-times-recording",    //记录拍照次数的
        "api/third-pay-switch",    //AliSay支付开关
        "api/paypal-un-order",  //Paypal取消订单
    };

    public static string GetPHPServerIP()
    {
        // Outside debug mode the host at index 2 is used. In debug mode the profile's index must
        // lie in 0..2, or the list indexer throws.
        var index = GameData.DebugEnabled ? PlayerProfile.LoadDebugServerIndex() : 2;
        return phpServerIPList[index];
    }
    public static string GetPHPServerUrl(PHPServetType type)
    {
        var index = GameData.DebugEnabled ? PlayerProfile.LoadDebugServerIndex() : 2;
        // Each host ends with a slash and no suffix starts with one, so plain concatenation joins
        // them cleanly.
        var url = phpServerIPList[index] + phpVersionVerifyUrlList[(int)type];
        return url;
    }

    static List<string> phpServerIPList = new List<string>
    {
        "http://192.168.196.81/",
        "http://cdn-a.example/",     //CDN服 外部机器
        "http://cdn-b.example/",    //CDN服 外部机器
    };
    #endregion


    // 游戏状态改变事件
    public static System.Action<GameState, GameState> Event_GameStateChanged;

    public const int SCREEN_DESIGN_WIDTH = 1334;
    public const int SCREEN_DESIGN_HEIGHT = 750;

    /// <summary>
    /// Design height over width, 750 / 1334 ≈ 0.562. The 1.0f forces float division, because
    /// integer division would give 0.
    /// </summary>
    public const float SCREEN_RATIO_HW = SCREEN_DESIGN_HEIGHT * 1.0f / SCREEN_DESIGN_WIDTH;

    //iphone X的尺寸，竖屏即宽高互换
    public const int IPHONE_X_SCREEN_WIDTH = 2436;
    public const int IPHONE_X_SCREEN_HEIGHT = 1125;

    public const int IPHONE_X_TOP_DANGER_HEIGHT = 132;          //顶部危险区域左右两边都是90度圆弧，转化到竖标上那就是从圆弧最右侧起算并向下延伸
    public const int IPHONE_X_SAFE_WIDTH = 2172;                //危险区域水平上下边界

    public const int IPHONE_X_BOTTOM_DANGER_HEIGHT = 60;        //底部危险区域是环绕屏幕的圆弧，所以两侧的危险区域转到竖标上就是从距离两侧向边缘延伸，内圆弧和外圆弧

    public static GameObject[] closeArray = null;
    public static Sprite[] sprites = null;

    public static int mServerTimestamp = 0;
    public static long mServerTimestampLong = 0;
    public static long mLocalTimestampLong = 0;
    public static int[] playerDataRewardID = new int[]{ 150016,150017,150018,150019,150020, 150021,
        150022, 150023, 150024,150027,150028,150029,150031 };

    public static float grid_W = 1.28f;
    public static float grid_H = 0.64f;

    /// <summary>
    /// Recomputed on every read, so it follows any change to grid_W or grid_H. With the defaults
    /// the halves are 0.64 and 0.32.
    /// </summary>
    public static float grid_W_half { get { return grid_W * 0.5f; } }
    public static float grid_H_half { get { return grid_H * 0.5f; } }
    /// <summary>
    /// Keyed by grid cell ID. The reward placement methods below decide which cells are free from
    /// this table alone.
    /// </summary>
    public static Dictionary<int, TerrainInfo> gridItemInfo = new Dictionary<int, TerrainInfo>();

    public static PlayerModel curPlayerModel = PlayerModel.None;

    static GameState gameState = GameState.HomePage;

    public static GameState GameState
    {
        get{ return gameState; }
        set
        {
            // Assigning the current value does nothing. Only a real change is logged, stored and
            // announced.
            if (gameState != value)
            {
                WelvaroDebug.Log("GameData", string.Format("GameState Changed from {0} to {1}", gameState, value), WelvaroDebug.SymbolType.Tilde);
                GameState tmpState = gameState;
                gameState = value;
                // 通知游戏状态改变
                if (Event_GameStateChanged != null)
                {
                    // Handlers receive the new state first and the old one second. gameState is
                    // already updated when they run, so reading GameState inside a handler gives
                    // the new value.
                    Event_GameStateChanged(gameState, tmpState);
                }
            }
        }
    }

    public static int mTerrainId = 1;

    public static bool IsPlaceItem = false;                                        //当前是不是摆放建筑状态
    public static IsPlace_Building isPlace_Building_Status = IsPlace_Building.None; //判断是要购买 移动 金币摆放还是钻石摆放

    public static Material mPutGreyMaterial = null;
    public static Material mSprite2DMaterial = null;
    public static Material mEpisodesMaterial = null;

    public static bool isLogOpen = false;

    public static UIAtlas GameFile_ProductIcon01_atlas = null;
    public static UIAtlas GameFile_ProductIcon02_atlas = null;
    public static UIAtlas GameFile_ProductIcon_atlas = null;
    public static UIAtlas GameFile_AchievementIcon_atlas = null;
    public static UIAtlas GameFile_00_Atlas = null;
    public static UIAtlas GameFile_01_Atlas = null;
    public static UIAtlas GameFile_02_Atlas = null;
    public static UIAtlas GameFile_03_Atlas = null;

    public static UIAtlas GameGUI_Ranking_Atlas = null;

    public static UIAtlas Game_BuildingIcon_atlas = null;

    public static UIAtlas Game_BuildingIcon_atlas01 = null;
    public static UIAtlas Game_BuildingIcon_atlas02 = null;

    public static UIAtlas Game_GameGUI_Pyramid = null;
    public static UIAtlas GUI_01_Atlas = null;
    public static UIAtlas GUI_02_Atlas = null;
    public static UIAtlas NeedLoadGUI02_atlas = null;

    /// <summary>
    /// Returns a random free cell ID, or -1. A cell qualifies when CheckTerrainAttribute returns 1
    /// and GetBuidingAttribute is false. For reward type 2, cells of terrain type 1 are also
    /// excluded.
    /// </summary>
    public static int GetRandomRewardPos(int _rewardType)
    {
        var en = gridItemInfo.GetEnumerator();
        var list = new List<int>();
        while (en.MoveNext())
        {
            if (_rewardType == 2)
            {
                if (en.Current.Value.CheckTerrainAttribute() == 1)
                {
                    if (!en.Current.Value.GetBuidingAttribute())
                    {
                        if (en.Current.Value.GetTerrainType() != 1)
                        {
                            list.Add(en.Current.Key);
                        }
                    }
                }
            }
            else
            {
                if (en.Current.Value.CheckTerrainAttribute() == 1)
                {
                    if (!en.Current.Value.GetBuidingAttribute())
                    {
                        list.Add(en.Current.Key);
                    }
                }
            }
        }
        // An empty candidate list, including one from an empty gridItemInfo, returns -1 without
        // calling GetRandGrid.
        if (list.Count > 0)
            return GetRandGrid(list);

        return -1;
    }
    /// <summary>
    /// For reward type 2 this behaves like the one-argument overload and ignores landType. For any
    /// other type a free cell must also have terrain type equal to landType, so landType 3 keeps
    /// only type-3 cells.
    /// </summary>
    public static int GetRandomRewardPos(int _rewardType, int landType)
    {
        var en = gridItemInfo.GetEnumerator();
        var list = new List<int>();
        while (en.MoveNext())
        {
            if (_rewardType == 2)
            {
                if (en.Current.Value.CheckTerrainAttribute() == 1)
                {
                    if (!en.Current.Value.GetBuidingAttribute())
                    {
                        if (en.Current.Value.GetTerrainType() != 1)
                        {
                            list.Add(en.Current.Key);
                        }
                    }
                }
            }
            else
            {
                if (en.Current.Value.CheckTerrainAttribute() == 1)
                {
                    if (!en.Current.Value.GetBuidingAttribute())
                    {
                        if (en.Current.Value.GetTerrainType() == landType)
                        {
                            list.Add(en.Current.Key);
                        }
                    }
                }

            }
        }
        if (list.Count > 0)
            return GetRandGrid(list);

        return -1;
    }

    /// <summary>
    /// Returns true only for an existing cell with terrain attribute 1 and no building. An unknown
    /// ID gives false. Every entry's key is compared in turn until one matches and passes both
    /// checks.
    /// </summary>
    public static bool GetTerrainAttribute(int _gridID)
    {
        var en = gridItemInfo.GetEnumerator();
        while (en.MoveNext())
        {
            if (en.Current.Key == _gridID)
            {
                if (en.Current.Value.CheckTerrainAttribute() == 1)
                {
                    if (!en.Current.Value.GetBuidingAttribute())
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    private static int GetRandGrid(List<int> list)
    {
        var tempList = new List<int>();
        foreach (var grid in list)
        {
            // Drops cells where PlayerDate's random resources already record a reward, so two
            // rewards never get the same cell from this draw.
            if (!PlayerDate.Instance.RandomResourcesInstance.isExitReward(grid))
            {
                tempList.Add(grid);
            }
        }
        if (tempList.Count > 0)
        {
            // The int overload of Random.Range excludes its upper bound. With three remaining
            // cells the index is 0, 1 or 2, each equally likely.
            int index = Random.Range(0, tempList.Count);
            return tempList[index];
        }
        // Reached when every candidate already holds a reward.
        return -1;
    }


    public static int GetRandomRewardTerrType(int _grid)
    {
        // Returns the cell's terrain type, or -1 for an ID not in gridItemInfo.
        if (gridItemInfo.ContainsKey(_grid))
            return gridItemInfo[_grid].GetTerrainType();

        return -1;
    }

    //判断该addId是否是玩家的属性
    public static bool IsPlayerDataReward(int itemID)
    {
        // Linear scan over the thirteen fixed IDs. Only an exact match counts.
        for (var i = 0; i < playerDataRewardID.Length; i++)
        {
            if (itemID == playerDataRewardID[i])
                return true;
        }

        return false;
    }

    /// <summary>
    /// 添加产品道具，并飞出
    /// </summary>
    /// <param name="Key">产品</param>
    public static void AddOneGoodsAndExp(int Key, int Mount, Vector3 Postion, int ID = 0, Transform TagertTran = null)
    {
        //1增加仓库物品数量 并且飞出
        WarehouseModel.AddItemWithFlyAnimation(Key, Mount, Postion);

        //2增加经验
        int Exp = TableMgr.Instance.GetProductinInfoById(Key).putExt;
        // Experience is the product table's putExt for this key. It is granted once per call
        // whatever Mount is, and the position goes along with it.
        GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, Exp, Postion);
    }

    /// <summary>
    /// 添加产品道具，并飞出，不限上限
    /// </summary>
    /// <param name="Key">产品</param>
    public static void AddOneGoodsAndExpNoXianZhi(int Key, int Mount, Vector3 Postion, int ID = 0, Transform TagertTran = null)
    {
        //1增加仓库物品数量 并且飞出 
        WarehouseModel.AddItemWithFlyAnimation(Key, Mount, Postion);

        //2增加经验
        int Exp = TableMgr.Instance.GetProductinInfoById(Key).putExt;
        // Same steps as AddOneGoodsAndExp: the item is added with its fly animation, and putExt is
        // granted once as experience.
        GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, Exp, Postion);
    }

    public static void AdjustUILayoutOnIPhoneX(RectTransform outline, bool onlyBottom = false)
    {
    }

    /// <summary>
    /// 获取适配IPhoneX底部适配Value值
    /// </summary>
    public static float GetAdjustUILayoutOnIPhoneXBottomValue()
    {
        // Inversely proportional to screen height: 45000 / 750 gives 60, and 45000 / 1125 gives
        // 40.
        var bottomValue = 45000 / (float)Screen.height;
        return bottomValue;
    }

    /// <summary>
    /// Parsed config cache. It stays null until Config is first read.
    /// </summary>
    static SimpleJson.JsonObject config = null;

    /// <summary>
    /// 读取Config.txt
    /// </summary>
    public static SimpleJson.JsonObject Config
    {
        get
        {
            // Loads and parses only on the first read. Later reads return the same object, so
            // changes to the asset are not seen while this cache is held.
            if (config == null)
            {
                // The cast expects ResMgr to return a TextAsset for "config". Its text must be a
                // JSON object for DeserializeObject to yield a JsonObject.
                TextAsset ta = (TextAsset)ResMgr.Instance.Load("config", typeof(TextAsset));
                var content = ta.text;
                config = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(content);
            }
            return config;
        }
    }

    /// <summary>
    /// 是否開啟Debug
    /// </summary>
    public static bool DebugEnabled
    {
        get
        {
            // The value's string form must be exactly "true", so "True" or any other text means
            // disabled. Because the read goes through Config, the first call loads the config.
            return Config["DebugEnabled"].ToString().Equals("true");
        }
    }

    /// <summary>
    /// 分發方式
    /// </summary>
    public static bool PackageType
    {
        get
        {
            // True only when PackageType is exactly "main". Any other value gives false.
            return Config["PackageType"].ToString().Equals("main");
        }
    }
    /// <summary>
    /// 打包號
    /// </summary>
    public static string BuildId
    {
        get
        {
            // Returns the string form of whatever the config holds under BuildId.
            return Config["BuildId"].ToString();
        }
    }

    public static float FactoryDropTime = 0.35f;  //工装物品掉落间隔时间
    public static float IntermediateOrderDropTime = 0.35f;  //中级订单物品掉落间隔时间
    /// <summary>
    /// Advanced orders use a shorter interval than the other two drop timings: 0.3 against 0.35.
    /// </summary>
    public static float AdvancedOrderDropTime = 0.3f; //高级订单物品掉落间隔时间
}
