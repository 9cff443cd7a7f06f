/*
 * Drives friend, visit, ranking, account and profile screens, mostly by running the start program
 * on a device for a new server user and scripting clicks, taps and waits. The printed output,
 * which contains "clicked" lines, "[Panel]" dumps from each "ui" command and logged messages, is
 * cut with After and IndexOf to check what each step showed. The server's User objects are read
 * after the run to confirm what was kept. The town hall tests instead use the shared game session
 * directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Friends, visits, rankings, account and profile, through the screens the start program builds.</summary>
public class FriendTests
{
    /// <summary>
    /// Scene path prefixes of the main, friend list, friend row and visited island screens, used to
    /// build click commands.
    /// </summary>
    const string Main = "UIRoot/PanelMainUI/";
    const string Friends = "UIRoot/PanelFriendUI/Body/";
    const string FriendRow = Friends + "FriendScroll/FriendPanel/scrollRect/content/";
    const string Island = "UIRoot/PanelFriendMainUI/";
    /// <summary>
    /// Server user id of the Neighbour, a friend of new players.
    /// </summary>
    const uint Neighbour = 1001;

    /// <summary>A new player of level 5 (friends show from level 3, rankings from 4), the server's user, and what the start program printed.</summary>
    static string RunAtLevel5(out User user, params string[] commands)
    {
        string device = GameSession.NewDevice();
        GameSession.Start();
        user = GameSession.Users.Create(device);
        // Exp is set on the server before the run; the start program waits 20 first so the login
        // completes before the given commands, and "quit" always ends the run.
        user.Info.money.exp = 300;
        return GameSession.Run(device, new[] { "wait 20" }.Concat(commands).Concat(new[] { "quit" }).ToArray());
    }

    /// <summary>What the start program printed after the last line starting with the text given.</summary>
    static string After(string output, string line)
    {
        // Finds the last occurrence of the line, so a repeated click is cut at its last time. If
        // the line never appears, LastIndexOf gives -1 and the whole output is returned.
        return output.Substring(output.LastIndexOf("\n" + line) + 1);
    }

    [Fact]
    public void TheFriendListOpensOnTheFriendsAndSwitchesToRecommendedAndRecentHelpers()
    {
        User user;
        string output = RunAtLevel5(out user,
            "click " + Main + "friendButton/friendButton", "wait 3", "ui",
            "click " + Friends + "TwoBtnGameObject/Tab2/f1", "wait 1", "ui",
            "click " + Friends + "TwoBtnGameObject/Tab1/d1", "wait 1", "ui",
            "click " + Friends + "Close", "wait 2", "ui");

        string list = After(output, "clicked " + Main + "friendButton");
        Assert.Contains("[PanelFriendUI]\n", list);
        // Cut at the first main-screen dump after the click, so only the friend list's own text is
        // checked.
        Assert.Contains("  Neighbour\n  Visit\n", list.Substring(0, list.IndexOf("[PanelMainUI]")));
        // The official friend (9999) comes first, before the Neighbour, named, with its level.
        Assert.Contains("  10\n  Island Guide\n  Visit\n", list.Substring(0, list.IndexOf("  Neighbour\n")));
        // The count leaves out the player and the official friend.
        Assert.Contains("[PanelFriendUI]\n  1/50\n", list);
        // The recommended tab must offer Connect but show neither current friend.
        string recommended = After(output, "clicked " + Friends + "TwoBtnGameObject/Tab2/f1");
        Assert.DoesNotContain("Neighbour", recommended.Substring(0, recommended.IndexOf("[PanelMainUI]")));
        Assert.DoesNotContain("Island Guide", recommended.Substring(0, recommended.IndexOf("[PanelMainUI]")));
        Assert.Contains("  Connect\n", recommended.Substring(0, recommended.IndexOf("[PanelMainUI]")));
        Assert.Contains("clicked " + Friends + "TwoBtnGameObject/Tab1/d1", output);
        Assert.DoesNotContain("[PanelFriendUI]", After(output, "clicked " + Friends + "Close"));
    }

    [Fact]
    public void VisitingTheOfficialFriendAndTheNeighbourShowsTheirIslandsAndBackReturnsHome()
    {
        // A player of level 7, past the forced tutorial, with only the section that visits the official friend (VisitNPCIsland) to do.
        string device = GameSession.NewDevice();
        GameSession.Start();
        User user = GameSession.Users.Create(device);
        user.Info.money.exp = 910;
        // The saved tutorial progress is set on the server so only the official-friend visit
        // remains to do.
        user.Island.guidance_info = "{\"Limit\":76,\"ExtendPlantField\":1014,\"IntermediateOrder\":2020,\"RequestFriendHelp\":3003,\"UpgradeWarehouse\":4005,\"TradeMarket\":5002,"
            + "\"AdvancedOrder\":6003,\"OilWell\":7002,\"BlackMarket\":8002,\"ExtendTerrain\":9001,\"RenewResources\":10006,\"VisitNPCIsland\":11000,\"Operahouse\":12005}";
        const string dialog = "click UIRoot/TutorialUI/tutorialDialog/tutorialDialogButton";
        // Enumerable.Repeat builds eight identical mask clicks, which run before the tutorial
        // dialog and the friend button.
        string output = GameSession.Run(device, new[] { "wait 20" }.Concat(Enumerable.Repeat("click UIRoot/PanelDrama/Mask", 8)).Concat(new[] {
            "wait 2", dialog, "wait 1",
            "click " + Main + "friendButton/friendButton", "wait 3",
            "click " + FriendRow + "01/connecAndVisitBtn", "wait 4", "ui",
            dialog, "wait 1", dialog, "wait 1", dialog, "wait 1", dialog, "wait 1",
            "click " + Island + "BackButton", "wait 3",
            "click " + Main + "friendButton/friendButton", "wait 3",
            "click " + FriendRow + "02/connecAndVisitBtn", "wait 4", "ui",
            "click " + Island + "BackButton", "wait 3", "ui", "quit" }).ToArray());

        string official = After(output, "clicked " + FriendRow + "01/connecAndVisitBtn");
        Assert.Contains("[PanelFriendMainUI]\n", official);
        Assert.Contains("  10\n  Island Guide\n", official);
        // The tutorial goes from its first step to its end through the visit, each step saved (513; the login's copy is escaped).
        foreach (int step in new[] { 11001, 11002, 11003, 11004, 11005, 11006, 11008 })
            Assert.Contains("\"VisitNPCIsland\":" + step + ",", output);
        // The server's progress must end at the last step of the visit section.
        Assert.Contains("\"VisitNPCIsland\":11008", user.Island.guidance_info);
        Assert.DoesNotContain("Exception", output);

        string visit = After(output, "clicked " + FriendRow + "02/connecAndVisitBtn");
        // The visit to the Neighbour must send message 1027.
        Assert.Contains("ID 1027(", output);
        Assert.Contains("[PanelFriendMainUI]\n", visit);
        Assert.Contains("  10\n  Neighbour\n", visit);
        Assert.DoesNotContain("[PanelFriendUI]", visit);
        string home = After(output, "clicked " + Island + "BackButton");
        Assert.DoesNotContain("[PanelFriendMainUI]", home);
        Assert.Contains("[PanelMainUI]", home);
    }

    [Fact]
    public void LikingRemovingAndAddingTheNeighbourChangeTheLikesAndTheFriendList()
    {
        // The Neighbour's likes are read before the run, as earlier tests can also have changed
        // them.
        uint likes = GameSession.Users.Get(Neighbour).Info.money.app_count;
        User user;
        string output = RunAtLevel5(out user,
            "click " + Main + "friendButton/friendButton", "wait 3",
            "click " + FriendRow + "02/connecAndVisitBtn", "wait 4",
            "click " + Island + "likeButton/likeButton", "wait 2", "ui",
            "click " + Island + "addButton", "wait 2",
            "click UIRoot/PanelInfoUICtrl/deleteleft/deleteYes", "wait 2", "ui");

        Assert.Equal(likes + 1, GameSession.Users.Get(Neighbour).Info.money.app_count);
        Assert.Contains("  " + (likes + 1) + "\n  10\n  Neighbour\n", After(output, "clicked " + Island + "likeButton"));
        Assert.DoesNotContain(Neighbour, user.Friends);
        // The removal must send message 1025 with type 2.
        Assert.Contains("ID 1025(0x401)的消息, 消息内容：{\"type\":2", output);

        // The same device key logs in again, so this run sees the friend list as the server left
        // it after the removal.
        output = GameSession.Run(user.Key, "wait 20",
            "click " + Main + "friendButton/friendButton", "wait 3", "ui",
            "click " + Friends + "TwoBtnGameObject/Tab2/f1", "wait 1",
            "click " + Friends + "RecomandScroll/RecomandPanel/Item0/connecAndVisitBtn", "wait 2",
            "click " + Friends + "TwoBtnGameObject/Tab0/g1", "wait 1", "ui", "quit");

        string before = After(output, "clicked " + Main + "friendButton");
        // Removed, the Neighbour is no longer counted (the player and the official friend never are).
        Assert.Contains("[PanelFriendUI]\n  0/50\n", before.Substring(0, before.IndexOf("[PanelMainUI]")));
        // Connecting from the recommended list adds the Neighbour back on the server.
        Assert.Contains(Neighbour, user.Friends);
        string after = After(output, "clicked " + Friends + "TwoBtnGameObject/Tab0/g1");
        Assert.Contains("  Neighbour\n  Visit\n", after.Substring(0, after.IndexOf("[PanelMainUI]")));
    }

    [Fact]
    public void TheRankingsSwitchBoardsAndTabsAndVisitARankedPlayer()
    {
        GameSession.Start();
        // Set on the server before the player logs in, so the Neighbour appears with this score on
        // the clover board and in the friends tab.
        GameSession.Users.Get(Neighbour).Info.money.task_score = 1000000;
        const string ranking = "UIRoot/PanelRankingUI/";
        User user;
        string output = RunAtLevel5(out user,
            "click " + Main + "RankButton/RankButton", "wait 3", "ui",
            "click " + ranking + "Body/InsideTheGameButton", "wait 1", "ui",
            "click " + ranking + "Body/likeCanvas/likeButton", "wait 1", "ui",
            "click " + ranking + "Body/cloverCanvas/cloverButton", "wait 1",
            "click " + ranking + "itemPrefab(Clone)/itemButton", "wait 1",
            "click " + ranking + "Body/inIsLandButtonObj/inIsLandButton", "wait 4", "ui");

        string clover = After(output, "clicked " + Main + "RankButton");
        // Opening the rankings must send message 2055.
        Assert.Contains("ID 2055(", output);
        Assert.Contains("[PanelRankingUI]\n  Rankings\n  Clover ranking\n", clover);
        Assert.Contains("  Neighbour\n  1000000\n", clover);
        string friends = After(output, "clicked " + ranking + "Body/InsideTheGameButton");
        Assert.Contains("  Neighbour\n  1000000\n", friends.Substring(0, friends.IndexOf("[PanelMainUI]")));
        Assert.Contains("  Likes ranking\n", After(output, "clicked " + ranking + "Body/likeCanvas/likeButton"));
        string visit = After(output, "clicked " + ranking + "Body/inIsLandButtonObj/inIsLandButton");
        Assert.Contains("[PanelFriendMainUI]\n", visit);
        Assert.Contains("  Neighbour\n", visit);
        Assert.DoesNotContain("[PanelRankingUI]", visit);
    }

    const string TownHall = "UIRoot/TownHallUI/";

    /// <summary>The shared game at level 4 or more (pictures unlock from level 3), its server user, and the town hall open.</summary>
    static User OpenTownHall()
    {
        GameSession.Start();
        // Below 140 exp the player is topped up to exactly 140: at 100 exp it gains 40.
        if (GamePlayerModel.UserData.Exp < 140)
        {
            // Level 3 opens the level-up screen over the main screen first.
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, 140 - GamePlayerModel.UserData.Exp);
            MainScene.Wait(2);
            // The session is started again so the level-up screen no longer covers the main
            // screen.
            GameSession.Start();
        }
        Assert.True(Host.Click(Main + "pepleIconGameObjectButton/pepleIconGameObjectButton"));
        MainScene.Wait(1);
        // The server user of the shared session is returned, so a test can check what the server
        // kept.
        return GameSession.Player;
    }

    [Fact]
    public void TheTownHallChangesThePlayersNameAndPicture()
    {
        User user = OpenTownHall();
        // Letters taken from a new GUID's hex make the name differ from the current one; there can
        // be fewer than four.
        string name = "Farmer" + new string(System.Guid.NewGuid().ToString("N").Where(char.IsLetter).Take(4).ToArray());

        Host.Click(TownHall + "editNameButton/editNameButton");
        Host.Type(TownHall + "nameInputField/nameInputField", name);
        Host.Click(TownHall + "editNameConfirmButton/editNameConfirmButton");
        // Both the client's name and the server's must change; the wait returns false if the limit
        // runs out first.
        Assert.True(MainScene.Wait(5, () => GamePlayerModel.UserData.Name == name));
        Assert.Equal(name, user.Info.@base.name);

        Host.Click(TownHall + "editAvatarButton/editAvatarButton");
        // Picks an unlocked picture other than the current one so the change can be seen; First
        // throws if there is none.
        AvatarItem picture = UnityEngine.Object.FindObjectsOfType<AvatarItem>().First(a => a.IsUnlock && a.AvatarID != GamePlayerModel.UserData.Icon);
        picture.avatarButton.onClick.Invoke();
        Host.Click(TownHall + "editAvatarConfirmButton/editAvatarConfirmButton");
        Assert.True(MainScene.Wait(5, () => GamePlayerModel.UserData.Icon == picture.AvatarID));
        Assert.Equal((uint)picture.AvatarID, user.Info.@base.icon_index);
        // Changing the picture must leave the name just set in place.
        Assert.Equal(name, user.Info.@base.name);
        Host.Click(TownHall + "townHallCloseButton/townHallCloseButton");
    }

    [Fact]
    public void AnEmptyNameSendsNothing()
    {
        User user = OpenTownHall();
        string name = user.Info.@base.name;

        Host.Click(TownHall + "editNameButton/editNameButton");
        Host.Type(TownHall + "nameInputField/nameInputField", "");
        Host.Click(TownHall + "editNameConfirmButton/editNameConfirmButton");
        MainScene.Wait(2);

        // With an empty name, neither the server's name nor the client's changes.
        Assert.Equal(name, user.Info.@base.name);
        Assert.Equal(name, GamePlayerModel.UserData.Name);
        Host.Click(TownHall + "editNameCloseButton/editNameCloseButton");
        Host.Click(TownHall + "townHallCloseButton/townHallCloseButton");
    }

    [Fact]
    public void BindingFacebookLogsBackInWithTenDiamondsAndTheShareFails()
    {
        GameSession.Start();
        string facebook = "fb" + System.Guid.NewGuid().ToString("N");
        // The FACEBOOK_USER_ID value is read by the run, and the finally block clears it even if
        // the run throws, so later tests do not log in with it.
        System.Environment.SetEnvironmentVariable("FACEBOOK_USER_ID", facebook);
        User user;
        string output;
        try
        {
            output = RunAtLevel5(out user,
                "click " + Main + "friendButton/friendButton", "wait 3",
                "click " + FriendRow + "00/connecAndVisitBtn", "wait 20",
                "click " + Main + "friendButton/friendButton", "wait 3",
                "click " + FriendRow + "00/shareBtn", "wait 2",
                "click " + FriendRow + "00/refreshButton", "wait 2", "ui");
        }
        finally
        {
            System.Environment.SetEnvironmentVariable("FACEBOOK_USER_ID", null);
        }

        // The server user's key must be this id with the "facebook:" prefix.
        Assert.Equal("facebook:" + facebook, user.FacebookKey);
        Assert.Contains("ID 17(0x11)", output);
        Assert.Contains("PLATFORM_FACEBOOK--" + facebook, output);
        Assert.Contains("\"data_type\":2,\"data_value\":10,", output);
        Assert.Contains("Call FacebookShare()", output);
        Assert.Contains("Call GetFaceBookFriendList(" + facebook + ")", output);
        // The run must never log message 19.
        Assert.DoesNotContain("ID 19(0x13)", output);
        Assert.Equal(30u, user.Info.money.diamond);
    }

    [Fact]
    public void TheSettingsAccountButtonOpensTheAccountPageWhichSavesTheAccountPicture()
    {
        User user;
        string output = RunAtLevel5(out user,
            "click " + Main + "SetButton/SetButton", "wait 1",
            "click UIRoot/PanelSettingUI/accountManagerButton/accountManagerButton", "wait 2",
            "click UIRoot/AccountUI/gameLoginSystemGameObject/saveAccountButton/saveAccountButton", "wait 2");

        Assert.Contains("clicked UIRoot/PanelSettingUI/accountManagerButton/accountManagerButton", output);
        Assert.Contains("Call saveImageToAlbum(", After(output, "clicked UIRoot/PanelSettingUI/accountManagerButton"));
    }

    [Fact]
    public void WateringTheNeighboursTreeOnTheirIslandEarnsAFriendshipPointTheServerKeeps()
    {
        GameSession.Start();
        // The Neighbour's tree is set on the server, before this player logs in, to wait for
        // water, so a tap on the visited island waters it.
        RALREREL.Game_data_reproducible tree = GameSession.Users.Get(Neighbour).Island.reproducible.Find(r => r.grid == 260028);
        tree.status = RALREREL.Reproducible_status.REPRODUCIBLE_STATUS_WAIT_HELP;
        User user;
        string output = RunAtLevel5(out user,
            "click " + Main + "friendButton/friendButton", "wait 3",
            "click " + FriendRow + "02/connecAndVisitBtn", "wait 4",
            "tap 260028", "wait 3",
            "click " + Island + "BackButton", "wait 3", "ui");

        // The watering must send message 1031 naming the Neighbour, type 3 and the tree's grid.
        Assert.Contains("ID 1031(0x407)的消息, 消息内容：{\"dest_user_id\":1001,\"type\":3,\"id\":260028,", output);
        // The client adds the tree's friendship reward (the flying friendship icon), the server keeps it.
        Assert.Contains("播放飞行动画 150099", output.Substring(output.IndexOf("ID 1032(")));
        Assert.Equal(1u, user.Info.money.friend_score);
        // After watering, the server sets the Neighbour's tree back to GROWING.
        Assert.Equal(RALREREL.Reproducible_status.REPRODUCIBLE_STATUS_GROWING, tree.status);
        string home = After(output, "clicked " + Island + "BackButton");
        Assert.DoesNotContain("[PanelFriendMainUI]", home);
        Assert.Contains("[PanelMainUI]", home);
    }
}
