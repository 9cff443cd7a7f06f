/*
 * Loads a fixed batch of atlases, materials and prefabs asynchronously once TableMgr raises event
 * 110. Each loaded asset is either stored in a GameData static field or registered as a pool in
 * simplePool, and event 111 is sent once every requested name has come back. Event 112 separately
 * starts background music and refreshes production tips on three data models. resLoadDic is the
 * shared state: LoadRes fills it, each load callback removes its own key, and an empty dictionary
 * marks the batch as done. Awake must run before any callback, because callbacks add to the pool
 * it creates.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;
using DG.Tweening;

public class EntranceSceneCtrl : EventNode, IEventListener
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; if several instances exist, the one whose Awake ran
    /// last is the one referenced.
    /// </summary>
    public static EntranceSceneCtrl Instance { get; private set; }
    /// <summary>
    /// Created in Awake with this component and its transform; LoadEffectted adds one pool per
    /// prefab asset as each load completes.
    /// </summary>
    public SimplePool simplePool;
    /// <summary>
    /// Keys are asset names still waiting for their load callback, and values hold the Type
    /// requested for each. Count reaching zero is the completion signal. Add throws on a duplicate
    /// key, so LoadRes cannot be called again while any entry from an earlier call is still
    /// pending.
    /// </summary>
    Dictionary<string, ResToLoadParam> resLoadDic = new Dictionary<string, ResToLoadParam>();

    void Awake()
    {
        Instance = this;
        simplePool = new SimplePool(this, this.transform);
        // In every scene except the one named "MiningGame", enables the ObjectPool component on
        // the scene object named "ObjectPool". GameObject.Find only returns active objects, so
        // that object must be active when this runs.
        if(SceneManager.GetActiveScene().name != "MiningGame")
        {
            GameObject.Find("ObjectPool").GetComponent<ObjectPool>().enabled = true;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Listens on this node for 112 and on TableMgr for 110; OnDestroy detaches the same ids
        // from the same sources.
        AttachEventListener(new ushort[] { 112 }, this);
        TableMgr.Instance.AttachEventListener(110, this);
    }

    void OnDestroy()
    {
        if (Instance) Instance = null;
        DetachEventListener(new ushort[] { 112 }, this);
        TableMgr.Instance.DetachEventListener(110, this);
    }
    /// <summary>
    /// Id 110 starts the asset batch, and id 112 starts music and refreshes building tips; other
    /// ids do nothing. The return value is false for every id.
    /// </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        switch(id)
        {
            case 110:
                LoadRes();
                break;
            case 112:
                BGMMgr.Instance.PlayBGMAsync("bgm");
                FactoryModel.RefInitBuildingProductTip();
                FarmDataModel.RefFarmBuildingProductTip();
                OilWellDataModel.RefOilDrillBuildingProductTip();
                break;
        }
        return false;
    }
    /// <summary>
    /// Constant priority of 0 reported for this listener.
    /// </summary>
    public int EventProority
    {
        get
        {
            return 0;
        }
    }

    /// <summary>
    /// Registers every asset name with its expected type first, then requests each one through
    /// ResMgr.LoadAsync. Because LoadEffectted removes entries from this same dictionary, callbacks
    /// must arrive after the request loop ends. A Dictionary changed during enumeration makes the
    /// next MoveNext throw.
    /// </summary>
    public void LoadRes()
    {
        resLoadDic.Add("GameFile_00_atlas", new ResToLoadParam("GameFile_00_atlas", typeof(UIAtlas)));
        resLoadDic.Add("GameFile_01_atlas", new ResToLoadParam("GameFile_01_atlas", typeof(UIAtlas)));
        resLoadDic.Add("GameFile_02_atlas", new ResToLoadParam("GameFile_02_atlas", typeof(UIAtlas)));
        resLoadDic.Add("GameFile_03_atlas", new ResToLoadParam("GameFile_03_atlas", typeof(UIAtlas)));
        resLoadDic.Add("GameGUI_Leaderboards_atlas", new ResToLoadParam("GameGUI_Leaderboards_atlas", typeof(UIAtlas)));
        resLoadDic.Add("GameGUI_01_atlas", new ResToLoadParam("GameGUI_01_atlas", typeof(UIAtlas)));
        resLoadDic.Add("GameGUI_02_atlas", new ResToLoadParam("GameGUI_02_atlas", typeof(UIAtlas)));
        resLoadDic.Add("NeedLoadGUI02_atlas", new ResToLoadParam("NeedLoadGUI02_atlas", typeof(UIAtlas)));
        resLoadDic.Add("GameFile_ProductIcon01_atlas", new ResToLoadParam("GameFile_ProductIcon01_atlas", typeof(UIAtlas)));
        resLoadDic.Add("GameFile_ProductIcon02_atlas", new ResToLoadParam("GameFile_ProductIcon02_atlas", typeof(UIAtlas)));
        resLoadDic.Add("GameFile_ProductIcon_atlas", new ResToLoadParam("GameFile_ProductIcon_atlas", typeof(UIAtlas)));
        resLoadDic.Add("GameGUI_Pyramid_atlas", new ResToLoadParam("GameGUI_Pyramid_atlas", typeof(UIAtlas)));
        resLoadDic.Add("Grey", new ResToLoadParam("Grey", typeof(Material)));
        resLoadDic.Add("2DWave", new ResToLoadParam("2DWave", typeof(Material)));
        resLoadDic.Add("AchievementIcon_atlas", new ResToLoadParam("AchievementIcon_atlas", typeof(UIAtlas)));
        resLoadDic.Add("Game_BuildingIcon_atlas", new ResToLoadParam("Game_BuildingIcon_atlas", typeof(UIAtlas)));
        resLoadDic.Add("Game_BuildingIcon01_atlas", new ResToLoadParam("Game_BuildingIcon01_atlas", typeof(UIAtlas)));
        resLoadDic.Add("Game_BuildingIcon02_atlas", new ResToLoadParam("Game_BuildingIcon02_atlas", typeof(UIAtlas)));
        resLoadDic.Add("TipFly", new ResToLoadParam("TipFly", typeof(TipFly)));
        resLoadDic.Add("Plantcrop", new ResToLoadParam("Plantcrop", typeof(Plantcrop)));
        resLoadDic.Add("HouseTip", new ResToLoadParam("HouseTip", typeof(HouseTip)));
        resLoadDic.Add("FriendHelpTip", new ResToLoadParam("FriendHelpTip", typeof(FriendHelpTip)));
        resLoadDic.Add("BuildingProcutionTip", new ResToLoadParam("BuildingProcutionTip", typeof(BuildingProcutionTip)));
        resLoadDic.Add("Thewidget", new ResToLoadParam("Thewidget", typeof(ProductWidget)));
        resLoadDic.Add("helpBtnUI", new ResToLoadParam("helpBtnUI", typeof(helpBtn)));
        resLoadDic.Add("SkipImageCommonUI", new ResToLoadParam("SkipImageCommonUI", typeof(SkipImageCommon)));
        resLoadDic.Add("TownHallAndBuiltTip", new ResToLoadParam("TownHallAndBuiltTip", typeof(TownHallAndBuiltTip)));
        resLoadDic.Add("Bubble", new ResToLoadParam("Bubble", typeof(BubblePool)));
        resLoadDic.Add("SeaChest", new ResToLoadParam("SeaChest", typeof(SeaChest)));
        resLoadDic.Add("Friend_WateringTip", new ResToLoadParam("Friend_WateringTip", typeof(Friend_WateringTip)));


        // For these entries the key is the asset name and the type is the component to load it as.
        // For example, "BuildFinish_33" is requested as BeginBuiltFive and later pooled under that
        // type.
        resLoadDic.Add("BuildFinish_33", new ResToLoadParam("BuildFinish_33", typeof(BeginBuiltFive)));
        resLoadDic.Add("BuildFinish_45", new ResToLoadParam("BuildFinish_45", typeof(BeginBult_Air)));
        resLoadDic.Add("BuildFinish_44", new ResToLoadParam("BuildFinish_44", typeof(BeginBuilt_Oil_4X4)));
        resLoadDic.Add("BuildFinish_34", new ResToLoadParam("BuildFinish_34", typeof(BeginBuilt_BlackMaket_3X4)));
        resLoadDic.Add("BuiltTerrainExtend", new ResToLoadParam("BuiltTerrainExtend", typeof(BeginBuilt_Extend_Panlt)));
        resLoadDic.Add("GiftBoxUI", new ResToLoadParam("GiftBoxUI", typeof(PanelGiftBoxUICtrl)));

        resLoadDic.Add("OrderTip", new ResToLoadParam("OrderTip", typeof(Pool_OrderTip)));
        resLoadDic.Add("CasinoTip", new ResToLoadParam("CasinoTip", typeof(CasinoTip)));
        resLoadDic.Add("UpArrowTips", new ResToLoadParam("UpArrowTips", typeof(UpArrowTips)));
        resLoadDic.Add("rewardPrebaf", new ResToLoadParam("rewardPrebaf", typeof(rewardPrefab)));
        
        resLoadDic.Add("Effect_Leaf", new ResToLoadParam("Effect_Leaf", typeof(Effect_Leaf)));
        resLoadDic.Add("Effect_SmallKing_Built", new ResToLoadParam("Effect_SmallKing_Built", typeof(Effect_Samllking_Unlock)));
        resLoadDic.Add("Effect_Smallking_ExtendPanlt", new ResToLoadParam("Effect_Smallking_ExtendPanlt", typeof(Effect_Samllking_ExtendPanlt)));
        resLoadDic.Add("Effect_Terrain", new ResToLoadParam("Effect_Terrain", typeof(Effect_Terrain)));
        resLoadDic.Add("Effect_Water", new ResToLoadParam("Effect_Water", typeof(Effect_Water)));
        resLoadDic.Add("Effect_Sleep", new ResToLoadParam("Effect_Sleep", typeof(Effect_Sleep)));
        resLoadDic.Add("Effect_Butterfly", new ResToLoadParam("Effect_Butterfly", typeof(Effect_Butterfly)));
        resLoadDic.Add("Effect_Watering", new ResToLoadParam("Effect_Watering", typeof(Effect_Watering)));
        
        // All 48 entries are in place before the first request is issued.
        Dictionary<string, ResToLoadParam>.Enumerator e = resLoadDic.GetEnumerator();
        while (e.MoveNext())
        {
            // Declared inside the loop, so each lambda captures its own copy and reports the key
            // it was requested for, not the last key enumerated.
            var assetName = e.Current.Key;
            // The Type stored with the entry decides what ResMgr is asked to load.
            ResMgr.Instance.LoadAsync(assetName, e.Current.Value.type, (asset) =>
            {
                LoadEffectted(assetName, asset);
            });
        }
    }

    /// <summary>
    /// Routes one loaded asset by its name. Atlases and materials go into GameData static fields,
    /// and component prefabs become simplePool pools. The "as" casts yield null when the asset is
    /// not of the named type, and that null is then stored or passed on. After the switch, the name
    /// is removed from the pending set, and the batch completes when none remain.
    /// </summary>
    private void LoadEffectted(string resName, UnityEngine.Object asset)
    {
        switch (resName)
        {
            case "GameFile_00_atlas":
                GameData.GameFile_00_Atlas = asset as UIAtlas;
                break;
            case "GameFile_01_atlas":
                GameData.GameFile_01_Atlas = asset as UIAtlas;
                break;
            case "GameFile_02_atlas":
                GameData.GameFile_02_Atlas = asset as UIAtlas;
                break;
            case "GameFile_03_atlas":
                GameData.GameFile_03_Atlas = asset as UIAtlas;
                break;
            case "GameGUI_Leaderboards_atlas":
                GameData.GameGUI_Ranking_Atlas = asset as UIAtlas;
                break;
            case "GameGUI_01_atlas":
                GameData.GUI_01_Atlas = asset as UIAtlas;
                break;
            case "GameGUI_02_atlas":
                GameData.GUI_02_Atlas = asset as UIAtlas;
                break;
            case "NeedLoadGUI02_atlas":
                GameData.NeedLoadGUI02_atlas = asset as UIAtlas;
                break;
            case "GameFile_ProductIcon01_atlas":
                GameData.GameFile_ProductIcon01_atlas = asset as UIAtlas;
                break;
            case "GameFile_ProductIcon02_atlas":
                GameData.GameFile_ProductIcon02_atlas = asset as UIAtlas;
                break;
            case "GameFile_ProductIcon_atlas":
                GameData.GameFile_ProductIcon_atlas = asset as UIAtlas;
                break;
            case "Game_BuildingIcon_atlas":
                GameData.Game_BuildingIcon_atlas = asset as UIAtlas;
                break;
            case "Game_BuildingIcon01_atlas":
                GameData.Game_BuildingIcon_atlas01 = asset as UIAtlas;
                break;
            case "Game_BuildingIcon02_atlas":
                GameData.Game_BuildingIcon_atlas02 = asset as UIAtlas;
                break;
            case "Grey":
                GameData.mPutGreyMaterial = asset as Material;
                break;
            case "2DWave":
                GameData.mEpisodesMaterial = asset as Material;
                break;
            case "AchievementIcon_atlas":
                GameData.GameFile_AchievementIcon_atlas = asset as UIAtlas;
                break;
            // The pyramid atlas is assigned before InitPavementSprite is called, so the sprite
            // setup runs only after that field is set.
            case "GameGUI_Pyramid_atlas":
                GameData.Game_GameGUI_Pyramid = asset as UIAtlas;
                PyramidDefinitionModel.InitPavementSprite();
                break;
            // The three numeric AddPool arguments differ per prefab. The first is 5 for TipFly and
            // 10 for SkipImageCommon, and ranges from 1 to 6 for the rest. The second is 1
            // everywhere except SeaChest, and the third is 0.05f in every case.
            case "TipFly":
                simplePool.AddPool(asset as TipFly, null, null, 5, 1, 0.05f);
                break;
            case "HouseTip":
                simplePool.AddPool(asset as HouseTip, null, null, 2, 1, 0.05f);
                break;
            case "FriendHelpTip":
                simplePool.AddPool(asset as FriendHelpTip, null, null, 2, 1, 0.05f);
                break;
            case "BuildingProcutionTip":
                simplePool.AddPool(asset as BuildingProcutionTip, null, null, 2, 1, 0.05f);
                break;
            case "Thewidget":
                simplePool.AddPool(asset as ProductWidget, null, null, 2, 1, 0.05f);
                break;
            case "helpBtnUI":
                simplePool.AddPool(asset as helpBtn, null, null, 2, 1, 0.05f);
                break;
            case "SkipImageCommonUI":
                simplePool.AddPool(asset as SkipImageCommon, null, null, 10, 1, 0.05f);
                break;
            case "TownHallAndBuiltTip":
                simplePool.AddPool(asset as TownHallAndBuiltTip, null, null, 2, 1, 0.05f);
                break;
            case "Bubble":
                simplePool.AddPool(asset as BubblePool, null, null, 1, 1, 0.05f);
                break;
            case "Friend_WateringTip":
                simplePool.AddPool(asset as Friend_WateringTip, null, null, 1, 1, 0.05f);
                break;
            case "Effect_Leaf":
                simplePool.AddPool(asset as Effect_Leaf, null, null, 1, 1, 0.05f);
                break;
            case "Effect_SmallKing_Built":
                simplePool.AddPool(asset as Effect_Samllking_Unlock, null, null, 1, 1, 0.05f);
                break;
            case "Effect_Smallking_ExtendPanlt":
                simplePool.AddPool(asset as Effect_Samllking_ExtendPanlt, null, null, 1, 1, 0.05f);
                break;
            case "Effect_Terrain":
                simplePool.AddPool(asset as Effect_Terrain, null, null, 1, 1, 0.05f);
                break;
            case "Effect_Water":
                simplePool.AddPool(asset as Effect_Water, null, null, 1, 1, 0.05f);
                break;
            case "Effect_Sleep":
                simplePool.AddPool(asset as Effect_Sleep, null, null, 1, 1, 0.05f);
                break;
            case "Effect_Butterfly":
                simplePool.AddPool(asset as Effect_Butterfly, null, null, 1, 1, 0.05f);
                break;
            case "Effect_Watering":
                simplePool.AddPool(asset as Effect_Watering, null, null, 1, 1, 0.05f);
                break;
            case "BuildFinish_33":
                simplePool.AddPool(asset as BeginBuiltFive, null, null, 1, 1, 0.05f);
                break;
            case "BuildFinish_45":
                simplePool.AddPool(asset as BeginBult_Air, null, null, 1, 1, 0.05f);
                break;
            case "BuildFinish_44":
                simplePool.AddPool(asset as BeginBuilt_Oil_4X4, null, null, 1, 1, 0.05f);
                break;
            case "BuildFinish_34":
                simplePool.AddPool(asset as BeginBuilt_BlackMaket_3X4, null, null, 1, 1, 0.05f);
                break;
            case "UpArrowTips":
                simplePool.AddPool(asset as UpArrowTips, null, null, 1, 1, 0.05f);
                break;
            case "BuiltTerrainExtend":
                // BuiltTerrainExtend, GiftBoxUI, OrderTip and CasinoTip all use 4 as the first
                // numeric argument.
                simplePool.AddPool(asset as BeginBuilt_Extend_Panlt, null, null, 4, 1, 0.05f);
                break;
            case "GiftBoxUI":
                simplePool.AddPool(asset as PanelGiftBoxUICtrl, null, null, 4, 1, 0.05f);
                break;
            case "OrderTip":
                simplePool.AddPool(asset as Pool_OrderTip, null, null, 4, 1, 0.05f);
                break;
            case "CasinoTip":
                simplePool.AddPool(asset as CasinoTip, null, null, 4, 1, 0.05f);
                break;
            case "rewardPrebaf":
                simplePool.AddPool(asset as rewardPrefab, null, null, 6, 1, 0.05f);
                break;
            case "Plantcrop":
                simplePool.AddPool(asset as Plantcrop, null, null, 6, 1, 0.05f);
                break;
            case "SeaChest":
                // SeaChest is the only pool added with 0 as the second numeric argument.
                simplePool.AddPool(asset as SeaChest, null, null, 1, 0, 0.05f);
                break;
        }
        // This runs for every name, including any name with no matching case, so each callback
        // counts toward completion whether or not its asset was stored. For example, after 47 of
        // the 48 callbacks Count is 1, and the 48th brings it to 0 and sends 111. If a callback
        // never runs, Count stays above zero and 111 is not sent.
        resLoadDic.Remove(resName);
        if (resLoadDic.Count == 0)
        {
            // This notifies listeners that every entry queued by LoadRes has been handled.
            SendEvent(111);
        }
    }
}


/// <summary>
/// Pairs an asset name with the Type the loader is asked for; LoadRes keys the dictionary by the
/// same name.
/// </summary>
public class ResToLoadParam
{
    public string mResName;
    public Type type;
    public ResToLoadParam(string resName, Type t)
    {
        mResName = resName;
        type = t;
    }
}
