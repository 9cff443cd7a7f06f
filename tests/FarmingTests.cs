using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class FarmingTests
{
    readonly ITestOutputHelper output;
    public FarmingTests(ITestOutputHelper output) { this.output = output; }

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
    public void Scratch()
    {
        GameSession.Start();
        TutorialModel.DebugSkipAllTutorial();
        Tap(230030);
        output.WriteLine(string.Join(",", MainScene.OpenUIs()));
        output.WriteLine("state " + GameData.GameState);
        var ui = UIMgr.Instance.GetUI("PlantingfieldUI");
        if (ui != null) foreach (var t in ui.GetComponentsInChildren<Transform>(true)) output.WriteLine(t.name + " " + t.gameObject.activeInHierarchy + " " + string.Join(",", t.GetComponents<Component>().Select(c => c.GetType().Name)));
    }
}
