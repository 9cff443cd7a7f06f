/*
 * Drives the pen panel. OnShow takes a grid id, loads that pen's FarmData and shows one
 * FarmBiology for each occupied slot. A click acts on the animal's status: it feeds an idle one,
 * reaps a full one, or opens the diamond skip panel for any other. The server id of each request
 * is kept in requestBiology so that ReqFeed, ReqReap or ReqSkip can find its animal. Warehouse,
 * currency, exp and status changes happen only in those callbacks, on success, and ChangeState
 * then refreshes the building and the visible animals. OnShow must run before any click, because
 * every handler reads currentGridID and farmData.
 */
using System.Collections.Generic;
using RALREREL;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 养殖场面板: the animals of one pen (FarmDataModel). An idle animal is fed from the warehouse, a
/// full one is harvested, a feeding one is finished with diamonds, and the pen gets one more slot.
/// </summary>
public class FarmUICtrl : UGUIUIBase
{
    //加速面板
    public GameObject skipImagePanel;
    public Button skipButton;
    public Text skipDiamondText;
    //扩建按钮
    public Button extendButton;
    //每个栏位一只动物
    public FarmBiology[] biologies;

    /// <summary>
    /// Set by OnShow from param1, which must be a boxed int or the cast throws.
    /// </summary>
    int currentGridID;
    FarmData farmData;
    /// <summary>
    /// The animal whose skip panel was opened last; OnSkipClick reads it, so it has a value only
    /// after a growing animal has been clicked.
    /// </summary>
    FarmBiologyData skipBiology;
    //等待服务器返回的栏位
    Dictionary<int, FarmBiologyData> requestBiology = new Dictionary<int, FarmBiologyData>();

    protected override void OnCreate()
    {
        // Wires every slot once at creation; OnShow only refreshes the data.
        for (int i = 0; i < biologies.Length; i++)
        {
            biologies[i].Event_AnimalPointerClick = OnAnimalClick;
        }
        skipButton.onClick.AddListener(OnSkipClick);
        extendButton.onClick.AddListener(OnExtendClick);
    }

    protected override void OnShow(object param1)
    {
        currentGridID = (int)param1;
        farmData = FarmDataModel.GetFarmDataByGridID(currentGridID);
        // Hides a skip panel left open from the previous showing.
        skipImagePanel.SetActive(false);
        RefreshBiologies();
    }

    /// <summary>
    /// Also shows the extend button while the count minus 3 is below expandGold.Length. With 2
    /// prices, counts of 3 and 4 show it and a count of 5 hides it.
    /// </summary>
    void RefreshBiologies()
    {
        for (int i = 0; i < biologies.Length; i++)
        {
            // Slot i shows only when BiologyDict has key i, so the keys must be the slot indices;
            // with 4 animals, slots 0 to 3 show.
            bool exist = farmData.BiologyDict.ContainsKey(i);
            biologies[i].gameObject.SetActive(exist);
            if (exist)
            {
                biologies[i].FarmBiologyData = farmData.BiologyDict[i];
                biologies[i].InitSkeletonAnimator();
            }
        }
        //三个栏位之后每个扩建价格一个栏位，买满后不能再扩建
        extendButton.gameObject.SetActive(farmData.BiologyDict.Count - 3 < farmData.BiologyInfo.expandGold.Length);
    }

    private void OnAnimalClick(FarmBiology biology)
    {
        FarmBiologyData data = biology.FarmBiologyData;
        if (data.BiologyCurrenStatus == Biological_status.BIOLOGICAL_STATUS_IDLE)
        {
            Feed(data);
        }
        else if (data.BiologyCurrenStatus == Biological_status.BIOLOGICAL_STATUS_REAP)
        {
            // The returned msgID keys requestBiology so that ReqReap can find this animal.
            int msgID = NetMgr.Client_Request_ReapBiology(currentGridID, data.BiologyPosIndex, ReqReap);
            requestBiology[msgID] = data;
        }
        else
        {
            //生长中：显示钻石加速
            skipBiology = data;
            // The diamond price comes from the seconds left until BiologyProductTime, and the long
            // difference is cast to int.
            skipDiamondText.text = ComUtil.GetSkipDiamondByTime((int)(data.BiologyProductTime - GameData.mServerTimestamp)).ToString();
            skipImagePanel.SetActive(true);
            //引导：按下加速，加速面板已打开
            if (TutorialModel.CurrentIndex == TutorialModel.Index_PressCow1 || TutorialModel.CurrentIndex == TutorialModel.Index_PressCow2
                || TutorialModel.CurrentIndex == TutorialModel.Index_PressCow3)
            {
                // Called twice, so the tutorial moves two steps at once.
                TutorialModel.NextStep(TutorialSection.Limit);
                TutorialModel.NextStep(TutorialSection.Limit);
            }
        }
    }

    /// <summary>
    /// 喂食：饲料不足时打开材料不足界面
    /// </summary>
    void Feed(FarmBiologyData data)
    {
        // oneId is read as item id then amount. For example, with [7, 2] and 1 in stock, values
        // becomes {7, 1, 2, 1}, where the last entry is the shortfall.
        int[] food = TableMgr.Instance.GetProductinInfoById(farmData.BiologyInfo.productId).oneId;
        int have = WarehouseModel.GetItemCount(food[0]);
        if (have < food[1])
        {
            List<int> values = new List<int> { food[0], have, food[1], food[1] - have };
            UIEventManger.Instance.SendEvent((int)PanelInfoUICtrlCtrl.Event_Enum.Panelinfouictrlctrl_ShowLackMaterial, new infoStruct(values, 0, this.transform, 0), null);
            return;
        }
        // This end time goes only to the server; ReqFeed recomputes the local one from the
        // timestamp when the reply arrives.
        long endTime = GameData.mServerTimestamp + farmData.BiologyInfo.eatTime;
        int msgID = NetMgr.Client_Request_FeedBiology(currentGridID, data.BiologyPosIndex, endTime, false, ReqFeed);
        requestBiology[msgID] = data;
    }

    private void OnSkipClick()
    {
        // Recomputed from the current timestamp, not reused from the panel text.
        int needDiamond = ComUtil.GetSkipDiamondByTime((int)(skipBiology.BiologyProductTime - GameData.mServerTimestamp));
        if (needDiamond > GamePlayerModel.UserData.Diamond)
        {
            //显示钻石不足界面
            UIEventManger.Instance.SendEvent((int)PanelInfoUICtrlCtrl.Event_Enum.Panelinfouictrlctrl_Show, new infoStruct(null, 1, this.transform, needDiamond), null);
            return;
        }
        int msgID = NetMgr.Client_Request_SkipBiologyByDiamond(currentGridID, skipBiology.BiologyPosIndex, ReqSkip);
        requestBiology[msgID] = skipBiology;
        // Hidden before the reply arrives; a failed reply leaves the animal unchanged.
        skipImagePanel.SetActive(false);
    }

    private void OnExtendClick()
    {
        // The index is the count minus 3, clamped to the last price. With 4 animals and prices
        // [100, 300], it reads index 1 and charges 300.
        int cost = farmData.BiologyInfo.expandGold[Mathf.Min(farmData.BiologyDict.Count - 3, farmData.BiologyInfo.expandGold.Length - 1)];
        if (cost > GamePlayerModel.UserData.Gold)
        {
            UIEventManger.Instance.SendEvent((int)PanelInfoUICtrlCtrl.Event_Enum.Panelinfouictrlctrl_Show, new infoStruct(null, 0, this.transform, cost), null);
            return;
        }
        // The lambda captures cost, so the gold removed on success is the price checked here.
        NetMgr.Client_Request_ExtendBiology(currentGridID, false, (msgID, data, results) =>
        {
            if (results)
            {
                GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.gold, -cost, MapBase.GetGridPosById(currentGridID));
                // The new key equals the old count, which keeps the keys contiguous as
                // RefreshBiologies expects.
                int index = farmData.BiologyDict.Count;
                farmData.BiologyDict.Add(index, FarmBiologyData.CreateNewBiology(index));
                RefreshBiologies();
            }
        });
    }

    /// <summary>
    /// 服务器返回的喂食结果
    /// </summary>
    public void ReqFeed(int msgID, object data, bool results)
    {
        // Removes the pending entry whether the request succeeded or failed.
        FarmBiologyData biology = TakeRequest(msgID);
        if (results)
        {
            int[] food = TableMgr.Instance.GetProductinInfoById(farmData.BiologyInfo.productId).oneId;
            // The feed is removed only now, on success, from the same table row that Feed checked.
            WarehouseModel.RemoveItem(food[0], food[1]);
            biology.BiologyProductTime = GameData.mServerTimestamp + farmData.BiologyInfo.eatTime;
            biology.BiologyCurrenStatus = Biological_status.BIOLOGICAL_STATUS_RUNNING;
            FarmDataModel.CountDown(currentGridID, biology);
            ChangeState();
            //引导：喂足第几头仙牛由TutorialModel按喂食数校正
            if (TutorialModel.CurrentIndex >= TutorialModel.Index_FeedCow1 && TutorialModel.CurrentIndex <= TutorialModel.Index_FeedCow3)
            {
                TutorialModel.NextStep(TutorialSection.Limit);
            }
        }
    }

    /// <summary>
    /// 服务器返回的收获结果
    /// </summary>
    public void ReqReap(int msgID, object data, bool results)
    {
        FarmBiologyData biology = TakeRequest(msgID);
        if (results)
        {
            productinfo product = TableMgr.Instance.GetProductinInfoById(farmData.BiologyInfo.productId);
            Vector3 pos = MapBase.GetGridPosById(currentGridID);
            WarehouseModel.AddItemWithFlyAnimation(product.productId, product.outPut, pos);
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.exp, product.putExt, pos);
            biology.BiologyCurrenStatus = Biological_status.BIOLOGICAL_STATUS_IDLE;
            //收获提示移除这只动物的产品
            int tipIndex = PlayerDate.Instance.FarmingBuildingMode.GetBuildingData(currentGridID).mWaitHarvestDic.IndexOf(product.productId);
            // Sends event 55 only if the product is still listed in the building's
            // mWaitHarvestDic, passing its position in that list.
            if (tipIndex >= 0)
            {
                PlayerDate.Instance.SendEvent(55, currentGridID, tipIndex);
            }
            ChangeState();
            //引导：收获仙牛
            if (TutorialModel.CurrentIndex >= TutorialModel.Index_CollectMilkGuideAnimation && TutorialModel.CurrentIndex <= TutorialModel.Index_CollectMilk3)
            {
                TutorialModel.NextStep(TutorialSection.Limit);
            }
        }
    }

    /// <summary>
    /// 服务器返回的钻石加速结果
    /// </summary>
    public void ReqSkip(int msgID, object data, bool results)
    {
        FarmBiologyData biology = TakeRequest(msgID);
        if (results)
        {
            // The price is computed from the time left when the reply arrives, which can differ
            // from what OnSkipClick checked.
            int needDiamond = ComUtil.GetSkipDiamondByTime((int)(biology.BiologyProductTime - GameData.mServerTimestamp));
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, -needDiamond, MapBase.GetGridPosById(currentGridID));
            // Detaches and clears any pending delay timer before FeedOver finishes the feeding at
            // once.
            if (biology.ProductDelayTimer != null)
            {
                TimeDelay.DetachTimeDelay(biology.ProductDelayTimer);
                biology.ProductDelayTimer = null;
            }
            FarmDataModel.FeedOver(new[] { currentGridID, biology.BiologyPosIndex });
            ChangeState();
            //引导：仙牛立刻产奶
            if (TutorialModel.CurrentIndex == TutorialModel.Index_SkipCow1 || TutorialModel.CurrentIndex == TutorialModel.Index_SkipCow2
                || TutorialModel.CurrentIndex == TutorialModel.Index_SkipCow3)
            {
                TutorialModel.NextStep(TutorialSection.Limit);
            }
        }
    }

    FarmBiologyData TakeRequest(int msgID)
    {
        // Each msgID is taken once; an unknown id makes the indexer throw KeyNotFoundException.
        FarmBiologyData biology = requestBiology[msgID];
        requestBiology.Remove(msgID);
        return biology;
    }

    void ChangeState()
    {
        // Sends the literal 43, the shared building-state id, with the grid id and
        // MyClass.FarmState.
        BuildingManager.Instance.SendEvent(43, currentGridID, MyClass.FarmState(currentGridID));
        for (int i = 0; i < biologies.Length; i++)
        {
            // Only the slots that RefreshBiologies showed refresh their state.
            if (biologies[i].gameObject.activeSelf)
            {
                biologies[i].StateChange();
            }
        }
    }
}
