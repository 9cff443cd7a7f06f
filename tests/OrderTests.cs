using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class OrderTests
{
    static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

    [Fact]
    public void Scratch()
    {
        GameSession.Start();
        GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, 150);
        MainScene.Wait(3);
        var main = UIMgr.Instance.GetUI("PanelMainUI");
        
        foreach (var b in main.GetComponentsInChildren<UnityEngine.UI.Button>(true))
            if (b.name.Contains("order")) Console.WriteLine("BTN " + PathOf(b.transform) + " " + b.gameObject.activeInHierarchy);
        Console.WriteLine("LEVEL " + GamePlayerModel.UserData.Level + " tasks " + PrimaryOrderModel.TaskDataDict.Count);
    }
}
