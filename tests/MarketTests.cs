using System.Linq;
using QUABEVEX;
using RALREREL;
using UnityEngine;
using Xunit;

/// <summary>
/// The trade stall and the import port, through the start program: each job runs as a player of
/// level 10 whose island the server holds before the first login (stall and port built, wheat in
/// the warehouse), so the map taps reach the buildings.
/// </summary>
public class MarketTests
{
    const uint Wheat = 101001;
    const string Box = "TradeMarketBox(Clone)";

    static User Player(string device, uint gold, uint diamonds, uint wheat)
    {
        GameSession.Start();
        User user = GameSession.Users.Create(device);
        user.Info.money.exp = 2850;
        user.Info.money.money = gold;
        user.Info.money.diamond = diamonds;
        Island.Set(Island.Find(user.Island, 260044), "status", 4u);
        Island.Set(Island.Add(user.Island, CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_SPECIAL, 200064, 60007, Building_direction.DIRECTION_NORTH, 0), "status", 4u);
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
        return item == null ? 0 : item.product_count;
    }

    static void Sell(User seller, uint position, COMMODITY_STATUS status, uint count, uint price)
    {
        User_trademarket_ticket_info slot = GameSession.Users.StallSlot(seller, position);
        slot.status = status;
        slot.product_id = Wheat;
        slot.product_count = count;
        slot.price = price;
    }

    [Fact]
    public void OwnStallCollectsSellsTakesBackAndBuysASlot()
    {
        string device = GameSession.NewDevice();
        User user = Player(device, 2000, 12, 10);
        Sell(user, 0, COMMODITY_STATUS.COMMODITY_STATUS_SELLED, 3, 15);

        string output = GameSession.Run(device, "wait 22", "tap 260044", "wait 2",
            "pointer " + Box + " down", "wait 2",
            "pointer " + Box + " down", "wait 2", "click OnePanel", "click addPriceButton/addPriceButton",
            "click sellProuctButton/sellProuctButton", "wait 2", "ui",
            "pointer " + Box + " down", "wait 1", "click shelveConsumptionDiamondButton/shelveConsumptionDiamondButton", "wait 2",
            "click addNewBoxButton/addNewBoxButton", "wait 2", "ui", "quit");

        string onSale = output.Substring(output.IndexOf("clicked sellProuctButton"));
        Assert.Contains("X16", onSale);
        Assert.Contains("x5", onSale);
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
        Sell(GameSession.Users.SecondUser, 0, COMMODITY_STATUS.COMMODITY_STATUS_SELLING, 5, 20);

        string output = GameSession.Run(device, "wait 22", "tap 200064", "wait 2", "ui",
            "click tradeButton/tradeButton", "wait 2", "click PlayerButton", "wait 2", "ui", "quit");

        string port = output.Substring(output.IndexOf("[PortOfEntryUI]"));
        Assert.Contains("Neighbour", port);
        Assert.Contains("x5", port);
        Assert.Equal(NPC_ACT_STATE.NPC_ACT_STATE_RUNNING, user.Trader.status);
        Assert.Equal(101001u, user.Trader.find_product_id);
        string stall = output.Substring(output.IndexOf("clicked PlayerButton"));
        Assert.Contains("[TradeMarketUI]", stall);
        Assert.Contains("X20", stall);
    }

    [Fact]
    public void BuyingFromAStallThroughThePortPaysAndTellsTheSeller()
    {
        GameSession.Start();
        User seller = GameSession.Users.Find(GameSession.Device);
        Sell(seller, 0, COMMODITY_STATUS.COMMODITY_STATUS_SELLING, 3, 9);
        User neighbour = GameSession.Users.SecondUser;
        Sell(neighbour, 0, COMMODITY_STATUS.COMMODITY_STATUS_IDLE, 0, 0);
        string device = GameSession.NewDevice();
        User buyer = Player(device, 2000, 20, 0);

        string output = GameSession.Run(device, "wait 22", "tap 200064", "wait 2", "click PlayerButton", "wait 2",
            "pointer " + Box + " down", "wait 3", "ui", "quit");
        Sell(neighbour, 0, COMMODITY_STATUS.COMMODITY_STATUS_SELLING, 5, 20);

        Assert.Equal(3u, Count(buyer, Wheat));
        Assert.Equal(1991u, buyer.Info.money.money);
        Assert.Contains("gold 1991,", output);
        User_trademarket_ticket_info slot = seller.Stall.list.Single(s => s.position == 0);
        Assert.Equal(COMMODITY_STATUS.COMMODITY_STATUS_SELLED, slot.status);
        Assert.Equal(buyer.Id, slot.buyer_user_id);
        Assert.True(MainScene.Wait(5, () => PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(60006, 0).orderTip != null));
        Sell(seller, 0, COMMODITY_STATUS.COMMODITY_STATUS_IDLE, 0, 0);
    }

    [Fact]
    public void BuyingWithTooLittleGoldShowsTheShortfallAndBuysNothing()
    {
        string device = GameSession.NewDevice();
        User buyer = Player(device, 5, 20, 0);
        Sell(GameSession.Users.SecondUser, 0, COMMODITY_STATUS.COMMODITY_STATUS_SELLING, 5, 20);

        string output = GameSession.Run(device, "wait 22", "tap 200064", "wait 2", "click PlayerButton", "wait 2",
            "pointer " + Box + " down", "wait 2", "ui", "quit");

        Assert.DoesNotContain("ID 1541", output);
        Assert.Equal(0u, Count(buyer, Wheat));
        Assert.Equal(5u, buyer.Info.money.money);
        Assert.Equal(COMMODITY_STATUS.COMMODITY_STATUS_SELLING, GameSession.Users.SecondUser.Stall.list.Single(s => s.position == 0).status);
        string answer = output.Substring(output.LastIndexOf("[PanelInfoUICtrl]"));
        Assert.Contains("Get more diamonds?", answer);
        Assert.Contains("15", answer);
    }
}
