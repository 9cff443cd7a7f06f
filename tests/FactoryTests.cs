/*
 * Exercises the factory and warehouse screens inside the running client, driving input through
 * Host and MainScene and checking both the client models and the server's copy of the player. Give
 * and Take change the warehouse locally and send the same change to the server; GiveDiamonds does
 * the same for diamonds. TapBuilding opens a building's screen from the map. The tests read
 * current counts before acting, and EnsureRunning and GiveDiamonds branch on what is already
 * there, so they don't assume a fresh player. Most waits poll a condition with a time limit, and
 * the test fails when it runs out.
 */
using System.Linq;
using RALREREL;
using UnityEngine;
using Xunit;

/// <summary>The factory and warehouse jobs, on the feed mill the new player starts with.</summary>
public class FactoryTests
{
    /// <summary>
    /// Grid cell of the feed mill on the map, used both as the key of its FactoryModel entry and to
    /// find it in the server's factory list.
    /// </summary>
    const int Mill = 140032;
    /// <summary>
    /// Product id of the feed recipe, which takes two 101001 and one 101002, as the first test
    /// checks.
    /// </summary>
    const int Feed = 111001;


    static FactoryBoxData Box(int i) { return FactoryModel.BuildingDataDict[Mill].BoxDataList[i]; }

    static FactoryUICtrl OpenMill()
    {
        // TapBuilding fails the test unless FactoryUI opens, so Instance is read only once the
        // screen is shown.
        TapBuilding(Mill, "FactoryUI");
        return FactoryUICtrl.Instance;
    }

    // Opens a building's screen by tapping it on the map.
    static void TapBuilding(int grid, string screen)
    {
        GameSession.Start();
        // Touch down and up at the grid cell's screen point, with one frame run between them.
        Host.TouchDown(0, MainScene.GridToScreen(grid));
        Host.Frame();
        Host.TouchUp(0);
        // Waits up to 3 for the screen to report open, then 1 more unconditionally before the
        // caller uses it.
        Assert.True(MainScene.Wait(3, () => UIMgr.Instance.isOpenUI(screen)));
        MainScene.Wait(1);
    }

    static void CloseMill()
    {
        Assert.True(Host.Click("UIRoot/FactoryUI/closeButton/closeButton"));
        // Both the button press and the screen closing within 3 must succeed.
        Assert.True(MainScene.Wait(3, () => !UIMgr.Instance.isOpenUI("FactoryUI")));
    }

    // Presses the recipe, drags it up over the boxes and lets go.
    static void DragRecipe(FactoryUICtrl ui, int productId)
    {
        // Picks the first recipe item showing this product; First throws if the screen lists none.
        ProductionItem item = ui.GetComponentsInChildren<ProductionItem>().First(p => p.currentProId == productId);
        // The start path is kept for down and enddrag, while begindrag, drag and up each use the
        // item's path at that moment.
        string home = GameSession.PathOf(item);
        Assert.True(Host.Pointer(home, "down"));
        Host.Pointer(GameSession.PathOf(item), "begindrag");
        // A drag of 500 upward carries the recipe over the boxes before it is let go.
        Assert.True(Host.Pointer(GameSession.PathOf(item), "drag", new Vector2(0, 500)));
        Assert.True(Host.Pointer(GameSession.PathOf(item), "up"));
        Host.Pointer(home, "enddrag");
    }

    // Materials as a harvest would bring them: into the warehouse, told to the server.
    static void Give(int productId, int count)
    {
        // The local add and the server message both happen so the client model and
        // GameSession.Player agree; the half wait follows the message.
        WarehouseModel.AddItem(productId, count);
        NetMgr.SendActWarehouseData((uint)productId, (uint)count, true, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD);
        MainScene.Wait(0.5f);
    }

    [Fact]
    public void DraggingARecipeWithItsMaterialsQueuesItAndTakesTheMaterials()
    {
        FactoryUICtrl ui = OpenMill();
        Give(101001, 2);
        Give(101002, 1);
        // Counts are read after Give, so the checks below hold whatever stock the warehouse
        // already had.
        int wheat = WarehouseModel.GetItemCount(101001), corn = WarehouseModel.GetItemCount(101002);
        // The first idle box is the one the drop is expected to fill; First throws if every box is
        // busy.
        FactoryBoxData box = FactoryModel.BuildingDataDict[Mill].BoxDataList.First(b => b.Status == Factory_grid_status.FACTORY_GRID_STATUS_IDLE);

        DragRecipe(ui, Feed);

        // Polls up to 10 until that box leaves IDLE.
        Assert.True(MainScene.Wait(10, () => box.Status != Factory_grid_status.FACTORY_GRID_STATUS_IDLE));
        Assert.Equal(Feed, box.ProId);
        // Worked: the drop takes exactly 2 wheat and 1 corn from whatever was counted before it.
        Assert.Equal(wheat - 2, WarehouseModel.GetItemCount(101001));
        Assert.Equal(corn - 1, WarehouseModel.GetItemCount(101002));
        // In the server's copy of the mill, the box whose only_id equals BoxId must now carry the
        // feed product.
        Assert.Equal((uint)Feed, GameSession.Player.Island.factory.Single(f => f.grid == Mill).grid_list.Single(b => b.only_id == box.BoxId).product_id);
        CloseMill();
    }

    [Fact]
    public void WithTooFewMaterialsTheDropSendsNothingAndTheMissingItemsDialogOffersThemForDiamonds()
    {
        FactoryUICtrl ui = OpenMill();
        // All corn is taken, so the feed recipe lacks a material however much wheat there is.
        Take(101002);
        int wheat = WarehouseModel.GetItemCount(101001);
        FactoryBoxData head = FactoryModel.BuildingDataDict[Mill].BoxDataList.First(b => b.Status == Factory_grid_status.FACTORY_GRID_STATUS_IDLE);

        DragRecipe(ui, Feed);
        MainScene.Wait(1);

        // The box stays IDLE and the wheat is untouched, so nothing was taken or queued.
        Assert.Equal(Factory_grid_status.FACTORY_GRID_STATUS_IDLE, head.Status);
        Assert.Equal(wheat, WarehouseModel.GetItemCount(101001));
        var texts = Host.VisibleTexts(UIMgr.Instance.GetUI("PanelInfoUICtrl").gameObject).ToList();
        // The missing-items dialog must show language entry 289 among its visible texts.
        Assert.Contains(TableMgr.GetLanguageValue(289), texts);
        Host.Click("UIRoot/PanelInfoUICtrl/stuffClose");
        CloseMill();
    }

    [Fact]
    public void BuyingTheMissingMaterialsWithDiamondsQueuesTheProduct()
    {
        FactoryUICtrl ui = OpenMill();
        // GiveDiamonds tops up to at least 100 so the purchase can be paid.
        GiveDiamonds();
        Give(101001, 2);
        Take(101002);
        int diamonds = GamePlayerModel.UserData.Diamond;
        FactoryBoxData box = FactoryModel.BuildingDataDict[Mill].BoxDataList.First(b => b.Status == Factory_grid_status.FACTORY_GRID_STATUS_IDLE);
        DragRecipe(ui, Feed);
        MainScene.Wait(1);

        // The dialog's buy button pays for the missing corn and queues the feed in the same step.
        Assert.True(Host.Pointer("UIRoot/PanelInfoUICtrl/stuffBtn", "click"));

        Assert.True(MainScene.Wait(10, () => box.Status != Factory_grid_status.FACTORY_GRID_STATUS_IDLE));
        Assert.Equal(Feed, box.ProId);
        // Only the one missing corn is bought, so diamonds fall by exactly one diamondPrices of
        // 101002.
        Assert.Equal(diamonds - TableMgr.Instance.GetProductinInfoById(101002).diamondPrices, GamePlayerModel.UserData.Diamond);
        Assert.Equal((uint)Feed, GameSession.Player.Island.factory.Single(f => f.grid == Mill).grid_list.Single(b => b.only_id == box.BoxId).product_id);
        CloseMill();
    }

    // Queues feed with materials given first, unless a box is already running.
    static void EnsureRunning(FactoryUICtrl ui)
    {
        // Any running box is enough; otherwise materials are given first so the drop cannot fail
        // for lack of them.
        if (FactoryModel.BuildingDataDict[Mill].BoxDataList.Any(b => b.Status == Factory_grid_status.FACTORY_GRID_STATUS_RUNNING))
            return;
        Give(101001, 2);
        Give(101002, 1);
        DragRecipe(ui, Feed);
        // Waits up to 10 for some box, not a particular one, to be RUNNING.
        Assert.True(MainScene.Wait(10, () => FactoryModel.BuildingDataDict[Mill].BoxDataList.Any(b => b.Status == Factory_grid_status.FACTORY_GRID_STATUS_RUNNING)));
    }

    [Fact]
    public void SkippingTheProductionWithDiamondsPutsTheProductInTheWarehouse()
    {
        FactoryUICtrl ui = OpenMill();
        EnsureRunning(ui);
        // The skip button is waited for up to 5 before a running box is chosen and the button
        // clicked.
        Assert.True(MainScene.Wait(5, () => ui.diamondSkipButton.gameObject.activeInHierarchy));
        // The first running box is taken as the one the skip finishes; its product, the diamonds
        // and the stock are read before the click.
        FactoryBoxData box = FactoryModel.BuildingDataDict[Mill].BoxDataList.First(b => b.Status == Factory_grid_status.FACTORY_GRID_STATUS_RUNNING);
        int product = box.ProId;
        int diamonds = GamePlayerModel.UserData.Diamond;
        int stock = WarehouseModel.GetItemCount(product);

        Assert.True(Host.Click("UIRoot/FactoryUI/diamondSkipButton/diamondSkipButton"));

        // Stock grows by the product's outPut from the table and the box returns to IDLE; only a
        // drop in diamonds is checked, not its size.
        Assert.True(MainScene.Wait(5, () => WarehouseModel.GetItemCount(product) == stock + TableMgr.Instance.GetProductinInfoById(product).outPut));
        Assert.Equal(Factory_grid_status.FACTORY_GRID_STATUS_IDLE, box.Status);
        Assert.True(GamePlayerModel.UserData.Diamond < diamonds);
        CloseMill();
    }

    [Fact]
    public void CollectingAFinishedProductPutsItInTheWarehouse()
    {
        FactoryUICtrl ui = OpenMill();
        EnsureRunning(ui);
        // Waits up to 35 for a finished product to appear in ProList, then 1 more.
        Assert.True(MainScene.Wait(35, () => FactoryModel.BuildingDataDict[Mill].ProList.Count > 0));
        MainScene.Wait(1);
        // ProList[0] is the product expected to reach the warehouse.
        int product = FactoryModel.BuildingDataDict[Mill].ProList[0];
        int waiting = FactoryModel.BuildingDataDict[Mill].ProList.Count;
        int stock = WarehouseModel.GetItemCount(product);

        // An enter event on UIRoot/FactoryUI/1/1 collects without a click; the list must shrink by
        // one at once, while the warehouse is polled.
        Assert.True(Host.Pointer("UIRoot/FactoryUI/1/1", "enter"));

        Assert.Equal(waiting - 1, FactoryModel.BuildingDataDict[Mill].ProList.Count);
        Assert.True(MainScene.Wait(5, () => WarehouseModel.GetItemCount(product) == stock + TableMgr.Instance.GetProductinInfoById(product).outPut));
        CloseMill();
    }

    [Fact]
    public void AddingABoxWithDiamondsGivesTheFactoryOneMoreSlot()
    {
        FactoryUICtrl ui = OpenMill();
        // AllowsNumber is read before the click and compared with the box list's length after it.
        int boxes = FactoryModel.BuildingDataDict[Mill].AllowsNumber;
        int diamonds = GamePlayerModel.UserData.Diamond;
        uint serverBoxes = GameSession.Player.Island.factory.Single(f => f.grid == Mill).count;

        Assert.True(Host.Click("UIRoot/FactoryUI/addBoxButton/addBoxButton"));

        // The drop in diamonds shows the purchase went through before the box counts are checked.
        Assert.True(MainScene.Wait(3, () => GamePlayerModel.UserData.Diamond < diamonds));
        Assert.Equal(boxes + 1, FactoryModel.BuildingDataDict[Mill].BoxDataList.Count);
        // The server's box count and its list of boxes must both grow by one.
        Assert.Equal(serverBoxes + 1, GameSession.Player.Island.factory.Single(f => f.grid == Mill).count);
        Assert.Equal(serverBoxes + 1, (uint)GameSession.Player.Island.factory.Single(f => f.grid == Mill).grid_list.Count);
        CloseMill();
    }

    [Fact]
    public void SellingWarehouseItemsTakesThemAndPaysGold()
    {
        GameSession.Start();
        Give(101001, 2);
        // Tapping grid cell 180030 opens the warehouse; the row for 101001 is then found among its
        // WarehouseItem components.
        TapBuilding(180030, "WarehouseUI");
        WarehouseItem item = UIMgr.Instance.GetUI("WarehouseUI").GetComponentsInChildren<WarehouseItem>().First(w => w.ItemData.ID == 101001);
        int stock = item.ItemData.Count, gold = GamePlayerModel.UserData.Gold;
        uint kept = GameSession.Player.Island.warehouse.pro_list.Single(i => i.product_id == 101001).product_count;
        // Clicking the row's first Button selects the item for the sell button.
        Assert.True(Host.Click(GameSession.PathOf(item.GetComponentsInChildren<UnityEngine.UI.Button>().First())));
        MainScene.Wait(1);

        Assert.True(Host.Click("UIRoot/WarehouseUI/sellButton/sellButton"));

        // The sale takes half the stock, rounded down: stock 7 sells 3 and leaves 4, and gold
        // grows by 3 times SellPrice.
        Assert.True(MainScene.Wait(3, () => WarehouseModel.GetItemCount(101001) == stock - stock / 2));
        Assert.Equal(gold + stock / 2 * item.ItemData.SellPrice, GamePlayerModel.UserData.Gold);
        // The server's count drops by the same number sold.
        Assert.Equal(kept - (uint)(stock / 2), GameSession.Player.Island.warehouse.pro_list.Single(i => i.product_id == 101001).product_count);

        // With 15 kinds the list's ten rows don't hold them all: a drag on a row brings up the 15th, and it sells.
        foreach (int kind in WarehouseModel.ItemDataDict.Keys.Take(15))
            Give(kind, 2);
        // Rows are the list's content children named by index; two of each of the first 15 kinds
        // were given so at least 15 items are listed.
        const string Row = "UIRoot/WarehouseUI/itemWrapContent/scrollRect/content/";
        Assert.True(Host.Pointer(Row + "09", "down"));
        Host.Pointer(Row + "09", "begindrag");
        // Three drags of 100 to the left on row 09 scroll the list, bracketed by down and
        // begindrag before and enddrag and up after.
        for (int i = 0; i < 3; i++)
            Assert.True(Host.Pointer(Row + "09", "drag", new Vector2(-100, 0)));
        Host.Pointer(Row + "09", "enddrag");
        Host.Pointer(Row + "09", "up");
        // PlayerItemList[14] is the 15th item, whose row is addressed as 14 once scrolled into
        // view.
        WarehouseItemData fifteenth = WarehouseModel.PlayerItemList[14];
        stock = fifteenth.Count;
        gold = GamePlayerModel.UserData.Gold;
        Assert.True(Host.Click(Row + "14/itemButton/itemButton"));
        MainScene.Wait(1);
        Assert.True(Host.Click("UIRoot/WarehouseUI/sellButton/sellButton"));
        // Only a fall in count is required; gold must grow by that fall times SellPrice, whatever
        // number was sold.
        Assert.True(MainScene.Wait(3, () => fifteenth.Count < stock));
        Assert.Equal(gold + (stock - fifteenth.Count) * fifteenth.SellPrice, GamePlayerModel.UserData.Gold);
        Assert.True(Host.Click("UIRoot/WarehouseUI/closeButton/closeButton"));
        Assert.True(MainScene.Wait(3, () => !UIMgr.Instance.isOpenUI("WarehouseUI")));
    }

    // Opens the warehouse upgrade's list of required items: warehouse, upgrade, then the upgrade dialog's button.
    static void OpenUpgradeItems()
    {
        TapBuilding(180030, "WarehouseUI");
        Assert.True(Host.Click("UIRoot/WarehouseUI/upgradeButton/upgradeButton"));
        MainScene.Wait(1);
        Assert.True(Host.Pointer("UIRoot/PanelInfoUICtrl/wrBtn", "click"));
        MainScene.Wait(1);
    }

    [Fact]
    public void UpgradingTheWarehouseRaisesItsLevelAndCapacityAndTakesTheItems()
    {
        GameSession.Start();
        int level = WarehouseModel.Level;
        // The requirement array holds pairs, id then count, so the loop steps by two and gives
        // exactly each required amount.
        int[] needs = TableMgr.Instance.GetWarehouseUpgradeRequireItems(level);
        for (int i = 0; i < needs.Length; i += 2)
            Give(needs[i], needs[i + 1]);
        // nails is the stock of the first required item, needs[0], after it has been given.
        int nails = WarehouseModel.GetItemCount(needs[0]);
        OpenUpgradeItems();

        // stuffNeedBtn confirms the upgrade with the items in stock.
        Assert.True(Host.Pointer("UIRoot/PanelInfoUICtrl/stuffNeedBtn", "click"));

        Assert.True(MainScene.Wait(5, () => WarehouseModel.Level == level + 1));
        // The new capacity comes from the table row for level + 1 and must match both the model
        // and the server's copy.
        int capacity = TableMgr.Instance.GetWarehouseLevelUpInfoByLevel(level + 1).capacity;
        Assert.Equal(capacity, WarehouseModel.Capacity);
        Assert.Equal((uint)capacity, GameSession.Player.Island.warehouse.capacity);
        // Worked: the first item had nails in stock, and the upgrade takes needs[1] of it.
        Assert.Equal(nails - needs[1], WarehouseModel.GetItemCount(needs[0]));
        // The warehouse screen closes itself after the upgrade, so no close click follows.
        Assert.True(MainScene.Wait(3, () => !UIMgr.Instance.isOpenUI("WarehouseUI")));
    }

    [Fact]
    public void BuyingAMissingItemWithDiamondsInTheUpgradeDialogPutsItInTheWarehouse()
    {
        GameSession.Start();
        GiveDiamonds();
        int[] needs = TableMgr.Instance.GetWarehouseUpgradeRequireItems(WarehouseModel.Level);
        // The second pair of the requirement array: an item id and the count the upgrade asks.
        int plank = needs[2], count = needs[3];
        // The item is taken to zero so the whole required count must be bought.
        Take(plank);
        int diamonds = GamePlayerModel.UserData.Diamond;
        OpenUpgradeItems();

        // need1 is the row of that second required item; its buy button pays diamonds for it.
        Assert.True(Host.Click("UIRoot/PanelInfoUICtrl/stuffNeedObj/need1/buy"));

        // The warehouse ends with exactly the required count, since it started at zero.
        Assert.True(MainScene.Wait(3, () => WarehouseModel.GetItemCount(plank) == count));
        // Diamonds fall by count times the item's diamondPrices; for example, 3 items at 2 each
        // cost 6.
        Assert.Equal(diamonds - count * TableMgr.Instance.GetProductinInfoById(plank).diamondPrices, GamePlayerModel.UserData.Diamond);
        Assert.Equal((uint)count, GameSession.Player.Island.warehouse.pro_list.Single(i => i.product_id == plank).product_count);
        Assert.True(Host.Pointer("UIRoot/PanelInfoUICtrl/stuffClose", "click"));
        Assert.True(Host.Click("UIRoot/WarehouseUI/closeButton/closeButton"));
        Assert.True(MainScene.Wait(3, () => !UIMgr.Instance.isOpenUI("WarehouseUI")));
    }

    static void GiveDiamonds()
    {
        // Tops up only below 100, adding 100 on the client and the server together, so the balance
        // is at least 100 afterwards.
        if (GamePlayerModel.UserData.Diamond < 100)
        {
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, 100);
            NetMgr.SendActImportantData(IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND, 100, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_RANDOM_NULL);
        }
    }

    // Leaves none of an item in the warehouse, as a sale would.
    static void Take(int productId)
    {
        // Removes the whole current count locally and sends the server the same decrease; with
        // none present it does nothing and sends nothing.
        int count = WarehouseModel.GetItemCount(productId);
        if (count > 0)
        {
            WarehouseModel.RemoveItem(productId, count);
            NetMgr.SendActWarehouseData((uint)productId, (uint)count, true, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_DEC);
            MainScene.Wait(0.5f);
        }
    }
}
