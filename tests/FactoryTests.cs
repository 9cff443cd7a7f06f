using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class FactoryTests
{
    static void Tap(int grid)
    {
        Vector2 point = MainScene.GridToScreen(grid);
        Host.TouchDown(0, point);
        Host.Frame();
        Host.TouchUp(0);
        Host.Frame();
        MainScene.Wait(1);
    }

    [Fact]
    public void Probe()
    {
        GameSession.Start();
        TutorialModel.DebugSkipAllTutorial();
        Console.WriteLine("tut " + TutorialModel.tutorialData.ToString());
        GameData.GameState = GameState.HomePage;
        Tap(140032);
        MainScene.Wait(1);
        Console.WriteLine("screen " + Screen.width + "x" + Screen.height);
        Console.WriteLine("uis " + string.Join(",", MainScene.OpenUIs()));
        var ui = UIMgr.Instance.GetUI("FactoryUI");
        if (ui != null) foreach (var t in ui.GetComponentsInChildren<Transform>(true)) if (t.name != t.parent.name && t.parent.parent.name!=t.name) Console.WriteLine("T " + Path(t) + " " + t.gameObject.activeInHierarchy + " " + string.Join(",", t.GetComponents<Component>().Select(c => c.GetType().Name)));
    }
    static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }
}
