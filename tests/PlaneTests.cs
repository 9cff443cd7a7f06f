/*
 * Tests the cargo plane by running the start program as a separate game session for a stored user,
 * then reading that user's records and the printed output. NewPlayer edits a fresh user before its
 * first run, Run wraps the click commands, and the assertions compare money, stock, tickets and
 * logged messages with fixed amounts. The last test runs two users in turn and restores the shared
 * second user afterwards.
 */
using System.Linq;
using PRITANIA;
using RALREREL;
using Xunit;

/// <summary>The airport's cargo plane (advanced orders), through the screens the start program builds, for new players of level 10 whose airport stands finished.</summary>
public class PlaneTests
{
    const string Plane = "UIRoot/AdvancedOrderUI/";
    /// <summary>
    /// A complete command, not just a path, so it is passed to Run as it stands.
    /// </summary>
    const string OpenPlane = "click UIRoot/PanelMainUI/RightGamePsotion2/RightGamePsotion2/highorderButton/highorderButton";
    /// <summary>
    /// Map grid of the airport, used for the tap command and to find the building again in the
    /// cleanup.
    /// </summary>
    const uint Airport = 280040;
    // The six boxes (product, count) of the plane order table's rows.
    static readonly uint[][] Cargo = { new uint[] { 101001, 3 }, new uint[] { 101002, 2 }, new uint[] { 111001, 2 }, new uint[] { 102001, 1 }, new uint[] { 103001, 1 }, new uint[] { 111002, 1 } };

    /// <summary>A new player of level 10 with a finished airport, 100 diamonds and one more of each cargo product than the order asks.</summary>
    static User NewPlayer()
    {
        GameSession.Start();
        User user = GameSession.Users.Create(GameSession.NewDevice());
        // The stored user is edited before its first run, so the game loads with these values.
        user.Info.money.exp = 2850;
        user.Info.money.diamond = 100;
        FinishAirport(user);
        // Clearing first means the warehouse holds only the cargo products, each one above the
        // order's count.
        user.Island.warehouse.pro_list.Clear();
        foreach (uint[] box in Cargo)
            user.Island.warehouse.pro_list.Add(new Warehouse_info { product_id = box[0], product_count = box[1] + 1 });
        return user;
    }

    static void FinishAirport(User user)
    {
        // Single throws unless exactly one special building has id 60005.
        user.Island.special.Single(b => b.id == 60005).status = Factory_status.FACTORY_STATUS_IDLE;
    }

    static string Run(User user, params string[] commands)
    {
        // Prepends "wait 15" and appends "quit", so every list runs after the same start delay and
        // the program ends; the printed output is returned.
        return GameSession.Run(user.Key, new[] { "wait 15" }.Concat(commands).Concat(new[] { "quit" }).ToArray());
    }

    static string[] FillBoxes(params int[] boxes)
    {
        // Each box becomes three commands (select it, confirm, wait 1), so FillBoxes(0, 1) gives
        // six.
        return boxes.SelectMany(i => new[] { "click " + Plane + "BoxObj/" + i, "click " + Plane + "ensureBtn", "wait 1" }).ToArray();
    }

    static uint Count(User user, uint product)
    {
        // SingleOrDefault gives 0 when the product is absent and throws if it appears twice.
        return user.Island.warehouse.pro_list.Where(i => i.product_id == product).Select(i => i.product_count).SingleOrDefault();
    }

    [Fact]
    public void FillingTheCargoAndSendingThePlanePaysTheOrderAndDiamondsBringTheNextOrderAtOnce()
    {
        User user = NewPlayer();
        uint exp = user.Info.money.exp;

        string output = Run(user, new[] { OpenPlane, "wait 2" }.Concat(FillBoxes(0, 1, 2, 3, 4, 5))
            .Concat(new[] { "click " + Plane + "sendBtn", "wait 3", OpenPlane, "wait 2", "click " + Plane + "SkipBtn", "wait 3", "ui" }).ToArray());

        // Each product had one more than its box needs, so exactly 1 of each is left.
        Assert.All(Cargo, box => Assert.Equal(1u, Count(user, box[0])));
        // The boxes pay 410 gold and 75 exp, the full plane 300 gold, 2 diamonds and an axe; skipping the 2-hour return costs 24.
        Assert.Equal(500u + 410 + 300, user.Info.money.money);
        Assert.Equal(exp + 75, user.Info.money.exp);
        Assert.Equal(1u, Count(user, 113001));
        // 100 + 2 - 24 gives 78 diamonds left.
        Assert.Equal(100u + 2 - 24, user.Info.money.diamond);
        Highorder_info order = Assert.Single(user.Tickets.high_ticket_list);
        Assert.Equal(2u, order.status);
        // After the skip, the new order's boxes all wait for items again.
        Assert.All(order.box_list, b => Assert.Equal(HIGH_ORDER_BOX_TYPE.ORDER_BOX_WAITADD, b.type));
        // Split yields one more piece than matches, so exactly two ID 369 messages were logged.
        Assert.Equal(2, output.Split("ID 369(").Length - 1);
        // Only the output after the skip click is searched, so the ui dump shows that the plane
        // screen is still open.
        Assert.Contains("[AdvancedOrderUI]\n", output.Substring(output.LastIndexOf("clicked " + Plane + "SkipBtn")));
    }

    [Fact]
    public void WatchingAnAdGivesTheLoadingPlaneOneMoreHour()
    {
        User user = NewPlayer();

        string output = Run(user, OpenPlane, "wait 2", "click " + Plane + "videoBtn", "wait 2");

        string created = output.Substring(output.IndexOf("ID 369("));
        // The 14 characters are the quoted key and its colon; the value runs up to the next comma
        // or brace.
        ulong expires = ulong.Parse(created.Substring(created.IndexOf("\"expire_time\":") + 14).Split(',', '}')[0]);
        Assert.Contains("[Ads] Show rewardedVideo", output);
        Highorder_info order = Assert.Single(user.Tickets.high_ticket_list);
        Assert.Equal(expires + 3600, order.expire_time);
        // count stays 0 after the ad.
        Assert.Equal(0u, order.count);
    }

    [Fact]
    public void APlaneWithAnEmptyBoxIsNotSentAndShowsItsTip()
    {
        User user = NewPlayer();

        string output = Run(user, new[] { OpenPlane, "wait 2" }.Concat(FillBoxes(0)).Concat(new[] { "click " + Plane + "sendBtn", "wait 2" }).ToArray());

        // Only the filled box was sent (371), not the plane.
        Assert.Single(output.Split('\n'), line => line.Contains("ID 371(0x173)"));
        Assert.Contains("clicked " + Plane + "sendBtn", output);
        Highorder_info order = Assert.Single(user.Tickets.high_ticket_list);
        // The order is still loading, with its first box complete and its second still waiting.
        Assert.Equal(2u, order.status);
        Assert.Equal(HIGH_ORDER_BOX_TYPE.ORDER_BOX_COMPLETE, order.box_list[0].type);
        Assert.Equal(HIGH_ORDER_BOX_TYPE.ORDER_BOX_WAITADD, order.box_list[1].type);
    }

    [Fact]
    public void AFriendFillsTheBoxTheNeighbourAskedHelpForAndTheNeighbourThanksAndVisitsThem()
    {
        User helper = NewPlayer();
        // The second user is shared with other tests, so the finally block resets what this test
        // changes.
        User neighbour = GameSession.Users.SecondUser;
        FinishAirport(neighbour);
        uint friendship = neighbour.Info.money.friend_score;
        try
        {
            // The neighbour loads a plane and asks for help with its second box (corn).
            GameSession.Run(neighbour.Key, "wait 15", OpenPlane, "wait 2", "click " + Plane + "BoxObj/1", "click " + Plane + "helpBtn", "wait 2", "quit");
            // The neighbour's single order has its second box marked as asking for help.
            Assert.True(Assert.Single(neighbour.Tickets.high_ticket_list).box_list[1].is_required_help);

            // The helper visits the friend list's entry 02, taps the airport and fills box 1
            // there.
            string help = Run(helper, "click UIRoot/PanelMainUI/friendButton/friendButton", "wait 3",
                "click UIRoot/PanelFriendUI/Body/FriendScroll/FriendPanel/scrollRect/content/02/connecAndVisitBtn", "wait 5",
                "tap " + Airport, "wait 2", "click " + Plane + "BoxObj/1", "click " + Plane + "ensureBtn", "wait 3");

            // The assertion fixes the message's fields up to the order id and its trailing comma.
            Assert.Contains("ID 1031(0x407)的消息, 消息内容：{\"dest_user_id\":" + neighbour.Id + ",\"type\":2,\"id\":1,\"sub_id\":" + neighbour.Tickets.high_ticket_list[0].order_id + ",", help);
            Highorder_items_info box = neighbour.Tickets.high_ticket_list[0].box_list[1];
            Assert.Equal(HIGH_ORDER_BOX_TYPE.ORDER_BOX_COMPLETE, box.type);
            Assert.Equal(helper.Id, box.helper_id);
            // The helper pays the corn and earns twice the box's gold and its friendship point.
            Assert.Equal(1u, Count(helper, 101002));
            Assert.Equal(500u + 120, helper.Info.money.money);
            Assert.Equal(1u, helper.Info.money.friend_score);

            // Pressing the helper icon on box 1 opens the thanks choice; the visit button follows
            // it.
            string thanks = GameSession.Run(neighbour.Key, "wait 15", OpenPlane, "wait 2", "pointer " + Plane + "BoxObj/1/PeopleIconTip down", "wait 1",
                "click " + Plane + "thankYouButton/thankYouButton", "wait 2", "click " + Plane + "accessButton/accessButton", "wait 5", "ui", "quit");

            Assert.True(neighbour.Tickets.high_ticket_list[0].box_list[1].thanks_flag);
            // The neighbour gains 20 friendship for the thanks.
            Assert.Equal(friendship + 20, neighbour.Info.money.friend_score);
            Assert.Contains("ID 1027(0x403)的消息, 消息内容：{\"type\":3,\"user_id\":" + helper.Id, thanks);
            // After the visit click, the friend screen is what the ui dump shows.
            Assert.Contains("[PanelFriendMainUI]\n", thanks.Substring(thanks.LastIndexOf("clicked " + Plane + "accessButton")));
        }
        finally
        {
            // The cleanup runs even when an assertion fails: it locks the neighbour's airport
            // again and drops its orders.
            neighbour.Island.special.Single(s => s.grid == Airport).status = Factory_status.FACTORY_STATUS_LOCK;
            neighbour.Tickets.high_ticket_list.Clear();
        }
    }
}
