/*
 * Drives the black market screens with scripted commands against a player record shaped on the
 * server side, then checks the log text and the changed record. NewPlayer builds the record. Run
 * wraps the commands with a wait, a tap on the market's grid cell and a closing quit. Order and
 * Count read order status and warehouse stock back afterwards. Each test builds its own player, so
 * no state passes between tests.
 */
using System.Linq;
using RALREREL;
using Xunit;

/// <summary>The black market's normal and limited orders, through the screens the start program builds, for new players of level 10 with a black market.</summary>
public class BlackMarketTests
{
    const string Market = "UIRoot/PanelBlackUI/";
    const string Normal = Market + "wrapContent/content/content/";
    const string Limited = Market + "limitOrderPanel/limitOrderPanel/";
    /// <summary>
    /// Grid cell of the market building; Run taps it once before any test command.
    /// </summary>
    const uint Grid = 280030;

    /// <summary>A new player of level 10 with 100 diamonds, five of each product the orders ask, and a black market (finished when built is false, else just built).</summary>
    static User NewPlayer(bool built)
    {
        GameSession.Start();
        User user = GameSession.Users.Create(GameSession.NewDevice());
        user.Info.money.exp = 2850;
        user.Info.money.diamond = 100;
        // The special building with id 60008 is set to BUILDING or IDLE; Single throws if the
        // island has none or several.
        Island.SetStatusNamed(user.Island.special.Single(b => b.id == 60008), built ? "BUILDING" : "IDLE");
        // Cleared first so every product starts at exactly five and Count can check exact totals;
        // a product not listed, such as 113003, counts as zero.
        user.Island.warehouse.pro_list.Clear();
        foreach (uint product in new uint[] { 111002, 101002, 102001, 103001, 111001 })
            user.Island.warehouse.pro_list.Add(new Warehouse_info { product_id = product, product_count = 5 });
        return user;
    }

    /// <summary>
    /// Every run starts with a wait of 15, a tap on Grid and a wait of 3: for a just-built market
    /// that tap collects the building, for a finished one it opens the market. The appended quit
    /// ends the run so the returned log is complete.
    /// </summary>
    static string Run(User user, params string[] commands)
    {
        return GameSession.Run(user.Key, new[] { "wait 15", "tap " + Grid, "wait 3" }.Concat(commands).Concat(new[] { "quit" }).ToArray());
    }

    static Black_market_ticket Order(User user, BLACK_MARKET_TYPE type, uint slot)
    {
        // Single throws when no order, or more than one, has this type and slot, so a missing
        // order fails the test here.
        return user.Tickets.black_market_list.black_market.Single(o => o.market_type == type && o.only_id == slot);
    }

    static uint Count(User user, uint product)
    {
        // SingleOrDefault gives 0 for a product with no entry, and throws if the product has two
        // entries.
        return user.Island.warehouse.pro_list.Where(i => i.product_id == product).Select(i => i.product_count).SingleOrDefault();
    }

    [Fact]
    public void TheJustBuiltMarketLoadsItsOrdersAndItsNormalOrdersAreFinishedSkippedDeletedAndAdded()
    {
        User user = NewPlayer(true);

        // The second tap on Grid opens the finished market; the normal tab is chosen, order 00 is
        // finished and skipped, order 01 deleted through the confirmation dialog, slot 03 bought,
        // and ui dumps the screens.
        string output = Run(user, "tap " + Grid, "wait 3", "click " + Market + "normalNotSelectedButton/normalNotSelectedButton", "wait 1",
            "click " + Normal + "00/completeButton/completeButton", "wait 2", "click " + Normal + "00/skipButton/skipButton", "wait 2",
            "click " + Normal + "01/deleteButton/deleteButton", "wait 1", "click UIRoot/PanelInfoUICtrl/deleteleft/deleteYes", "wait 2",
            "click " + Normal + "03/unlockButton/unlockButton", "wait 2", "ui");

        // Collecting the finished building asks for the orders (305) before the market opens.
        Assert.Contains("ID 305(", output.Substring(output.IndexOf("ID 289(")));
        // The Substring above throws if 289 is absent and only searches after it, so 305 must
        // follow 289 in the log.
        Assert.Contains("[PanelBlackUI]\n", output);
        // The limited orders' complete buttons set up their shine on blank art.
        Assert.DoesNotContain("Exception", output);
        // The first order takes two bread for two nails; the skip of its half-hour wait costs 6 diamonds, the fourth slot 10.
        Assert.Equal(3u, Count(user, 111002));
        Assert.Equal(2u, Count(user, 113003));
        // Worked: 100 - 6 - 10 leaves 84, so deleting the normal order takes no diamonds.
        Assert.Equal(100u - 6 - 10, user.Info.money.diamond);
        // Slot 0 is IDLE again after the skip, slot 1 stays DEL_OR_FINISH after its deletion, and
        // the bought slot 3 is IDLE.
        Assert.Equal(BLACK_MARKET_STATUS.BLACK_STATUS_IDLE, Order(user, BLACK_MARKET_TYPE.BLACK_MARKET_NORMAL, 0).status);
        Assert.Equal(BLACK_MARKET_STATUS.BLACK_STATUS_DEL_OR_FINISH, Order(user, BLACK_MARKET_TYPE.BLACK_MARKET_NORMAL, 1).status);
        Assert.Equal(BLACK_MARKET_STATUS.BLACK_STATUS_IDLE, Order(user, BLACK_MARKET_TYPE.BLACK_MARKET_NORMAL, 3).status);
    }

    [Fact]
    public void ALimitedOrderIsStartedAndFinishedForDiamondsAndTheNextSlotIsBoughtAndAnOrderDeleted()
    {
        User user = NewPlayer(false);

        // Without a tab click the limited panel is used: slot 0 is started, then completed; slot 1
        // is bought and its order deleted through the same confirmation dialog.
        string output = Run(user, "click " + Limited + "LimitOrder_0/startButton", "wait 3", "click " + Limited + "LimitOrder_0/completeButton", "wait 3",
            "click " + Limited + "LimitOrder_1/unlockButton", "wait 3", "click " + Limited + "LimitOrder_1/deleteButton", "wait 1",
            "click UIRoot/PanelInfoUICtrl/deleteleft/deleteYes", "wait 2", "ui");

        // The logged request for the limited completion carries act_type 4 and market_type 1.
        Assert.Contains("ID 529(0x211)的消息, 消息内容：{\"act_type\":4,\"market_type\":1,", output);
        // Two milk pay 5 diamonds; the second slot costs 10, a deleted limited order 15.
        Assert.Equal(3u, Count(user, 103001));
        // Worked: 100 + 5 gives 105, less 10 for slot 1 and 15 for the deletion, leaves 80.
        Assert.Equal(100u + 5 - 10 - 15, user.Info.money.diamond);
        // Both limited slots end in DEFAULT, and exactly two limited orders remain in the list.
        Assert.Equal(BLACK_MARKET_STATUS.BLACK_STATUS_DEFAULT, Order(user, BLACK_MARKET_TYPE.BLACK_MARKET_LIMITED, 0).status);
        Assert.Equal(BLACK_MARKET_STATUS.BLACK_STATUS_DEFAULT, Order(user, BLACK_MARKET_TYPE.BLACK_MARKET_LIMITED, 1).status);
        Assert.Equal(2, user.Tickets.black_market_list.black_market.Count(o => o.market_type == BLACK_MARKET_TYPE.BLACK_MARKET_LIMITED));
    }

    [Fact]
    public void ADeletedNormalOrderGetsANewOneWhenItsWaitEnds()
    {
        User user = NewPlayer(false);
        // The order list is replaced with this single deleted normal order whose create time lies
        // 20 ahead of now; only_id is left unset, and both the expected message and the lookup use
        // slot 0.
        Black_market_ticket waiting = new Black_market_ticket { market_type = BLACK_MARKET_TYPE.BLACK_MARKET_NORMAL, status = BLACK_MARKET_STATUS.BLACK_STATUS_DEL_OR_FINISH };
        waiting.need_item = new Need_item { need_id = 111002, need_num = 2 };
        waiting.reward_item = new Reward_item { reward_id = 113003, reward_num = 2 };
        waiting.normal_create_time = Island.Now() + 20;
        user.Tickets.black_market_list = new Black_market_ticket_info();
        user.Tickets.black_market_list.black_market.Add(waiting);

        // GameSession.Run is called directly, without Run's tap, so the market never opens; the
        // wait of 25 passes the create time and the client itself asks for the new order with
        // act_type 6.
        string output = GameSession.Run(user.Key, "wait 25", "quit");

        Assert.Contains("ID 529(0x211)的消息, 消息内容：{\"act_type\":6,\"market_type\":2,\"use_diamond\":false,\"only_id\":0}", output);
        Assert.Equal(BLACK_MARKET_STATUS.BLACK_STATUS_IDLE, Order(user, BLACK_MARKET_TYPE.BLACK_MARKET_NORMAL, 0).status);
    }

    [Fact]
    public void FinishingANormalOrderWithoutItsProductsOpensTheMissingItemsDialogAndSendsNothing()
    {
        User user = NewPlayer(false);
        // With bread 111002 gone, order 00, which asks for two bread, cannot be finished from the
        // warehouse.
        user.Island.warehouse.pro_list.RemoveAll(i => i.product_id == 111002);

        string output = Run(user, "click " + Market + "normalNotSelectedButton/normalNotSelectedButton", "wait 1",
            "click " + Normal + "00/completeButton/completeButton", "wait 2", "ui");

        // No black market request (529) may appear at all, and the order stays IDLE.
        Assert.DoesNotContain("ID 529(", output);
        Assert.Equal(BLACK_MARKET_STATUS.BLACK_STATUS_IDLE, Order(user, BLACK_MARKET_TYPE.BLACK_MARKET_NORMAL, 0).status);
        // The search starts at the click's last log line, so the dialog must appear after it;
        // Substring throws if the click was never logged.
        Assert.Contains("[PanelInfoUICtrl]\n  Missing items\n", output.Substring(output.LastIndexOf("clicked " + Normal + "00/completeButton")));
    }
}
