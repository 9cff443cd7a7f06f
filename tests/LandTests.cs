/*
 * Drives the game client through scripted taps and clicks on a player's own island, then checks
 * both the client's log and the server's stored island. Each test makes a fresh server player with
 * NewPlayer and hands a command script to GameSession.Run, which returns the logged text. Gold
 * reads the money out of that text, and the test checks the terrain, plot, special-building and
 * pen records on the User object. The constants hold UI path prefixes and the map grids that the
 * taps aim at.
 */
using System.Linq;
using System.Text.RegularExpressions;
using RALREREL;
using Xunit;

/// <summary>The land jobs on the own island: painting ground, expanding land, unlocking special buildings, pen slots.</summary>
public class LandTests
{
    /// <summary>
    /// The path prefixes end in a slash, so a button name can be appended directly, as in Editor +
    /// "Btn_DragOk".
    /// </summary>
    const string Editor = "UIRoot/PanelGameEditorUI/";
    const string Info = "UIRoot/PanelInfoUICtrl/";
    /// <summary>
    /// This is a whole script command, used as is: it clicks the nested component of the skip
    /// button to speed a running build with diamonds.
    /// </summary>
    const string Skip = "click SkipImageCommonUI(Clone)/myComponent/myComponent";
    /// <summary>
    /// These are the map grid ids that tap commands hit. Plot is also the grid of the plot's
    /// extend_plant and terrain records, which the tests look up afterwards.
    /// </summary>
    const int Harbour = 140052, Plot = 210062, Pen = 140044;

    /// <summary>A new player the server knows, with the exp (level), gold, diamonds and prosperity given.</summary>
    static User NewPlayer(out string device, uint exp, uint gold, uint prosperity = 0)
    {
        // The server record is created and filled before Run logs this device in, so the first
        // login already sees these amounts. Diamonds are always set to 20; the one test that needs
        // none overwrites them afterwards.
        device = GameSession.NewDevice();
        GameSession.Start();
        User user = GameSession.Users.Create(device);
        user.Info.money.exp = exp;
        user.Info.money.money = gold;
        user.Info.money.diamond = 20;
        user.Info.money.flourish = prosperity;
        return user;
    }

    /// <summary>
    /// Collects every number logged as "gold N," in log order. For a log with "gold 1000," and
    /// later "gold 500," it returns {1000, 500}, so [0] is the earliest logged gold and Last() the
    /// latest. A log with no such text gives an empty array, and Last() then throws.
    /// </summary>
    static int[] Gold(string output)
    {
        return Regex.Matches(output, "gold (\\d+),").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
    }

    [Fact]
    public void GroundPaintedInTheTerrainEditorIsSavedAndKeptByTheServer()
    {
        string device;
        User user = NewPlayer(out device, 300, 500);

        // Opens the terrain editor, picks its "2" option, paints grid 250040, confirms the stroke
        // and leaves the editor. The final "ui" dump lists the panels still open.
        string output = GameSession.Run(device, "wait 20", "click UIRoot/PanelMainUI/editterrainButton/editterrainButton", "wait 1",
            "click " + Editor + "2", "wait 1", "tap 250040", "wait 1", "click " + Editor + "Btn_DragOk", "wait 2",
            "click " + Editor + "Btn_EditorDone", "wait 1", "ui", "quit");

        Assert.Contains("ID 394", output);
        // Single also proves the server stored exactly one record for the painted grid.
        Game_data_terrain_info tile = user.Island.terrain.Single(t => t.grid == 250040);
        Assert.Equal(TERRAIN_TYPE.TERRAIN_TYPE_BEACH, tile.terrain_type);
        Assert.Equal(TERRAIN_UNLOCK_TYPE.IS_UNLOCK, tile.unlock_type);
        // Only the log after the Done click is searched, so an editor panel listed earlier in the
        // run doesn't count against the test.
        Assert.DoesNotContain("[PanelGameEditorUI]", output.Substring(output.IndexOf("clicked " + Editor + "Btn_EditorDone")));
    }

    [Fact]
    public void CancellingAStrokeSendsNothingAndKeepsTheGround()
    {
        string device;
        User user = NewPlayer(out device, 300, 500);

        string output = GameSession.Run(device, "wait 20", "click UIRoot/PanelMainUI/editterrainButton/editterrainButton", "wait 1",
            "click " + Editor + "2", "wait 1", "tap 250040", "wait 1", "click " + Editor + "Btn_DragCancel", "wait 1",
            "click " + Editor + "Btn_EditorDone", "wait 1", "quit");

        Assert.Contains("clicked " + Editor + "Btn_DragCancel", output);
        Assert.DoesNotContain("ID 393", output);
        // A new player starts with no terrain records, so an empty list means nothing was saved.
        Assert.Empty(user.Island.terrain);
    }

    [Fact]
    public void ALandPlotIsStartedForGoldSpedUpWithDiamondsAndFinishedWithItsItemsAndItsGroundIsUnlocked()
    {
        string device;
        // Exp 2850, 1000 gold and prosperity 10 meet the plot's needs. The prosperity-less test
        // below shows those needs as 500 gold and 10 prosperity.
        User user = NewPlayer(out device, 2850, 1000, 10);

        // Taps the plot and starts it, taps again and skips the wait with diamonds, then taps once
        // more and finishes it with stuffBtn. Each ui dump records the panels at that point.
        string output = GameSession.Run(device, "wait 20", "ui", "tap " + Plot, "wait 2", "click " + Info + "stuffNeedBtn", "wait 2",
            "tap " + Plot, "wait 2", Skip, "wait 3", "tap " + Plot, "wait 2", "ui", "click " + Info + "stuffBtn", "wait 3", "ui", "quit");

        // With 1000 gold the first logged value is 1000 and the last must be 500: the start cost
        // is paid once.
        Assert.Equal(Gold(output)[0] - 500, Gold(output).Last());
        Assert.Contains("\"use_diamond\":true", output);
        Assert.Contains("ID 362", output);
        Assert.Equal(Factory_status.FACTORY_STATUS_IDLE, user.Island.extend_plant.Single(p => p.grid == Plot).status);
        Assert.Equal(TERRAIN_UNLOCK_TYPE.IS_UNLOCK, user.Island.terrain.Single(t => t.grid == Plot).unlock_type);
    }

    [Fact]
    public void WithTooFewDiamondsTheLandPlotsBuildIsNotSkipped()
    {
        string device;
        User user = NewPlayer(out device, 2850, 1000, 10);
        // This is set after NewPlayer, so only the diamonds differ from the test above.
        user.Info.money.diamond = 0;

        string output = GameSession.Run(device, "wait 20", "tap " + Plot, "wait 2", "click " + Info + "stuffNeedBtn", "wait 2",
            "tap " + Plot, "wait 2", Skip, "wait 2", "quit");

        Assert.Contains("你钻石不够无法跳过", output);
        Assert.DoesNotContain("\"use_diamond\":true", output);
        // The plot record exists, so the start went through and only the skip was refused.
        Assert.Equal(Factory_status.FACTORY_STATUS_BUILDING, user.Island.extend_plant.Single(p => p.grid == Plot).status);
    }

    [Fact]
    public void WithTooLittleProsperityTheLandPlotShowsWhatIsMissingAndStartsNothing()
    {
        string device;
        // Prosperity stays at its default 0, while the plot asks for 10.
        User user = NewPlayer(out device, 2850, 1000);

        string output = GameSession.Run(device, "wait 20", "tap " + Plot, "wait 2", "click " + Info + "stuffNeedBtn", "wait 2", "ui", "quit");

        // The missing list shows gold held against gold needed (1000/500, enough) and prosperity
        // in red markup (0/10, short).
        Assert.Contains("Missing items\n  1000/500\n  <color=#ff0000ff>0</color>/10", output);
        Assert.DoesNotContain("ID 283", output);
        Assert.Empty(user.Island.extend_plant);
        // Gold is unchanged at 1000, so nothing was charged.
        Assert.Equal(1000, Gold(output).Last());
    }

    [Fact]
    public void TheLockedHarbourIsRepairedForGoldAndItsBuildSkippedWithDiamonds()
    {
        string device;
        // Exp 300 reaches the harbour's unlock level, while the next test's 200 does not.
        User user = NewPlayer(out device, 300, 1000);
        // The record is taken before Run and checked after it, so the check relies on the server
        // updating this same instance.
        Game_data_special_building_info harbour = user.Island.special.Single(s => s.grid == Harbour);

        string output = GameSession.Run(device, "wait 20", "ui", "tap " + Harbour, "wait 2", "click " + Info + "wrBtn", "wait 2", "ui", Skip, "wait 3", "ui", "quit");

        Assert.Contains("ID 310", output);
        // The repair charges 500: 1000 at the first gold log, 500 at the last.
        Assert.Equal(Gold(output)[0] - 500, Gold(output).Last());
        Assert.Equal(Factory_status.FACTORY_STATUS_IDLE, harbour.status);
    }

    [Fact]
    public void BelowItsLevelTheHarbourOnlySaysTheLevelItUnlocksAt()
    {
        string device;
        User user = NewPlayer(out device, 200, 1000);
        // Eight clicks on the story mask dismiss the story panel, so the later map tap reaches the
        // harbour.
        string output = GameSession.Run(device, new[] { "wait 20" }.Concat(Enumerable.Repeat("click UIRoot/PanelDrama/Mask", 8))
            .Concat(new[] { "wait 1", "tap " + Harbour, "wait 0.5", "ui", "quit" }).ToArray());

        Assert.Contains("Unlocks at level 5", output);
        Assert.DoesNotContain("ID 309", output);
        Assert.Equal(Factory_status.FACTORY_STATUS_LOCK, user.Island.special.Single(s => s.grid == Harbour).status);
    }

    [Fact]
    public void APenSlotDearerThanThePlayersGoldIsNotBought()
    {
        string device;
        User user = NewPlayer(out device, 300, 50);
        // This is the slot count before the attempt; it is compared after Run to show that no slot
        // was added.
        uint slots = user.Island.livestock.Single(p => p.grid == Pen).count;

        string output = GameSession.Run(device, "wait 20", "tap " + Pen, "wait 2", "click PanelFarmUICtrl/extendButton", "wait 2", "ui", "quit");

        // The cost dialog shows the 50 gold still missing for the 100 gold slot.
        string dialog = output.Substring(output.IndexOf("[PanelInfoUICtrl]", output.IndexOf("clicked PanelFarmUICtrl/extendButton")));
        // The dialog searched is the first PanelInfoUICtrl after the extend click, so an earlier
        // panel with the same name can't satisfy the check.
        Assert.StartsWith("[PanelInfoUICtrl]\n  Not enough", dialog);
        // The 50 is looked for only up to the next main-screen section, so a 50 elsewhere in the
        // log doesn't count.
        Assert.Contains("\n  50\n", dialog.Substring(0, dialog.IndexOf("[PanelMainUI]")));
        Assert.DoesNotContain("ID 283", output);
        Assert.Equal(slots, user.Island.livestock.Single(p => p.grid == Pen).count);
        // Gold stays at 50, so the slot was not paid for.
        Assert.Equal(50, Gold(output).Last());
    }
}
