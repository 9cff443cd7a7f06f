using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part of a scene: creates the objects and manager components the main scene (or the
/// MiningGame scene) holds, in the order their Awake calls need, the way Unity would load them.
/// The start program and the tests both build the game through this class.
/// </summary>
public static class MainScene
{
    /// <summary>
    /// The managers of the main scene, in the order they must wake (ResMgr before AppMgr, PlayerDate
    /// before TableMgr, UIMgr before GameSystem starts).
    /// </summary>
    static readonly Type[] mainManagers =
    {
        typeof(ResMgr), typeof(AppMgr), typeof(SoundMgr), typeof(BGMMgr), typeof(PlayerDate), typeof(TableMgr),
        typeof(UIMgr), typeof(NetMgr), typeof(EntranceSceneCtrl), typeof(UIEventManger), typeof(BuildingManager),
        typeof(MapMgr), typeof(TerrMap), typeof(APCallBack), typeof(ThirdPartyPaymentModel), typeof(DebugUI),
        typeof(ActivityMode), typeof(NotificationMgr), typeof(Uniyt3DSDK), typeof(GameSystem), typeof(TipFlyManager),
    };

    static readonly Type[] miningManagers =
    {
        typeof(ResMgr), typeof(AppMgr), typeof(SoundMgr), typeof(BGMMgr), typeof(TableMgr), typeof(UIMgr),
        typeof(NetMgr), typeof(EntranceSceneCtrl), typeof(APCallBack), typeof(MiningGameMode),
    };

    public static Transform UIRoot { get; private set; }

    /// <summary>Builds the scene named (the main scene unless "MiningGame") and wakes its objects.</summary>
    public static void Build(string sceneName = "Main")
    {
        Host.Reset();
        bool mining = sceneName == "MiningGame";
        SceneManager.ActiveSceneName = sceneName;

        GameObject scene = new GameObject("Scene");
        scene.SetActive(false);
        GameObject camera = Child(scene, "Main Camera");
        camera.AddComponent<Camera>().orthographicSize = 3.5f;
        camera.AddComponent<OutlinePostEffect>();
        GameObject ui = Child(scene, "UIRoot");
        ui.AddComponent<Canvas>();
        UIRoot = ui.transform;
        if (!mining)
        {
            UnityEngine.Object.Instantiate(Resources.Load<GameObject>("AccountUI"), ui.transform).name = "AccountUI";
            UnityEngine.Object.Instantiate(Resources.Load<GameObject>("TutorialUI"), ui.transform).name = "TutorialUI";
        }
        if (mining)
        {
            // The mining screen, with the pyramid (its selfTerrain): 19 x 12 blocks of 55 px fill
            // the 1045 x 660 background.
            GameTerrain terrain = Child(ui, "MiningGameUI").AddComponent<MiningGameUICtrl>().selfTerrain;
            terrain.hAndW = new Vector2(19, 12);
            terrain.blockHAndW = new Vector2(55, 55);
            // The NPC's looks, one a PyrPlayer.
            terrain.npc.BothSpin = new Spine.Unity.SkeletonGraphic[Enum.GetValues(typeof(PyrPlayer)).Length];
            for (int i = 0; i < terrain.npc.BothSpin.Length; i++)
                terrain.npc.BothSpin[i] = Child(terrain.npc.gameObject, "BothSpin" + i).AddComponent<Spine.Unity.SkeletonGraphic>();
        }
        if (!mining)
        {
            Child(scene, "ObjectPool").AddComponent<ObjectPool>().enabled = false;
            Child(scene, "GameBuilding");
            Child(scene, "SelectItem");
            Child(scene, "Game_Water");
        }

        foreach (Type type in mining ? miningManagers : mainManagers)
        {
            Component manager = Child(scene, type.Name).AddComponent(type);
            if (manager is UIMgr)
                ((UIMgr)manager).UIROOT = UIRoot;
            if (manager is MapMgr)
                ((MapMgr)manager).gameCamera = camera.GetComponent<Camera>();
            if (manager is TableMgr && mining)
            {
                // The mining scene's TableMgr holds the two pyramid tables (it loads none there).
                ((TableMgr)manager).mPyramidLevelSerialize = Resources.Load<PyramidLevelSerialize>("PyramidLevelSerialize");
                ((TableMgr)manager).mPyramidObjectSerialize = Resources.Load<PyramidObjectSerialize>("PyramidObjectSerialize");
            }
            if (manager is GameSystem)
            {
                AchievementPrompt prompt = ((GameSystem)manager).achievementPrompt.AddComponent<AchievementPrompt>();
                prompt.bgButton.gameObject.AddComponent<AchievementPromptDrag>();
                prompt.startImage = new UnityEngine.UI.Image[3];
                for (int star = 0; star < prompt.startImage.Length; star++)
                    prompt.startImage[star] = Child(Child(prompt.gameObject, "star" + star), "star" + star).AddComponent<UnityEngine.UI.Image>();
                manager.gameObject.AddComponent<KerningValue>();
            }
        }
        Host.MarkPlaceholder(scene);
        scene.SetActive(true);
    }

    /// <summary>
    /// Runs the player loop for that many seconds at 30 frames a second of real time, so that the
    /// servers' replies arrive as they would on a device; stops early once done says so.
    /// </summary>
    public static bool Wait(float seconds, Func<bool> done = null)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        for (int frame = 1; frame <= seconds * 30; frame++)
        {
            if (done != null && done())
                return true;
            Host.Frame(1f / 30f);
            int ahead = frame * 1000 / 30 - (int)clock.ElapsedMilliseconds;
            if (ahead > 0)
                System.Threading.Thread.Sleep(ahead);
        }
        return done == null || done();
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>The names of the shown UIs, top of the stack first.</summary>
    public static List<string> OpenUIs()
    {
        List<string> names = new List<string>();
        var stack = typeof(UIMgr).GetField("UIStack", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .GetValue(UIMgr.Instance) as Stack<KeyValuePair<string, UIBase>>;
        foreach (var item in stack)
            names.Add(item.Key);
        return names;
    }

    /// <summary>The screen point of a map grid, for taps and drags on the island.</summary>
    public static Vector2 GridToScreen(int grid)
    {
        return AppMgr.Instance.mainCamera.WorldToScreenPoint(MapBase.GetGridPosById(grid));
    }
}
