/*
 * Drives the port-of-entry window through NetMgr callbacks. OnShow fetches the port data,
 * GetPortOfEntryData stores it in PortOfEntryModel, and Refresh draws the wanted product, the base
 * coin and the importer rows. The window shares two things with PortOfEntryModel: ShipDict, which
 * OnInitializeItem reads by row index, and Event_TradeUIClose, which holds Refresh only between
 * OnShow and OnHide. Every request shows the loading state first and clears it at the start of its
 * callback, whether or not the request succeeded.
 */
using UnityEngine;
using UnityEngine.UI;
using QUABEVEX;

/// <summary>
/// 进口港界面 (prefab "PortOfEntryUI", opened by Building_ImportPort with the port's grid). It loads
/// PortOfEntryModel (1553): the trader and the stalls of the importers, one PortOfEntryItem row each.
/// A row opens that player's stall (1543, TradeMarketUI from the port); the trade button sends the
/// trader's request that PortOfEntryTradeMemberData.ConvertToRequestData builds (1545) and reloads
/// the model once the server has taken it.
/// </summary>
public class PortOfEntryUI : UGUIUIBase
{
    /// <summary>
    /// Sent as a raw ushort, unlike the other requests here, which cast a protocol enum.
    /// </summary>
    public const ushort CLIENT_REQUEST_ACT_PORTOFENTRY_TICKET = 1545;

    public Button closeButton;
    public Button tradeButton;                  // 与航海家交易
    public Image findProductImage;              // 航海家想要的货物
    public Text baseCoinText;                   // 基础卖出值
    public UIWrapContent playerWrapContent;     // 进口商的货船

    protected override void OnCreate()
    {
        playerWrapContent.onInitializeItem = OnInitializeItem;
        closeButton.onClick.AddListener(OnCloseButtonClick);
        tradeButton.onClick.AddListener(OnTradeButtonClick);
    }

    protected override void OnShow(object param1)
    {
        SoundMgr.Instance.PlaySound("UI_open");
        // Registered before the request goes out, so the model can redraw this window with the
        // ship data it passes. OnHide clears it again.
        PortOfEntryModel.Event_TradeUIClose = Refresh;
        GameDef.NetIsLoading(INTERNE_STATE.IS_NETING);
        // The request has no body; the reply arrives in GetPortOfEntryData.
        NetMgr.Instance.Send((ushort)OP_CLI_LOBBY_MSG.SC_MSG_PlayerTradeMarket, null, GetPortOfEntryData);
    }

    protected override void OnHide(object param1)
    {
        PortOfEntryModel.Event_TradeUIClose = null;
    }

    private void GetPortOfEntryData(int msgID, object data, bool isSucceed)
    {
        GameDef.NetIsLoading(INTERNE_STATE.No_NETING);
        // On failure only the loading state is cleared, and the window keeps whatever it last
        // showed.
        if (isSucceed)
        {
            PortOfEntryModel.InitData((Playertrademarketdater_info)data);
            Refresh(PortOfEntryModel.ShipDict);
        }
    }

    private void Refresh(PortOfEntryTradeMemberData ship)
    {
        // A FindProductId of 0 skips the icon lookup, leaving the previous sprite in place.
        if (ship.FindProductId != 0)
        {
            findProductImage.sprite = ComUtil.GetSpriteForProductIcon_AtlasBySpriteName(ship.FindProductId.ToString());
        }
        baseCoinText.text = ship.BaseCoin.ToString();
        // Sets the row count to BothItem.Count. The wrap content then calls OnInitializeItem for
        // each row it shows.
        playerWrapContent.Init(ship.BothItem.Count, true);
    }

    private void OnInitializeItem(GameObject go, int dataIndex)
    {
        PortOfEntryItemData itemData = PortOfEntryModel.ShipDict.BothItem[dataIndex];
        go.GetComponent<PortOfEntryItem>().ItemData = itemData;
        Button button = ComUtil.GetComponentByLocalPath<Button>(go, "PlayerButton");
        // Rows are reused as the list scrolls, so old listeners are dropped first. Otherwise one
        // tap would open several players' stalls.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() => OnPlayerItemClick(itemData));
    }

    /// <summary>
    /// 打开进口商的交易所
    /// </summary>
    private void OnPlayerItemClick(PortOfEntryItemData itemData)
    {
        SoundMgr.Instance.PlaySound(GameDefine.s_UI_tap);
        Client_request_other_user_trademarket_ticket request = new Client_request_other_user_trademarket_ticket();
        request.user_id = (uint)itemData.UserId;
        // Set before the reply arrives, so the trade market model already knows whose stall is
        // loading.
        TradeMarketModel.Userid = itemData.UserId;
        GameDef.NetIsLoading(INTERNE_STATE.IS_NETING);
        NetMgr.Instance.Send((ushort)Protocal.Client_request_other_user_trademarket_ticket, request, delegate (int msgID, object data, bool isSucceed)
        {
            GameDef.NetIsLoading(INTERNE_STATE.No_NETING);
            if (isSucceed)
            {
                TradeMarketModel.InitDataOtherUserTrademarket((User_trademarket_ticket_data)data);
                UIMgr.Instance.ShowUI("TradeMarketUI", typeof(TradeMarketUI), ENTER_TRADE_MARKET_MODE.FROM_PORT_OF_ENTRY);
            }
        });
    }

    /// <summary>
    /// 与航海家交易
    /// </summary>
    private void OnTradeButtonClick()
    {
        SoundMgr.Instance.PlaySound(GameDefine.s_UI_tap);
        GameDef.NetIsLoading(INTERNE_STATE.IS_NETING);
        Client_request_act_portofentry_ticket request = PortOfEntryTradeMemberData.ConvertToRequestData(PortOfEntryModel.ShipDict);
        NetMgr.Instance.Send(CLIENT_REQUEST_ACT_PORTOFENTRY_TICKET, request, delegate (int msgID, object data, bool isSucceed)
        {
            GameDef.NetIsLoading(INTERNE_STATE.No_NETING);
            if (isSucceed)
            {
                PortOfEntryModel.TradeMaiketUICloseEnter();
            }
        });
    }

    private void OnCloseButtonClick()
    {
        SoundMgr.Instance.PlayOneShot("UI_close");
        UIMgr.Instance.HideUI(UIName);
    }
}
