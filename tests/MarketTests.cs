/*
 * Sets up server-side players, stalls and warehouses, then runs the client through scripts with
 * GameSession.Run and checks both the logged text and the server records. Player creates the
 * acting player, Sell writes a stall slot for any player, Count reads warehouse stock, and
 * Messages pulls logged message bodies out as JSON for the casino test. Tests that borrow the
 * shared second user or the session player put their stall slots back afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using QUABEVEX;
using RALREREL;
using UnityEngine;
using Xunit;

/// <summary>
/// The trade stall, the import port and the casino, through the start program: each job runs as a
/// player of level 10 whose island the server holds before the first login (stall and port built,
/// wheat in the warehouse), so the map taps reach the buildings.
/// </summary>
public class MarketTests
{
    const uint Wheat = 101001;
    /// <summary>
    /// This is the name of the cloned stall box object that the pointer commands press.
    /// </summary>
    const string Box = "TradeMarketBox(Clone)";

    static User Player(string device, uint gold, uint diamonds, uint wheat)
    {
        GameSession.Start();
        User user = GameSession.Users.Create(device);
        user.Info.money.exp = 2850;
        user.Info.money.money = gold;
        user.Info.money.diamond = diamonds;
        // Both buildings are written straight into the server's island before any login: the one
        // already at grid 260044, and a special building of kind 60007 added at grid 200064. The
        // client therefore loads them in this state.
        Island.Set(Island.Find(user.Island, 260044), "status", 4u);
        Island.Set(Island.Add(user.Island, CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_SPECIAL, 200064, 60007, Building_direction.DIRECTION_NORTH, 0), "status", 4u);
        // Clearing first makes Count start exactly at the wheat given; with 0 there is no wheat
        // entry at all.
        user.Island.warehouse.pro_list.Clear();
        if (wheat > 0)
        {
            user.Island.warehouse.pro_list.Add(new Warehouse_info { product_id = Wheat, product_count = wheat });
        }
        return user;
    }

    static uint Count(User user, uint product)
    {
        Warehouse_info item = user.Island.warehouse.pro_list.Find(i => i.product_id == product);
        // A product with no warehouse entry counts as 0 rather than failing.
        return item == null ? 0 : item.product_count;
    }

    /// <summary>
    /// Writes one stall slot of any player directly on the server. The tests use it to set up a
    /// sale and to put shared players' slots back afterwards.
    /// </summary>
    static void Sell(User seller, uint position, COMMODITY_STATUS status, uint count, uint price)
    {
        User_trademarket_ticket_info slot = GameSession.Users.StallSlot(seller, position);
        slot.status = status;
        slot.product_id = Wheat;
        slot.product_count = count;
        slot.price = price;
    }

    /// <summary>The bodies of the messages with this id the client logged (sent or received).</summary>
    static List<JsonElement> Messages(string output, string id)
    {
        // Each match captures everything after the log prefix up to the line end and parses it as
        // JSON. The id appears in decimal, followed by its hex form in parentheses. A body that
        // isn't valid JSON makes JsonDocument.Parse throw.
        return Regex.Matches(output, "ID " + id + @"\(0x[0-9A-F]+\)的消息, 消息内容：(.*)")
            .Select(m => JsonDocument.Parse(m.Groups[1].Value).RootElement).ToList();
    }

    [Fact]
    public void OwnStallCollectsSellsTakesBackAndBuysASlot()
    {
        string device = GameSession.NewDevice();
        // The player starts with 2000 gold, 12 diamonds and 10 wheat; slot 0 then holds a finished
        // sale of 3 wheat for 15 gold in total.
        User user = Player(device, 2000, 12, 10);
        Sell(user, 0, COMMODITY_STATUS.COMMODITY_STATUS_SELLED, 3, 15);

        // The first box press collects the sold slot. The second opens the sale panel and puts 5
        // wheat on sale at a raised price. The third opens the take-back prompt, paid in diamonds.
        // Last, a new slot is bought.
        string output = GameSession.Run(device, "wait 22", "tap 260044", "wait 2",
            "pointer " + Box + " down", "wait 2",
            "pointer " + Box + " down", "wait 2", "click OnePanel", "click addPriceButton/addPriceButton",
            "click sellProuctButton/sellProuctButton", "wait 2", "ui",
            "pointer " + Box + " down", "wait 1", "ui", "click shelveConsumptionDiamondButton/shelveConsumptionDiamondButton", "wait 2", "ui",
            "click addNewBoxButton/addNewBoxButton", "wait 2", "ui", "quit");

        string onSale = output.Substring(output.IndexOf("clicked sellProuctButton"));
        Assert.Contains("X16", onSale);
        Assert.Contains("x5", onSale);
        // The take-back prompt is filled with the slot's count, and once taken back the shelf shows the slot empty.
        string takeBack = output.Substring(output.LastIndexOf("down on " + Box));
        Assert.Contains("  X5\n", takeBack.Substring(0, takeBack.IndexOf("clicked shelveConsumptionDiamondButton")));
        Assert.DoesNotContain("x5\n  Choose an item", takeBack.Substring(takeBack.IndexOf("clicked shelveConsumptionDiamondButton")));
        // Gold is 2000 + 15 collected = 2015. Wheat is 10 − 5 put on sale + 5 taken back = 10.
        // Diamonds fall from 12 to 2 across the take-back and the new slot, which brings the stall
        // to 4 slots.
        Assert.Equal(2015u, user.Info.money.money);
        Assert.Equal(COMMODITY_STATUS.COMMODITY_STATUS_IDLE, user.Stall.list.Single(s => s.position == 0).status);
        Assert.Equal(10u, Count(user, Wheat));
        Assert.Equal(4, user.Stall.list.Count);
        Assert.Equal(2u, user.Info.money.diamond);
        Assert.Contains("gold 2015, diamonds 0,", output);
    }
    [Fact]
    public void PortShowsTheImportersStallsAndSendsTheTraderOff()
    {
        string device = GameSession.NewDevice();
        User user = Player(device, 2000, 20, 0);
        // The other server player sells 5 wheat for 20, so the port has something to list.
        Sell(GameSession.Users.SecondUser, 0, COMMODITY_STATUS.COMMODITY_STATUS_SELLING, 5, 20);

        string output = GameSession.Run(device, "wait 22", "tap 200064", "wait 2", "ui",
            "click tradeButton/tradeButton", "wait 2", "click PlayerButton", "wait 2", "ui", "quit");

        string port = output.Substring(output.IndexOf("[PortOfEntryUI]"));
        Assert.Contains("Neighbour", port);
        Assert.Contains("x5", port);
        // Opening the port sends the trader out after wheat.
        Assert.Equal(NPC_ACT_STATE.NPC_ACT_STATE_RUNNING, user.Trader.status);
        Assert.Equal(101001u, user.Trader.find_product_id);
        // PlayerButton opens the neighbour's stall, which shows the price of 20.
        string stall = output.Substring(output.IndexOf("clicked PlayerButton"));
        Assert.Contains("[TradeMarketUI]", stall);
        Assert.Contains("X20", stall);
    }

    [Fact]
    public void BuyingFromAStallThroughThePortPaysAndTellsTheSeller()
    {
        GameSession.Start();
        // The session's own player is the seller; the buyer logs in on a separate device.
        User seller = GameSession.Player;
        Sell(seller, 0, COMMODITY_STATUS.COMMODITY_STATUS_SELLING, 3, 9);
        User neighbour = GameSession.Users.SecondUser;
        // The neighbour's slot is emptied for this run, so the stall box the buyer presses holds
        // the seller's wheat. It is put back to 5 for 20 right after Run.
        Sell(neighbour, 0, COMMODITY_STATUS.COMMODITY_STATUS_IDLE, 0, 0);
        string device = GameSession.NewDevice();
        User buyer = Player(device, 2000, 20, 0);

        string output = GameSession.Run(device, "wait 22", "tap 200064", "wait 2", "click PlayerButton", "wait 2",
            "pointer " + Box + " down", "wait 3", "ui", "quit");
        Sell(neighbour, 0, COMMODITY_STATUS.COMMODITY_STATUS_SELLING, 5, 20);

        Assert.Equal(3u, Count(buyer, Wheat));
        // The buyer pays 9 for 3 wheat: 2000 − 9 = 1991.
        Assert.Equal(1991u, buyer.Info.money.money);
        Assert.Contains("gold 1991,", output);
        User_trademarket_ticket_info slot = seller.Stall.list.Single(s => s.position == 0);
        Assert.Equal(COMMODITY_STATUS.COMMODITY_STATUS_SELLED, slot.status);
        Assert.Equal(buyer.Id, slot.buyer_user_id);
        // The seller's running client must learn of the sale: building 60006 gets an order tip
        // within 5 seconds.
        Assert.True(MainScene.Wait(5, () => PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(60006, 0).orderTip != null));
        // Empties the seller's slot, so later tests start without this sale.
        Sell(seller, 0, COMMODITY_STATUS.COMMODITY_STATUS_IDLE, 0, 0);
    }

    [Fact]
    public void BuyingWithTooLittleGoldShowsTheShortfallAndBuysNothing()
    {
        string device = GameSession.NewDevice();
        // 5 gold against a price of 20 leaves a shortfall of 15, which the panel must show.
        User buyer = Player(device, 5, 20, 0);
        Sell(GameSession.Users.SecondUser, 0, COMMODITY_STATUS.COMMODITY_STATUS_SELLING, 5, 20);

        string output = GameSession.Run(device, "wait 22", "tap 200064", "wait 2", "click PlayerButton", "wait 2",
            "pointer " + Box + " down", "wait 2", "ui", "quit");

        // Message 1541 must never be logged, and gold, warehouse and stall all stay as they were.
        Assert.DoesNotContain("ID 1541", output);
        Assert.Equal(0u, Count(buyer, Wheat));
        Assert.Equal(5u, buyer.Info.money.money);
        Assert.Equal(COMMODITY_STATUS.COMMODITY_STATUS_SELLING, GameSession.Users.SecondUser.Stall.list.Single(s => s.position == 0).status);
        string answer = output.Substring(output.LastIndexOf("[PanelInfoUICtrl]"));
        Assert.Contains("Get more coins?", answer);
        Assert.Contains("15", answer);
    }

    [Fact]
    public void CasinoSpinsOnAFreeSpinATicketAndDiamondsAndPaysTheDrawnPrize()
    {
        string device = GameSession.NewDevice();
        User user = Player(device, 2000, 30, 0);
        // Adds a casino (kind 60010) at grid 200058, one free spin and one ticket (product
        // 150014).
        Island.Set(Island.Add(user.Island, CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_SPECIAL, 200058, 60010, Building_direction.DIRECTION_NORTH, 0), "status", 4u);
        user.Island.free_gambling_count = 1;
        user.Island.warehouse.pro_list.Add(new Warehouse_info { product_id = 150014, product_count = 1 });

        // The wheel on the free spin, then on the ticket; the slot machine on diamonds (or a ticket won).
        string output = GameSession.Run(device, "wait 22", "tap 200058", "wait 3", "ui", "click game1", "wait 2",
            "click green", "wait 7", "click green", "wait 7", "ui", "click backButton/backButton", "wait 2", "click game2",
            "wait 2", "click green", "wait 2", "click stuffBtn", "wait 13", "click Close", "wait 2", "ui", "quit");

        // These are the act_type values of the 2053 requests, in order. The test expects 1 for the
        // free spin, 3 for the ticket, then 2 for diamonds or 3 for a ticket won by the first
        // spins.
        List<int> acts = Messages(output, "2053").Select(m => m.GetProperty("act_type").GetInt32()).ToList();
        List<JsonElement> prizes = Messages(output, "2054").SelectMany(m => m.GetProperty("list").EnumerateArray()).ToList();
        // Sums each prize id over all 2054 replies; Won gives 0 for an id never drawn.
        Dictionary<uint, long> won = prizes.GroupBy(p => p.GetProperty("id").GetUInt32()).ToDictionary(g => g.Key, g => g.Sum(p => p.GetProperty("count").GetInt64()));
        long Won(uint id) => won.TryGetValue(id, out long count) ? count : 0;
        // This is the diamond price of one ticket; each diamond spin costs that much.
        int price = TableMgr.Instance.GetProductinInfoById(150014).diamondPrices;
        Assert.Equal(3, Messages(output, "2054").Count);
        Assert.Equal(new[] { 1, 3 }, acts.Take(2));
        Assert.Contains(acts[2], new[] { 2, 3 });
        Assert.Equal(0u, user.Island.free_gambling_count);
        // Tickets are the 1 given, minus each spin paid with a ticket, plus the tickets won. With
        // spins 1, 3, 2 and no ticket won, that is 1 − 1 + 0 = 0.
        Assert.Equal(1 - acts.Count(a => a == 3) + Won(150014), Count(user, 150014));
        Assert.Equal(2000 + Won(150016), user.Info.money.money);
        // Diamonds are 30 minus the price for each diamond spin, plus the diamonds won; gold is
        // likewise 2000 plus the gold won.
        Assert.Equal(30 - price * acts.Count(a => a == 2) + Won(150017), user.Info.money.diamond);
        // Prize ids below 150000 are goods. The warehouse held none before, so each must be there
        // in exactly the amount won.
        Assert.All(won.Keys.Where(id => id < 150000), id => Assert.Equal(Won(id), Count(user, id)));
        // The client shows the free spin and the ticket until they are spent, and ends with the server's gold and diamonds.
        string[] screens = output.Split("[PanelCasino]");
        // Splitting on the panel name gives the text before the first casino dump and then one
        // part per dump; each part's panel text ends at the next '['. Three parts mean exactly two
        // dumps: the first still shows Skip and x1, the second no Skip.
        Assert.Contains("Skip", screens[1].Split('[')[0]);
        Assert.Contains("x1", screens[1].Split('[')[0]);
        Assert.DoesNotContain("Skip", screens[2].Split('[')[0]);
        Assert.Equal(3, screens.Length);
        // The last main-screen dump must show the server's final gold and diamonds.
        Assert.Contains("gold " + user.Info.money.money + ", diamonds " + user.Info.money.diamond + ",", screens[2].Substring(screens[2].LastIndexOf("[PanelMainUI]")));
    }
}
