using System;
using System.Linq;
using RALREREL;
using UnityEngine;
using Xunit;

/// <summary>The order jobs: the order board (primary orders).</summary>
public class OrderTests
{
    const string Board = "UIRoot/PrimaryOrderUI/";

    // The board shows from level 3: a new player first gains the exp (as harvests would give it);
    // the level-up creates the orders. Then the board is opened from its main-screen button.
    static PrimaryOrderUICtrl OpenBoard()
    {
        GameSession.Start();
        Assert.True(MainScene.Wait(10, () => PrimaryOrderModel.IsDataInitialized && PrimaryOrderModel.TaskDataDict.ContainsKey(0)));
        int need = 140 - GamePlayerModel.UserData.Exp;
        if (need > 0)
        {
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, need);
            NetMgr.SendActImportantData(IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_EXP, (uint)need, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD, CLIENT_REQUEST_IMPROTANT_DATA_TYPE.CLIENT_RANDOM_NULL);
            // Each level reached shows its level-up screen (and the story panel) in turn: close them all.
            while (MainScene.Wait(3, () => UIMgr.Instance.isOpenUI("LevelUpUI") || UIMgr.Instance.isOpenUI("PanelDrama")))
                GameSession.Start();
        }
        Assert.True(Host.Click(GameSession.PathOf(PanelMainUICtrl.instance.theprimaryorderButton)));
        Assert.True(MainScene.Wait(2, () => UIMgr.Instance.isOpenUI("PrimaryOrderUI")));
        MainScene.Wait(1);
        return (PrimaryOrderUICtrl)UIMgr.Instance.GetUI("PrimaryOrderUI");
    }

    static void CloseBoard()
    {
        MainScene.Wait(2);
        Assert.True(Host.Click(Board + "closeButton/closeButton"));
        Assert.True(MainScene.Wait(3, () => !UIMgr.Instance.isOpenUI("PrimaryOrderUI")));
    }

    static void Choose(int position)
    {
        Assert.True(Host.Click(Board + "taskItemParent/taskItemParent/PrimaryTaskItem_" + position + "/chooseButton/chooseButton"));
    }

    static void Give(int itemId, int count)
    {
        WarehouseModel.AddItem(itemId, count);
        NetMgr.SendActWarehouseData((uint)itemId, (uint)count, true, CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD);
    }

    static void GiveDiamonds()
    {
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
        PrimaryTaskData task = PrimaryOrderModel.TaskDataDict[1];
        foreach (PrimaryTaskRequireData need in task.RequireDataList)
            Give(need.ItemID, need.RequireCount);
        MainScene.Wait(1);
        PrimaryTaskRequireData first = task.RequireDataList[0];
        int stock = WarehouseModel.GetItemCount(first.ItemID), gold = GamePlayerModel.UserData.Gold, exp = GamePlayerModel.UserData.Exp;
        int favour = PlayerDate.Instance.DramaResourcesInstance.GetNPCFavourCount(task.NPCID);

        Choose(1);
        Assert.True(Host.Click(Board + "completeTaskButton/completeTaskButton"));
        Assert.True(MainScene.Wait(3, () => PrimaryOrderModel.TaskDataDict[1] != task));

        Assert.Equal(stock - first.RequireCount, WarehouseModel.GetItemCount(first.ItemID));
        Assert.Equal(gold + task.RewardGoldCount, GamePlayerModel.UserData.Gold);
        Assert.Equal(exp + task.RewardEXPCount, GamePlayerModel.UserData.Exp);
        Assert.Equal(favour + task.RewardNPCFavourCount, PlayerDate.Instance.DramaResourcesInstance.GetNPCFavourCount(task.NPCID));
        PrimaryTaskData next = PrimaryOrderModel.TaskDataDict[1];
        Assert.NotEqual(0, next.TaskID);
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
        Assert.True(MainScene.Wait(3, () => task.IsDeleted));
        MainScene.Wait(1);
        Primary_ticket_info kept = GameSession.Player.Tickets.primary_ticket_list.Single(t => t.position == 3);
        Assert.Equal(0u, kept.number);
        Assert.True(kept.time > (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 800);

        GiveDiamonds();
        MainScene.Wait(1);
        int diamonds = GamePlayerModel.UserData.Diamond;
        Assert.True(Host.Click(Board + "taskItemParent/taskItemParent/PrimaryTaskItem_3/nextTaskSkipButton/nextTaskSkipButton"));
        Assert.True(MainScene.Wait(3, () => PrimaryOrderModel.TaskDataDict[3] != task));

        Assert.True(GamePlayerModel.UserData.Diamond < diamonds);
        Assert.NotEqual(0, PrimaryOrderModel.TaskDataDict[3].TaskID);
        MainScene.Wait(1);
        Assert.Equal((uint)PrimaryOrderModel.TaskDataDict[3].TaskID, GameSession.Player.Tickets.primary_ticket_list.Single(t => t.position == 3).number);
        CloseBoard();
    }
}
