// Stand-in for the game's servers: starts the game server stand-in (GameServer.cs) and the PHP web API stand-in (WebApi.cs) on 127.0.0.1.
using System;
using System.IO;
using System.Threading;

public static class Program
{
    // Arguments: --game-port N, --web-port N, --state FILE, --settings FILE, --tables DIR, --activity JSON.
    // Environment: GAME_SERVER_PORT, WEB_API_PORT, GAME_SERVER_STATE, GAME_SERVER_SETTINGS, GAME_TABLES_DIR, WEB_API_ACTIVITY.
    public static int Main(string[] args)
    {
        int gamePort = int.Parse(Option(args, "--game-port", "GAME_SERVER_PORT", "7101"));
        int webPort = int.Parse(Option(args, "--web-port", "WEB_API_PORT", "8080"));
        string statePath = Option(args, "--state", "GAME_SERVER_STATE", "");
        string settingsPath = Option(args, "--settings", "GAME_SERVER_SETTINGS",
            Path.Combine(AppContext.BaseDirectory, "settings.json"));

        string tablesDir = Tables.FindDir(Option(args, "--tables", "GAME_TABLES_DIR", ""));

        ServerSettings settings = ServerSettings.Load(settingsPath);
        UserStore users = new UserStore(settings, statePath);
        GameServer game = new GameServer(gamePort, users, settings, new Tables(tablesDir));
        WebApi web = new WebApi(webPort, gamePort);
        WebApi.Activity = Option(args, "--activity", "WEB_API_ACTIVITY", null);
        game.Start();
        web.Start();
        Console.WriteLine("game server on 127.0.0.1:" + gamePort + ", web API on 127.0.0.1:" + webPort + ", tables from '" + tablesDir + "'");
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    static string Option(string[] args, string name, string env, string fallback)
    {
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == name)
            {
                return args[i + 1];
            }
        }
        string value = Environment.GetEnvironmentVariable(env);
        return string.IsNullOrEmpty(value) ? fallback : value;
    }

    public static void Log(string line)
    {
        lock (typeof(Program))
        {
            Console.WriteLine(DateTime.UtcNow.ToString("HH:mm:ss.fff") + " " + line);
        }
    }
}
