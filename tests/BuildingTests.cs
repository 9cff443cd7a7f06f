using System.Linq;
using RALREREL;
using Xunit;

/// <summary>The terrain and building jobs on the own island, through the screens the start program builds.</summary>
public class BuildingTests
{
    const string ShopButton = "click UIRoot/PanelMainUI/buildingthestoreButton/buildingthestoreButton";
    const string Shop = "UIRoot/PanelTheShopUICtrl/";

    /// <summary>A player the server already knows, at level 10 (the shop button shows from level 2).</summary>
    static string LevelTenPlayer()
    {
        string device = GameSession.NewDevice();
        GameSession.Start();
        GameSession.Users.Create(device).Info.money.exp = 2850;
        return device;
    }

    [Fact]
    public void TheBuildingShopOpensFromTheMainScreenAndSwitchesBetweenItsCategories()
    {
        string output = GameSession.Run(LevelTenPlayer(), "wait 25", ShopButton, "wait 1", "ui",
            "click " + Shop + "factoryButton/factoryButton", "wait 1", "ui",
            "click " + Shop + "backButton/backButton", "wait 1",
            "click " + Shop + "farmingButton/farmingButton", "wait 1", "ui", "quit");

        string[] screens = output.Split("[PanelTheShopUICtrl]");
        Assert.Equal(4, screens.Length);
        Assert.StartsWith("\n  Shop\n", screens[1]);
        Assert.DoesNotContain("Bakery", screens[1]);
        Assert.StartsWith("\n  Factories\n", screens[2]);
        Assert.Contains("Bakery", screens[2]);
        Assert.StartsWith("\n  Farming\n", screens[3]);
        Assert.Contains("Fishing Spot", screens[3]);
        Assert.DoesNotContain("Bakery", screens[3]);
    }

    /// <summary>The commands that choose the bakery (200 gold) in the shop and put it in placement mode.</summary>
    static readonly string[] ChooseBakery = { "wait 25", ShopButton, "wait 1", "click " + Shop + "factoryButton/factoryButton", "wait 1",
        "click " + Shop + "wrapContent/content/content/00/backGround/backGround", "wait 2" };

    static Game_data_factory_info Bakery(string device)
    {
        return GameSession.Users.All.Single(u => u.Key.Contains(device)).Island.factory.SingleOrDefault(f => f.id == 20004);
    }

    [Fact]
    public void ABuildingBoughtInTheShopIsPlacedOnAFreeSpotAndPaidForWithGold()
    {
        string device = LevelTenPlayer();
        string output = GameSession.Run(device, ChooseBakery.Concat(new[] { "tap 260050", "wait 1", "click Btn_EditorOk", "wait 2", "ui", "quit" }).ToArray());

        Assert.Contains("clicked Btn_EditorOk", output);
        Assert.Contains("gold 300,", output);
        Assert.DoesNotContain("[PanelGameEditorUI]", output);
        Assert.Equal(260050u, Bakery(device).grid);
    }

    [Fact]
    public void ConfirmingOnATakenSpotBuildsNothingAndKeepsTheGold()
    {
        string device = LevelTenPlayer();
        string output = GameSession.Run(device, ChooseBakery.Concat(new[] { "click Btn_EditorOk", "wait 2", "ui", "quit" }).ToArray());

        Assert.Contains("clicked Btn_EditorOk", output);
        Assert.Contains("[PanelGameEditorUI]", output);
        Assert.Contains("gold 500,", output);
        Assert.Null(Bakery(device));
    }

    [Fact]
    public void AtLevelOneTheShopButtonIsHidden()
    {
        string output = GameSession.Run(GameSession.NewDevice(), "wait 25", ShopButton, "wait 1", "ui", "quit");

        Assert.Contains("level 1,", output);
        Assert.Contains("no button UIRoot/PanelMainUI/buildingthestoreButton", output);
        Assert.DoesNotContain("[PanelTheShopUICtrl]", output);
    }
}
