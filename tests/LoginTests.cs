using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The start and login jobs, through the scene the start program builds.</summary>
public class LoginTests
{
    [Fact]
    public void FirstStartLogsInAsANewPlayerAndShowsTheStartingMoneyOnTheMainScreen()
    {
        GameSession.Start();

        Assert.Equal(500, GameSession.StartingGold);
        var texts = Host.VisibleTexts(UIMgr.Instance.GetUI("PanelMainUI").gameObject).ToList();
        Assert.Contains(GamePlayerModel.UserData.Gold.ToString(), texts);
        Assert.Contains(GamePlayerModel.UserData.Diamond.ToString(), texts);
        Assert.False(UIMgr.Instance.isOpenUI("LoadingUI"));
    }

    [Fact]
    public void StartingAgainLogsTheSamePlayerBackInWithWhatTheServerKept()
    {
        string device = GameSession.NewDevice();
        string first = GameSession.Run(device, "wait 20", "ui", "quit");
        Assert.Contains("[PanelMainUI]", first);
        Assert.Contains("gold 500,", first);
        User user = GameSession.Users.All.Single(u => u.Key.Contains(device));
        user.Info.money.money = 777;
        int players = GameSession.Users.All.Count();

        string second = GameSession.Run(device, "wait 20", "ui", "quit");

        Assert.Contains("[PanelMainUI]", second);
        Assert.Contains("gold 777,", second);
        Assert.Equal(players, GameSession.Users.All.Count());
    }
}
