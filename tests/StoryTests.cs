using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs of the opera house, NPC drama, oil well, tutorial, settings, mail, capture and mining game.</summary>
public class StoryTests
{
    const string OperaButton = "UIRoot/PanelMainUI/EnterOperahouseUIButton/EnterOperahouseUIButton";
    const string ShowButton = "UIRoot/PanelOperahouseUI/showButton/showButton";

    /// <summary>Opens the opera house and plays a show; true once the server took it.</summary>
    static bool WatchShow()
    {
        // A new player's first story scene opens by itself soon after the main screen; let it come first.
        if (MainScene.Wait(3, () => UIMgr.Instance.isOpenUI("PanelDrama")))
            UIMgr.Instance.PopToHomePage();
        Assert.True(MainScene.Wait(3, () => Host.Click(OperaButton)));
        MainScene.Wait(0.5f);
        TimeDelayData before = OperahouseSystem.instance.JiShiOpen;
        Host.Click(ShowButton);
        return MainScene.Wait(5, () => OperahouseSystem.instance.JiShiOpen != before);
    }

    [Fact]
    public void AShowAtTheOperaHouseGivesABuffOrRewardAndStartsTheWaitForTheNext()
    {
        GameSession.Start();
        if (OperahouseSystem.instance.JiShiOpen != null && OperahouseSystem.instance.JiShiOpen.GetRemainingTime() > 0f)
            return;

        Assert.True(WatchShow());

        MainScene.Wait(0.5f);
        Assert.InRange(OperahouseSystem.instance.BuffType, 1, 7);
        Assert.True(OperahouseSystem.instance.JiShiOpen.GetRemainingTime() > 3500f);
        var texts = Host.VisibleTexts(UIMgr.Instance.GetUI("PanelOperahouseUI").gameObject).ToList();
        Assert.Contains(texts, t => t.StartsWith("00:59:"));
        Host.Click("UIRoot/PanelOperahouseUI/closeButton/closeButton");
        Assert.False(UIMgr.Instance.isOpenUI("PanelOperahouseUI"));
    }

    [Fact]
    public void NoSecondShowStartsWhileTheWaitRuns()
    {
        GameSession.Start();
        if (OperahouseSystem.instance.JiShiOpen == null || OperahouseSystem.instance.JiShiOpen.GetRemainingTime() <= 0f)
            Assert.True(WatchShow());
        else
            Assert.True(MainScene.Wait(3, () => Host.Click(OperaButton)));

        Assert.False(WatchShow());
        UIMgr.Instance.PopToHomePage();
    }

    /// <summary>A new player of level 5 (the settings button shows from level 3), started on its own.</summary>
    static string RunAtLevel5(params string[] commands)
    {
        string device = GameSession.NewDevice();
        GameSession.Run(device, "wait 15", "quit");
        GameSession.Users.All.Single(u => u.Key.Contains(device)).Info.money.exp = 600;
        return GameSession.Run(device, new[] { "wait 20", "click UIRoot/PanelMainUI/SetButton/SetButton", "wait 1" }.Concat(commands).ToArray());
    }

    [Fact]
    public void SettingsSwitchSoundMusicAndFrameRateAndSendNewsHelpAndRateUsToTheAndroidBridge()
    {
        const string settings = "UIRoot/PanelSettingUI/";
        string output = RunAtLevel5(
            "click " + settings + "musicButton/musicButton", "click " + settings + "voiceButton/voiceButton",
            "click " + settings + "fpsButton/fpsButton", "click " + settings + "gameNewButton/gameNewButton",
            "click " + settings + "needHelpButton/needHelpButton", "click " + settings + "rateUsButton/rateUsButton",
            "click " + settings + "closeButton/closeButton", "wait 1", "ui", "quit");

        Assert.Contains("clicked " + settings + "musicButton/musicButton", output);
        Assert.Contains("clicked " + settings + "voiceButton/voiceButton", output);
        Assert.Contains("clicked " + settings + "fpsButton/fpsButton", output);
        Assert.Contains("Call ShowPost()", output);
        Assert.Contains("Call ShowHelp()", output);
        Assert.Contains("Call RateUs()", output);
        Assert.DoesNotContain("[PanelSettingUI]\n", output.Substring(output.LastIndexOf("clicked " + settings + "closeButton")));
    }

    [Fact]
    public void TheStoryButtonPlaysTheNextSceneOfTheFriendWhoseFavourRoseAndGivesItsReward()
    {
        GameSession.Start();
        string device = GameSession.NewDevice();
        GameSession.Run(device, "wait 15", "quit");
        User user = GameSession.Users.All.Single(u => u.Key.Contains(device));
        // The favour of NPC 200100 has reached level 1 (as orders raise it) with no scene seen yet.
        var npc = user.Tickets.plot_ticket_list.plot_animation_list.Single(n => n.npc_id == 200100);
        npc.npc_level = 1;
        // Into level 2, so the scene's exp reward brings no level-up screen over it.
        user.Info.money.exp = 10;
        string prefs = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Host.PrefsFolder), device, "playerprefs.json");
        System.IO.File.WriteAllText(prefs, System.IO.File.ReadAllText(prefs).Replace("\"ints\":{", "\"ints\":{\"friendCurrentNpcId\":200100,"));
        long gold = user.Info.money.money;

        string output = GameSession.Run(device, "wait 20", "click UIRoot/PanelMainUI/storymissionsButton/storymissionsButton", "wait 2", "ui",
            "click UIRoot/PanelDrama/Mask", "wait 2", "ui", "quit");

        Assert.Contains("[PanelDrama]", output);
        Assert.Equal(1u, npc.npc_index);
        Assert.Equal(gold + 50, (long)user.Info.money.money);
        // The scene's last tap closes it.
        Assert.DoesNotContain("[PanelDrama]", output.Substring(output.IndexOf("clicked UIRoot/PanelDrama/Mask")));
    }

    /// <summary>From the start view: two map drags bring the oil well (grid 120048) on screen, then a tap on it.</summary>
    static readonly string[] TapTheOilWell = { "drag 180044 220040", "wait 1", "drag 140048 180044", "wait 1", "tap 120048", "wait 2" };

    [Fact]
    public void AtLevelTwelveTheOilWellUnlocksAndItsDrillsAreSkippedCollectedUpgradedAndAdded()
    {
        GameSession.Start();
        string device = GameSession.NewDevice();
        User user = GameSession.Users.Create(device);
        user.Info.money.exp = 6600;
        user.Info.money.money = 5000;
        user.Info.money.diamond = 100;
        var commands = new System.Collections.Generic.List<string> { "wait 20", "ui",
            "click UIRoot/PanelDailyrewardUI/getDailyrewardButton/getDailyrewardButton", "wait 3", "click UIRoot/DailyTaskUI/closeBtn/closeBtn", "wait 2" };
        commands.AddRange(TapTheOilWell);
        commands.AddRange(new[] { "click UIRoot/PanelInfoUICtrl/wrBtn", "wait 2", "click SkipImageCommonUI(Clone)/myComponent/myComponent", "wait 3", "tap 120048", "wait 2" });
        foreach (string button in new[] { "skipButton", "collectButton", "upgradeButton", "addDrillButton", "closeButton" })
            commands.AddRange(new[] { "click UIRoot/PanelOilUICtrl/" + button + "/" + button, "wait 2", "ui" });
        commands.Add("quit");

        string output = GameSession.Run(device, commands.ToArray());

        var gold = System.Text.RegularExpressions.Regex.Matches(output, "gold (\\d+),").Select(m => int.Parse(m.Groups[1].Value)).ToList();
        Assert.Equal(gold.First() - 1200 - 500 - 500, gold.Last());
        Assert.Contains("[PanelOilUICtrl]\n  Lv1 ready", output);
        Assert.Contains("[PanelOilUICtrl]\n  Lv2 ", output);
        Assert.Contains("播放飞行动画 105001", output);
        Assert.DoesNotContain("[PanelOilUICtrl]", output.Substring(output.LastIndexOf("clicked UIRoot/PanelOilUICtrl/closeButton")));
        Assert.Equal(RALREREL.Factory_status.FACTORY_STATUS_IDLE, user.Island.drill.status);
        Assert.Equal(new uint[] { 2, 1 }, user.Island.drill.grid_list.Select(d => d.level));
    }

    [Fact]
    public void TutorialStepsTakenAreSavedAndTheNextLoginGoesOnFromThemToTheEndOfTheForcedTutorial()
    {
        GameSession.Start();
        string device = GameSession.NewDevice();
        const string dialog = "click UIRoot/TutorialUI/tutorialDialog/tutorialDialogButton", wait = "wait 2";
        const string seed = "pointer UIRoot/PlantingfieldUI/Planting/Viewport/content/00 ", farm = "click UIRoot/PanelFarmUICtrl/";
        const string sickle = "pointer UIRoot/PlantingfieldUI/harvest/Sickle/HarvestDrag ", recipe = "pointer UIRoot/FactoryUI/PredfWuPingParent/";
        const string shop = "click UIRoot/PanelTheShopUICtrl/", townHall = "UIRoot/TownHallUI/", levelUp = "click UIRoot/LevelUpUI/closeButton/closeButton";

        // Each dialog taken by a tap, and one tap more: a tap that lands while a dialog still slides in is lost, and the action step after the dialogs shows none to take it.
        System.Func<int, System.Collections.Generic.IEnumerable<string>> talk = n => Enumerable.Repeat(new[] { dialog, wait }, n + 1).SelectMany(c => c);
        GameSession.Run(device, "wait 20", dialog, "wait 1", dialog, "wait 1", "quit");
        string saved = GameSession.Users.All.Single(u => u.Key.Contains(device)).Island.guidance_info;
        // The planting steps (4 to 8): no dialog shows, and the seed dragged over the four fields moves them on.
        var commands = new System.Collections.Generic.List<string> { "wait 20", "click UIRoot/PanelDrama/Mask", "click UIRoot/PanelDrama/Mask", dialog, wait, dialog, wait, dialog,
            seed + "down", seed + "begindrag", seed + "drag 0 60", seed + "drag 230030", seed + "drag 230036", seed + "drag 230042", seed + "drag 230048", seed + "up", wait };
        commands.AddRange(talk(5));
        // Each cow fed, then each pressed and finished with diamonds, then each milked: the level-up ends the wait for level 2.
        foreach (string cow in new[] { "Cow0", "Cow1", "Cow2" })
            commands.AddRange(new[] { farm + cow, wait });
        commands.AddRange(talk(1));
        foreach (string cow in new[] { "Cow0", "Cow1", "Cow2" })
            commands.AddRange(new[] { farm + cow, wait, farm + "skipButton", wait });
        commands.AddRange(talk(1));
        foreach (string cow in new[] { "Cow0", "Cow1", "Cow2" })
            commands.AddRange(new[] { farm + cow, wait });
        // The crops ripen on their own time through the skip steps; the sickle reaps the six fields.
        commands.AddRange(new[] { "wait 3", levelUp, wait });
        commands.AddRange(talk(2).Concat(new[] { "wait 20", "click UIRoot/TutorialUI/FieldClick/nextStepButton/nextStepButton", wait }).Concat(talk(1)));
        commands.AddRange(new[] { sickle + "down", sickle + "begindrag" });
        commands.AddRange(new[] { "230030", "230036", "230042", "230048", "230024", "230018" }.SelectMany(f => new[] { sickle + "drag " + f, wait }));
        // The shop's factory page: the bakery placed where the tutorial points, its build skipped with a diamond, then its bread baked, skipped and collected.
        commands.AddRange(new[] { sickle + "enddrag", sickle + "up", "wait 3" });
        commands.AddRange(talk(1).Concat(new[] { "click UIRoot/PanelMainUI/buildingthestoreButton/buildingthestoreButton", wait,
            shop + "factoryButton/factoryButton", wait, shop + "wrapContent/content/content/00/backGround/backGround", wait }).Concat(talk(1)));
        commands.AddRange(new[] { "click Btn_EditorOk", "wait 3", "click SkipImageCommonUI(Clone)/myComponent/myComponent", "wait 3" });
        commands.AddRange(talk(2).Concat(new[] { "click UIRoot/TutorialUI/OpenWineFactory/nextStepButton/nextStepButton", wait }).Concat(talk(1)));
        commands.AddRange(new[] { recipe + "PredfWuPingParent/PredfWuPing(Clone)/One down", recipe + "One begindrag", recipe + "One drag 0 500", recipe + "One up",
            recipe + "PredfWuPingParent/PredfWuPing(Clone)/One enddrag", wait });
        commands.AddRange(talk(1).Concat(new[] { "click UIRoot/FactoryUI/diamondSkipButton/diamondSkipButton", "wait 3", "pointer UIRoot/FactoryUI/1/1 enter", "wait 3", levelUp, wait }));
        // The order steps, where the bread is delivered, then the town hall, where the player names itself.
        commands.AddRange(talk(4).Concat(new[] { "click UIRoot/PrimaryOrderUI/completeTaskButton/completeTaskButton", "wait 3" }).Concat(talk(3)));
        commands.AddRange(new[] { "click " + townHall + "editNameButton/editNameButton", wait, "type " + townHall + "nameInputField/nameInputField Tester",
            "click " + townHall + "editNameConfirmButton/editNameConfirmButton", "wait 3" });
        commands.AddRange(talk(1).Concat(new[] { "quit" }));
        string second = GameSession.Run(device, commands.ToArray());

        Assert.Contains("\"Limit\":2,", saved);
        Assert.Contains("NextStep，当前值为：3", second);
        // At step 4 no dialog shows, so its tap lands on nothing and the step waits for the seed.
        string planting = second.Substring(second.IndexOf("NextStep，当前值为：4"));
        Assert.InRange(planting.IndexOf("no button " + dialog.Substring(6)), 0, planting.IndexOf("NextStep，当前值为：5"));
        Assert.Contains("\"Limit\":9,", second);
        Assert.DoesNotContain("Exception", second);
        // The forced tutorial ended, and the next login reads it as done.
        Assert.Contains("\"Limit\":76,", GameSession.Users.All.Single(u => u.Key.Contains(device)).Island.guidance_info);

        // The later sections' steps that point an arrow show it and are saved (as the shared game steps into them).
        var arrows = new[] { (TutorialSection.ExtendPlantField, new[] { 1002, 1004, 1008, 1010 }), (TutorialSection.IntermediateOrder, new[] { 2001, 2004, 2006, 2008, 2011, 2014, 2019 }),
            (TutorialSection.RequestFriendHelp, new[] { 3001 }), (TutorialSection.UpgradeWarehouse, new[] { 4002, 4004 }), (TutorialSection.TradeMarket, new[] { 5001 }),
            (TutorialSection.AdvancedOrder, new[] { 6002 }), (TutorialSection.OilWell, new[] { 7001 }), (TutorialSection.BlackMarket, new[] { 8001 }),
            (TutorialSection.RenewResources, new[] { 10001, 10003 }), (TutorialSection.Operahouse, new[] { 12001, 12003 }) };
        foreach (var (section, steps) in arrows)
            foreach (int step in steps)
            {
                TutorialModel.SetStep(step, section);
                Assert.Equal(step, TutorialUICtrl.Instance.GetSectionActiveIndicator(section).index);
                Assert.False(TutorialUICtrl.Instance.tutorialDialog.gameObject.activeSelf);
                Assert.True(MainScene.Wait(2, () => GameSession.Player.Island.guidance_info.Contains("\"" + section + "\":" + step)));
            }
        // The new island's other harbour (only id 1), airport and black market are the ones that steps 2019, 6002 and 8001 ask for.
        foreach (var (grid, step) in new[] { (140058, "\"IntermediateOrder\":2020"), (280040, "\"AdvancedOrder\":6003"), (280030, "\"BlackMarket\":8002") })
        {
            GameSession.Tap(grid);
            Assert.True(MainScene.Wait(2, () => GameSession.Player.Island.guidance_info.Contains(step)));
            Host.Pointer("UIRoot/PanelInfoUICtrl/wareClose", "click");
        }
        foreach (var (section, steps) in arrows)
            TutorialModel.SetStep(TutorialModel.tutorialIndexEndDict[section] + 1, section);
    }

    [Fact]
    public void TheCaptureScreenTakesAndSavesACapture()
    {
        GameSession.Start();
        string file = System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("UNITY_DATA_DIR"), "screen_capture.jpg");
        System.DateTime before = System.DateTime.UtcNow;

        string output = RunAtLevel5("click UIRoot/PanelSettingUI/screenShotButton/screenShotButton", "wait 2",
            "click UIRoot/CaptureUI/captureButton/captureButton", "wait 3",
            "click UIRoot/CaptureUI/exitButtonInCaptured/exitButtonInCaptured", "wait 2", "ui", "quit");

        Assert.Contains("Call saveImageToAlbum(" + file + ")", output);
        Assert.True(System.IO.File.GetLastWriteTimeUtc(file) >= before.AddSeconds(-1));
        Assert.True(new System.IO.FileInfo(file).Length > 0);
        Assert.DoesNotContain("[CaptureUI]", output.Substring(output.LastIndexOf("clicked UIRoot/CaptureUI/exitButtonInCaptured")));
    }

    /// <summary>Runs the start program on the MiningGame scene with its own data folder; gives what it printed.</summary>
    static string RunMiningGame(string dataDir, params string[] commands)
    {
        var start = new System.Diagnostics.ProcessStartInfo("dotnet", System.IO.Path.Combine(System.AppContext.BaseDirectory, "Start.dll") + " --scene MiningGame")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["UNITY_DATA_DIR"] = dataDir;
        start.Environment["UNITY_PREFS_DIR"] = dataDir;
        using (var process = System.Diagnostics.Process.Start(start))
        {
            process.StandardInput.WriteLine(string.Join("\n", commands));
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    [Fact]
    public void TheMiningGameBuildsThePyramidAndDigsWithEachTool()
    {
        string data = System.IO.Directory.CreateTempSubdirectory("mining").FullName;
        const string ui = "UIRoot/MiningGameUI/", block = ui + "selfTerrain/selfTerrain/BasicBlockBox(Clone)";
        var commands = new System.Collections.Generic.List<string> { "wait 3" };
        foreach (string tool in new[] { "shovelButton", "explosiveBucketButton", "remoteBombButton" })
            commands.AddRange(new[] { "pointer " + ui + tool + "/" + tool + " down", "pointer " + block + " enter", "pointer " + ui + tool + "/" + tool + " up" });
        commands.Add("quit");

        string output = RunMiningGame(data, commands.ToArray());

        var pyramid = System.Text.Json.JsonDocument.Parse(System.IO.File.ReadAllText(System.IO.Path.Combine(data, "PyramidCacheData.Json"))).RootElement;
        var others = pyramid.GetProperty("otherData").EnumerateArray().Select(o => o.GetProperty("objectId").GetInt32()).ToList();
        Assert.Equal(new[] { 1001, 1002 }, others.OrderBy(i => i));
        Assert.Equal(19 * 12 - 2, pyramid.GetProperty("obstacleBlockData").GetArrayLength());
        Assert.Equal(3, output.Split('\n').Count(l => l.StartsWith("enter on " + block)));
        Assert.DoesNotContain("Exception", output);
        // A start that read the cache saves its digs when the game goes to the background.
        RunMiningGame(data, commands.ToArray());
        pyramid = System.Text.Json.JsonDocument.Parse(System.IO.File.ReadAllText(System.IO.Path.Combine(data, "PyramidCacheData.Json"))).RootElement;
        Assert.True(pyramid.GetProperty("obstacleBlockData").GetArrayLength() < 19 * 12 - 2);
    }
}
