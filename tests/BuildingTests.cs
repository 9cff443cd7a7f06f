/*
 * Drives the building shop and the placement editor with scripted commands for a player whose
 * record exists before login, then reads the log text and the stored island. LevelTenPlayer
 * creates the record and returns the device string that GameSession.Run logs in with. Bakery and
 * Player find that record again by device. Island.Add puts buildings on the island before a run.
 * ChooseBakery is a command prefix that runs extend with their own placement steps.
 */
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
        // The device string is both the login for GameSession.Run and the key fragment Bakery and
        // Player search for.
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

        // Splitting on the shop panel's header gives the text before the first dump plus one piece
        // per ui command, so three dumps make four pieces.
        string[] screens = output.Split("[PanelTheShopUICtrl]");
        Assert.Equal(4, screens.Length);
        // Each piece starts with the category title: [1] is the opening Shop list, [2] the
        // Factories tab and [3] Farming, reached after backButton leaves Factories.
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
        // SingleOrDefault gives null while the island has no factory with id 20004, which the
        // taken-spot test relies on; a second such factory would throw.
        return GameSession.Users.All.Single(u => u.Key.Contains(device)).Island.factory.SingleOrDefault(f => f.id == 20004);
    }

    [Fact]
    public void ABuildingBoughtInTheShopIsPlacedOnAFreeSpotAndPaidForWithGold()
    {
        string device = LevelTenPlayer();
        // tap 260050 moves the placement to a free cell before Btn_EditorOk confirms it.
        string output = GameSession.Run(device, ChooseBakery.Concat(new[] { "tap 260050", "wait 1", "click Btn_EditorOk", "wait 2", "ui", "quit" }).ToArray());

        Assert.Contains("clicked Btn_EditorOk", output);
        // Gold falls from 500 to 300 for the 200-gold bakery, and the editor panel is gone after
        // the confirm.
        Assert.Contains("gold 300,", output);
        Assert.DoesNotContain("[PanelGameEditorUI]", output);
        Assert.Equal(260050u, Bakery(device).grid);
        // Kept with the three production boxes the game gives a new factory, for the next start.
        Assert.Equal(3, Bakery(device).grid_list.Count);
    }

    [Fact]
    public void ConfirmingOnATakenSpotBuildsNothingAndKeepsTheGold()
    {
        string device = LevelTenPlayer();
        // Without a tap the bakery stays where placement mode put it, a taken spot, so the confirm
        // leaves the editor open, gold at 500 and no bakery stored.
        string output = GameSession.Run(device, ChooseBakery.Concat(new[] { "click Btn_EditorOk", "wait 2", "ui", "quit" }).ToArray());

        Assert.Contains("clicked Btn_EditorOk", output);
        Assert.Contains("[PanelGameEditorUI]", output);
        Assert.Contains("gold 500,", output);
        Assert.Null(Bakery(device));
    }

    [Fact]
    public void AtLevelOneTheShopButtonIsHidden()
    {
        // A device with no created record logs in as a new level-1 player; the click command logs
        // "no button" because the shop button is hidden.
        string output = GameSession.Run(GameSession.NewDevice(), "wait 25", ShopButton, "wait 1", "ui", "quit");

        Assert.Contains("level 1,", output);
        Assert.Contains("no button UIRoot/PanelMainUI/buildingthestoreButton", output);
        Assert.DoesNotContain("[PanelTheShopUICtrl]", output);
    }

    const string Decorations = "click " + Shop + "decorateButton/decorateButton";
    const string FirstItem = "click " + Shop + "wrapContent/content/content/00/backGround/backGround";

    static User Player(string device)
    {
        return GameSession.Users.All.Single(u => u.Key.Contains(device));
    }

    [Fact]
    public void AStoredDecorationLeavesTheMapIntoStockAndIsPlacedFromThereForFree()
    {
        string device = LevelTenPlayer();
        // A decoration with id 50001 is put at 260050 before login, so the run can store it.
        Island.Add(Player(device).Island, CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DECORATE, 260050, 50001, Building_direction.DIRECTION_NORTH, 0);
        // The run waits 22 and holds 260050 for 1.5 to open the editor. Btn_Income stores the
        // decoration, and Decorations is opened to dump the stock. The first item is placed at
        // 260050 and confirmed, then the editor is cancelled and 140044 tapped.
        string output = GameSession.Run(device, "wait 22", "press 260050 1.5", "wait 1", "click Btn_Income", "wait 2",
            ShopButton, "wait 1", Decorations, "wait 1", "ui", FirstItem, "wait 2", "tap 260050", "wait 1",
            "click Btn_EditorOk", "wait 2", "click Btn_EditorCancel", "wait 1", "tap 140044", "wait 1", "ui", "quit");

        Assert.Contains("clicked Btn_Income", output);
        // Piece [1] is the decorations dump taken before the item is picked, while the flower bed
        // is still in stock.
        Assert.Contains("Flower Bed\n  +2\n  In stock: 1\n", output.Split("[PanelTheShopUICtrl]")[1]);
        // Placing from stock sends recyle_id with the grid; afterwards recyle_info is empty and
        // gold is still 500.
        Assert.Contains("\"recyle_id\":50001,\"grid\":260050", output);
        Assert.Equal(50001u, Player(device).Island.decorate.Single(d => d.grid == 260050).id);
        Assert.Empty(Player(device).Island.recyle_info);
        // Placed again, the flower bed gives its +2 prosperity, which the Prosperous achievement counts.
        Assert.Equal(2u, Player(device).Island.achivement.townhall_achievement_items_list.Single(a => a.achievement_type == (uint)AchievementType.Prosperous).achievement_total_score);
        Assert.Contains("gold 500,", output);
        // Once the placement is cancelled the map takes taps as the main screen does again.
        Assert.Contains("[PanelFarmUICtrl]", output);
    }

    [Fact]
    public void DiamondsFinishABuildingUnderConstruction()
    {
        string device = LevelTenPlayer();
        // The bakery is bought and placed as in ChooseBakery, then the skip component finishes it
        // with diamonds while it is under construction.
        string output = GameSession.Run(device, "wait 22", ShopButton, "wait 1", "click " + Shop + "factoryButton/factoryButton", "wait 1",
            FirstItem, "wait 2", "tap 260050", "wait 1", "click Btn_EditorOk", "wait 2",
            "click SkipImageCommonUI(Clone)/myComponent/myComponent", "wait 2", "ui", "quit");

        Assert.Contains("\"use_diamond\":true", output);
        Assert.Equal(Factory_status.FACTORY_STATUS_IDLE, Bakery(device).status);
        // Worked: gold 500 - 200 = 300, and diamonds fall from the 20 this player starts with to
        // 19.
        Assert.Contains("gold 300, diamonds 19,", output);
    }

    [Fact]
    public void ABuildingWhoseBuildTimeHasPassedIsFinishedByATapWithoutDiamonds()
    {
        string device = LevelTenPlayer();
        // A factory with id 20007 is added at 260050 before login; a tap on it sends the finish
        // request with use_diamond false.
        Island.Add(Player(device).Island, CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_FACTORY, 260050, 20007, Building_direction.DIRECTION_NORTH, 1);
        string output = GameSession.Run(device, "wait 22", "tap 260050", "wait 2", "ui", "quit");

        Assert.Contains("\"use_diamond\":false", output);
        Assert.Equal(Factory_status.FACTORY_STATUS_IDLE, Player(device).Island.factory.Single(f => f.grid == 260050).status);
        // Diamonds stay at 20, and exp rises from 2850 to 2855 while the level stays 10.
        Assert.Contains("diamonds 20, level 10, exp 2855", output);
    }

    [Fact]
    public void ABuildingIsMovedAndTurnedInTheEditorButAFactoryCannotBeStored()
    {
        string device = LevelTenPlayer();
        // The hold on 140032 opens the editor for the factory there. Btn_Rotation turns it and the
        // tap moves it to 260050. The Btn_Income click finds no button, and Btn_EditorOk confirms.
        string output = GameSession.Run(device, "wait 22", "press 140032 1.5", "wait 1", "click Btn_Rotation", "tap 260050", "wait 1",
            "click Btn_Income", "click Btn_EditorOk", "wait 2", "tap 140044", "wait 1", "ui", "quit");

        Assert.Contains("no button Btn_Income", output);
        Game_data_factory_info mill = Player(device).Island.factory.Single(f => f.id == 20007);
        Assert.Equal(260050u, mill.grid);
        // One Btn_Rotation leaves the factory facing DIRECTION_EAST.
        Assert.Equal(Building_direction.DIRECTION_EAST, mill.direction);
        Assert.Contains("[PanelFarmUICtrl]", output);
    }
}
