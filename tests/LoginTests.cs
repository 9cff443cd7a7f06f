/*
 * Starts the game client against the test server and checks the login paths: a first start, a
 * second start on the same device, a dropped connection, the Facebook and account buttons on the
 * login page, and save-and-quit. Some tests drive the running scene directly with Host clicks and
 * MainScene.Wait after GameSession.Start. Others pass a script to GameSession.Run and read its
 * log. Server-side results come from GameSession.Users.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The start and login jobs, through the scene the start program builds.</summary>
public class LoginTests
{
    [Fact]
    public void FirstStartLogsInAsANewPlayerAndShowsTheStartingMoneyOnTheMainScreen()
    {
        GameSession.Start();

        // These are the starting amounts: 500 gold, with 500 and 20 among the texts the main
        // screen shows, and the loading screen already closed.
        Assert.Equal(500, GameSession.StartingGold);
        Assert.Contains("500", GameSession.StartingTexts);
        Assert.Contains("20", GameSession.StartingTexts);
        Assert.False(UIMgr.Instance.isOpenUI("LoadingUI"));
    }

    [Fact]
    public void StartingAgainLogsTheSamePlayerBackInWithWhatTheServerKept()
    {
        string device = GameSession.NewDevice();
        // Runs a whole session on a fresh device; the "gold 500," text shows the new player's
        // starting gold.
        string first = GameSession.Run(device, "wait 30", "ui", "quit");
        Assert.Contains("[PanelMainUI]", first);
        Assert.Contains("gold 500,", first);
        // Single finds the server record whose key contains this device, which also proves the
        // first login created exactly one such record.
        User user = GameSession.Users.All.Single(u => u.Key.Contains(device));
        // The gold is changed on the server between runs, so seeing 777 in the second log shows
        // the client loaded the stored record rather than starting a new player.
        user.Info.money.money = 777;
        int players = GameSession.Users.All.Count();

        string second = GameSession.Run(device, "wait 30", "ui", "quit");

        Assert.Contains("[PanelMainUI]", second);
        Assert.Contains("gold 777,", second);
        // The player count is unchanged, so the returning device made no new record.
        Assert.Equal(players, GameSession.Users.All.Count());
    }

    [Fact]
    public void ALostConnectionIsReportedAndTheReconnectButtonLogsBackIn()
    {
        GameSession.Start();
        // The connection object sits in NetMgr's private field "client", so it is read by
        // reflection; closing it ends the connection as a drop would.
        NetClient client = (NetClient)typeof(NetMgr).GetField("client", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(NetMgr.Instance);

        client.Close("connection lost");

        // Waits up to 5 seconds for the reconnect panel to open.
        Assert.True(MainScene.Wait(5, () => UIMgr.Instance.isOpenUI("ReconnectUI")));
        Assert.True(Host.Click("UIRoot/ReconnectUI/reconnectButton/reconnectButton"));
        // The login counts as done only when NetMgr reports the re-login and neither the loading
        // panel nor the reconnect panel is still open.
        Assert.True(MainScene.Wait(30, () => NetMgr.Instance.IsReLoginSucceed && !UIMgr.Instance.isOpenUI("LoadingUI") && !UIMgr.Instance.isOpenUI("ReconnectUI")));
        Assert.True(UIMgr.Instance.isOpenUI("PanelMainUI"));
    }

    [Fact]
    public void TheLoginPagesFacebookButtonSignsInWithTheAccountTheDeviceGives()
    {
        GameSession.Start();
        string facebookId = "facebook-" + GameSession.NewDevice();

        // The dictionary supplies the Facebook account the device reports. A new device string
        // makes the id unique, so no earlier run shares it.
        string output = GameSession.Run(GameSession.NewDevice(), new Dictionary<string, string> { { "FACEBOOK_USER_ID", facebookId }, { "FACEBOOK_USER_NAME", "Tester" } },
            "click UIRoot/LoadingUI/GameLoginSystem/facebookLoginButton/facebookLoginButton", "wait 30", "ui", "quit");

        Assert.True(output.Contains("[PanelMainUI]"), output);
        // Exactly one server record carries the Facebook id.
        Assert.Single(GameSession.Users.All, u => u.Key.Contains(facebookId));
    }

    [Fact]
    public void SaveAndQuitReturnsToTheLoginPageAndLogsTheSamePlayerInAgain()
    {
        GameSession.Start();
        // This is the id before save-and-quit; after the login page logs in again it must be the
        // same player.
        uint userId = PlayerDate.USER_ID;

        Assert.True(Host.Click("UIRoot/AccountUI/gameLoginSystemGameObject/saveAccountLogOutButton/saveAccountLogOutButton"));

        Assert.True(UIMgr.Instance.isOpenUI("LoadingUI"));
        Assert.True(MainScene.Wait(30, () => UIMgr.Instance.isOpenUI("PanelMainUI") && !UIMgr.Instance.isOpenUI("LoadingUI")));
        Assert.Equal(userId, PlayerDate.USER_ID);
    }

    [Fact]
    public void TheLoginPagesAccountLoginSendsTheTypedAccount()
    {
        GameSession.Start();
        string page = "UIRoot/LoadingUI/GameLoginSystem/";

        string output = GameSession.Run(GameSession.NewDevice(), "type " + page + "userIDInputField/userIDInputField 4242", "type " + page + "userPassInputField/userPassInputField secret",
            "click " + page + "accountLoginButton/accountLoginButton", "wait 45", "ui", "quit");

        // The guest login of a new device goes out before anything can be typed, so the account
        // login is a second login while the first one loads; the game answers it as that account.
        Assert.Contains("PLATFORM_ACCOUNT", output);
        // The typed user id 4242 becomes the server key "account:4242", and the log must show the
        // login line with that record's id.
        User account = Assert.Single(GameSession.Users.All, u => u.Key == "account:4242");
        Assert.Contains("登陆成功 UID: " + account.Id, output);
    }
}
