using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The daily login reward and the shop purchases, through the screens the start program builds.</summary>
public class RewardTests
{
    const string RewardScreen = "UIRoot/PanelDailyrewardUI/";
    const string DiamondItem = "UIRoot/PanelBuyShopUICtrl/ProductUI/Diamonds/Panel/Diamond1";

    /// <summary>A player the server already knows, at level 10, and their diamonds as the server keeps them.</summary>
    static string LevelTenPlayer(out uint diamonds)
    {
        string device = GameSession.NewDevice();
        GameSession.Start();
        User user = GameSession.Users.Create(device);
        user.Info.money.exp = 2850;
        diamonds = user.Info.money.diamond;
        return device;
    }

    [Fact]
    public void AtLevelThreeOrLowerTodaysRewardIsGivenAtEntryWithoutTheScreen()
    {
        string device = GameSession.NewDevice();
        string output = GameSession.Run(device, "wait 20", "ui", "quit");

        uint diamonds = GameSession.Users.All.Single(u => u.Key.Contains(device)).Info.money.diamond;
        Assert.Contains("level 1,", output);
        Assert.DoesNotContain("[PanelDailyrewardUI]", output);
        Assert.Contains("diamonds " + (diamonds + 2) + ",", output);
    }

    [Fact]
    public void AboveLevelThreeTheRewardScreenOpensAtEntryAndClaimingPaysTodaysReward()
    {
        uint diamonds;
        string device = LevelTenPlayer(out diamonds);

        string output = GameSession.Run(device, "wait 20", "ui", "click " + RewardScreen + "getDailyrewardButton/getDailyrewardButton", "wait 3", "ui", "quit");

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

        Assert.Contains("ID 774", output);
        Assert.DoesNotContain("[PanelDailyrewardUI]", output);
        Assert.Contains("diamonds " + (diamonds + 4) + ",", output);
    }

    static void OpenDiamondShop()
    {
        GameSession.Start();
        Assert.True(Host.Click("UIRoot/PanelMainUI/AddDiamondButton/AddDiamondButton"));
        MainScene.Wait(1f);
        Assert.True(UIMgr.Instance.isOpenUI("PanelBuyShopUICtrl"));
    }

    static void CloseShop()
    {
        Host.Click("UIRoot/PanelBuyShopUICtrl/Close");
        MainScene.Wait(1f, () => !UIMgr.Instance.isOpenUI("PanelBuyShopUICtrl"));
    }

    [Fact]
    public void BuyingDiamondsAnsweredUnpaidCreditsNothingAndEndsThePurchase()
    {
        OpenDiamondShop();
        int diamonds = GamePlayerModel.UserData.Diamond;

        Assert.True(Host.Click(DiamondItem));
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
        Assert.Equal(diamonds, GamePlayerModel.UserData.Diamond);

        User user = GameSession.Users.All.Single(u => u.Key.Contains(GameSession.Device));
        user.Push(516, "{\"active_id\":0,\"content\":[{\"type\":2,\"value\":60}]}");
        MainScene.Wait(3f, () => GamePlayerModel.UserData.Diamond != diamonds);

        Assert.Equal(diamonds + 60, GamePlayerModel.UserData.Diamond);
        CloseShop();
    }
}
