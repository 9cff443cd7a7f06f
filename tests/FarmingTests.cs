/*
 * Drives the farming jobs end to end through the running client, acting as a player would. Each
 * test starts the game session, taps a map grid to open its screen, then clicks or drags UI
 * objects through Host.Pointer and Host.Click. Results are read from client models such as
 * PlantingfieldModel and WarehouseModel, and from the server's island data through Island.Find and
 * Island.Get. Tests on a freshly made player read instead what the start program prints.
 * MainScene.Wait with a condition lets replies land before the asserts, and counts are read first
 * and compared as differences, because earlier tests change the same shared player.
 */
using System.Linq;
using RALREREL;
using UnityEngine;
using Xunit;

/// <summary>The field, fishing, tree and animal jobs, through the map and the screens they open.</summary>
public class FarmingTests
{
    /// <summary>
    /// Map grid of the field used by the planting test; the other tests name their grids inline.
    /// </summary>
    const int Field = 230036;


    /// <summary>Drags a UI object out of its panel and over a map grid, then lets go.</summary>
    static void DragOnto(Component dragged, int grid)
    {
        // The pointer events are addressed by the object's scene path, so the object must still be
        // in the hierarchy when each event is sent.
        string path = GameSession.PathOf(dragged.transform);
        // The first drag moves the pointer 60 up to get the drag going, so the second drag starts
        // from this raised point. The two drag vectors add up to GridToScreen(grid) minus the
        // object's position: for an object at (100,200) and a grid at (400,500), the drags are
        // (0,60) and (300,240).
        Vector2 from = (Vector2)dragged.transform.position + new Vector2(0, 60);
        Host.Pointer(path, "down");
        Host.Pointer(path, "begindrag");
        Host.Pointer(path, "drag", new Vector2(0, 60));
        Host.Pointer(path, "drag", MainScene.GridToScreen(grid) - from);
        // The button is released before the drag is ended, in the order the events come from a
        // real pointer.
        Host.Pointer(path, "up");
        Host.Pointer(path, "enddrag");
    }

    static TintFieldImageButton Seed(int product)
    {
        // Only works while PlantingfieldUI is open, as a tap on a field opens it. First throws if
        // no seed button carries the product id.
        return UIMgr.Instance.GetUI("PlantingfieldUI").GetComponentsInChildren<TintFieldImageButton>().First(s => s.KeyValue == product);
    }

    static object ServerField(int grid)
    {
        // Reads the grid's entry from the server-side island of the session's player, not the
        // client model. The stump test expects null here once the stump is cleared.
        return Island.Find(GameSession.Player.Island, (uint)grid);
    }

    /// <summary>Plants wheat on the field (from idle), as the player drags the seed.</summary>
    static void Plant(int grid)
    {
        // The tap opens the seed panel that Seed reads from.
        GameSession.Tap(grid);
        DragOnto(Seed(101001), grid);
        // Returns once the client model reports PLANTING or the wait's limit of 5 runs out;
        // callers assert the state again themselves.
        MainScene.Wait(5, () => PlantingfieldModel.BothPlantDict[grid].State == Farmland_status.FARMLAND_STATUS_PLANTING);
    }

    [Fact]
    public void DraggingASeedOntoAnIdleFieldPlantsItForItsGoldPrice()
    {
        GameSession.Start();
        int gold = GamePlayerModel.UserData.Gold;

        Plant(Field);

        // The client model, the gold, the server's status and the closed panel are each checked,
        // so a planting that only changed one side fails.
        Assert.Equal(Farmland_status.FARMLAND_STATUS_PLANTING, PlantingfieldModel.BothPlantDict[Field].State);
        Assert.Equal(101001, PlantingfieldModel.BothPlantDict[Field].ProductID);
        Assert.Equal(gold - 1, GamePlayerModel.UserData.Gold);
        Assert.Equal("FARMLAND_STATUS_PLANTING", Island.Get(ServerField(Field), "status").ToString());
        Assert.False(UIMgr.Instance.isOpenUI("PlantingfieldUI"));
        // The main screen's gold counter rolls to the new total.
        MainScene.Wait(1);
        Assert.Equal((gold - 1).ToString(), PanelMainUICtrl.instance.coinText.text);
    }
    [Fact]
    public void ASeedAboveThePlayersLevelShowsItsLockAndPlantsNothing()
    {
        GameSession.Start();
        GameSession.Tap(230048);
        // Takes the first seed button whose IsLock is false; the next assert requires that
        // product's UnLevel to be above the player's level.
        TintFieldImageButton locked = UIMgr.Instance.GetUI("PlantingfieldUI").GetComponentsInChildren<TintFieldImageButton>().First(s => !s.IsLock);
        Assert.True(TableMgr.Instance.GetProductinInfoById(locked.KeyValue).UnLevel > GamePlayerModel.UserData.Level);

        // Only the press is sent here, so the lock tip's visibility is read before the drag moves
        // or releases it.
        Host.Pointer(GameSession.PathOf(locked.transform), "down");
        bool lockShown = TintFieldImageButton.TipLock != null && TintFieldImageButton.TipLock.activeSelf;
        DragOnto(locked, 230048);
        MainScene.Wait(1);

        Assert.True(lockShown);
        // The drop must leave the field idle both in the client model and on the server.
        Assert.Equal(Farmland_status.FARMLAND_STATUS_IDLE, PlantingfieldModel.BothPlantDict[230048].State);
        Assert.Equal("FARMLAND_STATUS_IDLE", Island.Get(ServerField(230048), "status").ToString());
    }

    [Fact]
    public void DiamondsFinishAGrowingCropAndTheSickleHarvestsIt()
    {
        GameSession.Start();
        Plant(230042);
        int diamonds = GamePlayerModel.UserData.Diamond;

        GameSession.Tap(230042);
        SkipImageCommon skip = UIMgr.Instance.GetUI("PlantingfieldUI").GetComponentInChildren<SkipImageCommon>();
        // The skip button's own component is clicked through its scene path; Click returns false
        // if nothing could be clicked.
        Assert.True(Host.Click(GameSession.PathOf(skip.myComponent.transform)));
        MainScene.Wait(5, () => PlantingfieldModel.BothPlantDict[230042].State == Farmland_status.FARMLAND_STATUS_RIPE);

        Assert.Equal(Farmland_status.FARMLAND_STATUS_RIPE, PlantingfieldModel.BothPlantDict[230042].State);
        // The skip costs one diamond for this crop.
        Assert.Equal(diamonds - 1, GamePlayerModel.UserData.Diamond);

        // The panel goes on to the next growing field, if any; the ripe one is tapped again.
        GameSession.Start();
        GameSession.Tap(230042);
        // The panel must open with UIType 0 before the HarvestDrag it holds is looked up.
        Assert.Equal(0, PlantingfieldUICtrl.UIType);

        int wheat = WarehouseModel.GetItemCount(101001);
        int exp = GamePlayerModel.UserData.Exp;
        DragOnto(UIMgr.Instance.GetUI("PlantingfieldUI").GetComponentInChildren<HarvestDrag>(), 230042);
        MainScene.Wait(5, () => PlantingfieldModel.BothPlantDict[230042].State == Farmland_status.FARMLAND_STATUS_IDLE);

        // One harvest of this wheat field adds two wheat and one exp, and the field goes back to
        // idle on the server.
        Assert.Equal(wheat + 2, WarehouseModel.GetItemCount(101001));
        Assert.Equal(exp + 1, GamePlayerModel.UserData.Exp);
        Assert.Equal("FARMLAND_STATUS_IDLE", Island.Get(ServerField(230042), "status").ToString());
    }
    /// <summary>
    /// Grid of the animal pen used by the animal tests.
    /// </summary>
    const int Pen = 140044;

    static FarmBiologyData Cow(int index)
    {
        // Index into the pen's BiologyDict, read fresh each call so waits see the state after each
        // reply.
        return FarmDataModel.GetFarmDataByGridID(Pen).BiologyDict[index];
    }

    /// <summary>
    /// The same Cow0 button is clicked three times, and its effect depends on the cow's state.
    /// Idle, it feeds the cow (one 111001 used), which then runs. Running, it selects the cow for
    /// skipButton (one diamond), which makes it ready to reap. Ready, it collects one 103001 and
    /// the cow goes back to idle.
    /// </summary>
    [Fact]
    public void AnimalsAreFedHarvestedAndSpedUpInThePenScreen()
    {
        GameSession.Start();
        int feed = WarehouseModel.GetItemCount(111001);
        int milk = WarehouseModel.GetItemCount(103001);
        int diamonds = GamePlayerModel.UserData.Diamond;
        GameSession.Tap(Pen);
        Assert.True(UIMgr.Instance.isOpenUI("PanelFarmUICtrl"));

        Host.Click("PanelFarmUICtrl/Cow0");
        MainScene.Wait(3, () => Cow(0).BiologyCurrenStatus == Biological_status.BIOLOGICAL_STATUS_RUNNING);
        Assert.Equal(Biological_status.BIOLOGICAL_STATUS_RUNNING, Cow(0).BiologyCurrenStatus);
        Assert.Equal(feed - 1, WarehouseModel.GetItemCount(111001));

        Host.Click("PanelFarmUICtrl/Cow0");
        Assert.True(Host.Click("PanelFarmUICtrl/skipButton"));
        MainScene.Wait(3, () => Cow(0).BiologyCurrenStatus == Biological_status.BIOLOGICAL_STATUS_REAP);
        Assert.Equal(Biological_status.BIOLOGICAL_STATUS_REAP, Cow(0).BiologyCurrenStatus);
        Assert.Equal(diamonds - 1, GamePlayerModel.UserData.Diamond);

        Host.Click("PanelFarmUICtrl/Cow0");
        MainScene.Wait(3, () => Cow(0).BiologyCurrenStatus == Biological_status.BIOLOGICAL_STATUS_IDLE);
        Assert.Equal(milk + 1, WarehouseModel.GetItemCount(103001));
    }

    [Fact]
    public void BuyingAPenSlotAddsAnAnimalForItsGold()
    {
        GameSession.Start();
        int gold = GamePlayerModel.UserData.Gold;
        // The pen can already hold animals from earlier tests, so the new slot is expected at
        // index count.
        int count = FarmDataModel.GetFarmDataByGridID(Pen).BiologyDict.Count;
        GameSession.Tap(Pen);

        Assert.True(Host.Click("PanelFarmUICtrl/extendButton"));
        MainScene.Wait(3, () => FarmDataModel.GetFarmDataByGridID(Pen).BiologyDict.Count > count);

        Assert.Equal(count + 1, FarmDataModel.GetFarmDataByGridID(Pen).BiologyDict.Count);
        // The first slot bought costs 100 gold.
        Assert.Equal(gold - 100, GamePlayerModel.UserData.Gold);
        Assert.True(Host.FindPath("PanelFarmUICtrl/Cow" + count).activeInHierarchy);

        // The table's second and last price (200) fills the pen at five: the fifth is shown and no slot is left to buy.
        Assert.True(Host.Click("PanelFarmUICtrl/extendButton"));
        MainScene.Wait(3, () => FarmDataModel.GetFarmDataByGridID(Pen).BiologyDict.Count > count + 1);
        Assert.Equal(gold - 300, GamePlayerModel.UserData.Gold);
        Assert.True(Host.FindPath("PanelFarmUICtrl/Cow4").activeInHierarchy);
        // A false Click means nothing was there to click, so no further slot is offered.
        Assert.False(Host.Click("PanelFarmUICtrl/extendButton"));
    }
    /// <summary>
    /// Grid of the fishing spot.
    /// </summary>
    const int Spot = 230054;

    [Fact]
    public void FishingTakesBaitThenDiamondsFinishItAndTheSickleLandsTheFish()
    {
        GameSession.Start();
        // Loaded from saved data as ripe, as at a login, the spot is ripe; then it is loaded idle again.
        Building_Fisher fisher = Object.FindObjectsOfType<Building_Fisher>().First(b => b.mGridId == Spot);
        // The saved record is changed in place and its old state restored after, so later loads of
        // this spot see it idle again.
        ExistBuildingInfo saved = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(Spot);
        int idle = saved.mState;
        saved.mState = (int)Farmland_status.FARMLAND_STATUS_RIPE;
        // InitDataForDB maps the saved FARMLAND_STATUS_RIPE to the building's TianState.ripe, as a
        // login would.
        fisher.InitDataForDB(saved);
        Assert.Equal((int)TianState.ripe, fisher.buildingState);
        saved.mState = idle;
        fisher.InitDataForDB(saved);
        int bait = WarehouseModel.GetItemCount(101001);
        GameSession.Tap(Spot);
        DragOnto(Seed(102001), Spot);
        MainScene.Wait(5, () => PlantingfieldModel.BothPlantDict[Spot].State == Farmland_status.FARMLAND_STATUS_PLANTING);

        Assert.Equal(Farmland_status.FARMLAND_STATUS_PLANTING, PlantingfieldModel.BothPlantDict[Spot].State);
        // Dropping the 102001 item on the spot uses up two of item 101001 rather than anything
        // from the seed's own stock.
        Assert.Equal(bait - 2, WarehouseModel.GetItemCount(101001));

        GameSession.Tap(Spot);
        SkipImageCommon skip = UIMgr.Instance.GetUI("PlantingfieldUI").GetComponentInChildren<SkipImageCommon>();
        Assert.True(Host.Click(GameSession.PathOf(skip.myComponent.transform)));
        MainScene.Wait(5, () => PlantingfieldModel.BothPlantDict[Spot].State == Farmland_status.FARMLAND_STATUS_RIPE);
        Assert.Equal(Farmland_status.FARMLAND_STATUS_RIPE, PlantingfieldModel.BothPlantDict[Spot].State);

        int fish = WarehouseModel.GetItemCount(102001);
        GameSession.Tap(Spot);
        Assert.Equal(0, PlantingfieldUICtrl.UIType);
        DragOnto(UIMgr.Instance.GetUI("PlantingfieldUI").GetComponentInChildren<HarvestDrag>(), Spot);
        MainScene.Wait(5, () => PlantingfieldModel.BothPlantDict[Spot].State == Farmland_status.FARMLAND_STATUS_IDLE);

        // Landing the catch adds one 102001 to the warehouse.
        Assert.Equal(fish + 1, WarehouseModel.GetItemCount(102001));
        // Only checks that the server's status text contains IDLE.
        Assert.Contains("IDLE", Island.Get(ServerField(Spot), "status").ToString());
    }
    /// <summary>Drags the tool in the renewables screen's reap area over the map grid and holds it there until done.</summary>
    static void DragToolOver(int grid, System.Func<bool> done)
    {
        // The area's tool is moved by pointer events alone, with no drag-begin event, unlike
        // DragOnto.
        string area = "PanelRenewResourcesUI/ReapArea";
        Host.Pointer(area, "down");
        // The offset is taken from the pointer's current position, so the tool ends 10 lower in y
        // than the grid's screen point: with the pointer at (50,50) and the grid at (300,400), the
        // drag is (250,340) and the tool sits at (300,390).
        Host.Pointer(area, "drag", MainScene.GridToScreen(grid) - Host.PointerPosition - new Vector2(0, 10));
        // A frame passes, then a drag with no offset repeats the hover so the tool acts on the
        // grid under it.
        Host.Frame();
        Host.Pointer(area, "drag");
        MainScene.Wait(3, done);
        // The pointer is released only after done holds or the wait's limit runs out, so the tool
        // stays over the grid while it works.
        Host.Pointer(area, "up");
    }

    [Fact]
    public void TheSickleDraggedOverARipeTreeHarvestsItsFruit()
    {
        GameSession.Start();
        RenewableResourcesStruct tree = PlayerDate.Instance.RenewableResourcesInstance.GetBioData(260028)[0];
        int fruit = WarehouseModel.GetItemCount(tree.data.productId);
        // The tree's count is read before the harvest; all of it goes to the warehouse in one
        // pass.
        int count = tree.curCount;
        GameSession.Tap(260028);
        Assert.True(UIMgr.Instance.isOpenUI("PanelRenewResourcesUI"));

        DragToolOver(260028, () => WarehouseModel.GetItemCount(tree.data.productId) > fruit);

        // This tree must have held 3 fruit, so the warehouse rises by 3.
        Assert.Equal(3, count);
        Assert.Equal(fruit + count, WarehouseModel.GetItemCount(tree.data.productId));
    }

    [Fact]
    public void ASawDraggedOverAnOldStumpClearsItAndIsUsedUp()
    {
        GameSession.Start();
        int saws = WarehouseModel.GetItemCount(113002);
        // The fruit's exp can level the player up: its screen opens once the exp bar has filled.
        GameSession.CloseLevelUps();
        GameSession.Tap(260036);
        Assert.True(UIMgr.Instance.isOpenUI("PanelRenewResourcesUI"));

        DragToolOver(260036, () => WarehouseModel.GetItemCount(113002) < saws);

        // One saw is used up (the shared player can have gained more in the tests before).
        Assert.Equal(saws - 1, WarehouseModel.GetItemCount(113002));
        // Once cleared, the stump no longer appears in the server's island data.
        Assert.Null(ServerField(260036));
    }

    /// <summary>A new player of level 5 (past the tutorial) whose tree is in the state given, on the server.</summary>
    static Game_data_reproducible PlayerWithTree(Reproducible_status status, out string device)
    {
        // Each call makes a new device, so the user is new and no earlier test has touched its
        // tree.
        device = GameSession.NewDevice();
        GameSession.Start();
        User user = GameSession.Users.Create(device);
        // The exp is set on the server before the start program logs in, so the client sees the
        // level from the first screen.
        user.Info.money.exp = 300;
        Game_data_reproducible tree = user.Island.reproducible.Find(r => r.grid == 260028);
        tree.status = status;
        // The tree's time is set one hour past the server's clock, which the skip test's price
        // rests on.
        tree.time = Island.Now() + 3600;
        // The server's own record is returned, so tests read its status after the run has changed
        // it.
        return tree;
    }

    static int Diamonds(string output)
    {
        // Takes the first "diamonds N" in the given text only, so passing a later slice of the
        // output reads the count printed after that point.
        return int.Parse(System.Text.RegularExpressions.Regex.Match(output, "diamonds (\\d+)").Groups[1].Value);
    }

    [Fact]
    public void DiamondsSkipATreesGrowingSoItIsRipe()
    {
        string device;
        Game_data_reproducible tree = PlayerWithTree(Reproducible_status.REPRODUCIBLE_STATUS_GROWING, out device);
        string output = GameSession.Run(device, "wait 20", "tap 260028", "wait 1", "ui",
            "click SkipImageCommonUI(Clone)/myComponent/myComponent", "wait 3", "ui", "quit");

        // Everything from the skip click on; the earlier part must show the renewables screen and
        // this part must not.
        string skipped = output.Substring(output.IndexOf("clicked SkipImageCommonUI"));
        Assert.Contains("[PanelRenewResourcesUI]", output.Substring(0, output.IndexOf("clicked SkipImageCommonUI")));
        Assert.DoesNotContain("[PanelRenewResourcesUI]", skipped);
        // An hour left costs 12 diamonds (one a 5 minutes).
        Assert.Equal(Diamonds(output) - 12, Diamonds(skipped));
        Assert.Equal(Reproducible_status.REPRODUCIBLE_STATUS_RIPE, tree.status);
    }

    [Fact]
    public void ADriedUpTreeAsksFriendsForWateringAndThenWaitsForIt()
    {
        string device;
        Game_data_reproducible tree = PlayerWithTree(Reproducible_status.REPRODUCIBLE_STATUS_DRIED_UP, out device);
        const string help = "helpBtnUI(Clone)/myComponent/myComponent";
        string output = GameSession.Run(device, "wait 20", "tap 260028", "wait 1", "click " + help, "wait 2",
            "tap 260028", "wait 1", "click " + help, "quit");

        Assert.Contains("clicked " + help, output);
        // The start program's log must show message 396 being sent.
        Assert.Contains("ID 396(", output);
        // Shown again, the tree waiting for water offers no help button.
        Assert.Contains("no button " + help, output);
        // The server keeps both the help flag and WAIT_HELP, so the second tap finds the tree
        // waiting for water.
        Assert.True(tree.help);
        Assert.Equal(Reproducible_status.REPRODUCIBLE_STATUS_WAIT_HELP, tree.status);
    }
}
