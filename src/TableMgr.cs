/*
 * Loads ScriptableObject data tables on wake, stores each asset in a property chosen by its
 * runtime type, then patches rows in place from NetMgr event payloads. Awake fills loadTableList
 * and calls LoadData; each ResMgr callback runs LoadDataFinish, which passes the asset to
 * OnExtractJson and counts it, sending event 110 once the count reaches the list size. Start
 * attaches HandleEvent to every id from 5007 to 5017, and most of its cases hand the payload to
 * setters that patch rows already loaded. Getters search the same row lists, and the level methods
 * read level_Conifg, which is empty until event 5007.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RALREREL;
using DRAVODOR;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Works as an EventNode, which LoadDataFinish uses to send event 110, and as the IEventListener
/// that NetMgr calls back through HandleEvent. OnExtractJson writes through the static Instance
/// rather than this, so with a single TableMgr it fills its own properties.
/// </summary>
public class TableMgr : EventNode, IEventListener
{
    /// <summary>
    /// Always 0, and nothing in this class reads it.
    /// </summary>
    public int EventProority { get { return 0; } }

    /// <summary>
    /// Static, so its subscribers outlive any TableMgr instance. Only the two language-table
    /// branches of OnExtractJson raise it, after languageDic has been filled. It does not mark the
    /// end of the whole load; event 110 does that. Both branches null-check it first, so having no
    /// subscribers is fine.
    /// </summary>
    public static Action Event_FiledTableDone;

    #region 单例，数据表的加载，用到的方法

    /// <summary>
    /// 数据表的实例
    /// </summary>
    public static TableMgr Instance { get; private set; }

    /// <summary>
    /// 已加载表的数量
    /// </summary>
    private int loadedDataCount = 0;

    /// <summary>
    /// 需要加载表的列表
    /// </summary>
    private List<string> loadTableList = new List<string>();

    /// <summary>
    /// 等级配置表
    /// </summary>
    List<protos.game_protobuf.Level_with_exp> level_Conifg = new List<protos.game_protobuf.Level_with_exp>();

    /// <summary>
    /// Only event 5008 in HandleEvent sets this. GetRandomchestById reads its slot_machine and
    /// turn_table lists, so that method dereferences null until the event has arrived.
    /// </summary>
    private Gambling_Config casinoTableData;

    //初始化,唤醒事件
    private void Awake()
    {
        // Instance is set before anything loads because OnExtractJson stores every table through
        // Instance. A later Awake on another TableMgr replaces the reference.
        Instance = this;
        //----------------------------------------------------------//
        loadTableList.Add("terraincreatinfoSerialize"); //地形数据表

        // With the first entry, thirty-five names are queued in every scene. Outside MiningGame a
        // language table makes 36, so event 110 goes out on the 36th completed callback.
        loadTableList.Add("InitializeTerrainSerialize");
        loadTableList.Add("buildinginfoSerialize");     //建筑标识数据      
        loadTableList.Add("biologicalinfoSerialize");   //大地块生物数据表
        loadTableList.Add("FactoryPutSerialize");       //工厂盒子数据表
        loadTableList.Add("productinfoSerialize");      //产品信息数据
        loadTableList.Add("randomchestSerialize");      //随机宝箱 数据表
        loadTableList.Add("RenewableResourcesSerialize");//可再生资源数据表
        loadTableList.Add("ObstaclesTableSerialize");   //障碍物数据表
        loadTableList.Add("AchievementSerialize");      //成就数据表
        loadTableList.Add("WarehouseLevelUpSerialize"); //仓库升级 数据表
        loadTableList.Add("NPCUnlockSerialize");        //Npc解锁数据表
        loadTableList.Add("PrimaryOrderSerialize");     //初级订单数据表
        loadTableList.Add("IntermediaOrderSerialize");  //中级订单数据表
        loadTableList.Add("SeniorOrderSerialize");      //高级订单数据表 
        loadTableList.Add("UndergroundOrderSerialize"); //地底订单数据表
        loadTableList.Add("randomRewardSerialize");     //产品货源数据表
        loadTableList.Add("StoryOrderSerialize");       //剧情订单数据表
        loadTableList.Add("StoryLineSerialize");        //剧情数据表
        loadTableList.Add("NpcFavorabilitySerialize");  //NPc好感度数据表
        loadTableList.Add("ImportTradersSerialize");    //进口商数据表
        loadTableList.Add("InPurchasingTableSerialize");//购买系统数据表
        loadTableList.Add("ActivityinterfaceSerialize");//活动界面数据表   
        loadTableList.Add("UpgradeAwardsSerialize");    //升级奖励数据表 
        loadTableList.Add("RoadLogicSerialize");        //道路判断条件数据表   
        loadTableList.Add("FenceLogicSerialize");       //道路判断条件数据表   
        loadTableList.Add("TerrainExtensionTableSerialize");//地形建筑数据
        loadTableList.Add("TerrainBlockTableSerialize");    //购置的地块数据配置
        loadTableList.Add("CollisionBodyTablySerialize");   //碰撞数据信息
        loadTableList.Add("TownHallUpgradeSerialize");      //市政厅升级数据表
        loadTableList.Add("TutorialTableDataSerialize");
        loadTableList.Add("FriendSystemSerialize");     //环海数据表
        loadTableList.Add("PrimaryOrderUnlockSerialize");    //红娘数据表
        loadTableList.Add("PyramidLevelSerialize"); //金字塔等级表
        loadTableList.Add("PyramidObjectSerialize"); //金字塔碟片表
        // In the MiningGame scene no language table is queued. LoadData returns early there
        // anyway, so nothing from this list is requested in that scene.
        if (SceneManager.GetActiveScene().name != "MiningGame")
        {
            // A LanguageValue of 0 or 1 picks the simplified Chinese table, and any other value
            // picks the English one. Only one of the two is queued, so languageDic ends up holding
            // a single language.
            if (AppMgr.Instance.LanguageValue == 0 || AppMgr.Instance.LanguageValue == 1)
                loadTableList.Add("SimplifiedChineseSerialize");//语言数据表
            else
                loadTableList.Add("EnglishTableSerialize");//语言数据表
        }
        // LoadData is called last so that the threshold in LoadDataFinish sees the full list,
        // including the language entry.
        LoadData();
    }

    private void Start()
    {
        // Every id handled by a case in HandleEvent is attached here, and OnDestroy detaches the
        // same eleven. A new case needs a matching attach here and a matching detach there.
        NetMgr.Instance.AttachEventListenerNow(5009, this);
        NetMgr.Instance.AttachEventListenerNow(5007, this);
        NetMgr.Instance.AttachEventListenerNow(5014, this);
        NetMgr.Instance.AttachEventListenerNow(5015, this);
        NetMgr.Instance.AttachEventListenerNow(5016, this);
        NetMgr.Instance.AttachEventListenerNow(5017, this);
        NetMgr.Instance.AttachEventListenerNow(5010, this);
        NetMgr.Instance.AttachEventListenerNow(5011, this);
        NetMgr.Instance.AttachEventListenerNow(5012, this);
        NetMgr.Instance.AttachEventListenerNow(5013, this);
        NetMgr.Instance.AttachEventListenerNow(5008, this);
    }

    private void OnDestroy()
    {
        // When NetMgr.Instance tests false, every detach is skipped, so the order in which the two
        // managers are torn down causes no null dereference here.
        if (NetMgr.Instance)
        {
            NetMgr.Instance.DetachEventListenerNow(5009, this);
            NetMgr.Instance.DetachEventListenerNow(5007, this);
            NetMgr.Instance.DetachEventListenerNow(5014, this);
            NetMgr.Instance.DetachEventListenerNow(5015, this);
            NetMgr.Instance.DetachEventListenerNow(5016, this);
            NetMgr.Instance.DetachEventListenerNow(5017, this);
            NetMgr.Instance.DetachEventListenerNow(5010, this);
            NetMgr.Instance.DetachEventListenerNow(5011, this);
            NetMgr.Instance.DetachEventListenerNow(5012, this);
            NetMgr.Instance.DetachEventListenerNow(5013, this);
            NetMgr.Instance.DetachEventListenerNow(5008, this);
        }
    }

    /// <summary>
    /// 加载数据表
    /// </summary>
    public void LoadData()
    {
        // Repeats the scene check from Awake: in MiningGame no request is made, LoadDataFinish
        // never runs, and this path never sends event 110.
        if (SceneManager.GetActiveScene().name == "MiningGame")
            return;
        for (int i = 0; i < loadTableList.Count; i++)
        {
            // All requests are issued at once without waiting. OnExtractJson dispatches by asset
            // type, so the order in which loads complete does not change where a table is stored.
            ResMgr.Instance.LoadAsync(loadTableList[i], typeof(ScriptableObject), LoadDataFinish);
        }
    }


    /// <summary>
    /// Reloads only the two pyramid tables and has no MiningGame check, so unlike LoadData it also
    /// loads in that scene. Clearing loadTableList first makes its Count 2, the value
    /// LoadDataFinish then compares against.
    /// </summary>
    public void LoadPyData()
    {
        loadTableList.Clear();
        loadTableList.Add("PyramidLevelSerialize"); //金字塔等级表
        loadTableList.Add("PyramidObjectSerialize"); //金字塔碟片表
        Log.Debug(loadTableList.Count);
        // The two tables are requested by name directly, so the list only supplies the completion
        // count here.
        ResMgr.Instance.LoadAsync("PyramidLevelSerialize", typeof(ScriptableObject), LoadDataFinish);
        ResMgr.Instance.LoadAsync("PyramidObjectSerialize", typeof(ScriptableObject), LoadDataFinish);
    }
    /// <summary>
    /// 数据表加载完成
    /// </summary>
    /// <param name="obj"></param>
    private void LoadDataFinish(UnityEngine.Object obj)
    {
        // The as cast gives null both for a failed load and for an asset that is not a
        // ScriptableObject. Either way the error branch logs, and that table's property stays
        // unset.
        ScriptableObject loadedObj = obj as ScriptableObject;
        if (loadedObj != null)
        {
            OnExtractJson(loadedObj);
        }
        else
        {
            Log.Error("加载数据表失败" + loadedObj);
        }
        // Failures are counted too, so event 110 still goes out after the last callback even if
        // some table failed. Listeners cannot tell from the event alone whether every table
        // arrived.
        loadedDataCount++;
        // The test is >= rather than ==, so any callback past the threshold sends event 110 again.
        // After LoadPyData the list size is 2 while loadedDataCount keeps counting from its
        // earlier total, so each pyramid callback sends it.
        if (loadedDataCount >= loadTableList.Count)
        {
            // Both parameters are null. The event only signals that the expected number of
            // callbacks has returned.
            SendEvent(110, null, null);
        }

    }

    /// <summary>
    /// 过滤数据表
    /// </summary>
    /// <param name="obj"></param>
    public virtual void OnExtractJson(ScriptableObject obj)
    {
        // Tests the runtime type against each table class in turn and stops at the first match; a
        // type not listed is ignored without any log. Most branches store the reference they
        // receive, so the setters later called from HandleEvent modify that same object's rows.
        // Because the method is virtual, a subclass can replace the whole dispatch.
        if (obj is InitializeTerrainSerialize)
        {
            InitializeTerrainSerialize mInitializeTerrain = obj as InitializeTerrainSerialize;
            // Two separate InitializeTerrainData objects are made per row. One goes into
            // initializeTerrain, which InitializeTerrainChange mutates at runtime. The other goes
            // into a baseline map handed to APFriendIsLandModel, which SetInitializeTerrainData
            // copies back from. Keeping the objects distinct lets the baseline survive runtime
            // changes.
            Dictionary<int, InitializeTerrainData> mInitializeTerrainDict = new Dictionary<int, InitializeTerrainData>();
            for (int i = 0; i < mInitializeTerrain.mInitializeTerrains.Count; i++)
            {
                // Dictionary.Add throws ArgumentException on a repeated grid. That includes
                // loading this table again into the same instance, because initializeTerrain is
                // never cleared.
                Instance.initializeTerrain.Add(mInitializeTerrain.mInitializeTerrains[i].grid, new InitializeTerrainData(mInitializeTerrain.mInitializeTerrains[i].grid,
                    mInitializeTerrain.mInitializeTerrains[i].type, mInitializeTerrain.mInitializeTerrains[i].status));
                mInitializeTerrainDict.Add(mInitializeTerrain.mInitializeTerrains[i].grid, new InitializeTerrainData(mInitializeTerrain.mInitializeTerrains[i].grid,
                    mInitializeTerrain.mInitializeTerrains[i].type, mInitializeTerrain.mInitializeTerrains[i].status));
            }
            // Replaces APFriendIsLandModel's map as a whole instead of merging into it.
            APFriendIsLandModel.Instance.initializeTerrainDict = mInitializeTerrainDict;
        }
        else if (obj is terraincreatinfoSerialize)
        {
            terraincreatinfoSerialize mBuilingCreatInfo = obj as terraincreatinfoSerialize;
            for (int i = 0; i < mBuilingCreatInfo.mterraincreatinfos.Count; i++)
            {
                // terrCreatInfo is a struct, so the dictionary holds its own copy of the two
                // fields, but the arrays inside those fields are still shared references.
                terrCreatInfo cInfo = new terrCreatInfo();
                cInfo.spriteNames = mBuilingCreatInfo.mterraincreatinfos[i].spriteName;
                cInfo.spriteDir = mBuilingCreatInfo.mterraincreatinfos[i].spriteDirection;
                // The key is the condition1 string, which must have the same format
                // MathUtilLite.GetStringAdd produces in GetTerrainSpriteList, or lookups miss. A
                // repeated condition1 makes Add throw.
                Instance.terrainCreatInfoDic.Add(mBuilingCreatInfo.mterraincreatinfos[i].condition1, cInfo);
            }
        }
        else if (obj is TerrainExtensionTableSerialize)
        {
            // This branch and the plain branches after it only store the asset. Setters called
            // from HandleEvent patch those tables later, and the getters below read them directly.
            Instance.terrainExtensionInfos = obj as TerrainExtensionTableSerialize;
        }
        else if (obj is TerrainBlockTableSerialize)
        {
            Instance.terrainBlockInfos = obj as TerrainBlockTableSerialize;
        }
        else if (obj is CollisionBodyTablySerialize)
        {
            Instance.collisionBodyInfos = obj as CollisionBodyTablySerialize;
        }
        else if (obj is buildinginfoSerialize)
        {
            Instance.buildingInfo = obj as buildinginfoSerialize;
        }
        else if (obj is productinfoSerialize)
        {
            Instance.productinInfo = obj as productinfoSerialize;
        }
        else if (obj is biologicalinfoSerialize)
        {
            Instance.biological = obj as biologicalinfoSerialize;
        }
        else if (obj is RenewableResourcesSerialize)
        {
            Instance.renewableResources = obj as RenewableResourcesSerialize;
        }
        else if (obj is ObstaclesTableSerialize)
        {
            Instance.obstaclesTableInfo = obj as ObstaclesTableSerialize;
        }
        else if (obj is FactoryPutSerialize)
        {
            Instance.factoryPut = obj as FactoryPutSerialize;
        }
        else if (obj is randomchestSerialize)
        {
            Instance.randomchestInfo = obj as randomchestSerialize;
        }
        else if (obj is PyramidObjectSerialize)
        {
            Instance.mPyramidObjectSerialize = obj as PyramidObjectSerialize;
        }
        else if (obj is PyramidLevelSerialize)
        {
            Instance.mPyramidLevelSerialize = obj as PyramidLevelSerialize;
        }
        else if (obj is AchievementSerialize)
        {
            Instance.achievementInfo = obj as AchievementSerialize;
        }
        else if (obj is NPCUnlockSerialize)
        {
            Instance.NPCUnlockInfo = obj as NPCUnlockSerialize;
        }
        else if (obj is PrimaryOrderSerialize)
        {
            Instance.PrimaryOrderInfo = obj as PrimaryOrderSerialize;
            // The per-level index is built right away so PrimaryOrderByIdAndIndex can use it.
            // InitPrimaryDater does not clear PrimaryLevelAndIndex, so loading the table again
            // appends a second set of entries.
            Instance.InitPrimaryDater();
        }
        else if (obj is IntermediaOrderSerialize)
        {
            Instance.intermediaOrder = obj as IntermediaOrderSerialize;
            // Same pattern for intermediate orders: IntermediaLevelAndIndex is filled at load
            // time, and InitIntermediaDater only adds to it.
            Instance.InitIntermediaDater();
        }
        else if (obj is SeniorOrderSerialize)
        {
            Instance.seniorOrder = obj as SeniorOrderSerialize;
        }
        else if (obj is UndergroundOrderSerialize)
        {
            Instance.undergroundOrder = obj as UndergroundOrderSerialize;
        }
        else if (obj is WarehouseLevelUpSerialize)
        {
            Instance.warehouseLevelUp = obj as WarehouseLevelUpSerialize;
        }
        else if (obj is SimplifiedChineseSerialize)
        {
            SimplifiedChineseSerialize mSimplifiedChinese = obj as SimplifiedChineseSerialize;
            // languageDic is static, so a key already present, whether repeated in this table or
            // left from an earlier load, is logged and the first text is kept.
            for (int i = 0; i < mSimplifiedChinese.mSimplifiedChineses.Count; i++)
            {
                if (languageDic.ContainsKey(mSimplifiedChinese.mSimplifiedChineses[i].ID))
                    Log.Error("语言表出现了重复的Key：" + mSimplifiedChinese.mSimplifiedChineses[i].ID);
                else
                    languageDic.Add(mSimplifiedChinese.mSimplifiedChineses[i].ID, mSimplifiedChinese.mSimplifiedChineses[i].description);
            }
            Debug.Log("得到了简体语言" + languageDic.Count + "一共有这么多简体语言数据" + GameDef.currentlagfont);
            // Raised only after the whole table is in languageDic, so handlers can resolve any
            // key. The English branch below does the same.
            if (Event_FiledTableDone != null)
                Event_FiledTableDone();
        }
        else if (obj is EnglishTableSerialize)
        {
            // Mirrors the simplified Chinese branch: the same rule for duplicate keys and the same
            // event afterwards.
            EnglishTableSerialize mEnglishTables = obj as EnglishTableSerialize;
            for (int i = 0; i < mEnglishTables.mEnglishTables.Count; i++)
            {
                if (languageDic.ContainsKey(mEnglishTables.mEnglishTables[i].ID))
                    Log.Error("语言表出现了重复的Key：" + mEnglishTables.mEnglishTables[i].ID);
                else
                    languageDic.Add(mEnglishTables.mEnglishTables[i].ID, mEnglishTables.mEnglishTables[i].description);
            }
            if (Event_FiledTableDone != null) Event_FiledTableDone();
        }
        else if (obj is RoadLogicSerialize)
        {
            Instance.roadLogic = obj as RoadLogicSerialize;
        }
        else if (obj is FenceLogicSerialize)
        {
            Instance.fenceLogic = obj as FenceLogicSerialize;
        }
        else if (obj is TownHallUpgradeSerialize)
        {
            Instance.townHallUpgrade = obj as TownHallUpgradeSerialize;
        }
        else if (obj is randomRewardSerialize)
        {
            Instance.randomRewardIns = obj as randomRewardSerialize;
        }
        else if (obj is StoryLineSerialize)
        {
            Instance.StoryLineIns = obj as StoryLineSerialize;
        }
        else if (obj is StoryOrderSerialize)
        {
            Instance.StoryOrderIns = obj as StoryOrderSerialize;
        }
        else if (obj is ImportTradersSerialize)
        {
            Instance.ImportTraderIns = obj as ImportTradersSerialize;
        }
        else if (obj is InPurchasingTableSerialize)
        {
            Instance.mInPurchasingTable = obj as InPurchasingTableSerialize;
        }
        else if (obj is ActivityinterfaceSerialize)
        {
            Instance.ActivityinterfaceIns = obj as ActivityinterfaceSerialize;
        }
        else if (obj is NpcFavorabilitySerialize)
        {
            Instance.NpcFavorateIns = obj as NpcFavorabilitySerialize;
        }
        else if (obj is UpgradeAwardsSerialize)
        {
            Instance.upgradeAwardsInfos = obj as UpgradeAwardsSerialize;
        }
        else if (obj is TutorialTableDataSerialize)
        {
            Instance.tutorialTableDataSerialize = obj as TutorialTableDataSerialize;
        }
        else if (obj is PrimaryOrderUnlockSerialize)
        {
            Instance.mPrimaryOrderUnlockData = obj as PrimaryOrderUnlockSerialize;
        }
        else if (obj is FriendSystemSerialize)
        {
            Instance.mFriendSystemData = obj as FriendSystemSerialize;
        }
    }

    #endregion

    /// <summary>
    /// 根据当前经验获取经验条进度
    /// </summary>
    /// <param name="_curExp"></param>
    /// <returns></returns>
    public float GetMaxSliderByCurrentExp(int _curExp)
    {
        for (int i = 0; i < level_Conifg.Count; i++)
        {
            if (_curExp < level_Conifg[i].exp)
            {
                if (level_Conifg[i].level != 1)
                {
                    // Casting need_exp to float keeps the division from truncating to a whole
                    // number.
                    return (_curExp - level_Conifg[i - 1].exp) / (float)level_Conifg[i].need_exp;
                }
                return _curExp / (float)level_Conifg[i].need_exp;
            }
        }
        return 0f;
    }

    /// <summary>
    /// 根据当前经验检查是否升级，升级时发放升级奖励
    /// </summary>
    /// <param name="CurExp"></param>
    /// <param name="level"></param>
    /// <param name="maxExp"></param>
    /// <returns></returns>
    public bool CheckLevelUpByCurExpAndLevel(int CurExp, ref int level, ref int maxExp)
    {
        // level is 1-based, and row level-1 is taken as the current level's row, so rows must hold
        // level n at position n-1. The search runs only once CurExp has reached that row's
        // threshold. The first row still above CurExp then gives the new level and its threshold,
        // both written back through the ref parameters. If CurExp passes every threshold, nothing
        // changes and false is returned.
        if (level_Conifg[level - 1].exp <= CurExp)
        {
            for (int i = 0; i < level_Conifg.Count; i++)
            {
                if (CurExp < level_Conifg[i].exp)
                {
                    level = (int)level_Conifg[i].level;
                    maxExp = (int)level_Conifg[i].exp;
                    int gold = 0;
                    int diamond = 0;
                    // Rewards are summed from the player's stored level, not from the level passed
                    // in, up to one below the new level, reading row lv-1 at each step. Going from
                    // stored level 3 to new level 5 reads rows 2 and 3. The Clamp only matters
                    // when lv is below 1, where it keeps the index at 0.
                    for (int lv = GamePlayerModel.UserData.Level; lv < level; lv++)
                    {
                        gold += (int)level_Conifg[Mathf.Clamp(lv - 1, 0, lv)].money;
                        diamond += (int)level_Conifg[Mathf.Clamp(lv - 1, 0, lv)].diamond;
                    }
                    // The new level is recorded with TDGAModel before any currency is granted. A
                    // zero diamond total skips its record, and a zero gold or diamond total skips
                    // that grant.
                    TDGAModel.RecordCurrentLevel(level);
                    if (diamond > 0)
                    {
                        TDGAModel.GetDiamondStatistics(diamond, GetDiamondType.levelUpReward);
                    }
                    if (gold > 0)
                    {
                        GamePlayerModel.GiftBoxChangePlayerData(APPlayerDaterEnum.gold, gold);
                    }
                    if (diamond > 0)
                    {
                        GamePlayerModel.GiftBoxChangePlayerData(APPlayerDaterEnum.diamond, diamond);
                    }
                    // The intermediate-order tutorial is moved back only when it sits exactly at
                    // TutorialModel.Index_RepairOrderPort; at any other step it is left alone.
                    if (TutorialModel.GetSectionIndex(TutorialSection.IntermediateOrder) == TutorialModel.Index_RepairOrderPort)
                    {
                        TutorialModel.PreviousStep(TutorialSection.IntermediateOrder);
                    }
                    // Runs after the currency grants and receives the new level.
                    PrimaryOrderModel.CheckUnlockTask(level);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 根据当前经验获取等级和该等级的经验上限
    /// </summary>
    /// <param name="curExp"></param>
    /// <param name="maxExp"></param>
    /// <returns></returns>
    public int GetLevelByCurExp(int curExp, ref int maxExp)
    {
        // Uses the same scan as GetMaxSliderByCurrentExp: the first row whose threshold exceeds
        // curExp gives the level, and that threshold goes out through maxExp. With thresholds 100
        // and 250, an input of 120 gives the second row's level and maxExp 250. When no row
        // qualifies (empty table or experience past the last threshold), it returns 1 and leaves
        // maxExp as the caller passed it.
        for (int i = 0; i < level_Conifg.Count; i++)
        {
            if (curExp < level_Conifg[i].exp)
            {
                maxExp = (int)level_Conifg[i].exp;
                return (int)level_Conifg[i].level;
            }
        }
        return 1;
    }

    /// <summary>
    /// 根据当前经验获取等级
    /// </summary>
    /// <param name="curExp"></param>
    /// <returns></returns>
    public int GetLevelByCurExp(int curExp)
    {
        // Same scan without the threshold output, and the same fallback to 1.
        for (int i = 0; i < level_Conifg.Count; i++)
        {
            if (curExp < level_Conifg[i].exp)
            {
                return (int)level_Conifg[i].level;
            }
        }
        return 1;
    }

    /// <summary>
    /// 根据当前经验获取升级还需要的经验
    /// </summary>
    /// <param name="curExp"></param>
    /// <returns></returns>
    public int GetResExpByCurExp(int curExp)
    {
        // Returns the distance to the next threshold, e.g. 250 - 180 = 70 with thresholds 100 and
        // 250. Past the last threshold it falls back to row 0, so 300 gives 100 - 300 = -200. With
        // an empty level_Conifg that fallback index throws ArgumentOutOfRangeException.
        for (int i = 0; i < level_Conifg.Count; i++)
        {
            if (curExp < level_Conifg[i].exp)
            {
                return (int)level_Conifg[i].exp - curExp;
            }
        }
        return (int)level_Conifg[0].exp - curExp;
    }

    /// <summary>
    /// 通过等级接受实时更新等级
    /// </summary>
    /// <param name="id"></param>
    /// <param name="param1"></param>
    /// <param name="param2"></param>
    /// <returns></returns>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        // Each case casts param1 to the payload type it expects. With as, a mismatched or null
        // payload becomes null and the next member access throws. Case 5013 uses a direct cast and
        // throws InvalidCastException instead. Every id gets false as the return value.
        switch (id)
        {
            case 5007:
                // Replaces the list reference as a whole. Every level method reads this field, so
                // they see the new rows immediately; before this event they see an empty list, and
                // a payload of another type leaves null here.
                level_Conifg = param1 as List<protos.game_protobuf.Level_with_exp>;
                break;

            case 5014:
                protos.game_protobuf.Recharge_info rechargeInfo = param1 as protos.game_protobuf.Recharge_info;
                for (int i = 0; i < rechargeInfo.recharge_data.Count; i++)
                {
                    SetInPurchasingTableData(rechargeInfo.recharge_data[i]);
                }
                break;
            case 5015:
                protos.game_protobuf.Npc_linking_info npcLinkingInfo = param1 as protos.game_protobuf.Npc_linking_info;
                for (int i = 0; i < npcLinkingInfo.npc_linking_data.Count; i++)
                {
                    // The record's position in the payload plus one is the index of the
                    // NpcFavorability row it updates, so the third record updates the row whose
                    // index is 3. Payload order therefore decides which row receives which NPC.
                    SetNpcFavorabilityDataInfo(npcLinkingInfo.npc_linking_data[i], i + 1);
                }
                break;
            case 5016:
                protos.game_protobuf.Inventory_info inventoryInfo = param1 as protos.game_protobuf.Inventory_info;
                for (int i = 0; i < inventoryInfo.inventory_data.Count; i++)
                {
                    SetWarehouseLevelUpTableData(inventoryInfo.inventory_data[i]);
                }
                break;
            case 5017:
                protos.game_protobuf.Livestock_product_info livestock_product_info = param1 as protos.game_protobuf.Livestock_product_info;
                for (int i = 0; i < livestock_product_info.livestock_product.Count; i++)
                {
                    SetBiologicalInfoDate(livestock_product_info.livestock_product[i]);
                }
                break;
            case 5009:
                //更改建筑数据
                protos.game_protobuf.Building_conf building_Conf = param1 as protos.game_protobuf.Building_conf;
                // Each setter scans every building row against its own list from the payload, so
                // none of these calls depends on another's result. The special-building setter
                // also adds DebugUI dropdown entries through GetLanguageValue, which needs the
                // language table already in languageDic.
                SetPlantBuildingInfoData(building_Conf.plant);
                SetTreeBildingInfoData(building_Conf.tree);
                SetFisherBuildingInofData(building_Conf.fisher);
                SetLivestockBuildingInfoData(building_Conf.livestock);
                SetFactoryBuildingInfoData(building_Conf.factory);
                SetDecorateBuildingInfoData(building_Conf.decorate);
                SetFestivalBuildingInfoData(building_Conf.festival);
                SetSepicalBuildingInfoData(building_Conf.special);
                break;
            case 5010:
                protos.game_protobuf.Biological_conf biological_Conf = param1 as protos.game_protobuf.Biological_conf;
                // The drill part of the payload goes to the biological table, and the
                // factory-production part goes to the factory table.
                SetDirllBiologicalInfoDate(biological_Conf.dirll);
                SetFactoryPutDataInfo(biological_Conf.factory_pro);
                break;
            case 5011:
                protos.game_protobuf.Product_conf product_Conf = param1 as protos.game_protobuf.Product_conf;
                // Besides product rows, SetProductInfoData updates renewable resources, which
                // looks up buildings, so the building table must be loaded as well.
                SetProductInfoData(product_Conf);
                break;
            case 5013:
                SetTerrain_Extend_TableData((protos.game_protobuf.Game_data_extend_conf)param1);
                break;
            case 5012:
                protos.game_protobuf.Achivement_conf achievement = param1 as protos.game_protobuf.Achivement_conf;
                SetAchivementInfoData(achievement.achivement);
                break;
            case 5008:
                // The config is only stored here, and GetRandomchestById reads it later. A payload
                // of another type leaves the field null.
                Gambling_Config casinoTable = param1 as Gambling_Config;
                casinoTableData = casinoTable;
                break;
        }
        return false;
    }

    /// <summary>
    /// 设置大地图是否解锁
    /// </summary>
    /// <param name="_infos"></param>
    public void SetInitializeTerrainData(List<Game_data_terrain_info> _infos)
    {
        // First resets every runtime entry from the baseline map on APFriendIsLandModel, copying
        // dirs, sprites, status and type, then applies the payload on top. A grid in
        // initializeTerrain that is missing from the baseline throws KeyNotFoundException.
        // OnExtractJson builds both maps from the same rows, so they match unless
        // APFriendIsLandModel's map is replaced.
        foreach (InitializeTerrainData dates in initializeTerrain.Values)
        {
            dates.dirs = APFriendIsLandModel.Instance.initializeTerrainDict[dates.grid].dirs;
            dates.sprites = APFriendIsLandModel.Instance.initializeTerrainDict[dates.grid].sprites;
            dates.status = APFriendIsLandModel.Instance.initializeTerrainDict[dates.grid].status;
            dates.type = APFriendIsLandModel.Instance.initializeTerrainDict[dates.grid].type;
        }
        for (int i = 0; i < _infos.Count; i++)
        {
            // Payload grids that the loaded table does not contain are skipped, not added.
            if (initializeTerrain.ContainsKey((int)_infos[i].grid))
            {
                initializeTerrain[(int)_infos[i].grid].type = (int)_infos[i].terrain_type;  //1可移动 2不可以移动
                initializeTerrain[(int)_infos[i].grid].status = (int)_infos[i].unlock_type; //1默认  2解锁条件  3解锁付费
            }
        }
    }

    /// <summary>
    /// 改变大地图的移动控制器
    /// </summary>
    /// <param name="_grid"></param>
    /// <param name="_type"></param>
    /// <param name="_status"></param>
    public void InitializeTerrainChange(int _grid, int _type = -1, int _status = -1)
    {
        // The -1 defaults and the > 0 checks mean only positive arguments overwrite, so a caller
        // can change one field alone: InitializeTerrainChange(12, -1, 3) sets only status. An
        // unknown grid throws KeyNotFoundException on whichever assignment runs.
        if (_type > 0)
        {
            initializeTerrain[_grid].type = _type;
        }
        if (_status > 0)
        {
            initializeTerrain[_grid].status = _status;
        }

    }

    /// <summary>
    /// 查询某一个地块的控制是否可以移动
    /// </summary>
    /// <param name="_grid"></param>
    /// <returns>1--控制器可以移动</returns>
    public int GetInitializeTerrainTypeByGrid(int _grid)
    {
        // The indexer throws KeyNotFoundException for a grid that is not in the terrain table.
        return initializeTerrain[_grid].type;
    }

    /// <summary>
    /// 碰撞体信息存储
    /// </summary>
    public CollisionBodyTablySerialize collisionBodyInfos { get; private set; }
    /// <summary>
    /// 获取碰撞体信息
    /// </summary>
    /// <param name="spriteName"></param>
    /// <returns></returns>
    public Vector2[] GetCollisionBodyTableInfo(string spriteName)
    {
        // Compares spriteName with each row's id and turns the first match into six points built
        // from point1 to point6, each using elements 0 and 1 as x and y. A new array is made on
        // every call, so callers can change it without touching the table.
        for (int i = 0; i < collisionBodyInfos.mCollisionBodyTablys.Count; i++)
        {
            if (spriteName == collisionBodyInfos.mCollisionBodyTablys[i].id)
            {
                return new Vector2[]{new Vector2 (collisionBodyInfos.mCollisionBodyTablys[i].point1[0]               //以配置表可调整的左下角数据为准
                                                , collisionBodyInfos.mCollisionBodyTablys[i].point1[1])
                                    ,new Vector2 (collisionBodyInfos.mCollisionBodyTablys[i].point2[0]              //分别为其他五个角程夹角关系
                                                , collisionBodyInfos.mCollisionBodyTablys[i].point2[1])
                                    ,new Vector2 (collisionBodyInfos.mCollisionBodyTablys[i].point3[0]              //点3-1为 5 ； 点4-1 为 4
                                                , collisionBodyInfos.mCollisionBodyTablys[i].point3[1])
                                    ,new Vector2 (collisionBodyInfos.mCollisionBodyTablys[i].point4[0]
                                                , collisionBodyInfos.mCollisionBodyTablys[i].point4[1])
                                    ,new Vector2 (collisionBodyInfos.mCollisionBodyTablys[i].point5[0]
                                                , collisionBodyInfos.mCollisionBodyTablys[i].point5[1])
                                    ,new Vector2 (collisionBodyInfos.mCollisionBodyTablys[i].point6[0]
                                                , collisionBodyInfos.mCollisionBodyTablys[i].point6[1])};
            }
        }
        // When no id matches, the method logs an error and returns null, so callers must handle
        // null.
        Log.Error("错误的图片名字");
        return null;
    }

    /// <summary>
    /// 存储目前地块解锁信息
    /// </summary>
    public TerrainBlockTableSerialize terrainBlockInfos { get; private set; }
    /// <summary>
    /// 获得目前已解锁地块数据配置信息
    /// </summary>
    /// <param name="_grid"></param>
    /// <returns></returns>
    public TerrainBlockTable GetTerrainBlockDataInfo(int _grid)
    {
        // Returns the row object itself, so a caller's changes go straight into terrainBlockInfos.
        for (int i = 0; i < terrainBlockInfos.mTerrainBlockTables.Count; i++)
        {
            if (terrainBlockInfos.mTerrainBlockTables[i].grid == _grid)
            {
                return terrainBlockInfos.mTerrainBlockTables[i];
            }
        }
        Log.Error("传入的格子ID有误 = " + _grid);
        return null;
    }

    /// <summary>
    /// 提交申请建筑成功后本地修改地块数据
    /// </summary>
    /// <param name="_mGrid"></param>
    /// <param name="mState"></param>
    public void SetExtend_Plant_Succeed(int _mGrid, int mState)
    {
        // Does not stop at the first match: every row with the grid gets the new state.
        for (int i = 0; i < terrainBlockInfos.mTerrainBlockTables.Count; i++)
        {
            if (terrainBlockInfos.mTerrainBlockTables[i].grid == _mGrid)
            {
                terrainBlockInfos.mTerrainBlockTables[i].state = mState;
            }
        }
    }

    /// <summary>
    /// 获取当前已经解锁地块数量
    /// </summary>
    /// <returns></returns>
    public int GetExtend_Plant_Done_Count()
    {
        // Counting starts at 1, so with no row at state 4 the result is 1, and three such rows
        // give 4. The states counted are those written by SetExtend_Plant_Succeed and
        // GetTerrainExtensionForBuildingInfoList.
        int count = 1 ;
        for (int i = 0; i < terrainBlockInfos.mTerrainBlockTables.Count; i++)
        {
            if (terrainBlockInfos.mTerrainBlockTables[i].state == 4)
            {
                count++;
            }
        }
        return count;
    }
    /// <summary>
    /// 获取当前已经解锁地块数量
    /// </summary>
    /// <returns></returns>
    public int GetExtend_Plant_Count()
    {
        // Also starts at 1, but counts rows in any state other than 1. Rows in states 1, 2, 4, 4,
        // 1 give 4.
        int count = 1;
        for (int i = 0; i < terrainBlockInfos.mTerrainBlockTables.Count; i++)
        {
            if (terrainBlockInfos.mTerrainBlockTables[i].state != 1)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// 存储目前地块解锁配置信息
    /// </summary>
    public TerrainExtensionTableSerialize terrainExtensionInfos { get; private set; }
    /// <summary>
    /// 根据服务器数据存储解锁地块需要的信息
    /// </summary>
    /// <param name="_extend"></param>
    public void SetTerrain_Extend_TableData(protos.game_protobuf.Game_data_extend_conf _extend)
    {
        // For each extension row, every payload entry with the same index overwrites gold,
        // acquireExp, prosperity and time, and turns its item list into a flat array. Rows without
        // a payload entry keep their loaded values. If several entries share an index, the last
        // one wins.
        for (int i = 0; i < terrainExtensionInfos.mTerrainExtensionTables.Count; i++)
        {
            for (int j = 0; j < _extend.extend_info.Count; j++)
            {
                if (terrainExtensionInfos.mTerrainExtensionTables[i].index == (int)_extend.extend_info[j].index)
                {
                    terrainExtensionInfos.mTerrainExtensionTables[i].gold = (int)_extend.extend_info[j].gold;
                    terrainExtensionInfos.mTerrainExtensionTables[i].acquireExp = (int)_extend.extend_info[j].acquireexp;
                    terrainExtensionInfos.mTerrainExtensionTables[i].prosperity = (int)_extend.extend_info[j].prosperity;
                    terrainExtensionInfos.mTerrainExtensionTables[i].time = (int)_extend.extend_info[j].time;

                    // Two slots per item: item k goes to positions 2k and 2k+1, so two items give
                    // [id0, num0, id1, num1].
                    int[] itmes = new int[_extend.extend_info[j].items_info.Count * 2];
                    for (int k = 0; k < _extend.extend_info[j].items_info.Count; k++)
                    {
                        itmes[k * 2] = (int)_extend.extend_info[j].items_info[k].property_id;
                        itmes[k * 2 + 1] = (int)_extend.extend_info[j].items_info[k].property_num;
                    }
                    terrainExtensionInfos.mTerrainExtensionTables[i].itmes = itmes;
                }
            }
        }
    }
    /// <summary>
    /// 通过ID提取。解锁地块配置表信息
    /// </summary>
    /// <param name="_index"></param>
    /// <returns></returns>
    public TerrainExtensionTable GetTerrainExtensionTableDataInfo(int _index)
    {
        // Returns the shared row, which already holds any values written by
        // SetTerrain_Extend_TableData. An unknown index logs an error and returns null.
        for (int i = 0; i < terrainExtensionInfos.mTerrainExtensionTables.Count; i++)
        {
            if (terrainExtensionInfos.mTerrainExtensionTables[i].index == _index)
            {
                return terrainExtensionInfos.mTerrainExtensionTables[i];
            }
        }
        Log.Error("传入的_index 错误 = " + _index);
        return null;
    }

    /// <summary>
    /// 存储数据库里面的基础地块信息构建升级地块需要的建筑信息
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public List<ExistBuildingInfo> GetTerrainExtensionForBuildingInfoList(List<Game_data_extend_plant> list)
    {
        // Rebuilds every block row's state from the list: each row is reset to 1, then takes the
        // status and time of any list entry with the same grid. Afterwards,
        // GetExtend_Plant_Done_Count and GetExtend_Plant_Count count the states written here.
        List<ExistBuildingInfo> SurfaceBuildingList = new List<ExistBuildingInfo>();
        for (int i = 0; i < terrainBlockInfos.mTerrainBlockTables.Count; i++)
        {
            terrainBlockInfos.mTerrainBlockTables[i].state = 1;
            int buildTime = 0;
            // tempOnlyId starts at 1 and adds the list position of each matching entry. A single
            // match at position 2 gives 3, and a row with no match keeps 1.
            int tempOnlyId = 1;//建筑的唯一ID

            for (int j = 0; j < list.Count; j++)
            {
                if (list[j].grid == terrainBlockInfos.mTerrainBlockTables[i].grid)
                {
                    terrainBlockInfos.mTerrainBlockTables[i].state = (int)list[j].status;
                    buildTime = (int)list[j].time;
                    tempOnlyId += j;
                }
            }

            ExistBuildingInfo existInfo = new ExistBuildingInfo();
            existInfo.mGrid = terrainBlockInfos.mTerrainBlockTables[i].grid;
            // Every entry uses the fixed building id 100001 and direction 1. Only grid, state,
            // unique id and time vary from row to row.
            existInfo.mBuildingId = 100001;
            existInfo.mState = terrainBlockInfos.mTerrainBlockTables[i].state;
            existInfo.mDir = 1;
            existInfo.mOnlyId = tempOnlyId;
            existInfo.builtTime = buildTime;
            // Rows at state 4 or above are left out of the result, although their state was still
            // written into the table.
            if (existInfo.mState < 4)
            {
                SurfaceBuildingList.Add(existInfo);
            }
        }
        return SurfaceBuildingList;
    }

    /// <summary>
    /// APP系统市政厅
    /// </summary>
    public TownHallUpgradeSerialize townHallUpgrade { get; private set; }
    /// <summary>
    /// 通过市政厅升级获取市政厅等级
    /// </summary>
    /// <param name="score"></param>
    /// <returns></returns>
    public int GetTownHallLevelByScore(int score)
    {
        // Scans from the last row down and returns the level of the first row whose scource is
        // strictly below score, so rows must ascend. With thresholds 0, 100 and 300 for levels 1
        // to 3, a score of 150 gives 2, a score of exactly 100 gives 1, and a score of 0 falls
        // through to the default 1.
        for (int i = townHallUpgrade.mTownHallUpgrades.Count - 1; i >= 0; i--)
        {
            if (score > townHallUpgrade.mTownHallUpgrades[i].scource)
            {
                return townHallUpgrade.mTownHallUpgrades[i].level;
            }
        }
        return 1;
    }

    /// <summary>
    /// 存储表格知识点2-原木方格数据表
    /// </summary>
    public FenceLogicSerialize fenceLogic { get; private set; }
    /// <summary>
    /// 获取原木方格图片数据
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="keys"></param>
    /// <returns></returns>
    public FenceLogic GetFenceLogicByKeys(int grid, string keys)
    {
        // grid only appears in the error message. The match is purely on the key string, and the
        // first matching row is returned.
        for (int i = 0; i < fenceLogic.mFenceLogics.Count; i++)
        {
            if (fenceLogic.mFenceLogics[i].key == keys)
            {
                return fenceLogic.mFenceLogics[i];
            }
        }
        Log.Error(grid + "给出的逻辑判断不完善 ！！！" + keys);
        return null;
    }

    /// <summary>
    /// 存储表格知识点1-道路判断数据表
    /// </summary>
    public RoadLogicSerialize roadLogic { get; private set; }
    /// <summary>
    /// 获取道路方格图片数据
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="keys"></param>
    /// <returns></returns>
    public RoadLogic GetRoadLogicByKeys(int grid, string keys)
    {
        // Same rule on the road table: the match is on key alone, grid is only logged, and null
        // comes back when nothing matches.
        for (int i = 0; i < roadLogic.mRoadLogics.Count; i++)
        {
            if (roadLogic.mRoadLogics[i].key == keys)
            {
                return roadLogic.mRoadLogics[i];
            }
        }
        Log.Error(grid + "给出的逻辑判断不完善 ！！！" + keys);
        return null;
    }

    /// <summary>
    /// 存储升级奖励
    /// </summary>
    public UpgradeAwardsSerialize upgradeAwardsInfos { get; private set; }
    /// <summary>
    /// 获取升级钻石和金币
    /// </summary>
    /// <param name="_level"></param>
    /// <returns></returns>
    public int[] GetUpgradeDiamondAndGold(int _level)
    {
        // Reads row _level-2, so the reward for reaching level 5 comes from row 3. That is the
        // same row CheckLevelUpByCurExpAndLevel reads when the player steps from 4 to 5. Gold is
        // scaled by OperahouseSystem.instance.GetBuffType_Value(2) and truncated to int; diamond
        // is not scaled.
        int id = Mathf.Clamp(_level - 2, 0, level_Conifg.Count);
        int gold = (int)level_Conifg[id].money;
        int diamond = (int)level_Conifg[id].diamond;
        // The result is flat id and amount pairs. Both pairs appear when both amounts are
        // positive, and only the gold pair when diamond is not. Otherwise only the diamond pair is
        // returned, which is also what two zero amounts produce: [150017, 0].
        if (gold > 0 && diamond > 0)
        {
            int[] _datas = new int[] { 150016, (int)(gold * OperahouseSystem.instance.GetBuffType_Value(2)), 150017, diamond };
            return _datas;
        }
        else if (gold > 0)
        {
            int[] _datas = new int[] { 150016, (int)(gold * OperahouseSystem.instance.GetBuffType_Value(2)) };
            return _datas;
        }
        else
        {
            int[] _datas = new int[] { 150017, diamond };
            return _datas;
        }
    }

    /// <summary>
    /// 获取升级物品
    /// </summary>
    /// <param name="_level"></param>
    /// <returns></returns>
    public int[] GetUpgradeItemReward(int _level)
    {
        // Uses the same row as GetUpgradeDiamondAndGold. Each item in that row's list becomes a
        // product id followed by its count, so two items give four ints.
        int id = Mathf.Clamp(_level - 2, 0, level_Conifg.Count);
        if (level_Conifg[id].list != null && level_Conifg[id].list.Count > 0)
        {
            List<int> items = new List<int>();
            foreach (var item in level_Conifg[id].list)
            {
                items.Add((int)item.product_id);
                items.Add((int)item.product_count);
            }
            int[] array = items.ToArray();
            return array;
        }
        else
        {
            // A null or empty list gives an empty array rather than null.
            return new int[0] { };
        }
    }

    /// <summary>
    /// 根据传入的等级获取升级所需物品组
    /// </summary>
    /// <param name="_level"></param>
    /// <returns></returns>
    public int[] GetUpgradeAwardsInfo(int _level)
    {
        // Levels at or above the row count return an empty array. Otherwise the result is row
        // _level-1's awards array, the same reference the table holds, so level 2 reads row 1.
        if (_level >= upgradeAwardsInfos.mUpgradeAwardss.Count)
        {
            return new int[0] { };
        }
        return upgradeAwardsInfos.mUpgradeAwardss[_level - 1].awards;
    }

    /// <summary>
    /// 障碍物数据配置表——障碍物ID
    /// </summary>
    public ObstaclesTableSerialize obstaclesTableInfo { get; private set; }
    /// <summary>
    /// 获取本地障碍物数据信息
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public ObstaclesTable GetObstacleTableInfoByObstaclesId(int _id)
    {
        // Returns the first row with the id, as the row itself rather than a copy, or null.
        for (int i = 0; i < obstaclesTableInfo.mObstaclesTables.Count; i++)
        {
            if (obstaclesTableInfo.mObstaclesTables[i].id == _id)
            {
                return obstaclesTableInfo.mObstaclesTables[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 获取障碍物需要消耗的积分ID
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public int[] GetObstacleKillProByObstaclesId(int _id)
    {
        // Same search, returning that row's needProperty array reference, or null when the id is
        // absent.
        for (int i = 0; i < obstaclesTableInfo.mObstaclesTables.Count; i++)
        {
            if (obstaclesTableInfo.mObstaclesTables[i].id == _id)
            {
                return obstaclesTableInfo.mObstaclesTables[i].needProperty;
            }
        }
        return null;
    }

    /// <summary>
    /// 仓库升级数据
    /// </summary>
    public WarehouseLevelUpSerialize warehouseLevelUp { get; private set; }
    /// <summary>
    /// 保存数据
    /// </summary>
    /// <param name="_data"></param>
    public void SetWarehouseLevelUpTableData(protos.game_protobuf.Inventory_data _data)
    {
        // Matches on level and overwrites capacity from count, animalName from detail_level, and
        // conditions from the payload items. Levels absent from the payload keep their loaded
        // values.
        for (int i = 0; i < warehouseLevelUp.mWarehouseLevelUps.Count; i++)
        {
            if (warehouseLevelUp.mWarehouseLevelUps[i].level == _data.level)
            {
                warehouseLevelUp.mWarehouseLevelUps[i].animalName = (int)_data.detail_level;
                warehouseLevelUp.mWarehouseLevelUps[i].capacity = (int)_data.count;
                warehouseLevelUp.mWarehouseLevelUps[i].level = (int)_data.level;
                List<int> _items = new List<int>();
                for (int j = 0; j < _data.items.Count; j++)
                {
                    _items.Add((int)_data.items[j].items_id);
                    _items.Add((int)_data.items[j].items_num);
                }
                // conditions uses the flat pair layout: item id, then amount, for each payload
                // item.
                warehouseLevelUp.mWarehouseLevelUps[i].conditions = _items.ToArray();
            }
        }
    }
    /// <summary>
    /// 获取当前等级升级数据
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public WarehouseLevelUp GetWarehouseLevelUpInfoByLevel(int level)
    {
        // Returns the first row at the level, or null, for example for a level past the end of the
        // table.
        for (int i = 0; i < warehouseLevelUp.mWarehouseLevelUps.Count; i++)
        {
            if (warehouseLevelUp.mWarehouseLevelUps[i].level == level)
            {
                return warehouseLevelUp.mWarehouseLevelUps[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 获取配置升级表长度
    /// </summary>
    /// <returns></returns>
    public int GetWarehouseLevelUpListLenth()
    {
        // Reads the loaded list directly, so the warehouse table must have been loaded first.
        return warehouseLevelUp.mWarehouseLevelUps.Count;
    }

    /// <summary>
    /// 通过当前等级获取升级数据
    /// </summary>
    /// <param name="_maxUp"></param>
    /// <returns></returns>
    public WarehouseLevelUp GetWareHouseLevelUpInfoByMaxUp(int _maxUp)
    {
        // Matches capacity, not level, so callers pass a capacity value. If several rows share it,
        // the first wins.
        for (int i = 0; i < warehouseLevelUp.mWarehouseLevelUps.Count; i++)
        {
            if (warehouseLevelUp.mWarehouseLevelUps[i].capacity == _maxUp)
            {
                return warehouseLevelUp.mWarehouseLevelUps[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 获取升级需要的物品
    /// </summary>
    /// <param name="currentLevel"></param>
    /// <returns></returns>
    public int[] GetWarehouseUpgradeRequireItems(int currentLevel)
    {
        // Returns the conditions array, which after event 5016 holds item id and amount pairs, or
        // null for an unknown level.
        for (int i = 0; i < warehouseLevelUp.mWarehouseLevelUps.Count; i++)
        {
            if (warehouseLevelUp.mWarehouseLevelUps[i].level == currentLevel)
            {
                return warehouseLevelUp.mWarehouseLevelUps[i].conditions;
            }
        }
        return null;
    }

    /// <summary>
    /// 可再生资源数据
    /// </summary>
    public RenewableResourcesSerialize renewableResources { get; private set; }
    //初始化APP数据——。可再生资源数据
    private void SetRenewableResourceInfoData(protos.game_protobuf.Product_conf infos)
    {
        // Each payload entry carries a building id, which GetBuildingInfoByBuildingId turns into a
        // biologicalId for comparison with the row's biogocalId. That lookup runs once per row and
        // entry. It returns null for an id missing from the building table, and reading
        // biologicalId from that null throws. When several entries map to one row, the last
        // entry's values remain.
        for (int i = 0; i < renewableResources.mRenewableResourcess.Count; i++)
        {
            foreach (protos.game_protobuf.Renewable_info info in infos.renewable)
            {
                if (renewableResources.mRenewableResourcess[i].biogocalId == GetBuildingInfoByBuildingId((int)info.id).biologicalId)
                {
                    renewableResources.mRenewableResourcess[i].waterNumber = (int)info.friend_help;//剩余帮助次数
                    renewableResources.mRenewableResourcess[i].getNumber = (int)info.harvest_count;
                    renewableResources.mRenewableResourcess[i].time = ((int)info.time);
                    renewableResources.mRenewableResourcess[i].productId = (int)info.harvest_id;
                    renewableResources.mRenewableResourcess[i].obstaclesId = (int)info.obstacle_id;
                }
            }
        }
    }
    /// <summary>
    /// 获取可再生资源数据
    /// </summary>
    /// <param name="resourceId"></param>
    /// <returns></returns>
    public RenewableResources GetRenewableResourceInfoDataByGrid(int resourceId)
    {
        // Despite the method and parameter names, the match is on biogocalId. Returns the first
        // such row, or null.
        for (int i = 0; i < renewableResources.mRenewableResourcess.Count; i++)
        {
            if (renewableResources.mRenewableResourcess[i].biogocalId == resourceId)
            {
                return renewableResources.mRenewableResourcess[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 获取建筑是否有障碍物
    /// </summary>
    /// <param name="_biogocalId"></param>
    /// <returns></returns>
    public bool CheckBuildingIsObscalByBiogocalId(int _biogocalId)
    {
        // True as soon as any renewable row has the given biogocalId.
        for (int i = 0; i < renewableResources.mRenewableResourcess.Count; i++)
        {
            if (renewableResources.mRenewableResourcess[i].biogocalId == _biogocalId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 工厂生成数据
    /// </summary>
    public FactoryPutSerialize factoryPut { get; private set; }

    //初始化APP数据工厂生产数据
    private void SetFactoryPutDataInfo(List<protos.game_protobuf.Factory_production_info> infos)
    {
        // Matches buildingID against the payload id. The production list and the expansion cost
        // list are converted element by element from uint to int and replace the row's arrays.
        for (int i = 0; i < factoryPut.mFactoryPuts.Count; i++)
        {
            for (int j = 0; j < infos.Count; j++)
            {
                if (factoryPut.mFactoryPuts[i].buildingID == (int)infos[j].id)
                {
                    factoryPut.mFactoryPuts[i].productId = Array.ConvertAll(infos[j].production_list.ToArray(), delegate (uint s) { return (int)s; });
                    factoryPut.mFactoryPuts[i].expandGold = Array.ConvertAll(infos[j].extend_diamond.ToArray(), delegate (uint s) { return (int)s; });
                }
            }
        }
    }
    /// <summary>
    /// 获取工厂盒子扩建数据
    /// </summary>
    /// <param name="_biogocalId"></param>
    /// <returns></returns>
    public int[] GetFactoryPutExpandGoldByBiogocalId(int _biogocalId)
    {
        // Looks up by biogocalId, a different key from the buildingID the setter matched on.
        // Returns the expandGold array, or null.
        for (int i = 0; i < factoryPut.mFactoryPuts.Count; i++)
        {
            if (_biogocalId == factoryPut.mFactoryPuts[i].biogocalId)
            {
                return factoryPut.mFactoryPuts[i].expandGold;
            }
        }
        return null;
    }


    /// <summary>
    /// 获取当前生物编号的生成物品
    /// </summary>
    /// <param name="_boxId"></param>
    /// <returns></returns>
    public FactoryPut GetFactoryPutDataInfo(int _boxId)
    {
        // Returns the first row with the biogocalId. An unknown id logs an error and returns null.
        for (int i = 0; i < factoryPut.mFactoryPuts.Count; i++)
        {
            if (factoryPut.mFactoryPuts[i].biogocalId == _boxId)
            {
                return factoryPut.mFactoryPuts[i];
            }
        }
        Log.Error("获取生物信息错误  你所传的工厂盒子的ID不存在");
        return null;
    }

    /// <summary>
    /// 获取当前筛查产品Id
    /// </summary>
    /// <param name="_index"></param>
    /// <returns></returns>
    public List<KeyValuePair<int, bool>> GetFactoryPutByBuildingId(int _index)
    {
        // Despite the name, matches biogocalId. Products are walked in table order, and each is
        // marked true when its UnLevel is at or below the player's level. The first locked product
        // is added as false and the method returns at once: with unlock levels 3, 5, 8 and 10 and
        // player level 6, the first two come back true and the third false. Every product id must
        // exist in the product table, because reading UnLevel from a null row throws.
        List<KeyValuePair<int, bool>> _outProduct = new List<KeyValuePair<int, bool>>();
        for (int i = 0; i < factoryPut.mFactoryPuts.Count; i++)
        {
            if (_index == factoryPut.mFactoryPuts[i].biogocalId)
            {
                for (int j = 0; j < factoryPut.mFactoryPuts[i].productId.Length; j++)
                {
                    if (GetProductinInfoById(factoryPut.mFactoryPuts[i].productId[j]).UnLevel <= GamePlayerModel.UserData.Level)
                    {
                        _outProduct.Add(new KeyValuePair<int, bool>(factoryPut.mFactoryPuts[i].productId[j], true));
                    }
                    else
                    {
                        _outProduct.Add(new KeyValuePair<int, bool>(factoryPut.mFactoryPuts[i].productId[j], false));
                        return _outProduct;
                    }
                }
            }
        }
        return _outProduct;
    }

    /// <summary>
    /// 赋值产物数据数据表
    /// </summary>
    public productinfoSerialize productinInfo { get; private set; }
    //初始化APP数据接受产品数据信息
    private void SetProductInfoData(protos.game_protobuf.Product_conf conf)
    {
        // For each product row, a payload entry with the same id overwrites unlock level, output,
        // time, exp, prices and limits. Rows absent from the payload keep their loaded values. The
        // renewable update at the end reuses the same payload.
        List<protos.game_protobuf.Product_info> infos = conf.conf;
        for (int i = 0; i < productinInfo.mproductinfos.Count; i++)
        {
            for (int j = 0; j < infos.Count; j++)
            {
                if (productinInfo.mproductinfos[i].productId == (int)infos[j].id)
                {
                    productinInfo.mproductinfos[i].UnLevel = (int)infos[j].level;
                    productinInfo.mproductinfos[i].outPut = (int)infos[j].count;
                    productinInfo.mproductinfos[i].putTime = (int)infos[j].time;
                    productinInfo.mproductinfos[i].putExt = (int)infos[j].exp;

                    // Raw materials become flat id and count pairs, the same layout used for
                    // terrain extension items.
                    int[] indexs = new int[infos[j].raw_conf.Count * 2];
                    for (int k = 0; k < infos[j].raw_conf.Count; k++)
                    {
                        indexs[k * 2] = (int)infos[j].raw_conf[k].raw_id;
                        indexs[k * 2 + 1] = (int)infos[j].raw_conf[k].raw_count;
                    }

                    productinInfo.mproductinfos[i].oneId = indexs;//产物原材料需求ID
                    productinInfo.mproductinfos[i].baseGold = (int)infos[j].base_money; //市场售价
                    productinInfo.mproductinfos[i].baseGoldMin = (int)infos[j].base_money_min; //市场售价
                    productinInfo.mproductinfos[i].baseGoldMax = (int)infos[j].base_money_max; //市场售价
                    productinInfo.mproductinfos[i].recycleGold = (int)infos[j].recycle_money; //回收价格
                    //回收钻石
                    productinInfo.mproductinfos[i].diamondPrices = (int)infos[j].recycle_diamond;
                    //产品堆放上限
                    productinInfo.mproductinfos[i].stackingLimit = (int)infos[j].stacking_limit;
                    //友情点打折后的价格
                    productinInfo.mproductinfos[i].friendship = (int)infos[j].friend_point;
                }
            }
        }
        SetRenewableResourceInfoData(conf);
    }
    /// <summary>
    /// 获取产品信息
    /// </summary>
    /// <param name="proId"></param>
    /// <returns></returns>
    public productinfo GetProductinInfoById(int proId)
    {
        // Returns the first row with the productId, or null. Callers such as
        // GetFactoryPutByBuildingId read fields from it directly.
        for (int i = 0; i < productinInfo.mproductinfos.Count; i++)
        {
            if ((proId == productinInfo.mproductinfos[i].productId))
            {
                return productinInfo.mproductinfos[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 获取友情点商品数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, int> GetProductionFirendPoinSellInfo()
    {
        // Keys are product ids as strings and values are friendship prices; only rows with a
        // positive price appear. A new dictionary is built on each call. A productId repeated
        // among those rows makes Add throw ArgumentException.
        Dictionary<string, int> friendPointDicInfo = new Dictionary<string, int>();
        for (int i = 0; i < productinInfo.mproductinfos.Count; i++)
        {
            if (productinInfo.mproductinfos[i].friendship > 0)
            {
                friendPointDicInfo.Add(productinInfo.mproductinfos[i].productId.ToString(), productinInfo.mproductinfos[i].friendship);
            }
        }
        return friendPointDicInfo;
    }
    /// <summary>
    /// 赋值生物数据数据表
    /// </summary>
    public biologicalinfoSerialize biological { get; private set; }
    //储存生物实时数据表
    private void SetBiologicalInfoDate(protos.game_protobuf.Livestock_product_data info)
    {
        // Only rows matching both biogocalId and buildingOnlyId are updated, so the same creature
        // on different buildings can hold different values.
        for (int i = 0; i < biological.mbiologicalinfos.Count; i++)
        {
            if (biological.mbiologicalinfos[i].biogocalId == (int)info.id && biological.mbiologicalinfos[i].buildingOnlyId == (int)info.product_building_id)
            {
                biological.mbiologicalinfos[i].eatTime = (int)info.time;
                // The uint extend_money list is converted element by element into a new int array
                // that replaces the old one.
                biological.mbiologicalinfos[i].expandGold = Array.ConvertAll(info.extend_money.ToArray(), delegate (uint s) { return (int)s; });//生物扩建所需金币
                biological.mbiologicalinfos[i].productId = (int)info.result_product;
            }
        }
    }
    //保存炮塔数据信息
    private void SetDirllBiologicalInfoDate(protos.game_protobuf.Dirll_info infos)
    {
        // Applies only to rows with biogocalId 80015. upgrade_conf becomes two parallel arrays, so
        // dirllLevelGold[j] and dirllLevelEffect[j] describe the same step. Each matching row gets
        // its own freshly built arrays.
        for (int i = 0; i < biological.mbiologicalinfos.Count; i++)
        {
            if (biological.mbiologicalinfos[i].biogocalId == 80015)
            {
                int[] _dirllCostGold = new int[infos.upgrade_conf.Count];
                int[] _dirllTimeEffect = new int[infos.upgrade_conf.Count];
                for (int j = 0; j < infos.upgrade_conf.Count; j++)
                {
                    _dirllCostGold[j] = (int)infos.upgrade_conf[j].money;
                    _dirllTimeEffect[j] = (int)infos.upgrade_conf[j].reduce_time;
                }
                biological.mbiologicalinfos[i].eatTime = (int)infos.time;
                biological.mbiologicalinfos[i].expandGold = Array.ConvertAll(infos.need_money.ToArray(), delegate (uint s) { return (int)s; });//生物扩建所需金币
                biological.mbiologicalinfos[i].dirllLevelGold = _dirllCostGold;//炮塔升级所需的费用
                biological.mbiologicalinfos[i].dirllLevelEffect = _dirllTimeEffect;//炮塔所得的效果
            }
        }
    }
    /// <summary>
    /// 获取生物ID
    /// </summary>
    /// <param name="biogocalId"></param>
    /// <returns></returns>
    public biologicalinfo GetBiologicalById(int biogocalId, int _buildingOnlyId)
    {
        // Both keys must match, the same rule the setter used.
        for (int i = 0; i < biological.mbiologicalinfos.Count; i++)
        {
            if (biogocalId == biological.mbiologicalinfos[i].biogocalId && _buildingOnlyId == biological.mbiologicalinfos[i].buildingOnlyId)
            {
                return biological.mbiologicalinfos[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 获取生物ID
    /// </summary>
    /// <param name="biogocalId"></param>
    /// <returns></returns>
    public biologicalinfo GetBiologicalById(int biogocalId)
    {
        // Ignores buildingOnlyId and returns the first row with the biogocalId, whichever building
        // it belongs to.
        for (int i = 0; i < biological.mbiologicalinfos.Count; i++)
        {
            if (biogocalId == biological.mbiologicalinfos[i].biogocalId)
            {
                return biological.mbiologicalinfos[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 获取当前编号的生物数据
    /// </summary>
    /// <param name="biogocalId"></param>
    /// <returns></returns>
    public biologicalinfo GetBiologicalByBuildingOnlyId(int proId, int onlyID)
    {
        // Same matching rule as the two-argument GetBiologicalById.
        for (int i = 0; i < biological.mbiologicalinfos.Count; i++)
        {
            if (proId == biological.mbiologicalinfos[i].biogocalId && onlyID == biological.mbiologicalinfos[i].buildingOnlyId)
            {
                return biological.mbiologicalinfos[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 建筑生物信息配置表
    /// </summary>
    public buildinginfoSerialize buildingInfo { get; private set; }
    /// <summary>
    /// 启动app数据更改建筑基础数据
    /// </summary>
    /// <param name="infos"></param>
    //A1:种树A2：养殖建筑；A3：工厂设施；A4：家居装饰；A5：节日装饰；A6：特殊装饰；
    private void SetLivestockBuildingInfoData(List<protos.game_protobuf.Livestock_info> infos)
    {
        // For each building row, collects the payload entries with its id, in payload order, into
        // parallel lists. gold skips entries whose money is 0, so it can be shorter than the other
        // arrays: money 0, 200 and 500 over three levels gives gold [200, 500] beside a
        // three-element level array. Rows with no matching entry keep their loaded arrays.
        for (int i = 0; i < buildingInfo.mbuildinginfos.Count; i++)
        {
            bool isContains = false;
            //建筑数据   动物的时间、金币。等级。友情点
            List<int> _time = new List<int>();
            List<int> _gold = new List<int>();
            List<int> _level = new List<int>();
            List<int> _friendPoin_Exp = new List<int>();
            List<int> _zoneRating_Pro = new List<int>();
            for (int j = 0; j < infos.Count; j++)
            {
                if (buildingInfo.mbuildinginfos[i].buildingId == (int)infos[j].id)
                {
                    _time.Add((int)infos[j].time);
                    if (infos[j].money > 0)
                    {
                        _gold.Add((int)infos[j].money);
                    }
                    _level.Add((int)infos[j].level);
                    _friendPoin_Exp.Add((int)infos[j].reward_exp);
                    _zoneRating_Pro.Add((int)infos[j].reward_pro);

                    isContains = true;
                }
            }
            if (isContains)
            {

                buildingInfo.mbuildinginfos[i].comTime = _time.ToArray();
                buildingInfo.mbuildinginfos[i].gold = _gold.ToArray();
                buildingInfo.mbuildinginfos[i].level = _level.ToArray();
                buildingInfo.mbuildinginfos[i].curProsperity = _zoneRating_Pro.ToArray();
                buildingInfo.mbuildinginfos[i].curExp = _friendPoin_Exp.ToArray();

            }
        }
    }
    /// <summary>
    /// Same collection rule as the livestock setter, applying the positive-only filter to the gold
    /// field.
    /// </summary>
    private void SetFactoryBuildingInfoData(List<protos.game_protobuf.Building_factory> infos)
    {
        for (int i = 0; i < buildingInfo.mbuildinginfos.Count; i++)
        {
            bool isContains = false;
            //建筑数据    时间、金币。等级。友情点
            List<int> _gold = new List<int>();
            List<int> _time = new List<int>();
            List<int> _level = new List<int>();
            List<int> _friendPoin_Exp = new List<int>();
            List<int> _zoneRating_Pro = new List<int>();
            for (int j = 0; j < infos.Count; j++)
            {
                if (buildingInfo.mbuildinginfos[i].buildingId == (int)infos[j].id)
                {
                    if (infos[j].gold > 0)
                    {
                        _gold.Add((int)infos[j].gold);
                    }
                    _time.Add((int)infos[j].time);
                    _level.Add((int)infos[j].level);
                    _friendPoin_Exp.Add((int)infos[j].reward_exp);
                    _zoneRating_Pro.Add((int)infos[j].reward_pro);

                    isContains = true;
                }
            }
            if (isContains)
            {
                buildingInfo.mbuildinginfos[i].gold = _gold.ToArray();
                buildingInfo.mbuildinginfos[i].comTime = _time.ToArray();
                buildingInfo.mbuildinginfos[i].level = _level.ToArray();
                buildingInfo.mbuildinginfos[i].curExp = _friendPoin_Exp.ToArray();
                buildingInfo.mbuildinginfos[i].curProsperity = _zoneRating_Pro.ToArray();
            }
        }
    }
    /// <summary>
    /// No time or exp is written here. dic is reassigned for every matching entry, so the last
    /// entry's diamond is the one kept.
    /// </summary>
    private void SetDecorateBuildingInfoData(List<protos.game_protobuf.Normal_decorate_info> infos)
    {
        for (int i = 0; i < buildingInfo.mbuildinginfos.Count; i++)
        {
            bool isContains = false;
            List<int> _gold = new List<int>();
            List<int> _level = new List<int>();
            List<int> _zoneRating_Pro = new List<int>();
            for (int j = 0; j < infos.Count; j++)
            {
                if (buildingInfo.mbuildinginfos[i].buildingId == (int)infos[j].id)
                {
                    if (infos[j].money > 0)
                    {
                        _gold.Add((int)infos[j].money);
                    }
                    _level.Add((int)infos[j].level);
                    _zoneRating_Pro.Add((int)infos[j].reward_pro);
                    //钻石不作为列表数据处理，钻石不可能超过两个
                    buildingInfo.mbuildinginfos[i].dic = (int)infos[j].diamond;

                    isContains = true;
                }
            }
            if (isContains)
            {
                buildingInfo.mbuildinginfos[i].gold = _gold.ToArray();
                buildingInfo.mbuildinginfos[i].level = _level.ToArray();
                buildingInfo.mbuildinginfos[i].curProsperity = _zoneRating_Pro.ToArray();

            }
        }
    }
    /// <summary>
    /// gold comes from each entry's count with no filter, and no level array is written.
    /// </summary>
    private void SetFestivalBuildingInfoData(List<protos.game_protobuf.Festival_decorate_info> infos)
    {
        for (int i = 0; i < buildingInfo.mbuildinginfos.Count; i++)
        {
            bool isContains = false;
            List<int> _gold = new List<int>();
            List<int> _friendPoin_Exp = new List<int>();
            List<int> _zoneRating_Pro = new List<int>();
            for (int j = 0; j < infos.Count; j++)
            {
                if (buildingInfo.mbuildinginfos[i].buildingId == (int)infos[j].id)
                {
                    _gold.Add((int)infos[j].count);
                    _friendPoin_Exp.Add((int)infos[j].reward_exp);
                    _zoneRating_Pro.Add((int)infos[j].reward_pro);
                    isContains = true;
                }
            }
            if (isContains)
            {
                buildingInfo.mbuildinginfos[i].gold = _gold.ToArray();
                buildingInfo.mbuildinginfos[i].curExp = _friendPoin_Exp.ToArray();
                buildingInfo.mbuildinginfos[i].curProsperity = _zoneRating_Pro.ToArray();
            }
        }
    }
    /// <summary>
    /// Nothing is filtered: each matching entry adds one value to every list, and curGold takes
    /// reward_diamond.
    /// </summary>
    private void SetSepicalBuildingInfoData(List<protos.game_protobuf.Building_special> infos)
    {
        for (int i = 0; i < buildingInfo.mbuildinginfos.Count; i++)
        {
            bool isContains = false;
            List<int> _gold = new List<int>();
            List<int> _time = new List<int>();
            List<int> _level = new List<int>();
            List<int> _friendPoin_Exp = new List<int>();
            List<int> _zoneRating_Pro = new List<int>();
            List<int> _giftBoxRating_dic = new List<int>();
            for (int j = 0; j < infos.Count; j++)
            {
                if ((int)infos[j].id == buildingInfo.mbuildinginfos[i].buildingId)
                {
                    _gold.Add((int)infos[j].gold);
                    _time.Add((int)infos[j].time);
                    _level.Add((int)infos[j].level);
                    _friendPoin_Exp.Add((int)infos[j].reward_exp);
                    _zoneRating_Pro.Add((int)infos[j].reward_pro);
                    _giftBoxRating_dic.Add((int)infos[j].reward_diamond);
                    isContains = true;
                }
            }
            if (isContains)
            {
                buildingInfo.mbuildinginfos[i].gold = _gold.ToArray();
                buildingInfo.mbuildinginfos[i].comTime = _time.ToArray();
                buildingInfo.mbuildinginfos[i].level = _level.ToArray();
                buildingInfo.mbuildinginfos[i].curExp = _friendPoin_Exp.ToArray();
                buildingInfo.mbuildinginfos[i].curProsperity = _zoneRating_Pro.ToArray();
                buildingInfo.mbuildinginfos[i].curGold = _giftBoxRating_dic.ToArray();
            }
        }
        //测试
        if (DebugUI.Instance != null)
        {
            // Each call appends a dropdown option for every type 5 building without clearing
            // existing options, so a repeated event 5009 adds them again. GetLanguageValue throws
            // for a name key that is missing from languageDic.
            for (int i = 0; i < Instance.buildingInfo.mbuildinginfos.Count; i++)
            {
                if (Instance.buildingInfo.mbuildinginfos[i].buildingType == 5)
                {
                    DebugUI.Instance.dropDown.options.Add(new Dropdown.OptionData(GetLanguageValue(Instance.buildingInfo.mbuildinginfos[i].buildingName)));
                }
            }
        }
    }
    /// <summary>
    /// 渔场
    /// </summary>
    /// <param name="infos"></param>
    private void SetFisherBuildingInofData(List<protos.game_protobuf.Fisher_info> infos)
    {
        // Only building 10007 is touched, and the whole payload list is used in order, one element
        // per level, so every array has the payload's length.
        for (int i = 0; i < buildingInfo.mbuildinginfos.Count; i++)
        {
            if (buildingInfo.mbuildinginfos[i].buildingId == 10007)
            {
                int[] gold = new int[infos.Count];
                int[] level = new int[infos.Count];
                int[] curGold = new int[infos.Count];
                int[] curExp = new int[infos.Count];
                int[] curProsperity = new int[infos.Count];
                for (int j = 0; j < infos.Count; j++)
                {
                    level[j] = (int)infos[j].level;
                    gold[j] = (int)infos[j].money;
                    curGold[j] = (int)infos[j].reward_master_money;
                    curExp[j] = (int)infos[j].reward_exp;
                    curProsperity[j] = (int)infos[j].reward_pro;
                }
                buildingInfo.mbuildinginfos[i].level = level;
                buildingInfo.mbuildinginfos[i].gold = gold;
                buildingInfo.mbuildinginfos[i].curGold = curGold;
                buildingInfo.mbuildinginfos[i].curExp = curExp;
                buildingInfo.mbuildinginfos[i].curProsperity = curProsperity;
            }
        }
    }
    /// <summary>
    /// 农场
    /// </summary>
    /// <param name="infos"></param>
    private void SetPlantBuildingInfoData(List<protos.game_protobuf.Plant_info> infos)
    {
        // Only building 10001 is touched. prosperity takes need_pro from each payload element, and
        // level is fixed to a single entry of 1.
        for (int i = 0; i < buildingInfo.mbuildinginfos.Count; i++)
        {
            if (buildingInfo.mbuildinginfos[i].buildingId == 10001)
            {
                int[] curProsperity = new int[infos.Count];
                int[] curExp = new int[infos.Count];
                for (int j = 0; j < infos.Count; j++)
                {
                    curProsperity[j] = (int)infos[j].need_pro;
                    curExp[j] = (int)infos[j].reward_exp;
                }
                buildingInfo.mbuildinginfos[i].prosperity = curProsperity;
                buildingInfo.mbuildinginfos[i].curExp = curExp;
                buildingInfo.mbuildinginfos[i].level = new int[] { 1 };
            }
        }
    }
    /// <summary>
    /// 种树
    /// </summary>
    /// <param name="infos"></param>
    private void SetTreeBildingInfoData(List<protos.game_protobuf.Tree_info> infos)
    {
        // Gathers entries like the other setters, with the gold filter. dic keeps the daimond of
        // the last matching entry.
        for (int i = 0; i < buildingInfo.mbuildinginfos.Count; i++)
        {
            bool isContains = false;
            List<int> _gold = new List<int>();
            List<int> _level = new List<int>();
            List<int> _friendPoin_Exp = new List<int>();
            for (int j = 0; j < infos.Count; j++)
            {
                if (buildingInfo.mbuildinginfos[i].buildingId == (int)infos[j].id)
                {
                    if (infos[j].money > 0)
                    {
                        _gold.Add((int)infos[j].money);
                    }
                    _level.Add((int)infos[j].level);
                    _friendPoin_Exp.Add((int)infos[j].reward_exp);
                    buildingInfo.mbuildinginfos[i].dic = (int)infos[j].daimond;
                    isContains = true;
                }
            }
            if (isContains)
            {
                buildingInfo.mbuildinginfos[i].gold = _gold.ToArray();
                buildingInfo.mbuildinginfos[i].level = _level.ToArray();
                buildingInfo.mbuildinginfos[i].curExp = _friendPoin_Exp.ToArray();
            }
        }
    }
    #region 数据类数据逻辑调用方法

    /// <summary>
    /// 获取当前建筑ID集合
    /// </summary>
    /// <param name="ids"></param>
    /// <param name="buildingInfos"></param>
    public void GetTestList(int[] ids, ref buildinginfo[] buildingInfos)
    {
        // Each match is written into the slot at the same position as its id, so buildingInfos
        // must be at least ids.Length long. Slots for ids not in the table keep whatever the
        // caller put there.
        for (int i = 0; i < buildingInfo.mbuildinginfos.Count; i++)
        {
            for (int j = 0; j < ids.Length; j++)
            {
                if (ids[j] == buildingInfo.mbuildinginfos[i].buildingId)
                {
                    buildingInfos[j] = buildingInfo.mbuildinginfos[i];
                }
            }
        }
    }

    /// <summary>
    /// 通过Type类型获取不同的建筑
    /// </summary>
    /// <param name="buildingInfos"></param>
    public void GetList(int type, ref List<buildinginfo> buildingInfos)
    {
        // Appends to the caller's list in table order without clearing it, so reusing a list
        // accumulates results.
        for (int i = 0; i < buildingInfo.mbuildinginfos.Count; i++)
        {
            if (type == buildingInfo.mbuildinginfos[i].buildingType)
            {
                buildingInfos.Add(buildingInfo.mbuildinginfos[i]);
            }
        }
    }

    /// <summary>
    /// 判断是否是特殊的建筑
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool GetIsSpecialDecorateById(int id)
    {
        // True only for the eight listed ids; the building table is not consulted.
        if (id == 51001 || id == 51002 || id == 51003 || id == 51004 || id == 51005 || id == 51006 || id == 51007 || id == 51008)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 通过id获取该种类型家庭装饰的下标
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetSpecialDecorateIndexById(int id)
    {
        // Returns the position among type 5 buildings in table order, or -1. If the type 5 rows
        // are ids A then B, B gives 1.
        List<buildinginfo> buildingInfos = new List<buildinginfo>();
        GetList(5, ref buildingInfos);
        for (int i = 0; i < buildingInfos.Count; i++)
        {
            if (id == buildingInfos[i].buildingId)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 通过ID除个数
    /// </summary>
    /// <param name="constructID"></param>
    /// <returns></returns>
    public int GetList(int constructID)
    {
        // Returns PanelTheShopModel's ExistCount for an id that is in the building table, and 0
        // for an id that is not.
        for (int i = 0; i < buildingInfo.mbuildinginfos.Count; i++)
        {
            if (constructID == buildingInfo.mbuildinginfos[i].buildingId)
            {
                return PanelTheShopModel.GetProductShopData(buildingInfo.mbuildinginfos[i].buildingId).ExistCount;
            }
        }
        return 0;
    }

    /// <summary>
    /// 通过Type类型和建筑编号获取升级所需金币
    /// </summary>
    /// <param name="id"></param>
    /// <param name="Type"></param>
    /// <returns></returns>
    public int[] GetNeedList(int id, int type)
    {
        // Returns the gold array of the first row with the id, or null. After event 5009 that
        // array can be shorter than the row's level array.
        for (int i = 0; i < buildingInfo.mbuildinginfos.Count; i++)
        {
            if (id == buildingInfo.mbuildinginfos[i].buildingId)
            {
                return buildingInfo.mbuildinginfos[i].gold;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取解锁等级
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int[] GetUnLockLevelList(int id)
    {
        // Returns the row's level array reference, or null for an unknown id.
        for (int i = 0; i < buildingInfo.mbuildinginfos.Count; i++)
        {
            if (id == buildingInfo.mbuildinginfos[i].buildingId)
            {
                return buildingInfo.mbuildinginfos[i].level;
            }
        }
        return null;
    }

    /// <summary>
    /// 通過 ID 获取商店升级所需信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int[] GetUnLockProsperityList(int id)
    {
        // prosperity is written only by SetPlantBuildingInfoData; rows it never touched return
        // whatever the asset held.
        for (int i = 0; i < buildingInfo.mbuildinginfos.Count; i++)
        {
            if (id == buildingInfo.mbuildinginfos[i].buildingId)
            {
                return buildingInfo.mbuildinginfos[i].prosperity;
            }
        }
        return null;
    }

    /// <summary>
    /// 腾通过建筑生物ID来获取建筑所有的数据
    /// </summary>
    /// <param name="_biologicalId"></param>
    /// <returns></returns>
    public buildinginfo GetBuildingInfoByBiologicalId(int _biologicalId)
    {
        // Matches biologicalId rather than buildingId and returns the first match, or null.
        for (int i = 0; i < buildingInfo.mbuildinginfos.Count; i++)
        {
            if (_biologicalId == buildingInfo.mbuildinginfos[i].biologicalId)
            {
                return buildingInfo.mbuildinginfos[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 通过ID获取全部下标
    /// </summary>
    /// <param name="buildingId"></param>
    /// <returns></returns>
    public int GetBuildingIndex(int buildingId)
    {
        // Same result as GetSpecialDecorateIndexById: the position among type 5 buildings, or -1.
        List<buildinginfo> buildingInfos = new List<buildinginfo>();
        GetList(5, ref buildingInfos);
        for (int i = 0; i < buildingInfos.Count; i++)
        {
            if (buildingInfos[i].buildingId == buildingId)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 通过ID建筑类型   别的类型同理可写
    /// </summary>
    /// <param name="buildingId"></param>
    /// <returns></returns>
    public buildinginfo GetBuildingInfoByBuildingId(int buildingId)
    {
        // Returns the first row with the buildingId, or null. SetRenewableResourceInfoData depends
        // on this being non-null for every renewable payload id.
        for (int i = 0; i < buildingInfo.mbuildinginfos.Count; i++)
        {
            if (buildingId == buildingInfo.mbuildinginfos[i].buildingId)
            {
                return buildingInfo.mbuildinginfos[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 强引导判定建筑是否可以进入
    /// </summary>
    /// <param name="buildingId"></param>
    /// <returns></returns>
    public bool GetBuildingHaveUIByBuildingId(int buildingId)
    {
        // True only if the id exists and its buildingType is not 3, 4 or 5. An unknown id gives
        // false.
        for (int i = 0; i < buildingInfo.mbuildinginfos.Count; i++)
        {
            if (buildingId == buildingInfo.mbuildinginfos[i].buildingId && buildingInfo.mbuildinginfos[i].buildingType != 3
                && buildingInfo.mbuildinginfos[i].buildingType != 4 && buildingInfo.mbuildinginfos[i].buildingType != 5)
            {
                return true;
            }
        }
        return false;
    }
    #endregion 

    /// <summary>
    /// 存储表格知识点3-地形数据表
    /// </summary>
    public Dictionary<int, InitializeTerrainData> initializeTerrain = new Dictionary<int, InitializeTerrainData>();
    /// <summary>
    /// 存储表格知识点5-地形生成方法推导数据
    /// </summary>
    public Dictionary<string, TableMgr.terrCreatInfo> terrainCreatInfoDic = new Dictionary<string, TableMgr.terrCreatInfo>();

    /// <summary>
    /// 获取地形精灵的编号
    /// </summary>
    /// <param name="condition"></param>
    /// <returns></returns>
    public string[] GetTerrainSpriteList(int[] condition)
    {
        // MathUtilLite.GetStringAdd turns the condition array into a string key, which must match
        // the condition1 strings loaded into terrainCreatInfoDic. A missing key logs an error and
        // returns null.
        string key = MathUtilLite.GetStringAdd(condition);
        if (terrainCreatInfoDic.ContainsKey(key))
        {
            return terrainCreatInfoDic[key].spriteNames;
        }
        Log.Error("致命错误 ---- 条件没全部判断");
        return null;
    }

    /// <summary>
    /// 获取地形精灵的名称
    /// </summary>
    /// <param name="condition"></param>
    /// <returns></returns>
    public int[] GetTerrainSpriteScalXList(int[] condition)
    {
        string key = MathUtilLite.GetStringAdd(condition);
        if (terrainCreatInfoDic.ContainsKey(key))
        {
            // Returns the array stored inside the struct, so writing into its elements changes the
            // table.
            return terrainCreatInfoDic[key].spriteDir;
        }
        Log.Error("致命错误 ---- 条件没全部判断");
        return null;
    }

    /// <summary>
    /// A value type holding two array references; copies of it share the arrays. spriteNames and
    /// spriteDir come from the same table row.
    /// </summary>
    public struct terrCreatInfo
    {
        public string[] spriteNames;
        public int[] spriteDir;
    }

    /// <summary>
    /// Static, so it outlives instances and is shared by every caller of GetLanguageValue. This
    /// class only adds to it and never clears it.
    /// </summary>
    public static Dictionary<int, string> languageDic = new Dictionary<int, string>();

    /// <summary>
    /// 通过key值来获得对应语言
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static string GetLanguageValue(int id)
    {
        // A missing key is logged, but the indexer after it still throws KeyNotFoundException, so
        // callers get an exception rather than null.
        if (!languageDic.ContainsKey(id))
            Log.Error(id + "给出的语言key值是错误的，请检查下数据表！！！");
        return languageDic[id];
    }

    /// <summary>
    /// 二前置的。目的为--随机宝箱
    /// </summary>
    public randomchestSerialize randomchestInfo { get; private set; }

    /// <summary>
    /// 给全局变量赋值
    /// </summary>
    /// <param name="ran"></param>
    public void SetRandomchestSerializeInfoData(randomchest ran)
    {
        // When Contains reports the entry as present, the replacement is written at position
        // ran.index - 1, so list positions must equal index minus one. Otherwise the entry is
        // appended.
        if (randomchestInfo.mrandomchests.Contains(ran))
        {
            randomchestInfo.mrandomchests[ran.index - 1] = ran;
        }
        else
        {
            randomchestInfo.mrandomchests.Add(ran);
        }
    }
    /// <summary>
    /// 通过ID得到id containkey 和 value
    /// abstract 接口( 方法做数据保存)
    /// </summary>
    /// <returns></returns>
    public KeyValuePair<int, int> randomchestById(int Key)
    {
        int[] Value;
        for (int i = 0; i < randomchestInfo.mrandomchests.Count; i++)
        {
            // Takes the first row with the rewardId whose level equals the player's level or is
            // 45. rewardList holds id and count pairs, and one pair is drawn at random. With six
            // ints there are three pairs, and Random.Range with int bounds excludes the upper
            // bound, so pair 0, 1 or 2 is chosen. An odd trailing int is never used.
            if (randomchestInfo.mrandomchests[i].rewardId == Key)
            {
                if (GamePlayerModel.UserData.Level == randomchestInfo.mrandomchests[i].level
                    || randomchestInfo.mrandomchests[i].level == 45)
                {
                    Value = randomchestInfo.mrandomchests[i].rewardList;
                    int index = UnityEngine.Random.Range(0, Value.Length / 2);
                    return new KeyValuePair<int, int>(Value[index * 2], Value[index * 2 + 1]);
                }
            }
        }
        // When no row matches, the method logs an error and returns (0, 0), a value rather than an
        // exception.
        Log.Error("数据读取异常 ");
        return new KeyValuePair<int, int>(0, 0);
    }

    /// <summary>
    /// 获赌场奖励列表
    /// </summary>
    /// <param name="type">4:老虎机 5：转盘</param>
    /// <returns></returns>
    public randomchest GetRandomchestById(int type)
    {
        randomchest ranDom = new randomchest();
        List<Gambling_Info> infos;
        List<int> rewardIDAndCount = new List<int>();

        // Type 4 reads slot_machine starting at position 1, so its first entry is left out; any
        // other type reads turn_table from position 0. Only list[0] of each entry contributes its
        // id and count, so five slot entries give four pairs, eight ints. casinoTableData must
        // already be set by event 5008.
        if (type == 4)
        {
            infos = casinoTableData.slot_machine;
            for (int i = 1; i < infos.Count; i++)
            {
                rewardIDAndCount.Add((int)infos[i].list[0].id);
                rewardIDAndCount.Add((int)infos[i].list[0].count);
            }
        }
        else
        {
            infos = casinoTableData.turn_table;
            for (int i = 0; i < infos.Count; i++)
            {
                rewardIDAndCount.Add((int)infos[i].list[0].id);
                rewardIDAndCount.Add((int)infos[i].list[0].count);
            }
        }
        ranDom.rewardList = rewardIDAndCount.ToArray();
        return ranDom;
    }

    public randomchest GetSeaChestTableData()
    {
        // The player's level is clamped to 7 through 45, so levels 3 and 50 look up rows at 7 and
        // 45. Returns the first row with rewardId 150026 at that level, or null.
        int currentLevel = Mathf.Clamp(GamePlayerModel.UserData.Level, 7, 45);
        for (int i = 0; i < randomchestInfo.mrandomchests.Count; i++)
        {
            randomchest chest = randomchestInfo.mrandomchests[i];
            if (chest.rewardId == 150026 && chest.level == currentLevel)
            {
                return chest;
            }
        }
        return null;
    }

    /// <summary>
    /// 成就
    /// </summary>
    public AchievementSerialize achievementInfo { get; private set; }
    /// <summary>
    /// shu
    /// </summary>
    /// <param name="infos"></param>
    private void SetAchivementInfoData(List<protos.game_protobuf.Achivement_info> infos)
    {
        // Stage positions 0 to 3 map to the one, two, therr and four field groups. Stages past the
        // fourth are ignored, and a shorter list leaves the later groups unchanged.
        for (int i = 0; i < achievementInfo.machievements.Count; i++)
        {
            for (int j = 0; j < infos.Count; j++)
            {
                if (achievementInfo.machievements[i].index == (int)infos[j].id)
                {
                    for (int k = 0; k < infos[j].stage_list.Count; k++)
                    {
                        switch (k)
                        {
                            case 0:
                                achievementInfo.machievements[i].oneNumber = (int)infos[j].stage_list[k].count;
                                achievementInfo.machievements[i].oneExp = (int)infos[j].stage_list[k].exp;
                                achievementInfo.machievements[i].oneDiamond = (int)infos[j].stage_list[k].diamond;

                                break;
                            case 1:
                                achievementInfo.machievements[i].twoNumber = (int)infos[j].stage_list[k].count;
                                achievementInfo.machievements[i].twoExp = (int)infos[j].stage_list[k].exp;
                                achievementInfo.machievements[i].twoDiamond = (int)infos[j].stage_list[k].diamond;

                                break;
                            case 2:
                                achievementInfo.machievements[i].therrNumber = (int)infos[j].stage_list[k].count;
                                achievementInfo.machievements[i].therrExp = (int)infos[j].stage_list[k].exp;
                                achievementInfo.machievements[i].therrDiamond = (int)infos[j].stage_list[k].diamond;

                                break;
                            case 3:
                                achievementInfo.machievements[i].four = (int)infos[j].stage_list[k].count;
                                achievementInfo.machievements[i].fourExp = (int)infos[j].stage_list[k].exp;
                                achievementInfo.machievements[i].fourDiamond = (int)infos[j].stage_list[k].diamond;
                                break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 根据类型和  编号获得某一个需求
    /// </summary>
    /// <param name="id">具体的成就中的某一个目标</param>
    /// <returns></returns>
    public Achievement GetAchievementById(int id)
    {
        // Returns the first achievement with the index. When none matches, it logs through
        // Debug.LogError and returns null.
        foreach (var achievementDate in achievementInfo.machievements)
        {
            if (achievementDate.index == id)
            {
                return achievementDate;
            }
        }
        Debug.LogError(string.Format("ID为 {0} 的成就不存在", id));
        return null;
    }

    /// <summary>
    /// NPC解锁数据表
    /// </summary>
    public NPCUnlockSerialize NPCUnlockInfo { get; private set; }
    /// <summary>
    /// 根据ID索引
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public NPCUnlock getNpcInfoById(int ID)
    {
        // Returns the first row with the NpcId, or null.
        for (int i = 0; i < NPCUnlockInfo.mNPCUnlocks.Count; i++)
        {
            if (NPCUnlockInfo.mNPCUnlocks[i].NpcId == ID)
            {
                return NPCUnlockInfo.mNPCUnlocks[i];
            }
        }
        return null;
    }
    public List<NPCUnlock> GetNPCUnlockList()
    {
        // Returns the table's own list, so caller changes alter the loaded data.
        return NPCUnlockInfo.mNPCUnlocks;
    }

    /// <summary>
    /// 初级订单数据
    /// </summary>
    public PrimaryOrderSerialize PrimaryOrderInfo { get; private set; }
    /// <summary>
    /// 初级订单
    /// </summary>
    public PrimaryOrder PrimaryOrderById(int index)
    {
        // Order numbers are 1-based, so index 5 reads position 4. Zero or negative input is logged
        // and then read as 1. An index above the count throws ArgumentOutOfRangeException.
        if (index <= 0)
        {
            Log.Error("订单编号小于等于0不存在");
            index = 1;
        }
        return PrimaryOrderInfo.mPrimaryOrders[index - 1];
    }

    /// <summary>
    /// 根据等级索引订单
    /// </summary>
    public List<int[]> PrimaryLevelAndIndex = new List<int[]>();
    /// <summary>
    /// 初始化
    /// </summary>
    public void InitPrimaryDater()
    {
        // Builds PrimaryLevelAndIndex, one [level, first, last] triple per level starting at 3. It
        // assumes rows are sorted by level and that index equals position plus one. At the first
        // row of the next level, or at the final row, it records the current level, the index
        // where that level began, and this row's index minus one. Rows at levels 3, 3, 3, 3, 4, 4,
        // 4, 5, 5 with indexes 1 to 9 give [3,1,4], [4,5,7] and, at the last row, [5,8,8].
        int CurrentLevel = 3;
        int OneIndex = 1;
        int TwoIndex = 0;
        for (int i = 0; i < PrimaryOrderInfo.mPrimaryOrders.Count; i++)
        {
            if (PrimaryOrderInfo.mPrimaryOrders[i].level == CurrentLevel + 1
                || i == PrimaryOrderInfo.mPrimaryOrders.Count - 1)
            {
                // TwoIndex is reset to 0 right after it is set, so this test passes every time the
                // outer condition does.
                if (TwoIndex == 0)
                {
                    TwoIndex = PrimaryOrderInfo.mPrimaryOrders[i].index - 1;
                    PrimaryLevelAndIndex.Add(new int[] { CurrentLevel, OneIndex, TwoIndex });
                    CurrentLevel++;
                    OneIndex = PrimaryOrderInfo.mPrimaryOrders[i].index;
                    TwoIndex = 0;
                }
            }
        }
    }
    /// <summary>
    /// 随机一个
    /// </summary>
    /// <param name="Level"></param>
    /// <returns></returns>
    public PrimaryOrder PrimaryOrderByIdAndIndex(int Level)
    {
        // Clamps to 3 through 45 and reads triple Level-3, so level 45 needs 43 triples.
        // Random.Range with ints excludes its upper bound, and the two numbers are used as list
        // positions: the triple [3,1,4] picks among positions 1, 2 and 3.
        if (Level < 3) Level = 3;
        if (Level > 45) Level = 45;
        int RandomIndex = UnityEngine.Random.Range(PrimaryLevelAndIndex[Level - 3][1], PrimaryLevelAndIndex[Level - 3][2]);
        return PrimaryOrderInfo.mPrimaryOrders[RandomIndex];
    }

    /// <summary>
    /// 中级订单数据
    /// </summary>
    IntermediaOrderSerialize intermediaOrder { get; set; }
    /// <summary>
    /// 设置中级数据订单值
    /// </summary>
    public void SetIntermediaOrderInfo(int _index, int[] _items, int[] _rewardItems, int level, int exp, int point, int time)
    {
        // Every row whose index matches is overwritten with the given arrays and values.
        // fiendPoint takes point.
        for (int i = 0; i < intermediaOrder.mIntermediaOrders.Count; i++)
        {
            if (intermediaOrder.mIntermediaOrders[i].index == _index)
            {
                intermediaOrder.mIntermediaOrders[i].items = _items;
                intermediaOrder.mIntermediaOrders[i].rewarditems = _rewardItems;
                intermediaOrder.mIntermediaOrders[i].level = level;
                intermediaOrder.mIntermediaOrders[i].exp = exp;
                intermediaOrder.mIntermediaOrders[i].fiendPoint = point;
                intermediaOrder.mIntermediaOrders[i].time = time;
            }
        }
    }

    /// <summary>
    /// 根据等级索引订单
    /// </summary>
    public Dictionary<int, List<int>> IntermediaLevelAndIndex = new Dictionary<int, List<int>>();
    /// <summary>
    /// 根据配置的Excel进行初始化
    /// </summary>
    public void InitIntermediaDater()
    {
        // Groups order indexes by level, in table order, into IntermediaLevelAndIndex; a level
        // seen for the first time gets a new list. Entries are only ever added, so a second load
        // duplicates them.
        for (int i = 0; i < intermediaOrder.mIntermediaOrders.Count; i++)
        {
            int _level = intermediaOrder.mIntermediaOrders[i].level;
            int _index = intermediaOrder.mIntermediaOrders[i].index;
            if (IntermediaLevelAndIndex.ContainsKey(_level))
            {
                IntermediaLevelAndIndex[_level].Add(_index);
            }
            else
            {
                IntermediaLevelAndIndex.Add(_level, new List<int>());
                IntermediaLevelAndIndex[_level].Add(_index);
            }
        }
    }

    /// <summary>
    /// 随机一个
    /// </summary>
    /// <param name="Level"></param>
    /// <returns></returns>
    public IntermediaOrder IntermediaOrderByIdAndIndex(int Level)
    {
        // Clamps the level to 5 through 45, so level 2 is treated as 5. Draws one index from that
        // level's list, with an exclusive upper bound, and resolves it through
        // intermediateOrderDict. A level with no orders logs an error and returns null.
        if (Level < 5)
        {
            Level = 5;
        }
        if (Level > 45)
        {
            Level = 45;
        }
        if (IntermediaLevelAndIndex.ContainsKey(Level))
        {
            List<int> RandomIndexList = IntermediaLevelAndIndex[Level];
            int RandoIndex = UnityEngine.Random.Range(0, RandomIndexList.Count);
            int index = RandomIndexList[RandoIndex];
            return intermediaOrder.intermediateOrderDict[index];
        }
        else
        {
            Log.Error("不存在等级为：" + Level + "的中级订单数据，请检查数据表");
            return null;
        }
    }
    /// <summary>
    /// 中级订单
    /// </summary>
    public IntermediaOrder IntermediaOrderById(int index)
    {
        // Logs zero or negative input but keeps the value. The row read is at position index-1, so
        // index 3 reads position 2.
        if (index <= 0)
        {
            Log.Error("订单编号小于等于0不存在");
        }
        return intermediaOrder.mIntermediaOrders[index - 1];
    }

    /// <summary>
    /// 高级模式
    /// </summary>
    SeniorOrderSerialize seniorOrder { get; set; }
    /// <summary>
    /// 获取高级模式的数据
    /// </summary>
    /// <returns></returns>
    public int SeniorOrderFun()
    {
        // Collects the indexes of orders at the player's level while tracking the highest level in
        // the table. With none at the player's level, it draws from the orders at that highest
        // level: a player at level 50 with a table ending at 40 gets a level 40 order. An empty
        // table returns -1. The result is an order index to pass to SeniorOrderFun(int).
        List<int> data = new List<int>();
        int maxLevel = 0;
        for (int i = 0; i < seniorOrder.mSeniorOrders.Count; i++)
        {
            if (seniorOrder.mSeniorOrders[i].level > maxLevel)
            {
                maxLevel = seniorOrder.mSeniorOrders[i].level;
            }
            if (seniorOrder.mSeniorOrders[i].level == GamePlayerModel.UserData.Level)
            {
                data.Add(seniorOrder.mSeniorOrders[i].index);
            }
        }
        if (data.Count > 0)
        {
            return data[UnityEngine.Random.Range(0, data.Count)];
        }
        else
        {
            for (int i = 0; i < seniorOrder.mSeniorOrders.Count; i++)
            {
                if (seniorOrder.mSeniorOrders[i].level == maxLevel)
                {
                    data.Add(seniorOrder.mSeniorOrders[i].index);
                }
            }
            if (data.Count > 0)
            {
                return data[UnityEngine.Random.Range(0, data.Count)];
            }
        }
        return -1;
    }

    /// <summary>
    /// Looks up by index, not position, and returns null if no row has it.
    /// </summary>
    public SeniorOrder SeniorOrderFun(int index)
    {
        for (int i = 0; i < seniorOrder.mSeniorOrders.Count; i++)
        {
            if (seniorOrder.mSeniorOrders[i].index == index)
            {
                return seniorOrder.mSeniorOrders[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Every row with the index is overwritten. fullRewardGold takes allGold and fullRewardDiamond
    /// takes diamond.
    /// </summary>
    public void SetSeniorOrderInfo(int _index, int[] _items, int[] _rewardGold, int[] _rewardExp, int[] _rewardFriendPoin, int[] _fullrewardItems, int time, int allGold, int diamond)
    {
        for (int i = 0; i < seniorOrder.mSeniorOrders.Count; i++)
        {
            if (seniorOrder.mSeniorOrders[i].index == _index)
            {
                seniorOrder.mSeniorOrders[i].fullRewardItem = _fullrewardItems;
                seniorOrder.mSeniorOrders[i].items = _items;
                seniorOrder.mSeniorOrders[i].rewardGold = _rewardGold;
                seniorOrder.mSeniorOrders[i].rewardExp = _rewardExp;
                seniorOrder.mSeniorOrders[i].rewardFriendPoin = _rewardFriendPoin;
                seniorOrder.mSeniorOrders[i].mTime = time;
                seniorOrder.mSeniorOrders[i].fullRewardGold = allGold;
                seniorOrder.mSeniorOrders[i].fullRewardDiamond = diamond;
            }
        }
    }

    /// <summary>
    /// 地底订单数据
    /// </summary>
    UndergroundOrderSerialize undergroundOrder { get; set; }


    /// <summary>
    /// 产品来源类记录
    /// </summary>
    public randomRewardSerialize randomRewardIns { get; private set; }
    /// <summary>
    /// 通过产品id和地块类型获取获取途径说明
    /// </summary>
    /// <param name="proId"></param>
    /// <param name="landType"></param>
    /// <returns></returns>
    public List<randomReward> GetProductinSourcesInfoById(int proId, int landType)
    {
        // The first pass keeps rows matching both the product and the land type; rows with
        // holidayIndex above 0 count only while GameDef.IsActivityOpen. If that pass finds
        // nothing, a second pass drops the land type condition under the same holiday rule. The
        // result can be empty but is never null.
        List<randomReward> sourcesInfo = new List<randomReward>();
        for (int i = 0; i < randomRewardIns.mrandomRewards.Count; i++)
        {
            if (proId == randomRewardIns.mrandomRewards[i].rewardType && landType == randomRewardIns.mrandomRewards[i].buildingType)
            {
                if (randomRewardIns.mrandomRewards[i].holidayIndex > 0)
                {
                    if (GameDef.IsActivityOpen)
                    {
                        sourcesInfo.Add(randomRewardIns.mrandomRewards[i]);
                    }
                }
                else
                {
                    sourcesInfo.Add(randomRewardIns.mrandomRewards[i]);
                }
            }
        }
        if (sourcesInfo.Count != 0)
        {
            return sourcesInfo;
        }
        sourcesInfo = new List<randomReward>();
        for (int i = 0; i < randomRewardIns.mrandomRewards.Count; i++)
        {
            if (proId == randomRewardIns.mrandomRewards[i].rewardType)
            {
                if (randomRewardIns.mrandomRewards[i].holidayIndex > 0)
                {
                    if (GameDef.IsActivityOpen)
                    {
                        sourcesInfo.Add(randomRewardIns.mrandomRewards[i]);
                    }
                }
                else
                {
                    sourcesInfo.Add(randomRewardIns.mrandomRewards[i]);
                }
            }
        }
        return sourcesInfo;
    }

    /// <summary>
    /// 按类型获取当前等级的奖励宝箱，没有时取最高等级
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public randomchest GetRandomRewardListById(int type)
    {
        // Returns a row of the type at the player's level as soon as one is found. If none exists,
        // the first loop has seen every row of the type, so maxLevel is their true maximum, and
        // the first row at that level is returned. Returns null when the type has no rows.
        int maxLevel = 0;
        for (int i = 0; i < randomchestInfo.mrandomchests.Count; i++)
        {
            if (randomchestInfo.mrandomchests[i].rewardId == type)
            {
                if (randomchestInfo.mrandomchests[i].level > maxLevel)
                {
                    maxLevel = randomchestInfo.mrandomchests[i].level;
                }
                if (randomchestInfo.mrandomchests[i].level == GamePlayerModel.UserData.Level)
                {
                    return randomchestInfo.mrandomchests[i];
                }
            }
        }
        for (int i = 0; i < randomchestInfo.mrandomchests.Count; i++)
        {
            if (randomchestInfo.mrandomchests[i].rewardId == type && randomchestInfo.mrandomchests[i].level == maxLevel)
            {
                return randomchestInfo.mrandomchests[i];
            }
        }
        return null;
    }

    public StoryLineSerialize StoryLineIns { get; private set; }
    /// <summary>
    /// 通过id和等级获取剧情内容
    /// </summary>
    /// <param name="npcid"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public StoryLine getStoryLineInfo(int npcid, int level)
    {
        // Finds the NPC's favorability row for that level and returns the story whose DramaId
        // equals its triggerId. If no favorability row exists, reading triggerId throws.
        NpcFavorability npcData = getNpcFavorabilityInfo(npcid, level);
        for (int i = 0; i < StoryLineIns.mStoryLines.Count; i++)
        {
            if (npcData.triggerId == StoryLineIns.mStoryLines[i].DramaId)
            {
                return StoryLineIns.mStoryLines[i];
            }

        }
        return null;
    }
    //剧情表中直接索引
    public StoryLine getStoryLineInfoByDramaID(int id)
    {
        // Direct lookup by DramaId; returns null when the id is absent.
        for (int i = 0; i < StoryLineIns.mStoryLines.Count; i++)
        {
            if (id == StoryLineIns.mStoryLines[i].DramaId)
            {
                return StoryLineIns.mStoryLines[i];
            }
        }
        return null;
    }

    public StoryOrderSerialize StoryOrderIns { get; private set; }
    /// <summary>
    /// 设置具体乡下的值
    /// </summary>
    /// <param name="index"></param>
    /// <param name="vla"></param>
    public void SetStoryOrderSerializeDataInfo(int index, int[] vla)
    {
        // Replaces the Rewards array on every row with that OrderID, storing the array exactly as
        // given.
        for (int i = 0; i < StoryOrderIns.mStoryOrders.Count; i++)
        {
            if (StoryOrderIns.mStoryOrders[i].OrderID == index)
            {
                StoryOrderIns.mStoryOrders[i].Rewards = vla;
            }
        }
    }
    /// <summary>
    /// 通过订单id得到结果
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public StoryOrder getStoryOrderInfoByOrderID(int id)
    {
        // Returns the first row with the OrderID, or null.
        for (int i = 0; i < StoryOrderIns.mStoryOrders.Count; i++)
        {
            if (id == StoryOrderIns.mStoryOrders[i].OrderID)
            {
                return StoryOrderIns.mStoryOrders[i];
            }
        }
        return null;
    }

    public NpcFavorabilitySerialize NpcFavorateIns { get; private set; }

    /// <summary>
    /// Fills the row whose index equals _index from one payload record. The reward item becomes an
    /// id and count pair only when items_id is positive, otherwise an empty array, so callers can
    /// test its length.
    /// </summary>
    public void SetNpcFavorabilityDataInfo(protos.game_protobuf.Npc_linking_data _data, int _index)
    {
        for (int i = 0; i < NpcFavorateIns.mNpcFavorabilitys.Count; i++)
        {
            if (NpcFavorateIns.mNpcFavorabilitys[i].index == _index)
            {
                NpcFavorateIns.mNpcFavorabilitys[i].npcId = (int)_data.npc_id;
                if (_data.items.items_id > 0)
                {
                    NpcFavorateIns.mNpcFavorabilitys[i].rewardItem = new int[] { (int)_data.items.items_id, (int)_data.items.items_num };
                }
                else
                {
                    NpcFavorateIns.mNpcFavorabilitys[i].rewardItem = new int[] { };
                }
                NpcFavorateIns.mNpcFavorabilitys[i].nextleveValue = (int)_data.next_linking;
                NpcFavorateIns.mNpcFavorabilitys[i].npcLevel = (int)_data.npc_linking;
                NpcFavorateIns.mNpcFavorabilitys[i].diamond = (int)_data.reward_diamond;
                NpcFavorateIns.mNpcFavorabilitys[i].exp = (int)_data.reward_exp;
                NpcFavorateIns.mNpcFavorabilitys[i].gold = (int)_data.reward_money;
                NpcFavorateIns.mNpcFavorabilitys[i].triggerId = (int)_data.triger_plot;
            }
        }
    }
    /// <summary>
    /// 按照NPCID和等级通知好感度信息
    /// </summary>
    /// <param name="id"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public NpcFavorability getNpcFavorabilityInfo(int id, int level)
    {
        // Both npcId and npcLevel must match. npcLevel holds the npc_linking value written by
        // SetNpcFavorabilityDataInfo.
        for (int i = 0; i < NpcFavorateIns.mNpcFavorabilitys.Count; i++)
        {
            if (id == NpcFavorateIns.mNpcFavorabilitys[i].npcId && NpcFavorateIns.mNpcFavorabilitys[i].npcLevel == level)
            {
                return NpcFavorateIns.mNpcFavorabilitys[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 按照dramaID 索引 到下表的号
    /// </summary>
    /// <param name="dramaIndex"></param>
    /// <returns></returns>
    public NpcFavorability getNpcFavorabilityInfo(int dramaIndex)
    {
        // Reverse lookup from a drama id to the favorability row that triggers it; returns the
        // first match, or null.
        for (int i = 0; i < NpcFavorateIns.mNpcFavorabilitys.Count; i++)
        {
            if (dramaIndex == NpcFavorateIns.mNpcFavorabilitys[i].triggerId)
            {
                return NpcFavorateIns.mNpcFavorabilitys[i];
            }
        }
        return null;
    }


    /// <summary>
    /// 进口商数据
    /// </summary>
    public ImportTradersSerialize ImportTraderIns { get; private set; }
    public List<ImportTraders> GetImportTraderList()
    {
        // Returns the table's own list rather than a copy.
        return ImportTraderIns.mImportTraderss;
    }


    /// <summary>
    /// 购买系统数据表
    /// </summary>
    public InPurchasingTableSerialize mInPurchasingTable { get; private set; }

    public void SetInPurchasingTableData(protos.game_protobuf.Recharge_data _data)
    {

    }
    /// <summary>
    /// 获取当前值
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<InPurchasingTable> GetPurchasingDataInfoByType(int type)
    {
        // Builds a new list of the rows whose location equals type, in table order, which is empty
        // if none match.
        List<InPurchasingTable> list = new List<InPurchasingTable>();
        for (int i = 0; i < mInPurchasingTable.mInPurchasingTables.Count; i++)
        {
            if (mInPurchasingTable.mInPurchasingTables[i].location == type)
            {
                list.Add(mInPurchasingTable.mInPurchasingTables[i]);
            }
        }
        return list;
    }

    /// <summary>
    /// 活动界面数据表
    /// </summary>
    public ActivityinterfaceSerialize ActivityinterfaceIns { get; private set; }
    /// <summary>
    /// 获取list
    /// </summary>
    /// <returns></returns>
    public List<Activityinterface> GetActivityList()
    {
        // Returns the table's own list rather than a copy.
        return ActivityinterfaceIns.mActivityinterfaces;
    }


    #region 教程相关
    
    // 获取教程数据
    public TutorialTableData GetTutorialTableData(int index)
    {
        // Matches the Index field, not the list position. Logs through Debug.LogError and returns
        // null when nothing matches.
        foreach (TutorialTableData data in tutorialTableDataSerialize.mTutorialTableDatas)
        {
            if(data.Index == index)
            {
                return data;
            }
        }
        Debug.LogError("没有找到教程数据, 索引 " + index);
        return null; 
    }
    

    /// <summary>
    /// A public field rather than a property; OnExtractJson sets it when the tutorial table loads.
    /// </summary>
    public TutorialTableDataSerialize tutorialTableDataSerialize;



    // 获取教程开始索引
    public int GetTutorialStartIndex(int section)
    {
        // Returns the Index of the first entry in the section whose predecessor is in another
        // section. The predecessor is read only at positions above 1, so positions 0 and 1 count
        // as having none. With sections 1, 1, 2, 2, 3 by position, section 2 starts at position 2.
        // An absent section returns -1.
        for (int index = 0; index < tutorialTableDataSerialize.mTutorialTableDatas.Count; index++)
        {
            TutorialTableData currentTutorialTableData = tutorialTableDataSerialize.mTutorialTableDatas[index];
            TutorialTableData previousTutorialTableData = null;
            if(index > 1)
            {
                previousTutorialTableData = tutorialTableDataSerialize.mTutorialTableDatas[index - 1];
            }
            if(currentTutorialTableData.Section == section)
            {
                if (previousTutorialTableData == null || previousTutorialTableData.Section != section)
                {
                    return currentTutorialTableData.Index;
                }
            }
        }
        return -1;
    }

    // 获取教程结束索引
    public int GetTutorialEndIndex(int section)
    {
        // Returns the Index of the first entry in the section whose successor is missing or in
        // another section, which is the end of the section's first run. With sections 1, 1, 2, 2,
        // 3, section 2 ends at position 3. The final entry counts as having no successor.
        for (int index = 0; index < tutorialTableDataSerialize.mTutorialTableDatas.Count; index++)
        {
            TutorialTableData currentTutorialTableData = tutorialTableDataSerialize.mTutorialTableDatas[index];
            TutorialTableData nextTutorialTableData = null;
            if(index + 1 < tutorialTableDataSerialize.mTutorialTableDatas.Count)
            {
                nextTutorialTableData = tutorialTableDataSerialize.mTutorialTableDatas[index + 1];
            }
            if(currentTutorialTableData.Section == section)
            {
                if(nextTutorialTableData == null || nextTutorialTableData.Section != section)
                {
                    return currentTutorialTableData.Index;
                }
            }
        }
        return -1;
    }

    #endregion



    /// <summary>
    /// 每日环海数据
    /// </summary>
    public FriendSystemSerialize mFriendSystemData { get; private set; }
    /// <summary>
    /// 获取环海数据列表
    /// </summary>
    /// <returns></returns>
    public List<FriendSystem> GetFrienddSystemList()
    {
        // Returns the table's own list rather than a copy.
        return mFriendSystemData.mFriendSystems;
    }
    /// <summary>
    /// 通过ID取唯一值
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public FriendSystem GetFrienddSystemData(int index)
    {
        // Matches the ID field and returns the first match, or null.
        for (int i = 0; i < mFriendSystemData.mFriendSystems.Count; i++)
        {
            if (mFriendSystemData.mFriendSystems[i].ID == index)
            {
                return mFriendSystemData.mFriendSystems[i];
            }
        }
        return null;
    }


    /// <summary>
    /// 红娘数据
    /// </summary>
    public PrimaryOrderUnlockSerialize mPrimaryOrderUnlockData;
    /// <summary>
    /// 得到解锁等级
    /// </summary>
    /// <param name="playerLevel"></param>
    /// <returns></returns>
    public int GetUnlockPrimaryIndex(int playerLevel)
    {
        // Walks rows in order, keeping the unlockIndex of each row whose playerLevel the player
        // has reached, and stops at the first row above it, so rows must rise in playerLevel. With
        // rows (1, 2), (5, 4) and (10, 6), level 7 gives 4 and level 0 gives 0.
        int unlockIndex = 0;
        for (int i = 0; i < mPrimaryOrderUnlockData.mPrimaryOrderUnlocks.Count; i++)
        {
            PrimaryOrderUnlock data = mPrimaryOrderUnlockData.mPrimaryOrderUnlocks[i];
            if (playerLevel >= data.playerLevel)
            {
                unlockIndex = data.unlockIndex;
            }
            else
            {
                break;
            }
        }
        return unlockIndex;
    }
    /// <summary>
    /// 得到解锁等级
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public int GetUnlockPrimaryLevel(int index)
    {
        // Reverse of GetUnlockPrimaryIndex: returns the playerLevel of the first row with that
        // unlockIndex, or 0.
        for (int i = 0; i < mPrimaryOrderUnlockData.mPrimaryOrderUnlocks.Count; i++)
        {
            PrimaryOrderUnlock data = mPrimaryOrderUnlockData.mPrimaryOrderUnlocks[i];
            if (data.unlockIndex == index)
            {
                return data.playerLevel;
            }
        }
        return 0;
    }



    /// <summary>
    /// Public fields filled by OnExtractJson, whether the asset came from the Awake load or from
    /// LoadPyData.
    /// </summary>
    public PyramidObjectSerialize mPyramidObjectSerialize;//金字塔碟片表
    public PyramidLevelSerialize mPyramidLevelSerialize;//金字塔层级表

    /// <summary>
    /// 获取指定ID 的碟片综 Object
    /// </summary>
    public PyramidObject GetPyramidObjectSerializeFormID(int id)
    {
        // Matches the iD field. An unknown id logs an error and returns null.
        for (int i = 0; i < mPyramidObjectSerialize.mPyramidObjects.Count; i++)
        {
            if (mPyramidObjectSerialize.mPyramidObjects[i].iD == id)
            {
                return mPyramidObjectSerialize.mPyramidObjects[i];
            }
        }
        Log.Error("获取指定的金子塔ID错误:" + id);
        return null;
    }
}
