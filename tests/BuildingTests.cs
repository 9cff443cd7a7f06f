using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The terrain and building jobs on the own island, through the screens the start program builds.</summary>
public class BuildingTests
{
    [Fact]
    public void Explore()
    {
        GameSession.Start();
        GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, 3000);
        MainScene.Wait(1);
        Console.WriteLine("level " + GamePlayerModel.UserData.Level);
        Dump(Host.FindPath("UIRoot/PanelMainUI/buildingthestoreButton").transform, "", 0);
        Console.WriteLine("click " + Host.Click("UIRoot/PanelMainUI/buildingthestoreButton/buildingthestoreButton"));
        MainScene.Wait(2);
        Dump(GameObject.Find("UIRoot").transform, "", 0);
    }

    static void Dump(Transform t, string path, int depth)
    {
        if (depth > 4) return;
        Console.WriteLine(path + t.name + (t.gameObject.activeSelf ? "" : " (off)") + " [" + string.Join(",", t.GetComponents<Component>().Select(c => c.GetType().Name)) + "]");
        foreach (Transform c in t) Dump(c, path + t.name + "/", depth + 1);
    }
}
