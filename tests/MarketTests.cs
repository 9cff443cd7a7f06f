using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MarketTests
{
    [Fact]
    public void Scratch()
    {
        GameSession.Start();
        Console.WriteLine("level " + GamePlayerModel.UserData.Level);
        Vector2 p = MainScene.GridToScreen(180030);
        Console.WriteLine("state " + GameData.GameState + " idx " + TutorialModel.CurrentIndex + " point " + p + " cam " + (Camera.main != null) + " same " + (Camera.main == AppMgr.Instance.mainCamera));
        var hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(p), Vector2.zero);
        Console.WriteLine("hit " + (hit ? hit.transform.name + "/" + hit.transform.parent.name + " layer " + hit.transform.gameObject.layer : "none") + " world " + Camera.main.ScreenToWorldPoint(p) + " grid " + MapBase.GetGridPosById(180030));
        var tap = GameObject.FindObjectOfType<TapRecognizer>();
        Console.WriteLine("tap " + (tap != null));
        if (tap != null) tap.OnGesture += g => Console.WriteLine("GESTURE " + g.Selection + " " + g.State + " state " + GameData.GameState);
        MainScene.Wait(20); p = MainScene.GridToScreen(180030); Console.WriteLine("state " + GameData.GameState + " p " + p);
        Host.TouchDown(0, p); Host.Frame(); Host.TouchUp(0); Host.Frame();
        MainScene.Wait(1);
        Console.WriteLine("uis " + string.Join(",", MainScene.OpenUIs()));
    }
}
