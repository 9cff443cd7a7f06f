/*
 * Drives the harbour's ship (intermediate order) screen through the running game and checks each
 * outcome twice: in the client models and in the server's copy of the player. The helpers set up
 * state first: `Give` and `SetDiamonds` change resources on both sides, `RepairHarbour` builds the
 * harbour, and `OpenShips` opens the screen. The tests then press UI paths through `Host` and poll
 * with `MainScene.Wait` until the expected state appears. Several tests open the screen with
 * `OpenShips` and end with `CloseShips`, so the screen is closed again when they finish.
 */
using System.Linq;
using RALREREL;
using UnityEngine;
using Xunit;

/// <summary>The ship (intermediate order) jobs at the harbour: filling boxes, help from friends, sending the ship.</summary>
public class ShipTests
{
    const string Ships = "UIRoot/IntermediateOrderUI/";
    const int Harbour = 140052;
    // The six box views are copies of one prefab: a path through a part that only some boxes show
    // reaches the first of those (an empty box, a box a friend filled, a box with a reward).
    const string EmptyBox = "IntermediateBox(Clone)/requireBoxImage/requireInfo";
    const string HelpedBox = "IntermediateBox(Clone)/requireBoxImage/HelpFriendMessage";
    const string RewardBox = "IntermediateBox(Clone)/rewardBoxImage/rewardBoxItemImage";
    const INTERMEDIATE_TICKET_STATUS Waiting = INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_WAITTING;
    const INTERMEDIATE_TICKET_STATUS AtSea = INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_SENDING;
    const INTERMEDIATE_TICKET_STATUS Back = INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_REBACK;

    // Materials, gold, exp and diamonds as the player would have earned or spent them: on the client, told to the server.
    static void Give(int productId, int count)
    {
        // A positive count adds to the warehouse; zero or a negative count takes the remove branch
        // with the count negated, so Give(id, 0) removes nothing but still sends a DEC message of
        // 0.
        if (count > 0)
            WarehouseModel.AddItem(productId, count);
        else
            WarehouseModel.RemoveItem(productId, -count);
        // The server gets the absolute amount plus an ADD or DEC type, so the sign never reaches
        // the unsigned field.
        NetMgr.SendActWarehouseData((uint)productId, (uint)Mathf.Abs(count), true, count > 0 ? CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD : CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_DEC);
        // Each change is followed by half a second of scene time before the caller continues.
        MainScene.Wait(0.5f);
    }

    static void Give(APPlayerDaterEnum kind, IMPORTANT_DATA_TYPE type, int count)
    {
        // ChangePlayerData gets the signed count on the client, while the server message below
        // carries its absolute value and direction.
        GamePlayerModel.ChangePlayerData(kind, count);
        NetMgr.SendActImportantData(type, (uint)Mathf.Abs(count), count > 0 ? CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD : CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_DEC, CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_RANDOM_NULL);
        MainScene.Wait(0.5f);
    }

    static void SetDiamonds(int diamonds)
    {
        // Turns an absolute target into a delta: holding 30, SetDiamonds(100) gives +70, and
        // SetDiamonds(0) gives -30, sent as DEC 30.
        Give(APPlayerDaterEnum.diamond, IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND, diamonds - GamePlayerModel.UserData.Diamond);
    }

    static uint Stock(uint productId)
    {
        // Reads the server-side warehouse, not the client's WarehouseModel, so tests can compare
        // both views of one item.
        Warehouse_info item = GameSession.Player.Island.warehouse.pro_list.Find(i => i.product_id == productId);
        // A product with no entry counts as 0 in stock.
        return item == null ? 0 : item.product_count;
    }

    static Intermediate_Ticket_Boat Boat
    {
        // Single throws unless exactly one boat has index 0, which is the ship every test here
        // works with.
        get { return GameSession.Player.Tickets.boat_list.Single(b => b.boat_index == 0); }
    }

    /// <summary>
    /// The harbour repaired as a level-5 player repairs it (500 gold, the wait skipped with a diamond):
    /// once built it asks for its ship (305) and the ships button shows.
    /// </summary>
    static void RepairHarbour()
    {
        // An already built harbour is left alone, so calling this twice in one session is
        // harmless.
        if (PlayerDate.Instance.FarmingBuildingMode.orderPort)
            return;
        // Tops experience up to 300 only when it is short: at 120 exp it adds 180, and at 300 or
        // more it adds nothing.
        int need = 300 - GamePlayerModel.UserData.Exp;
        if (need > 0)
        {
            Give(APPlayerDaterEnum.exp, IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_EXP, need);
            // Level-up popups from the exp gain are closed before the harbour is tapped.
            GameSession.CloseLevelUps();
        }
        Give(APPlayerDaterEnum.gold, IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_MONEY, 500);
        // Adds 10 diamonds to whatever is held, enough for the skip pressed below.
        SetDiamonds(GamePlayerModel.UserData.Diamond + 10);
        GameSession.Tap(Harbour);
        // Presses the repair button on the building's info panel, then the skip button.
        Assert.True(Host.Pointer("UIRoot/PanelInfoUICtrl/wrBtn", "click"));
        MainScene.Wait(2);
        Assert.True(Host.Click("SkipImageCommonUI(Clone)/myComponent/myComponent"));
        // Done only once the client lists ship 0 and marks the harbour built; the server boat must
        // then be waiting for its first fill.
        Assert.True(MainScene.Wait(5, () => IntermediateOrderModel.ShipIDList.Contains(0) && PlayerDate.Instance.FarmingBuildingMode.orderPort));
        Assert.Equal(Waiting, Boat.status);
        // GameSession.Start is called once more after the repair before returning.
        GameSession.Start();
    }

    static IntermediateOrderUICtrl OpenShips()
    {
        // Start runs first so RepairHarbour and the button press act on a started session.
        GameSession.Start();
        RepairHarbour();
        Assert.True(Host.Click(GameSession.PathOf(PanelMainUICtrl.instance.intermediateordersButton)));
        Assert.True(MainScene.Wait(3, () => UIMgr.Instance.isOpenUI("IntermediateOrderUI")));
        // After the screen reports open, one more second passes before its controller is returned.
        MainScene.Wait(1);
        return (IntermediateOrderUICtrl)UIMgr.Instance.GetUI("IntermediateOrderUI");
    }

    static void CloseShips()
    {
        Assert.True(Host.Click(Ships + "closeButton/closeButton"));
        Assert.True(MainScene.Wait(3, () => !UIMgr.Instance.isOpenUI("IntermediateOrderUI")));
    }

    /// <summary>The screen shows the ship in that state, its boxes at rest.</summary>
    static bool Shows(IntermediateOrderUICtrl ui, INTERMEDIATE_TICKET_STATUS status)
    {
        // Both the status and a stop in box movement are required, so a wait does not pass while
        // boxes are still animating.
        return ui.CurrentShip.ShipData.ActionType == status && !ui.IsBoxMoving;
    }

    static IntermediateBoxData FirstEmptyBox(IntermediateOrderUICtrl ui)
    {
        // Boxes are ordered by BoxID and the lowest empty one is returned; First throws when none
        // is empty.
        return ui.CurrentShip.ShipData.BoxDict.Values.OrderBy(b => b.BoxID).First(b => b.IsEmpty);
    }

    /// <summary>Fills the first empty box with the player's own items.</summary>
    static void FillWithOwnItems(IntermediateOrderUICtrl ui)
    {
        IntermediateBoxData box = FirstEmptyBox(ui);
        // Gives exactly the needed count, so the fill is paid from the warehouse and needs no
        // diamonds.
        Give(box.NeedProductId, box.NeedProductCount);
        FillFirstEmptyBox();
        // `box` is the data object picked before the click, so the wait watches that box change.
        Assert.True(MainScene.Wait(3, () => !box.IsEmpty));
    }

    /// <summary>Taps the first empty box and presses its fill button.</summary>
    static void FillFirstEmptyBox()
    {
        Assert.True(Host.Click(EmptyBox));
        MainScene.Wait(0.5f);
        // The fill button belongs to the tip that opens on the tapped box, hence the pause before
        // pressing it.
        Assert.True(Host.Click(Ships + "boxTip/selfFillButton"));
    }

    [Fact]
    public void TheShipsScreenFillsABoxFromTheWarehouseAndOneWithDiamondsForTheMissingItems()
    {
        IntermediateOrderUICtrl ui = OpenShips();
        IntermediateBoxData box = FirstEmptyBox(ui);
        Give(box.NeedProductId, box.NeedProductCount);
        // Client counts are read after the Give, so the drop checked below is exactly the fill's
        // cost.
        int held = WarehouseModel.GetItemCount(box.NeedProductId), exp = GamePlayerModel.UserData.Exp;
        uint stock = Stock((uint)box.NeedProductId), serverExp = GameSession.Player.Info.money.exp;

        FillFirstEmptyBox();

        Assert.True(MainScene.Wait(3, () => !box.IsEmpty));
        Assert.Equal(held - box.NeedProductCount, WarehouseModel.GetItemCount(box.NeedProductId));
        Assert.Equal(stock - (uint)box.NeedProductCount, Stock((uint)box.NeedProductId));
        // Filling pays the box's RewardExp at once, on the client and on the server.
        Assert.Equal(exp + box.RewardExp, GamePlayerModel.UserData.Exp);
        Assert.Equal(serverExp + (uint)box.RewardExp, GameSession.Player.Info.money.exp);
        // The server ticket is indexed by BoxID, so box 2 is checked at current_ticket[2].
        Assert.True(Boat.current_ticket[box.BoxID].fill_flag);

        IntermediateBoxData missing = FirstEmptyBox(ui);
        // Removes every held unit of the second box's item; if none are held this becomes Give(id,
        // 0).
        Give(missing.NeedProductId, -WarehouseModel.GetItemCount(missing.NeedProductId));
        // The server counts the missing items from its own stock, which earlier client-only changes may have left higher.
        GameSession.Player.Island.warehouse.pro_list.RemoveAll(i => i.product_id == missing.NeedProductId);
        SetDiamonds(100);
        uint serverDiamonds = GameSession.Player.Info.money.diamond;
        // Expected cost is the item's diamond price times the needed count: at 2 diamonds each and
        // 4 needed, 8, leaving 92 of the 100.
        int price = TableMgr.Instance.GetProductinInfoById(missing.NeedProductId).diamondPrices * missing.NeedProductCount;
        FillFirstEmptyBox();
        MainScene.Wait(1);
        // The missing-items panel opens on the info panel; this button pays for them in diamonds.
        Assert.True(Host.Pointer("UIRoot/PanelInfoUICtrl/stuffBtn", "click"));

        Assert.True(MainScene.Wait(3, () => !missing.IsEmpty));
        Assert.Equal(100 - price, GamePlayerModel.UserData.Diamond);
        Assert.Equal(serverDiamonds - (uint)price, GameSession.Player.Info.money.diamond);
        Assert.True(Boat.current_ticket[missing.BoxID].fill_flag);
        CloseShips();
    }

    [Fact]
    public void WithTooFewDiamondsForTheMissingItemsNoBoxIsFilled()
    {
        IntermediateOrderUICtrl ui = OpenShips();
        IntermediateBoxData box = FirstEmptyBox(ui);
        // Empties the warehouse of the needed item so the fill falls through to the diamond
        // purchase.
        Give(box.NeedProductId, -WarehouseModel.GetItemCount(box.NeedProductId));
        SetDiamonds(0);
        FillFirstEmptyBox();
        MainScene.Wait(1);

        Assert.True(Host.Pointer("UIRoot/PanelInfoUICtrl/stuffBtn", "click"));
        MainScene.Wait(2);

        // With 0 diamonds the purchase is refused: the box stays empty on both sides and no
        // diamonds change.
        Assert.True(box.IsEmpty);
        Assert.False(Boat.current_ticket[box.BoxID].fill_flag);
        Assert.Equal(0, GamePlayerModel.UserData.Diamond);
        // The answer is the diamond shop's prompt.
        Assert.True(Host.FindPath("UIRoot/PanelInfoUICtrl/costPanel").activeSelf);
        // The shop prompt is closed first, then the missing-items panel under it, before the ships
        // screen can be closed.
        Host.Click("UIRoot/PanelInfoUICtrl/costClose");
        Host.Click("UIRoot/PanelInfoUICtrl/stuffClose");
        CloseShips();
    }

    [Fact]
    public void ABoxAskedForHelpIsFilledByAFriendWhoIsThankedAndVisited()
    {
        // A separate server user is created to act as the helper; nothing here links the two as
        // friends.
        User friend = GameSession.Users.Create(GameSession.NewDevice());
        friend.Info.@base.name = "Helper";
        IntermediateOrderUICtrl ui = OpenShips();
        IntermediateBoxData box = FirstEmptyBox(ui);
        Assert.True(Host.Click(EmptyBox));
        MainScene.Wait(0.5f);

        Assert.True(Host.Click(Ships + "boxTip/requestHelpButton"));

        Assert.True(MainScene.Wait(3, () => box.IsRequireFriendHelp));
        // help_index is one past the box id: asking for help on box 0 stores 1.
        Assert.Equal((uint)box.BoxID + 1, Boat.help_index);

        // The friend fills it on their visit (1031): the server keeps who helped and tells the player (1034).
        Ticket_Box kept = Boat.current_ticket[box.BoxID];
        kept.fill_flag = true;
        kept.helper_id = friend.Id;
        kept.helper_name = "Helper";
        GameSession.Player.Push(1034, new Server_response_help_status { type = PRITANIA.CLIENT_REQUEST_HELP_TYPE.CLIENT_REQUEST_HELP_TYPE_INTERMEDIATE_NEW, grid = 0, box_id = (uint)box.BoxID, helper_id = friend.Id, helper_name = "Helper", helper_url = "" });
        // The box counts as filled only once the push has set both the fill and the helper id on
        // the client box.
        Assert.True(MainScene.Wait(3, () => !box.IsEmpty && box.HelperId == friend.Id));
        int points = GamePlayerModel.UserData.FriendshipPoint;
        uint serverPoints = GameSession.Player.Info.money.friend_score;

        Assert.True(Host.Click(HelpedBox));
        MainScene.Wait(1);
        // A helped box opens the thanks panel; before thanking it offers the thanks button.
        Assert.Contains("Say thanks", Host.VisibleTexts(ui.gameObject));
        Assert.True(Host.Click(Ships + "thanksPanel/thanksFriendButton"));

        Assert.True(MainScene.Wait(3, () => box.Thanks_flag));
        // Thanking adds LIKE_MOUNT friendship points to the player, on the client and on the
        // server, and marks the server ticket thanked.
        Assert.Equal(points + IntermediateOrderUICtrl.LIKE_MOUNT, GamePlayerModel.UserData.FriendshipPoint);
        Assert.Equal(serverPoints + IntermediateOrderUICtrl.LIKE_MOUNT, GameSession.Player.Info.money.friend_score);
        Assert.True(kept.thanks_flag);

        Assert.True(Host.Click(HelpedBox));
        MainScene.Wait(1);
        // A second tap on the same box shows it already thanked and offers the visit instead.
        Assert.Contains("Thanked", Host.VisibleTexts(ui.gameObject));
        Assert.True(Host.Click(Ships + "thanksPanel/accessFriendButton"));

        // Visiting closes the ships screen and opens the friend's island for the helper's id.
        Assert.True(MainScene.Wait(5, () => UIMgr.Instance.isOpenUI("PanelFriendMainUI") && !UIMgr.Instance.isOpenUI("IntermediateOrderUI")));
        Assert.Equal((int)friend.Id, APFriendIsLandModel.Instance.CurrentActiveFriendId);
        Assert.Contains("Helper", Host.VisibleTexts(UIMgr.Instance.GetUI("PanelFriendMainUI").gameObject));
        Assert.True(Host.Click("UIRoot/PanelFriendMainUI/BackButton"));
        // Done once the friend screen is gone and the game no longer runs in the friend model.
        Assert.True(MainScene.Wait(5, () => !UIMgr.Instance.isOpenUI("PanelFriendMainUI") && GameData.curPlayerModel != PlayerModel.FirendModel));
    }

    [Fact]
    public void AFriendsShipAskingForHelpIsFilledFromTheirIslandWithThePlayersItems()
    {
        GameSession.Start();
        User player = GameSession.Player;
        User friend = GameSession.Users.Create(GameSession.NewDevice());
        // The friend gets 300 exp and an idle harbour, which is the state the harbour reaches once
        // repaired.
        friend.Info.money.exp = 300;
        friend.Island.special.Single(s => s.grid == Harbour).status = Factory_status.FACTORY_STATUS_IDLE;
        // The friend's only boat is waiting and asks for help on box 0 (help_index 1), a box
        // needing 3 of item 101001 that pays 2 friend points to its filler.
        Intermediate_Ticket_Boat boat = new Intermediate_Ticket_Boat { boat_index = 0, status = Waiting, request_help = true, help_index = 1 };
        boat.current_ticket.Add(new Ticket_Box { need_product_id = 101001, need_product_count = 3, reward_product_id = 150016, reward_product_count = 150, reward_exp = 25, reward_friend_point = 2 });
        friend.Tickets.boat_list.Add(boat);
        // Friendship is added on both users so the friend shows in the player's list.
        friend.Friends.Add(player.Id);
        player.Friends.Add(friend.Id);
        try
        {
            // Gives the player exactly the 3 units the friend's box needs.
            Give(101001, 3);
            int wheat = WarehouseModel.GetItemCount(101001);
            uint stock = Stock(101001), serverPoints = player.Info.money.friend_score;
            Assert.True(Host.Click(GameSession.PathOf(PanelMainUICtrl.instance.friendButton)));
            Assert.True(MainScene.Wait(3, () => Object.FindObjectsOfType<FriendItem>().Any(f => f.SelfStruct.onlyID == friend.Id)));
            FriendItem row = Object.FindObjectsOfType<FriendItem>().First(f => f.SelfStruct.onlyID == friend.Id);
            // Visits the friend from their row in the friend list, then waits until the friend's
            // island is the active one.
            Assert.True(Host.Click(GameSession.PathOf(row.connecAndVisitBtn.transform)));
            Assert.True(MainScene.Wait(5, () => UIMgr.Instance.isOpenUI("PanelFriendMainUI") && APFriendIsLandModel.Instance.CurrentActiveFriendId == friend.Id));

            // On the friend's island, tapping the harbour opens the friend's ships screen.
            GameSession.Tap(Harbour);
            Assert.True(MainScene.Wait(3, () => UIMgr.Instance.isOpenUI("IntermediateOrderUI")));
            MainScene.Wait(1);
            FillFirstEmptyBox();

            // Filling writes to the friend's boat, not the player's; the player is recorded as
            // helper and loses the 3 items on both sides.
            Assert.True(MainScene.Wait(5, () => boat.current_ticket[0].fill_flag && !IntermediateOrderModel.ShipDict[0].ShipData.BoxDict[0].IsEmpty));
            Assert.Equal(player.Id, boat.current_ticket[0].helper_id);
            Assert.Equal(wheat - 3, WarehouseModel.GetItemCount(101001));
            Assert.Equal(stock - 3, Stock(101001));
            // The helper earns the box's reward_friend_point, 2 here.
            Assert.Equal(serverPoints + 2, player.Info.money.friend_score);
            CloseShips();
            Assert.True(Host.Click("UIRoot/PanelFriendMainUI/BackButton"));
            Assert.True(MainScene.Wait(5, () => !UIMgr.Instance.isOpenUI("PanelFriendMainUI") && GameData.curPlayerModel != PlayerModel.FirendModel));
        }
        finally
        {
            // Cleanup always runs: the player's friend link is removed and any screen left open is
            // closed, so a failed assertion does not leave the next test on the friend's island.
            player.Friends.Remove(friend.Id);
            if (UIMgr.Instance.isOpenUI("IntermediateOrderUI"))
                Host.Click(Ships + "closeButton/closeButton");
            MainScene.Wait(1);
            if (UIMgr.Instance.isOpenUI("PanelFriendMainUI"))
                Host.Click("UIRoot/PanelFriendMainUI/BackButton");
            MainScene.Wait(3);
        }
    }

    [Fact]
    public void ASentShipCalledBackWithDiamondsPaysItsRewardsAndWaitsWithANewOrder()
    {
        IntermediateOrderUICtrl ui = OpenShips();
        // Fills boxes one by one until none is empty, each paid from the warehouse.
        while (ui.CurrentShip.ShipData.BoxDict.Values.Any(b => b.IsEmpty))
            FillWithOwnItems(ui);
        // Boxes are captured before sending so their rewards can be summed after collection.
        IntermediateBoxData[] boxes = ui.CurrentShip.ShipData.BoxDict.Values.ToArray();

        Assert.True(Host.Click(Ships + "sendShipButton/sendShipButton"));

        Assert.True(MainScene.Wait(4, () => Shows(ui, AtSea)));
        Assert.Equal(AtSea, Boat.status);
        SetDiamonds(100);
        uint serverDiamonds = GameSession.Player.Info.money.diamond;
        // The expected skip price is the one for 3600 seconds.
        int cost = ComUtil.GetSkipDiamondByTime(3600);

        Assert.True(Host.Click(Ships + "arrivalSkipButton/arrivalSkipButton"));

        Assert.True(MainScene.Wait(4, () => Shows(ui, Back)));
        Assert.Equal(100 - cost, GamePlayerModel.UserData.Diamond);
        Assert.Equal(serverDiamonds - (uint)cost, GameSession.Player.Info.money.diamond);
        int gold = GamePlayerModel.UserData.Gold;
        uint serverGold = GameSession.Player.Info.money.money;
        // First throws if every box pays 150016; only the first other reward item is checked
        // below.
        IntermediateBoxData item = boxes.First(b => b.RewardProductId != 150016);
        int items = WarehouseModel.GetItemCount(item.RewardProductId);
        uint stock = Stock((uint)item.RewardProductId);
        // Counts of all boxes paying 150016 are summed, and the gold checks below expect exactly
        // that sum.
        int coins = boxes.Where(b => b.RewardProductId == 150016).Sum(b => b.RewardProductCount);

        // RewardBox reaches the first box still showing a reward, so one tap per box collects them
        // all.
        for (int i = 0; i < boxes.Length; i++)
        {
            Assert.True(Host.Click(RewardBox));
            MainScene.Wait(1);
        }

        // Once everything is collected the ship waits again with a new order: every server ticket
        // unfilled and every client box empty.
        Assert.True(MainScene.Wait(8, () => Shows(ui, Waiting)));
        Assert.Equal(gold + coins, GamePlayerModel.UserData.Gold);
        Assert.Equal(serverGold + (uint)coins, GameSession.Player.Info.money.money);
        Assert.Equal(items + item.RewardProductCount, WarehouseModel.GetItemCount(item.RewardProductId));
        Assert.Equal(stock + (uint)item.RewardProductCount, Stock((uint)item.RewardProductId));
        Assert.Equal(Waiting, Boat.status);
        Assert.True(Boat.current_ticket.TrueForAll(b => !b.fill_flag));
        Assert.True(ui.CurrentShip.ShipData.BoxDict.Values.All(b => b.IsEmpty));
        CloseShips();
    }

    [Fact]
    public void AShipNotYetFullIsSentOnlyOnceThePlayerConfirms()
    {
        // With OneNoMan at 1, sending a ship that still has empty boxes first asks for
        // confirmation.
        PlayerPrefs.SetInt("OneNoMan", 1);
        IntermediateOrderUICtrl ui = OpenShips();
        FillWithOwnItems(ui);

        Assert.True(Host.Click(Ships + "sendShipButton/sendShipButton"));
        MainScene.Wait(1);

        // Until the player answers, the server boat stays waiting.
        Assert.Equal(Waiting, Boat.status);
        Assert.True(Host.Click("UIRoot/PanelInfoUICtrl/deleteleft/deleteYes"));
        Assert.True(MainScene.Wait(4, () => Shows(ui, AtSea)));
        Assert.Equal(AtSea, Boat.status);
        // Confirming also stores OneNoMan as 0.
        Assert.Equal(0, PlayerPrefs.GetInt("OneNoMan", 1));
        CloseShips();
    }

    [Fact]
    public void WithTooFewDiamondsTheShipStaysAtSea()
    {
        IntermediateOrderUICtrl ui = OpenShips();
        // The ship may already be at sea from earlier state; it is sent only if still waiting.
        if (ui.CurrentShip.ShipData.ActionType == Waiting)
        {
            FillWithOwnItems(ui);
            // OneNoMan at 0 means the part-filled ship is sent with no confirmation.
            PlayerPrefs.SetInt("OneNoMan", 0);
            Assert.True(Host.Click(Ships + "sendShipButton/sendShipButton"));
            Assert.True(MainScene.Wait(4, () => Shows(ui, AtSea)));
        }
        // Diamonds are saved here and restored at the end, since the test leaves the player with
        // 1.
        int diamonds = GamePlayerModel.UserData.Diamond;
        SetDiamonds(1);

        Assert.True(Host.Click(Ships + "arrivalSkipButton/arrivalSkipButton"));
        MainScene.Wait(1);

        // With 1 diamond the skip is refused: the ship stays at sea on both sides, no diamond is
        // spent, and the shop prompt appears.
        Assert.Equal(AtSea, ui.CurrentShip.ShipData.ActionType);
        Assert.Equal(AtSea, Boat.status);
        Assert.Equal(1, GamePlayerModel.UserData.Diamond);
        Assert.True(Host.FindPath("UIRoot/PanelInfoUICtrl/costPanel").activeSelf);
        Host.Click("UIRoot/PanelInfoUICtrl/costClose");
        CloseShips();
        SetDiamonds(diamonds);
    }
}
