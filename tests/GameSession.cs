using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: TestCollectionOrderer("WrittenOrder", "Tests")]
[assembly: TestCaseOrderer("WrittenOrder", "Tests")]

/// <summary>
/// The game as the tests play it: started once for the whole test run the way the start program
/// starts it (MainScene), against the game server and web API stand-ins, which run in this process
/// on free ports of this machine. A game keeps static state the way an app does, so a second start
/// means a new process: Restart runs the start program itself.
/// </summary>
public static class GameSession
{
    static readonly string root = Directory.CreateTempSubdirectory("game-tests").FullName;
    public static UserStore Users { get; private set; }
    public static string Device { get; private set; }
    public static int StartingGold { get; private set; }
    public static List<string> StartingTexts { get; private set; }

    /// <summary>Starts the game once, as a new player, and waits until the main screen is up.</summary>
    public static void Start()
    {
        if (Device != null)
        {
            UIMgr.Instance.PopToHomePage();
            MainScene.Wait(0.5f);
            return;
        }
        int gamePort = FreePort(), webPort = FreePort();
        ServerSettings settings = ServerSettings.Load(Path.Combine(AppContext.BaseDirectory, "settings.json"));
        Users = new UserStore(settings, "");
        new GameServer(gamePort, Users, settings, new Tables(Tables.FindDir(""))).Start();
        new WebApi(webPort, gamePort).Start();
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + webPort);
        Environment.SetEnvironmentVariable("UNITY_DATA_DIR", Path.Combine(root, "data"));
        Device = NewDevice();
        Environment.SetEnvironmentVariable("UNITY_DEVICE_ID", Device);
        Host.PrefsFolder = Directory.CreateDirectory(Path.Combine(root, Device)).FullName;
        MainScene.Build();
        if (!MainScene.Wait(60, () => UIMgr.Instance.isOpenUI("PanelMainUI")))
            throw new Exception("the main screen did not open");
        StartingGold = GamePlayerModel.UserData.Gold;
        StartingTexts = Host.VisibleTexts(UIMgr.Instance.GetUI("PanelMainUI").gameObject).ToList();
        // The first part of the tutorial takes every map tap (MapMgr.IsTouchOnUGUI), so the player
        // leaves it the way the debug panel's skip does, and the server keeps that for a relogin.
        TutorialModel.DebugSkipAllTutorial();
        NetMgr.Instance.Send(513, TutorialModel.tutorialData.ToString(), null);
        GameData.GameState = GameState.HomePage;
    }

    /// <summary>
    /// Runs the start program on the device named with the commands given, against this run's
    /// servers, and returns what it printed.
    /// </summary>
    public static string Run(string device, params string[] commands)
    {
        return Run(device, new Dictionary<string, string>(), commands);
    }

    public static string Run(string device, Dictionary<string, string> environment, params string[] commands)
    {
        Start();
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Start.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["UNITY_DEVICE_ID"] = device;
        start.Environment["UNITY_PREFS_DIR"] = Directory.CreateDirectory(Path.Combine(root, device)).FullName;
        foreach (var setting in environment)
            start.Environment[setting.Key] = setting.Value;
        using (Process process = Process.Start(start))
        {
            process.StandardInput.WriteLine(string.Join("\n", commands));
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    /// <summary>The shared player as the server keeps it.</summary>
    public static User Player
    {
        get { return Users.Find(Device); }
    }

    /// <summary>The hierarchy path of a component's object from its root, as Host.FindPath takes it.</summary>
    public static string PathOf(Component c)
    {
        return c.transform.parent == null ? c.name : PathOf(c.transform.parent) + "/" + c.name;
    }

    /// <summary>A tap on a map grid, as a finger puts it down and lifts it, and a second for what it opens.</summary>
    public static void Tap(int grid)
    {
        Vector2 point = MainScene.GridToScreen(grid);
        Host.TouchDown(0, point);
        Host.Frame();
        Host.TouchUp(0);
        Host.Frame();
        MainScene.Wait(1);
    }

    /// <summary>Closes each level-up screen (and the story panel it can bring) as the exp bar reaches a level.</summary>
    public static void CloseLevelUps()
    {
        while (MainScene.Wait(3, () => UIMgr.Instance.isOpenUI("LevelUpUI") || UIMgr.Instance.isOpenUI("PanelDrama")))
            Start();
    }

    /// <summary>A device id no earlier start has used, so its first login creates a new player.</summary>
    public static string NewDevice()
    {
        return "test-device-" + Guid.NewGuid().ToString("N");
    }

    static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}

/// <summary>
/// Runs the test classes by name and each class's tests in the order they are written, so every
/// run plays the one shared game the same way.
/// </summary>
public class WrittenOrder : ITestCollectionOrderer, ITestCaseOrderer
{
    public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
    {
        return testCollections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
    }

    public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
    {
        return testCases.OrderBy(c => ((IReflectionMethodInfo)c.TestMethod.Method).MethodInfo.MetadataToken);
    }
}
