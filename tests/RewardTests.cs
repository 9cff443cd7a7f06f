/*
 * Tests the daily login reward, the daily video task, town-hall achievements, the friendship and
 * diamond shops, and the recharge offer. Most tests prepare a server-side User, run a command
 * script through GameSession.Run, and then compare the printed status lines and UI dumps with the
 * server record. The purchase tests instead drive the client directly with Host.Click and
 * MainScene.Wait and read GamePlayerModel. Static switches on WebApi and AndroidJavaObject are
 * shared state, so each test that sets one resets it in a finally block.
 */
using System.Linq;
using UnityEngine;
using QUABEVEX;
using Xunit;

/// <summary>The daily login reward and the shop purchases, through the screens the start program builds.</summary>
public class RewardTests
{
    const string RewardScreen = "UIRoot/PanelDailyrewardUI/";
    const string DiamondItem = "UIRoot/PanelBuyShopUICtrl/ProductUI/Diamonds/Panel/Diamond1";

    /// <summary>A player the server already knows, at level 10, and their diamonds as the server keeps them.</summary>
    static string LevelTenPlayer(out uint diamonds)
    {
        // The device is made before Start, and the returned string then serves as the key for
        // finding this player's User.
        string device = GameSession.NewDevice();
        GameSession.Start();
        User user = GameSession.Users.Create(device);
        user.Info.money.exp = 2850;
        // Past the story's opening scene, which would otherwise take the screen at entry.
        user.Tickets.primary_ticket_list.RemoveAll(t => t.position == 0);
        // Read after setup but before any run, so it is the baseline for the reward checks.
        diamonds = user.Info.money.diamond;
        return device;
    }

    [Fact]
    public void AtLevelThreeOrLowerTodaysRewardIsGivenAtEntryWithoutTheScreen()
    {
        string device = GameSession.NewDevice();
        // This device was never created through Users.Create, so the first run registers it as a
        // new level-1 player.
        string output = GameSession.Run(device, "wait 20", "ui", "quit");

        // Looked up with Contains because the stored key only includes the device string.
        uint diamonds = GameSession.Users.All.Single(u => u.Key.Contains(device)).Info.money.diamond;
        Assert.Contains("level 1,", output);
        Assert.DoesNotContain("[PanelDailyrewardUI]", output);
        Assert.Contains("diamonds " + (diamonds + 2) + ",", output);
        // The main screen's diamond counter shows it too.
        Assert.Contains("\n  " + (diamonds + 2) + "\n", output);
    }

    [Fact]
    public void AboveLevelThreeTheRewardScreenOpensAtEntryAndClaimingPaysTodaysReward()
    {
        uint diamonds;
        string device = LevelTenPlayer(out diamonds);

        string output = GameSession.Run(device, "wait 20", "ui", "click " + RewardScreen + "getDailyrewardButton/getDailyrewardButton", "wait 3", "ui", "quit");

        // Splitting on the reward screen's click prefix gives exactly two parts when one button
        // there was clicked: the dump before the claim and the dump after it.
        string[] parts = output.Split("clicked " + RewardScreen);
        Assert.Equal(2, parts.Length);
        Assert.Contains("[PanelDailyrewardUI]", parts[0]);
        Assert.Contains("diamonds " + diamonds + ",", parts[0]);
        Assert.DoesNotContain("[PanelDailyrewardUI]", parts[1]);
        Assert.Contains("diamonds " + (diamonds + 2) + ",", parts[1]);
    }

    [Fact]
    public void WatchingTheAdAsksTheServerForTheDoubleAndPaysTodaysRewardTwice()
    {
        uint diamonds;
        string device = LevelTenPlayer(out diamonds);

        string output = GameSession.Run(device, "wait 20", "click " + RewardScreen + "LookVideoButton/LookVideoButton", "wait 3", "ui", "quit");

        // No ui command runs before the ad click, so only the final dump is checked for the closed
        // screen.
        Assert.Contains("ID 774", output);
        Assert.DoesNotContain("[PanelDailyrewardUI]", output);
        // Two daily rewards of 2 give diamonds + 4.
        Assert.Contains("diamonds " + (diamonds + 4) + ",", output);
    }

    [Fact]
    public void TheVideoProgressesTodaysVideoTaskAndClaimingItPaysItsRewardWhileAnUnfinishedTaskCannotBeClaimed()
    {
        uint diamonds;
        string device = LevelTenPlayer(out diamonds);
        User user = GameSession.Users.All.Single(u => u.Key == device);
        uint gold = user.Info.money.money;

        // Both finish buttons are clicked. Only the video task's button exists, because the video
        // just completed that task.
        string output = GameSession.Run(device, "wait 20", "click " + RewardScreen + "LookVideoButton/LookVideoButton", "wait 3",
            "click UIRoot/DailyTaskUI/myTaskPanel0/finishBtn", "click UIRoot/DailyTaskUI/myTaskPanel2/finishBtn", "wait 3", "ui", "quit");

        Assert.Contains("ID 2050", output);
        // The runner reports a missing button instead of failing, which is how the unfinished task
        // proves it cannot be claimed.
        Assert.Contains("no button UIRoot/DailyTaskUI/myTaskPanel0/finishBtn", output);
        Assert.Contains("[DailyTaskUI]", output);
        // The screen's own total score shows the claimed task's points.
        Assert.DoesNotContain("Total score: 0\n", output);
        Assert.Contains("gold " + (gold + 30) + ",", output);
        Assert.False(user.DailyTasks.task_list.Single(t => t.task_id == 1004).complete);
        // Qualified with RALREREL because this file does not import that namespace.
        RALREREL.Daily_task_info video = user.DailyTasks.task_list.Single(t => t.task_id == 1012);
        Assert.Equal(1u, video.current_count);
        Assert.True(video.complete);
    }

    static uint ServerScore(User user, AchievementType type)
    {
        // The server adds a player's achievement items at their first login.
        return user.Island.achivement.townhall_achievement_items_list.Where(a => a.achievement_type == (uint)type).Select(a => a.achievement_total_score).FirstOrDefault();
    }

    [Fact]
    public void GoldEarnedProgressesTheRichmanAchievementOnTheServerByTheGoldAdded()
    {
        uint diamonds;
        string device = LevelTenPlayer(out diamonds);
        User user = GameSession.Users.All.Single(u => u.Key == device);
        // Both baselines are read before the run, so the checks measure only what the claim adds.
        uint gold = user.Info.money.money, score = ServerScore(user, AchievementType.Richman);

        // The video task pays its 30 gold when it is claimed.
        string output = GameSession.Run(device, "wait 20", "click " + RewardScreen + "LookVideoButton/LookVideoButton", "wait 3",
            "click UIRoot/DailyTaskUI/myTaskPanel2/finishBtn", "wait 3", "ui", "quit");

        Assert.Contains("gold " + (gold + 30) + ",", output);
        // The achievement grows by exactly the 30 gold added, not by the balance.
        Assert.Equal(score + 30, ServerScore(user, AchievementType.Richman));
    }

    [Fact]
    public void CollectingAFinishedAchievementInTheTownHallRaisesItsStageAndPaysDiamondsAndExp()
    {
        string device = GameSession.NewDevice();
        GameSession.Start();
        User user = GameSession.Users.Create(device);
        Townhall_achievement_items_info harvest = new Townhall_achievement_items_info();
        harvest.achievement_type = (uint)AchievementType.Abumperharvest;
        // A score of 10 makes the first row collectable at once.
        harvest.achievement_total_score = 10;
        user.Island.achivement.townhall_achievement_items_list.Add(harvest);
        // The rows after it in type order up to Richman, finished too: row 32, reached by dragging the list. From level 3 the two collections raise no level-up over the screen.
        for (uint type = 2; type <= (uint)AchievementType.Richman; type++)
            user.Island.achivement.townhall_achievement_items_list.Add(new Townhall_achievement_items_info { achievement_type = type, achievement_total_score = type == (uint)AchievementType.Richman ? 10u : 0u });
        // Diamonds and experience are read after this exp is set, so the later checks see only
        // what the two collections pay.
        user.Info.money.exp = 60;
        uint diamonds = user.Info.money.diamond, exp = user.Info.money.exp;
        const string List = "UIRoot/TownHallUI/itemWrapContent/scrollRect";

        string output = GameSession.Run(device, "wait 20", "click UIRoot/PanelMainUI/pepleIconGameObjectButton/pepleIconGameObjectButton", "wait 2",
            "click " + List + "/content/00/collectButton/collectButton", "wait 3", "ui",
            "pointer " + List + " begindrag", "pointer " + List + " drag -1200 0", "pointer " + List + " enddrag", "click " + List + "/content/32/collectButton/collectButton", "wait 3", "quit");

        Assert.Contains("clicked " + List + "/content/00/collectButton/collectButton", output);
        // Both collections must reach the server, each raising its stage from 0 to 1.
        Assert.Equal(1u, ServerStage(user, AchievementType.Abumperharvest));
        Assert.Equal(1u, ServerStage(user, AchievementType.Richman));
        // Only growth is checked, not exact amounts.
        Assert.True(user.Info.money.diamond > diamonds);
        Assert.True(user.Info.money.exp > exp);
        // The rows are listed in type order, each named for its type: Amazingefficiency (2) before AcePilot (4).
        Assert.True(output.IndexOf("Amazingefficiency") < output.IndexOf("Ace Pilot"));
    }

    static uint ServerStage(User user, AchievementType type)
    {
        // Single throws if the type is missing or appears twice.
        return user.Island.achivement.townhall_achievement_items_list.Single(a => a.achievement_type == (uint)type).achievement_stage;
    }

    [Fact]
    public void FriendshipPointsBuyAnItemIntoTheWarehouseAndTooFewPointsBuyNothing()
    {
        string device = GameSession.NewDevice();
        GameSession.Start();
        User user = GameSession.Users.Create(device);
        // With 7 points, the final 2 points and one extra item show that one purchase costing 5
        // went through and the other bought nothing.
        user.Info.money.friend_score = 7;
        int items = user.Island.warehouse.pro_list.Sum(i => (int)i.product_count);
        // Defaults to 0 when the player has no such entry yet. The check at the end needs exactly
        // one entry to exist.
        uint dolls = user.Island.warehouse.pro_list.Where(i => i.product_id == 113001).Select(i => i.product_count).FirstOrDefault();
        string friends = "UIRoot/PanelBuyShopUICtrl/ProductUI/Friends/Panel/";

        string output = GameSession.Run(device, "wait 20", "click UIRoot/PanelMainUI/addFriendshipButton/addFriendshipButton", "wait 2",
            "click " + friends + "Friend0", "wait 2", "click " + friends + "Friend1", "wait 2", "quit");

        Assert.Contains("clicked " + friends + "Friend1", output);
        Assert.Equal(2u, user.Info.money.friend_score);
        Assert.Equal(items + 1, user.Island.warehouse.pro_list.Sum(i => (int)i.product_count));
        Assert.Equal(dolls + 1, user.Island.warehouse.pro_list.Single(i => i.product_id == 113001).product_count);
    }

    [Fact]
    public void WhereThePaySwitchAllowsItThePlayerChoosesAPaymentMethodAndTheNormalOneGoesToTheStoreUnpaid()
    {
        GameSession.Start();
        string device = GameSession.NewDevice();
        string output;
        // Turns the payment-method choice on for this run only. The finally block restores "NO"
        // even if the run throws.
        WebApi.ThirdPaySwitch = "OK";
        try
        {
            output = GameSession.Run(device, "wait 20", "click UIRoot/PanelMainUI/AddDiamondButton/AddDiamondButton", "wait 2", "click " + DiamondItem, "wait 2", "ui",
                "click UIRoot/ThirdPartyPaymentUI/itemFather/itemPrefab(Clone)/buyButton", "wait 2", "ui", "quit");
        }
        finally
        {
            WebApi.ThirdPaySwitch = "NO";
        }

        // The store is asked only once, after the choice screen opened and its normal method was clicked.
        int buy = output.IndexOf("AndroidJavaObject.Call Buy(7, 1, , DEFAULT)");
        Assert.Contains("[ThirdPartyPaymentUI]", output);
        Assert.True(buy > output.IndexOf("[ThirdPartyPaymentUI]"));
        // If the first full store call is also the last one, the store was asked exactly once.
        Assert.Equal(buy, output.LastIndexOf("Call Buy(") - "AndroidJavaObject.".Length);
        // The status lines after the store call are searched for the expected balance.
        Assert.Contains("diamonds 22,", output.Substring(buy));
    }

    static void OpenDiamondShop()
    {
        GameSession.Start();
        // Host.Click returns false when the path is not found, so a missing button fails here
        // instead of later.
        Assert.True(Host.Click("UIRoot/PanelMainUI/AddDiamondButton/AddDiamondButton"));
        MainScene.Wait(1f);
        Assert.True(UIMgr.Instance.isOpenUI("PanelBuyShopUICtrl"));
    }

    static void CloseShop()
    {
        Host.Click("UIRoot/PanelBuyShopUICtrl/Close");
        // Nothing is asserted here; the callers check the closed state themselves.
        MainScene.Wait(1f, () => !UIMgr.Instance.isOpenUI("PanelBuyShopUICtrl"));
    }

    [Fact]
    public void BuyingDiamondsAnsweredUnpaidCreditsNothingAndEndsThePurchase()
    {
        OpenDiamondShop();
        int diamonds = GamePlayerModel.UserData.Diamond;

        Assert.True(Host.Click(DiamondItem));
        // The purchase flag is set at the moment of the click and is cleared once the unpaid
        // answer arrives within the wait.
        Assert.True(APCallBack.IsPurchasing);
        MainScene.Wait(1f);

        Assert.False(APCallBack.IsPurchasing);
        Assert.Equal(diamonds, GamePlayerModel.UserData.Diamond);
        CloseShop();
        Assert.False(UIMgr.Instance.isOpenUI("PanelBuyShopUICtrl"));
    }

    [Fact]
    public void APaidPurchaseIsCreditedOnlyByTheServersRechargePushThroughTheGiftBox()
    {
        OpenDiamondShop();
        int diamonds = GamePlayerModel.UserData.Diamond;
        // Makes the store answer as paid until the finally block, even if the click throws.
        AndroidJavaObject.PurchaseSucceeds = true;
        try
        {
            Assert.True(Host.Click(DiamondItem));
            MainScene.Wait(1f);
        }
        finally
        {
            AndroidJavaObject.PurchaseSucceeds = false;
        }
        Assert.False(APCallBack.IsPurchasing);
        // A paid answer alone does not change the balance.
        Assert.Equal(diamonds, GamePlayerModel.UserData.Diamond);

        // Simulates the server's recharge push with a value of 60, which is the amount the check
        // below expects to be credited.
        GameSession.Player.Push(516, "{\"active_id\":0,\"content\":[{\"type\":2,\"value\":60}]}");
        // The condition lets the wait end once the diamond balance changes.
        MainScene.Wait(3f, () => GamePlayerModel.UserData.Diamond != diamonds);

        Assert.Equal(diamonds + 60, GamePlayerModel.UserData.Diamond);
        CloseShop();
    }

    /// <summary>The last status line the start program printed ("gold G, diamonds D, ...").</summary>
    static string Status(string output)
    {
        // Throws if the output has no "gold " or has no line break after the last one.
        string last = output.Substring(output.LastIndexOf("gold "));
        return last.Substring(0, last.IndexOf('\n'));
    }

    [Fact]
    public void TheRechargeActivityShowsTheWebApisOfferAndItsPurchaseAnsweredUnpaidCreditsNothing()
    {
        string device = GameSession.NewDevice();
        string output;
        // The offer begins a day before now and ends five days after, so it is active while the
        // test runs. A minimum level of 1 lets a new player see it.
        WebApi.Activity = "{\"id\":7,\"name_cn\":\"\",\"name_en\":\"Limited Offer\",\"original_price_cn\":\"\",\"present_price_cn\":\"\"," +
            "\"original_price_en\":\"$9.99\",\"present_price_en\":\"$4.99\",\"activity_times\":2,\"rechargeCount\":0,\"gifts\":[{\"id\":150017,\"value\":120}]," +
            "\"version\":\"1\",\"min_level\":1,\"begin_time\":\"" + System.DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss") +
            "\",\"end_time\":\"" + System.DateTime.Now.AddDays(5).ToString("yyyy-MM-dd HH:mm:ss") + "\",\"effect\":\"\"}";
        try
        {
            output = GameSession.Run(device, "wait 20", "click UIRoot/PanelMainUI/WanShengjieButton/WanShengjieButton", "wait 2", "ui",
                "click UIRoot/PanelActivityUI/buyButton/buyButton", "wait 2", "ui", "click UIRoot/PanelActivityUI/closeButton/closeButton", "wait 2", "ui", "quit");
        }
        finally
        {
            WebApi.Activity = null;
        }

        // There are three parts: before the buy click, between buy and close, and after close.
        string[] parts = output.Split("clicked UIRoot/PanelActivityUI/");
        Assert.Equal(3, parts.Length);
        // The dump lists the name, the button, the two prices and the gift value, in that order.
        Assert.Contains("[PanelActivityUI]\n  Limited Offer\n  Buy\n  $9.99\n  $4.99\n  120\n", parts[0]);
        Assert.Contains("AndroidJavaObject.Call ActivityPurchase(7, 1, , DEFAULT)", parts[0]);
        // Answered unpaid: nothing credited, and the offer stays open until closed.
        Assert.Equal(Status(parts[0]), Status(parts[1]));
        Assert.Contains("[PanelActivityUI]\n  Limited Offer", parts[1]);
        Assert.DoesNotContain("[PanelActivityUI]", parts[2]);
    }

    [Fact]
    public void APieceChosenInThePiecesShopIsPlacedAndPaidWithPieces()
    {
        uint diamonds;
        string device = LevelTenPlayer(out diamonds);
        User user = GameSession.Users.All.Single(u => u.Key == device);
        // Unlocks building 60013, and the 7 pieces added to the backpack are what the pieces shop
        // spends.
        user.Island.special.Single(b => b.id == 60013).status = RALREREL.Factory_status.FACTORY_STATUS_IDLE;
        user.Island.backpack.Add(new RALREREL.Warehouse_info { product_id = 150032, product_count = 7 });
        string shop = "UIRoot/PiecesShop/warpContent/content/content/00/";

        // The reward is claimed and the task screen closed first so the taps reach the island. The
        // script then taps 220052 to open the shop, picks item 00, places it at grid 260050,
        // confirms, and reopens the daily tasks to read the piece count.
        string output = GameSession.Run(device, "wait 20", "click " + RewardScreen + "getDailyrewardButton/getDailyrewardButton", "wait 2",
            "click UIRoot/DailyTaskUI/closeBtn/closeBtn", "wait 1", "tap 220052", "wait 2", "click " + shop + "buildItemBtn/buildItemBtn", "wait 3",
            "tap 260050", "wait 1", "click Btn_EditorOk", "wait 2", "click Btn_EditorCancel", "wait 2", "click UIRoot/PanelMainUI/dailyTaskButton/dailyTaskButton", "wait 2", "ui", "quit");

        Assert.Contains("clicked Btn_EditorCancel", output);
        // Single also requires that only one decoration stands on that grid.
        Assert.Equal(51001u, user.Island.decorate.Single(d => d.grid == 260050).id);
        // The daily tasks screen shows the pieces left: 7 less the statue's 5.
        Assert.Contains("Pieces: 2\n", output.Substring(output.IndexOf("clicked Btn_EditorCancel")));
    }
}
