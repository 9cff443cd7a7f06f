/*
 * Runs the exchange panel, which has two tabs: timed orders and regular orders. Timed order items
 * are created once in OnCreate and refreshed on each show. Regular orders go into a recycled list
 * that binds items by data index. Item buttons raise events here, and the handlers check diamonds
 * or warehouse stock before calling BlackMarketModel. On a shortfall or a delete they send UI
 * events instead. Confirmations come back through HandleEvent and are matched by transform against
 * currentNormalOrder or currentLimitOrder. The model's success events then update the item views
 * and the warehouse.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.UI;
using EventType = UIEventManger.EventType;
//----------------------------------------------
/// <summary> 交易所 </summary>
public class PanelBlackUICtrl : UGUIUIBase, IEventListener
{
    #region 成员
    /// <summary> 底层Mask </summary>
    public Image uiMask;
    /// <summary> 标题 </summary>
    public Text titleText;
    /// <summary> 关闭按钮 </summary>
    public Button closeButton;

    /// <summary> 限时订单面板 </summary>
    public RectTransform limitOrderPanel;
    /// <summary> 普通订单界面 </summary>
    public RectTransform normalOrderPanel;
    /// <summary> 普通订单父物体 </summary>
    public RectTransform normalOrderContent;

    /// <summary> 限时订单非选中状态下的按钮 </summary>
    public Button limitNotSelectedButton;
    /// <summary> 限时订单选中 </summary>
    public RectTransform limitSelected;
    /// <summary> 限时订单完成数量红点 </summary>
    public RectTransform redPoint;

    /// <summary> 普通订单非选中状态下的按钮 </summary>
    public Button normalNotSelectedButton;
    /// <summary> 普通订单选中 </summary>
    public RectTransform normalSelected;

    /// <summary> 出现动画 /// </summary>
    public UIAppearAnimation uiAnimation;
    /// <summary> 是否正在播放动画中 </summary>
    private bool isPlaying = true;
    /// <summary> 存储所有窗口的Dic </summary>
    private Dictionary<int, NormalOrderUI> normalOrderUIDic = new Dictionary<int, NormalOrderUI>();
    /// <summary> 存储所有窗口的Dic </summary>
    private Dictionary<int, LimitOrderUI> limitOrderUIDic = new Dictionary<int, LimitOrderUI>();
    /// <summary> 当前正在操作的订单 </summary>
    private NormalOrderUI currentNormalOrder;
    /// <summary> 当前正在操作的订单 </summary>
    private LimitOrderUI currentLimitOrder;
    /// <summary> 鼠标滚轮 /// </summary>
    public UIWrapContent wrapContent;
    #endregion
    #region 虚类
    #region 查找
    protected override List<string> FindNames
    {
        get
        {
            return new List<string>()
            {
            };
        }
    }
	#endregion
    protected override void OnCreate()
    {
        // Both event types arrive in HandleEvent.
        UIEventManger.Instance.AttachEventListener(new ushort[] { (ushort)EventType.Trade_CompleteOrderSendEvent, (ushort)EventType.System_TradeConfirmEvent }, this);

        closeButton.onClick.AddListener(OnCloseButtonClick);
        uiMask.GetComponent<Button>().onClick.AddListener(OnUIMaskClick);
        limitNotSelectedButton.onClick.AddListener(OnLimitNotSelectedButtonClick);
        normalNotSelectedButton.onClick.AddListener(OnNormalNotSelectedButtonClick);

        titleText.text = TableMgr.GetLanguageValue(278);

        // onCreateItem hooks item events once per pooled item, and onInitializeItem binds data
        // each time an item is given an index.
        wrapContent.onInitializeItem += InitializeNormalOrder;
        wrapContent.onCreateItem += OnCreatWrapContentItem;

        BlackMarketModel.Event_OnNormalOrderChanged += OnNormalOrderChanged;
        BlackMarketModel.Event_UnlockNormalOrderSucceed += OnUnlockNormalOrderSucceed;
        BlackMarketModel.Event_CompleteNormalOrderSucceed += OnCompleteNormalOrderSucceed;

        BlackMarketModel.Event_UnlockLimitOrderSucceed += UnlockLimitOrderSucceed;
        BlackMarketModel.Event_CompleteOrDeleteLimitOrderSucceed += CompleteOrDeleteLimitOrderSucceed;
        BlackMarketModel.Event_StartLimitOrderSucceed += StartLimitOrderSucceed;

        BlackMarketModel.Event_NormalOrderCanCamplete += ShowRedPoint;

        // Timed order items exist from creation on; OnShow only refreshes their data.
        InitializeLimitOrderUI();
    }

    protected override void OnShow(object param1)
    {
        #region 初始化订单信息
        InitializeNormalOrderUI();
        RefreshLimitOrderUI();
        #endregion
        TDGAModel.UserDefineEvent(SelfEvent.openBlackMarketUI);
        SoundMgr.Instance.PlaySound("UI_open");
        uiAnimation.PlayAnimation(UIAppearAnimationEnum.BigToScale, 0, null, null).OnStart(() =>
        {
            uiMask.gameObject.SetActive(true);
            isPlaying = true;
        }).OnUpdate(() =>
        {
            // Mask alpha follows the panel's X scale, capped at 170/255 (about 0.67): scale 0.3
            // gives alpha 0.3, and scale 1 gives about 0.67.
            uiMask.color = new Color(0, 0, 0, Mathf.Clamp(transform.GetChild(1).transform.localScale.x, 0, 170 / 255.0f));
        }).OnComplete(() =>
        {
            SoundMgr.Instance.PlayAloneSound("market", true);
            isPlaying = false;
        });

        // The panel always opens on the timed order tab.
        SetButtonAccording(false);
    }
    #region 界面动画
    private void OnUIMaskClick()
    {
        CloseThisUI();
    }
    private void OnCloseButtonClick()
    {
        CloseThisUI();
    }
    private void OnLimitNotSelectedButtonClick()
    {
        SetButtonAccording(false);
        // Squashes the tab button's parent to 0.9 width over 0.15 seconds, then restores it over
        // another 0.15.
        limitNotSelectedButton.transform.parent.DOScaleX(0.9f, 0.15f).OnComplete(() =>
        {
            limitNotSelectedButton.transform.parent.DOScaleX(1, 0.15f);
        });
    }
    private void OnNormalNotSelectedButtonClick()
    {
        SetButtonAccording(true);

        normalNotSelectedButton.transform.parent.DOScaleX(0.9f, 0.15f).OnComplete(() =>
        {
            normalNotSelectedButton.transform.parent.DOScaleX(1, 0.15f);
        });
    }
    /// <summary>
    /// Passing true shows the regular tab, false shows the timed tab; each tab's selected marker
    /// and its not-selected button are always in opposite states.
    /// </summary>
    private void SetButtonAccording(bool active)
    {
        normalOrderPanel.gameObject.SetActive(active);
        normalSelected.gameObject.SetActive(active);
        normalNotSelectedButton.gameObject.SetActive(!active);

        limitOrderPanel.gameObject.SetActive(!active);
        limitSelected.gameObject.SetActive(!active);
        limitNotSelectedButton.gameObject.SetActive(active);
    }
    private void CloseThisUI()
    {
        //防止动画没播放完，关闭界面导致后面的按钮全部无效
        if (isPlaying)
            return;
        // Stops the looping market sound that starts when the appear animation completes.
        SoundMgr.Instance.StopAloneSound();
        SoundMgr.Instance.PlayOneShot("UI_close");
        var tweener = uiAnimation.PlayAnimation(UIAppearAnimationEnum.SmallToScale, 0, null, null);
        // If PlayAnimation returns no tweener, nothing further runs and HideUI is not called.
        if (tweener != null)
            tweener.OnUpdate(() =>
            {
                uiMask.color = new Color(0, 0, 0, Mathf.Clamp(transform.GetChild(1).transform.localScale.x, 0, 170 / 255.0f));
            })
            .OnComplete(() =>
            {
                isPlaying = false;
                // Child 0 is deactivated before the UI manager hides the panel by name.
                transform.GetChild(0).gameObject.SetActive(false);
                UIMgr.Instance.HideUI(UIName);
            });
    }
    #endregion
    #region 限时订单
    /// <summary> 初始化限时订单 </summary>
    private void InitializeLimitOrderUI()
    {
        for (int i = 0; i < BlackMarketModel.LimitOrder_Count; i++)
        {
            // The prefab is loaded on every pass, and a new instance is made for each slot.
            var _prefeb = ResMgr.Instance.Load("LimitOrder", typeof(GameObject));
            var go = GameObject.Instantiate(_prefeb as GameObject);
            go.name = "LimitOrder_" + i;
            go.transform.localScale = Vector3.one;
            go.transform.SetParent(limitOrderPanel.transform);
            go.transform.SetAsLastSibling();

            var limitOrder = go.GetComponent<LimitOrderUI>();
            limitOrderUIDic.Add(i, limitOrder);
            // These subscriptions are made once per slot, at creation.
            limitOrder.Event_UnlockLimitOrder += UnlockLimitOrder;
            limitOrder.Event_DeleteLimitOrder += DeleteLimitOrder;
            limitOrder.Event_CompleteLimitOrder += CompleteLimitOrder;
            limitOrder.Event_StartLimitOrder += StartLimitOrder;
        }
    }
    /// <summary> 刷新数据 </summary>
    private void RefreshLimitOrderUI()
    {
        // Table row (60008, 2) supplies the expandGold unlock costs for timed slots.
        var itemInfo = TableMgr.Instance.GetBiologicalById(60008, 2);

        for (int i = 0; i < limitOrderUIDic.Count; i++)
        {
            var go = limitOrderUIDic[i].GetComponent<LimitOrderUI>();
            if (BlackMarketModel.LimitOrderDic.ContainsKey(i))
            {
                go.Data = BlackMarketModel.LimitOrderDic[i];
                go.InitializeUI();
            }
            else
            {
                // Cost index is i - 1, clamped: slots 0 and 1 use expandGold[0], slot 2 uses [1],
                // and with three entries slot 5 uses [2].
                var unlockNeedGold = Mathf.Clamp(i - 1, 0, itemInfo.expandGold.Length - 1);
                go.Data = null;
                go.SetCurrencyCount(itemInfo.expandGold[unlockNeedGold]);
            }

            // The third slot is shown locked while at most one timed order exists.
            if (i == 2 && BlackMarketModel.LimitOrderDic.Count <= 1)
            {
                go.SetLockState();
            }
        }
    }
    /// <summary> 开始订单 </summary>
    private void StartLimitOrder(LimitOrderUI order)
    {
        currentLimitOrder = order;
        BlackMarketModel.RequestStartLimitOrder(currentLimitOrder.Data.OnlyId);
    }
    /// <summary> 完成订单 </summary>
    private void CompleteLimitOrder(int itemId, int needCount, LimitOrderUI order)
    {
        currentLimitOrder = order;
        // If stock is short, event 78 carries [itemId, have, need, missing], e.g. have 3 and need
        // 5 gives [id, 3, 5, 2]; the answer comes back as Trade_CompleteOrderSendEvent.
        var itemCount = WarehouseModel.GetItemCount(itemId);
        //完成
        if (itemCount >= needCount)
        {
            BlackMarketModel.RequestCompleteLimitOrder(currentLimitOrder.Data.OnlyId);
        }
        //条件不够
        else
        {
            List<int> list = new List<int>();
            list.Add(itemId);
            list.Add(itemCount);
            list.Add(needCount);
            list.Add(needCount - itemCount);
            var tmpInfo = new infoStruct(list, 0, currentLimitOrder.transform, 0);
            UIEventManger.Instance.SendEvent(78, tmpInfo, currentLimitOrder.transform);
        }
    }
    /// <summary> 解锁订单 </summary>
    private void UnlockLimitOrder(int value, LimitOrderUI order)
    {
        currentLimitOrder = order;
        //钻石够 解锁
        if (GamePlayerModel.UserData.Diamond >= value)
        {
            BlackMarketModel.RequestUnlockLimitOrder(value, order);
        }
        //钻石不够
        else
        {
            var tmpInfo = new infoStruct(null, 1, currentLimitOrder.transform, value);
            UIEventManger.Instance.SendEvent(80, tmpInfo);
        }
    }
    /// <summary> 删除订单 </summary>
    private void DeleteLimitOrder(LimitOrderUI order)
    {
        currentLimitOrder = order;
        // Event 83 with the "LimitOrder" tag starts a confirmation; the answer returns as
        // System_TradeConfirmEvent, matched by this transform.
        UIEventManger.Instance.SendEvent(83, currentLimitOrder.transform, "LimitOrder");
    }
    private void UnlockLimitOrderSucceed(LimitOrderData orderData)
    {
        // OnlyId is used directly as the slot key into limitOrderUIDic.
        limitOrderUIDic[orderData.OnlyId].Data = orderData;
        limitOrderUIDic[orderData.OnlyId].UnlockButtonClickAnimation();

        //解锁第2个窗口后解锁第3个窗口
        if (orderData.OnlyId == 1)
        {
            limitOrderUIDic[orderData.OnlyId + 1].LockStateToUnlockState();
        }
    }
    private void CompleteOrDeleteLimitOrderSucceed(LimitOrderData orderData, bool isComplete)
    {
        // The lookup matches on the item's current Data.OnlyId, so it runs before Data is replaced
        // below.
        var limitOrder = GetLimitOrderUI(orderData.OnlyId);
        //完成
        if (isComplete)
        {
            // The reward and the removal use the old Data, before the new order data replaces it.
            GamePlayerModel.ChangePlayerData(APPlayerDaterEnum.diamond, limitOrder.Data.RewardItemCount, limitOrder.rewardItem.transform.position);
            // Removes no more than the order needs and no more than is held: have 2 and need 5
            // removes 2.
            var haveCount = Mathf.Clamp(WarehouseModel.GetItemCount(limitOrder.Data.NeedItem), 0, limitOrder.Data.NeedItemCount);
            WarehouseModel.RemoveItem(limitOrder.Data.NeedItem, haveCount);
        }

        limitOrder.Data = orderData;
        limitOrder.CompleteButtonClickAnimation();
    }
    private void StartLimitOrderSucceed(LimitOrderData orderData)
    {
        var limitOrder = GetLimitOrderUI(orderData.OnlyId);
        limitOrder.Data = orderData;
        limitOrder.StartButtonClickAnimation();
    }
    private LimitOrderUI GetLimitOrderUI(int onlyID)
    {
        // Slots with null Data are skipped; null is returned when no slot holds that id.
        for (int i = 0; i < limitOrderUIDic.Count; i++)
        {
            if (limitOrderUIDic[i].Data != null && limitOrderUIDic[i].Data.OnlyId == onlyID)
                return limitOrderUIDic[i];
        }
        return null;
    }
    #endregion
    #region 普通订单
    /// <summary> 初始化普通订单 </summary>
    private void InitializeNormalOrderUI()
    {
        //显示的列表数量是已解锁列表数量+1
        var itemCount = Mathf.Clamp(BlackMarketModel.NormalOrderDic.Count + 1, 0, BlackMarketModel.NormalOrder_Count);
        wrapContent.Init(itemCount);
    }
    private void OnCreatWrapContentItem(GameObject go)
    {
        var normalOrder = go.GetComponent<NormalOrderUI>();
        normalOrder.Event_UnlockNormalOrder += UnlockNormalOrder;
        normalOrder.Event_CompleteNormalOrder += CompleteNormalOrder;
        normalOrder.Event_DeleteNormalOrder += DeleteNormalOrder;
        normalOrder.Event_SkipNormalOrderWaitTime += SkipNormalOrderWaitTime;
    }
    private void InitializeNormalOrder(GameObject go, int dataIndex)
    {
        // Table row (60008, 1) supplies the expandGold unlock costs for regular orders.
        var itemInfo = TableMgr.Instance.GetBiologicalById(60008, 1);

        var normalOrder = go.GetComponent<NormalOrderUI>();

        // Only the first item bound to a data index is recorded.
        if (!normalOrderUIDic.ContainsKey(dataIndex))
        {
            normalOrderUIDic.Add(dataIndex, normalOrder);
        }
        // Indices below the unlocked count get order data; later indices up to NormalOrder_Count
        // get null data and an unlock cost.
        if (dataIndex < BlackMarketModel.NormalOrderDic.Count && dataIndex >= 0)
        {
            normalOrder.Data = BlackMarketModel.NormalOrderDic[dataIndex];
        }
        else if (dataIndex < BlackMarketModel.NormalOrder_Count)
        {
            normalOrder.Data = null;
            // Cost index is unlocked count - 3, clamped: 3 or fewer unlocked use expandGold[0],
            // and 5 unlocked use [2] if that entry exists.
            var unlockNeedGold = Mathf.Clamp(BlackMarketModel.NormalOrderDic.Count - 3, 0, itemInfo.expandGold.Length - 1);
            normalOrder.SetCurrencyCount(itemInfo.expandGold[unlockNeedGold]);
        }
    }
    /// <summary> 解锁订单 </summary>
    private void UnlockNormalOrder(int value, NormalOrderUI order)
    {
        currentNormalOrder = order;
        //钻石够 解锁
        if (GamePlayerModel.UserData.Diamond >= value)
        {
            BlackMarketModel.RequestUnlockNormalOrder(value, order);
        }
        //钻石不够
        else
        {
            var tmpInfo = new infoStruct(null, 1, currentNormalOrder.transform, value);
            UIEventManger.Instance.SendEvent(80, tmpInfo);
        }
    }
    private void OnUnlockNormalOrderSucceed(NormalOrderData orderData)
    {
        // Rebuilds the list with one unlock row past the unlocked orders, capped at
        // NormalOrder_Count, the same bound as InitializeNormalOrderUI.
        if (BlackMarketModel.NormalOrderDic.Count + 1 < BlackMarketModel.NormalOrder_Count)
        {
            wrapContent.Init(BlackMarketModel.NormalOrderDic.Count + 1);
        }
        else
        {
            wrapContent.Init(BlackMarketModel.NormalOrder_Count);
        }
    }
    /// <summary> 删除订单 </summary>
    private void DeleteNormalOrder(NormalOrderUI order)
    {
        currentNormalOrder = order;
        UIEventManger.Instance.SendEvent(83, currentNormalOrder.transform, "NormalOrder");
    }
    private void SkipNormalOrderWaitTime(NormalOrderUI order)
    {
        currentNormalOrder = order;

        // The diamond cost comes from the time left until RefreshTime, measured against the server
        // timestamp.
        var value = ComUtil.GetSkipDiamondByTime(order.Data.RefreshTime - GameData.mServerTimestamp);
        if (GamePlayerModel.UserData.Diamond >= value)
        {
            BlackMarketModel.RequestSkipNormalOrderWaitTime(order);
        }
        else
        {
            var tmpInfo = new infoStruct(null, 1, currentNormalOrder.transform, value);
            UIEventManger.Instance.SendEvent(80, tmpInfo);
        }
    }
    /// <summary> 完成订单 </summary>
    private void CompleteNormalOrder(int itemId, int needCount, NormalOrderUI order)
    {
        currentNormalOrder = order;
        var itemCount = WarehouseModel.GetItemCount(itemId);
        //完成
        if (itemCount >= needCount)
        {
            // A direct completion passes only the id; the confirmed shortfall path in HandleEvent
            // also passes true.
            BlackMarketModel.RequestCompleteNormalOrder(order.Data.OnlyId);
        }
        //条件不够
        else
        {
            List<int> list = new List<int>();
            list.Add(itemId);
            list.Add(itemCount);
            list.Add(needCount);
            list.Add(needCount - itemCount);
            var tmpInfo = new infoStruct(list, 0, currentNormalOrder.transform, 0);
            UIEventManger.Instance.SendEvent(78, tmpInfo, currentNormalOrder.transform);
        }
    }
    private void OnCompleteNormalOrderSucceed(NormalOrderData orderdata)
    {
        var normalOrder = GetNormalOrderUI(orderdata.OnlyId);
        // The reward flies from the reward icon, the needed items are removed (capped at held and
        // needed), and then the new data replaces the old.
        WarehouseModel.AddItemWithFlyAnimation(normalOrder.Data.RewardItem, normalOrder.Data.RewardItemCount,
         normalOrder.rewardItem.transform.position, Vector2.zero);
        var haveCount = Mathf.Clamp(WarehouseModel.GetItemCount(normalOrder.Data.NeedItem), 0, normalOrder.Data.NeedItemCount);
        WarehouseModel.RemoveItem(normalOrder.Data.NeedItem, haveCount);

        normalOrder.Data = orderdata;
    }
    private void OnNormalOrderChanged(NormalOrderData orderdata)
    {
        var normalOrder = GetNormalOrderUI(orderdata.OnlyId);
        // A changed order with no bound list item is ignored.
        if (normalOrder != null)
            normalOrder.Data = orderdata;
    }
    private void ShowRedPoint(bool isShow)
    {
        // Toggled by the model's normal-order can-complete event.
        redPoint.gameObject.SetActive(isShow);
    }
    private NormalOrderUI GetNormalOrderUI(int onlyID)
    {
        for (int i = 0; i < normalOrderUIDic.Count; i++)
        {
            if (normalOrderUIDic[i].Data != null && normalOrderUIDic[i].Data.OnlyId == onlyID)
                return normalOrderUIDic[i];
        }
        return null;
    }

    #endregion
    #region 事件处理
    /// <summary> 回调函数 </summary>
    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        // For System_TradeConfirmEvent, param1 is the transform and param2 the bool answer; for
        // Trade_CompleteOrderSendEvent, param2 is the transform. Every path returns false.
        switch (id)
        {
            #region 系统消息
            case (ushort)EventType.System_TradeConfirmEvent:
                {
                    var isConfirm = (bool)param2;
                    if (isConfirm)
                    {
                        // The transform tells which pending order the confirmation belongs to;
                        // normal orders are checked first.
                        if (currentNormalOrder != null && (Transform)param1 == currentNormalOrder.transform)
                        {
                            BlackMarketModel.RequestDeleteNormalOrder(currentNormalOrder.Data.OnlyId);
                        }
                        else if (currentLimitOrder != null && (Transform)param1 == currentLimitOrder.transform)
                        {
                            BlackMarketModel.RequestDeleteLimitOrder(currentLimitOrder);
                        }
                    }
                }
                break;
            #endregion
            #region 交易
            case (ushort)EventType.Trade_CompleteOrderSendEvent:
                {
                    if (currentNormalOrder != null && (Transform)param2 == currentNormalOrder.transform)
                    {
                        BlackMarketModel.RequestCompleteNormalOrder(currentNormalOrder.Data.OnlyId, true);
                    }
                    else if (currentLimitOrder != null && (Transform)param2 == currentLimitOrder.transform)
                    {
                        BlackMarketModel.RequestCompleteLimitOrder(currentLimitOrder.Data.OnlyId, true);
                    }
                }
                break;
            #endregion
        }
        return false;
    }
	#endregion
    #endregion
    #region 接口实现
    /// <summary>
    /// Priority reported to the event manager, fixed at 0.
    /// </summary>
    public int EventProority
    {
        get
        {
            return 0;
        }
    }
    #endregion
}
