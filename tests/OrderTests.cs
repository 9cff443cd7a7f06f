/*
 * Drives the primary order board through the running game scene and checks that the client model,
 * the board's widgets and the player's tickets agree. OpenBoard starts a session, adds exp until
 * the orders exist and opens the board. Each test then chooses slots, gives items or diamonds,
 * clicks buttons and waits until the slot in PrimaryOrderModel.TaskDataDict holds a different
 * object. Finally it compares gold, exp, stock and favour with snapshots taken before the click.
 * Each change the tests make is applied to the local model and also sent through NetMgr, so the
 * tickets read back from GameSession.Player match. The last test waits for a map chest and taps
 * it.
 */
using System;
using System.Linq;
using RALREREL;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The order jobs: the order board (primary orders).</summary>
public class OrderTests
{
    /// <summary>
    /// Path prefix of the order board; each slot's widget sits under taskItemParent as
    /// PrimaryTaskItem_ followed by its position.
    /// </summary>
    const string Board = "UIRoot/PrimaryOrderUI/";

    // The board shows from level 3: a new player first gains the exp (as harvests would give it);
    // the level-up creates the orders. Then the board is opened from its main-screen button.
    static PrimaryOrderUICtrl OpenBoard()
    {
        GameSession.Start();
        // Slot 0 must exist before anything is changed, since the later steps read slots by key.
        Assert.True(MainScene.Wait(10, () => PrimaryOrderModel.IsDataInitialized && PrimaryOrderModel.TaskDataDict.ContainsKey(0)));
        // Missing exp up to 140, for example Exp 40 gives need 100; with 140 or more the gains are
        // skipped.
        int need = 140 - GamePlayerModel.UserData.Exp;
        if (need > 0)
        {
            // In two gains back to back: the second level-up comes while the first one's orders are still asked for.
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, need / 2);
            // The remainder makes the two steps add up to need when it is odd, for example 101
            // gives 50 then 51.
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, need - need / 2);
            // The server gets the whole gain as one message, while the model took it in two steps.
            NetMgr.SendActImportantData(IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_EXP, (uint)need, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_RANDOM_NULL);
            // Each level reached shows its level-up screen (and the story panel) in turn: close them all.
            GameSession.CloseLevelUps();
        }
        // The button is clicked through its scene path, so it must be active and clickable; Click
        // returns false otherwise.
        Assert.True(Host.Click(GameSession.PathOf(PanelMainUICtrl.instance.theprimaryorderButton)));
        Assert.True(MainScene.Wait(2, () => UIMgr.Instance.isOpenUI("PrimaryOrderUI")));
        MainScene.Wait(1);
        return (PrimaryOrderUICtrl)UIMgr.Instance.GetUI("PrimaryOrderUI");
    }

    static void CloseBoard()
    {
        // The two-second pause comes before the close click, so replies still arriving for the
        // board are handled first.
        MainScene.Wait(2);
        Assert.True(Host.Click(Board + "closeButton/closeButton"));
        Assert.True(MainScene.Wait(3, () => !UIMgr.Instance.isOpenUI("PrimaryOrderUI")));
    }

    static void Choose(int position)
    {
        Assert.True(Host.Click(Board + "taskItemParent/taskItemParent/PrimaryTaskItem_" + position + "/chooseButton/chooseButton"));
    }

    static PrimaryTaskItem Item(int position)
    {
        return Host.FindPath(Board + "taskItemParent/taskItemParent/PrimaryTaskItem_" + position).GetComponent<PrimaryTaskItem>();
    }

    static void Give(int itemId, int count)
    {
        // The item goes into the local warehouse and the same add goes to the server, so both
        // counts stay equal.
        WarehouseModel.AddItem(itemId, count);
        NetMgr.SendActWarehouseData((uint)itemId, (uint)count, true, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD);
    }

    static void GiveDiamonds()
    {
        // Tops up only below 100 and then adds a full 100, so 30 becomes 130; the result is at
        // least 100, not exactly 100.
        if (GamePlayerModel.UserData.Diamond < 100)
        {
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, 100);
            NetMgr.SendActImportantData(IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND, 100, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_RANDOM_NULL);
        }
    }

    [Fact]
    public void CompletingAnOrderWithItemsPaysItsRewardAndBringsTheNextOrder()
    {
        OpenBoard();
        // Each slot was asked for once, so the board holds the orders the server keeps.
        foreach (PrimaryTaskData slot in PrimaryOrderModel.TaskDataDict.Values)
            Assert.Equal(GameSession.Player.Tickets.primary_ticket_list.Single(t => t.position == slot.Position).number, (uint)slot.TaskID);
        // The object is kept so that a later `!= task` shows the slot was replaced, not edited in
        // place.
        PrimaryTaskData task = PrimaryOrderModel.TaskDataDict[1];
        Choose(1);
        foreach (PrimaryTaskRequireData need in task.RequireDataList)
            Give(need.ItemID, need.RequireCount);
        MainScene.Wait(1);
        PrimaryTaskRequireData first = task.RequireDataList[0];
        // One more of an item that is already enough still shows its new count.
        Give(first.ItemID, 1);
        Text shown = Host.FindPath(Board + "taskRequireItemParent/taskRequireItemParent/PrimaryTaskRequireItem_0").GetComponent<PrimaryTaskRequireItem>().requireInfoText;
        // The text is the stock over the requirement, for example stock 6 and requirement 5 show
        // "6/5"; the wait allows for the refresh.
        Assert.True(MainScene.Wait(2, () => shown.text == WarehouseModel.GetItemCount(first.ItemID) + "/" + first.RequireCount));
        // The snapshots are taken after the extra item, so they include it.
        int stock = WarehouseModel.GetItemCount(first.ItemID), gold = GamePlayerModel.UserData.Gold, exp = GamePlayerModel.UserData.Exp;
        int favour = PlayerDate.Instance.DramaResourcesInstance.GetNPCFavourCount(task.NPCID);

        Assert.True(Host.Click(Board + "completeTaskButton/completeTaskButton"));
        // Another order is chosen before the reply comes.
        Choose(2);
        Assert.True(MainScene.Wait(3, () => PrimaryOrderModel.TaskDataDict[1] != task));

        // Completing takes only RequireCount from the stock, so the extra item and any earlier
        // stock remain.
        Assert.Equal(stock - first.RequireCount, WarehouseModel.GetItemCount(first.ItemID));
        Assert.Equal(gold + task.RewardGoldCount, GamePlayerModel.UserData.Gold);
        Assert.Equal(exp + task.RewardEXPCount, GamePlayerModel.UserData.Exp);
        Assert.Equal(favour + task.RewardNPCFavourCount, PlayerDate.Instance.DramaResourcesInstance.GetNPCFavourCount(task.NPCID));
        PrimaryTaskData next = PrimaryOrderModel.TaskDataDict[1];
        Assert.NotEqual(0, next.TaskID);
        // The board's widgets hold the model's own objects, so the new order is on the widget
        // itself, not in a copy.
        Assert.Same(next, Item(1).TaskData);
        Assert.Same(PrimaryOrderModel.TaskDataDict[2], Item(2).TaskData);
        // The pause lets the ticket update reach the session before it is read.
        MainScene.Wait(1);
        Assert.Equal((uint)next.TaskID, GameSession.Player.Tickets.primary_ticket_list.Single(t => t.position == 1).number);
        CloseBoard();
    }

    [Fact]
    public void ADeletedOrderLeavesItsSlotWaitingUntilDiamondsSkipTheWait()
    {
        OpenBoard();
        PrimaryTaskData task = PrimaryOrderModel.TaskDataDict[3];

        Choose(3);
        Assert.True(Host.Click(Board + "deleteTaskButton/deleteTaskButton"));
        MainScene.Wait(1);
        Assert.True(Host.Click("UIRoot/PanelInfoUICtrl/deleteleft/deleteYes"));
        // The deleted order stays in its slot and is flagged, instead of being replaced at once.
        Assert.True(MainScene.Wait(3, () => task.IsDeleted));
        MainScene.Wait(1);
        Primary_ticket_info kept = GameSession.Player.Tickets.primary_ticket_list.Single(t => t.position == 3);
        Assert.Equal(0u, kept.number);
        // The slot keeps no task (number 0), and its wait ends more than 800 seconds from now.
        Assert.True(kept.time > (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 800);

        GiveDiamonds();
        MainScene.Wait(1);
        int diamonds = GamePlayerModel.UserData.Diamond;
        Assert.True(Host.Click(Board + "taskItemParent/taskItemParent/PrimaryTaskItem_3/nextTaskSkipButton/nextTaskSkipButton"));
        Assert.True(MainScene.Wait(3, () => PrimaryOrderModel.TaskDataDict[3] != task));

        // Only a decrease is checked, not the skip's exact price.
        Assert.True(GamePlayerModel.UserData.Diamond < diamonds);
        Assert.NotEqual(0, PrimaryOrderModel.TaskDataDict[3].TaskID);
        MainScene.Wait(1);
        Assert.Equal((uint)PrimaryOrderModel.TaskDataDict[3].TaskID, GameSession.Player.Tickets.primary_ticket_list.Single(t => t.position == 3).number);
        CloseBoard();
    }

    /// <summary>An order on the board that lacks items (the first item's stock is taken away if none does).</summary>
    static PrimaryTaskData OrderLackingItems()
    {
        // Position 0 is left out by `Position > 0`; the first slot with a task that is not deleted
        // and cannot be done is returned.
        PrimaryTaskData task = PrimaryOrderModel.TaskDataDict.Values.FirstOrDefault(t => t.Position > 0 && t.TaskID != 0 && !t.IsDeleted && !t.IsTaskCanBeDone);
        if (task != null)
            return task;
        task = PrimaryOrderModel.TaskDataDict[1];
        PrimaryTaskRequireData first = task.RequireDataList[0];
        int stock = WarehouseModel.GetItemCount(first.ItemID);
        // When every order can be done, slot 1's first item is emptied locally and on the server,
        // so that order lacks items.
        WarehouseModel.RemoveItem(first.ItemID, stock);
        NetMgr.SendActWarehouseData((uint)first.ItemID, (uint)stock, true, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_DEC);
        MainScene.Wait(1);
        return task;
    }

    /// <summary>What the missing items cost in diamonds.</summary>
    static int PriceOfMissing(PrimaryTaskData task)
    {
        // Each short requirement costs its shortfall times the item's diamondPrices, for example
        // need 3, have 1 at price 4 gives 8; items already covered add nothing.
        return task.RequireDataList.Where(r => r.RequireCount > r.CurrentCount)
            .Sum(r => (r.RequireCount - r.CurrentCount) * TableMgr.Instance.GetProductinInfoById(r.ItemID).diamondPrices);
    }

    static bool Shown(string part)
    {
        // Reads activeSelf, so a panel under an inactive parent still counts as shown.
        return Host.FindPath("UIRoot/PanelInfoUICtrl/" + part).activeSelf;
    }

    [Fact]
    public void CompletingAnOrderWithDiamondsForTheMissingItemsPaysItsRewardAndBringsTheNextOrder()
    {
        OpenBoard();
        PrimaryTaskData task = OrderLackingItems();
        GiveDiamonds();
        MainScene.Wait(1);
        int price = PriceOfMissing(task), diamonds = GamePlayerModel.UserData.Diamond, gold = GamePlayerModel.UserData.Gold;

        Choose(task.Position);
        Assert.True(Host.Click(Board + "completeTaskButton/completeTaskButton"));
        // Completing an order that lacks items opens the stuff panel instead of finishing the
        // order.
        Assert.True(MainScene.Wait(2, () => Shown("stuffPanel")));
        MainScene.Wait(1);
        Assert.True(Host.Pointer("UIRoot/PanelInfoUICtrl/stuffBtn", "click"));
        Assert.True(MainScene.Wait(3, () => PrimaryOrderModel.TaskDataDict[task.Position] != task));

        // Exactly the computed price is spent, so PriceOfMissing must match the game's own
        // pricing.
        Assert.Equal(diamonds - price, GamePlayerModel.UserData.Diamond);
        Assert.Equal(gold + task.RewardGoldCount, GamePlayerModel.UserData.Gold);
        PrimaryTaskData next = PrimaryOrderModel.TaskDataDict[task.Position];
        MainScene.Wait(1);
        Assert.Equal((uint)next.TaskID, GameSession.Player.Tickets.primary_ticket_list.Single(t => t.position == task.Position).number);
        Assert.False(Shown("stuffPanel"));
        CloseBoard();
    }

    [Fact]
    public void WithTooFewDiamondsForTheMissingItemsTheDiamondPanelOpensAndTheOrderStays()
    {
        OpenBoard();
        PrimaryTaskData task = OrderLackingItems();
        GiveDiamonds();
        MainScene.Wait(1);
        // spend leaves exactly price - 1 diamonds, for example 130 held and price 20 gives spend
        // 111 and leaves 19.
        int price = PriceOfMissing(task), spend = GamePlayerModel.UserData.Diamond - (price - 1);
        GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -spend);
        NetMgr.SendActImportantData(IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND, (uint)spend, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_DEC, CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_RANDOM_NULL);
        MainScene.Wait(1);
        uint number = GameSession.Player.Tickets.primary_ticket_list.Single(t => t.position == task.Position).number;

        Choose(task.Position);
        Assert.True(Host.Click(Board + "completeTaskButton/completeTaskButton"));
        Assert.True(MainScene.Wait(2, () => Shown("stuffPanel")));
        MainScene.Wait(1);
        Assert.True(Host.Pointer("UIRoot/PanelInfoUICtrl/stuffBtn", "click"));
        // With one diamond short, the confirm opens the cost panel instead of buying.
        Assert.True(MainScene.Wait(2, () => Shown("costPanel")));
        MainScene.Wait(1);

        Assert.Equal(price - 1, GamePlayerModel.UserData.Diamond);
        // The slot still holds the same object and the ticket number is unchanged, so nothing was
        // completed or sent.
        Assert.Same(task, PrimaryOrderModel.TaskDataDict[task.Position]);
        Assert.Equal(number, GameSession.Player.Tickets.primary_ticket_list.Single(t => t.position == task.Position).number);
        Assert.True(Host.Pointer("UIRoot/PanelInfoUICtrl/costClose", "click"));
        MainScene.Wait(1);
        Assert.True(Host.Pointer("UIRoot/PanelInfoUICtrl/stuffClose", "click"));
        Assert.True(MainScene.Wait(2, () => !Shown("costPanel") && !Shown("stuffPanel")));
        // The diamonds are topped up again because this test left the player short.
        GiveDiamonds();
        CloseBoard();
    }

    /// <summary>Plays the story scene that opens, tapping through its lines to the end.</summary>
    static void PlayStoryScene()
    {
        Assert.True(MainScene.Wait(5, () => UIMgr.Instance.isOpenUI("PanelDrama")));
        // At most ten taps a second apart; the loop stops early once the drama panel closes.
        for (int i = 0; i < 10 && UIMgr.Instance.isOpenUI("PanelDrama"); i++)
        {
            MainScene.Wait(1);
            Host.Click("UIRoot/PanelDrama/Mask");
        }
        Assert.True(MainScene.Wait(3, () => !UIMgr.Instance.isOpenUI("PanelDrama")));
    }

    [Fact]
    public void AStoryOrderComesWithTheStorySceneAndCompletingItMovesTheStoryOn()
    {
        OpenBoard();
        CloseBoard();
        // The story goes on when a level-up screen closes: its scene plays and leaves its order in the board's first slot.
        if (PrimaryOrderModel.TaskDataDict[0].TaskID == 0)
        {
            // Exactly enough exp for one level-up, for example MaxExp 500 and Exp 420 gives 80.
            int need = GamePlayerModel.UserData.MaxExp - GamePlayerModel.UserData.Exp;
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, need);
            NetMgr.SendActImportantData(IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_EXP, (uint)need, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_RANDOM_NULL);
            Assert.True(MainScene.Wait(3, () => UIMgr.Instance.isOpenUI("LevelUpUI")));
            MainScene.Wait(1);
            Assert.True(Host.Click(GameSession.PathOf(UIMgr.Instance.GetUI<LevelUpUI>("LevelUpUI").closeButton)));
            PlayStoryScene();
            Assert.True(MainScene.Wait(3, () => PrimaryOrderModel.TaskDataDict[0].TaskID != 0));
        }
        PrimaryTaskData story = PrimaryOrderModel.TaskDataDict[0];
        // The table row is read now, because the slot's TaskID becomes 0 after completion.
        StoryOrder order = TableMgr.Instance.getStoryOrderInfoByOrderID(story.TaskID);
        Assert.True(story.IsPlotTask);
        MainScene.Wait(1);
        Assert.Equal((uint)story.TaskID, GameSession.Player.Tickets.primary_ticket_list.Single(t => t.position == 0).number);
        foreach (PrimaryTaskRequireData need in story.RequireDataList)
            Give(need.ItemID, need.RequireCount);
        int gold = GamePlayerModel.UserData.Gold;

        OpenBoard();
        Choose(0);
        Assert.True(Host.Click(Board + "completeTaskButton/completeTaskButton"));
        // A story order is cleared in place (TaskID 0) rather than swapped for a new object, so
        // the wait watches the same object.
        Assert.True(MainScene.Wait(3, () => story.TaskID == 0));
        MainScene.Wait(1.5f);

        Assert.Equal(gold + order.Gold, GamePlayerModel.UserData.Gold);
        Assert.Equal(order.TriggerID, PlayerDate.Instance.DramaResourcesInstance.dramaIndex);
        Assert.Equal((uint)order.TriggerID, GameSession.Player.Tickets.plot_ticket_list.max_plot);
        Assert.Equal(0u, GameSession.Player.Tickets.primary_ticket_list.Single(t => t.position == 0).number);
        // A fresh session follows, since the story state moved on here.
        GameSession.Start();
    }

    static bool Tapped(RandomReward chest)
    {
        // The touch goes to the chest's screen point through the main camera, and each phase gets
        // its own frame.
        Host.TouchDown(0, AppMgr.Instance.mainCamera.WorldToScreenPoint(chest.transform.position));
        Host.Frame();
        Host.TouchUp(0);
        Host.Frame();
        // Reads the private isDes field by reflection; true means the tap was taken. As the
        // FirstOrDefault predicate, it taps chests in order until one reports true.
        return (bool)typeof(RandomReward).GetField("isDes", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(chest);
    }

    [Fact]
    public void AChestAppearsOnTheMapInTimeAndTappingItGivesItsReward()
    {
        GameSession.Start();
        // A small chest comes every three minutes of play, up to six at once: the time passes at full speed.
        RandomReward[] chests = new RandomReward[0];
        for (int i = 0; i < 200 && chests.Length == 0; i++)
        {
            Host.Run(1f, 0.1f);
            // A chest counts only while either of its two children is active.
            chests = UnityEngine.Object.FindObjectsOfType<RandomReward>().Where(r => r.twoChild[0].activeSelf || r.twoChild[1].activeSelf).ToArray();
        }
        MainScene.Wait(1);
        int gold = GamePlayerModel.UserData.Gold, exp = GamePlayerModel.UserData.Exp, wheat = WarehouseModel.GetItemCount(101001);

        RandomReward chest = chests.FirstOrDefault(Tapped);
        Assert.NotNull(chest);
        MainScene.Wait(1.5f);

        // Unity's overloaded `==` is true for a destroyed object while the reference itself is
        // still set, so this checks that the chest was destroyed.
        Assert.True(chest == null);
        // Any one of gold, exp or that item's count rising is accepted as the reward.
        Assert.True(GamePlayerModel.UserData.Gold > gold || GamePlayerModel.UserData.Exp > exp || WarehouseModel.GetItemCount(101001) > wheat);
    }
}
