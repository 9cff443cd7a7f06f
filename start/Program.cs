/*
 * Drives the game from a text script. Main builds the named scene, then reads standard input until
 * it ends. Each line is split into a command and at most two more words and passed to Run, which
 * turns it into clicks, pointer events, touches or waits through Host and MainScene. An exception
 * only prints a line starting with "!", and every command is followed by a 0.2-second wait.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game: builds the scene, runs the player loop and reads typed commands from standard
/// input, one a line (see README).
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string sceneName = "Main";
        // Only a --scene that is followed by a value counts, and the last pair wins, so "--scene A
        // --scene B" loads B.
        for (int i = 0; i + 1 < args.Length; i++)
            if (args[i] == "--scene")
                sceneName = args[i + 1];
        MainScene.Build(sceneName);
        MainScene.Wait(0.5f);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splitting into at most three parts keeps the rest of the line whole in words[2].
            // "type P hello world" gives P and "hello world"; "pointer P drag 1 2" gives "drag 1
            // 2".
            string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
                continue;
            try
            {
                // A line missing a word, such as "tap" alone, throws on the index. The catch below
                // reports it, and the script goes on.
                if (!Run(words))
                    break;
            }
            catch (Exception e)
            {
                Console.WriteLine("! " + e.Message);
            }
            MainScene.Wait(0.2f);
        }
        // The player leaves the game: it goes to the background, as a device tells it.
        Host.ApplicationPause(true);
        return 0;
    }

    static bool Run(string[] words)
    {
        switch (words[0])
        {
            case "click":
                Say(Host.Click(words[1]) ? "clicked " + words[1] : "no button " + words[1]);
                break;
            case "pointer":
                // "pointer PATH drag GRID" drags the pointer over that map grid, "pointer PATH drag DX DY" by that much.
                string[] kind = words[2].Split(' ');
                // Three parts give a raw pixel delta; two parts aim at a grid cell, expressed as
                // an offset from the current pointer position; a single part such as "down" uses
                // zero.
                Vector2 delta = kind.Length > 2 ? new Vector2(float.Parse(kind[1], CultureInfo.InvariantCulture), float.Parse(kind[2], CultureInfo.InvariantCulture))
                    : kind.Length > 1 ? MainScene.GridToScreen(int.Parse(kind[1])) - Host.PointerPosition : Vector2.zero;
                Say(Host.Pointer(words[1], kind[0], delta) ? words[2] + " on " + words[1] : "no object " + words[1]);
                break;
            case "type":
                Say(Host.Type(words[1], words.Length > 2 ? words[2] : "") ? "typed into " + words[1] : "no field " + words[1]);
                break;
            case "tap":
                Tap(MainScene.GridToScreen(int.Parse(words[1])));
                break;
            case "drag":
                // The grid numbers may arrive as separate words or joined in words[2], so every
                // word after the command is split again: "drag 4 9" yields 4 and 9.
                string[] grids = words[1..].SelectMany(w => w.Split(' ')).ToArray();
                Drag(MainScene.GridToScreen(int.Parse(grids[0])), MainScene.GridToScreen(int.Parse(grids[1])));
                break;
            case "press":
                // "press GRID SECONDS" holds one finger still on the map grid that long (a long press).
                Host.TouchDown(0, MainScene.GridToScreen(int.Parse(words[1])));
                MainScene.Wait(float.Parse(words[2], CultureInfo.InvariantCulture));
                Host.TouchUp(0);
                Host.Frame();
                break;
            case "wait":
                MainScene.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "ui":
                PrintUI();
                break;
            case "quit":
                return false;
            default:
                Say("commands: click PATH | pointer PATH KIND | pointer PATH drag GRID | pointer PATH drag DX DY | type PATH TEXT | tap GRID | press GRID SECONDS | drag GRID GRID | wait SECONDS | ui | quit");
                break;
        }
        return true;
    }

    static void Tap(Vector2 point)
    {
        // A frame after each touch change lets the game see the press and the release in separate
        // frames.
        Host.TouchDown(0, point);
        Host.Frame();
        Host.TouchUp(0);
        Host.Frame();
    }

    static void Drag(Vector2 from, Vector2 to)
    {
        Host.TouchDown(0, from);
        Host.Frame();
        // Ten equal steps of one frame each, so a drag from (0,0) to (100,0) moves 10 pixels per
        // frame.
        for (int i = 1; i <= 10; i++)
        {
            Host.TouchMove(0, Vector2.Lerp(from, to, i / 10f));
            Host.Frame();
        }
        Host.TouchUp(0);
        Host.Frame();
    }

    static void PrintUI()
    {
        foreach (string name in MainScene.OpenUIs())
        {
            // A UI that is listed as open but cannot be found or is inactive is marked hidden, and
            // its texts are skipped.
            UIBase ui = UIMgr.Instance.GetUI(name);
            Say("[" + name + "]" + (ui != null && ui.gameObject.activeInHierarchy ? "" : " (hidden)"));
            if (ui != null && ui.gameObject.activeInHierarchy)
                foreach (string text in Host.VisibleTexts(ui.gameObject).Where(t => t.Trim().Length > 0))
                    Say("  " + text.Replace('\n', ' '));
        }
        GamePlayerData player = GamePlayerModel.UserData;
        if (player != null)
            Say("gold " + player.Gold + ", diamonds " + player.Diamond + ", level " + player.Level + ", exp " + player.Exp);
    }

    static void Say(string text)
    {
        Console.WriteLine(text);
    }
}
