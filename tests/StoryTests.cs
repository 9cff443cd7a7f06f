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
        Assert.True(Host.Click(OperaButton));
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
            Assert.True(Host.Click(OperaButton));

        Assert.False(WatchShow());
        UIMgr.Instance.PopToHomePage();
    }
}
