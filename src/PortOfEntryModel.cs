/*
 * Keeps the player's single trader ship state in static fields and refreshes it from the server.
 * InitData first makes sure a base-coin ratio is stored in PlayerPrefs and only then parses the
 * message, so FindProductId can read the ratio while BaseCoin is computed. TradeMaiketUICloseEnter
 * requests fresh data only while PortOfEntryUI is open. Its callback reparses on success, hands
 * the new ShipDict to Event_TradeUIClose listeners, and clears the loading state either way.
 */
using UnityEngine;
using System;
using QUABEVEX;

public static class PortOfEntryModel
{
    /// <summary>
    /// 最高基础值比率
    /// </summary>
    public const float MAX_BASE_COIN_RATIO = 0.8f;
    /// <summary>
    /// 最低基础值比率
    /// </summary>
    public const float SMALL_BASE_COIN_RATIO = 0.7f;
    /// <summary>
    /// 基础值比率key
    /// </summary>
    public static string KeyPortBasicMagnification = "PortBasicMagnification";

    public static Action<PortOfEntryTradeMemberData> Event_TradeUIClose;

    private static PortOfEntryTradeMemberData shipDict;                        //货船

    #region Property
    public static PortOfEntryTradeMemberData ShipDict
    {
        get
        {
            return shipDict;
        }
        set
        {
            shipDict = value;
        }
    }
    #endregion

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="portOfEntryData"></param>
    public static void InitData(Playertrademarketdater_info portOfEntryData)
    {
        if (!PlayerPrefs.HasKey(KeyPortBasicMagnification))
        {
            //默认0.75
            PlayerPrefs.SetFloat(KeyPortBasicMagnification, 0.75f);
        }

        ShipDict = PortOfEntryTradeMemberData.ParseFromProtobuffData(portOfEntryData);
    }
    /// <summary>
    /// 警报ui关闭
    /// </summary>
    public static void TradeMaiketUICloseEnter()
    {
        if (UIMgr.Instance.isOpenUI("PortOfEntryUI"))
        {
            GameDef.NetIsLoading(INTERNE_STATE.IS_NETING);
            NetMgr.Instance.Send((ushort)OP_CLI_LOBBY_MSG.SC_MSG_PlayerTradeMarket, null, GetPortOfEntryInitData);
        }
    }
    /// <summary>
    /// 初始化基础值比率
    /// </summary>
    public static void InitSelfBasicMagnification()
    {
        // Random.Range with floats includes both ends, so the stored ratio lies between 0.7 and
        // 0.8. With a baseGoldMax of 200, that gives a BaseCoin of 140 to 160 the next time
        // FindProductId is set.
        PlayerPrefs.SetFloat(KeyPortBasicMagnification, UnityEngine.Random.Range(SMALL_BASE_COIN_RATIO, MAX_BASE_COIN_RATIO));
    }
    /// <summary>
    /// 得到货船初始化数据
    /// </summary>
    /// <param name="msgID"></param>
    /// <param name="data"></param>
    /// <param name="isSucceed"></param>
    private static void GetPortOfEntryInitData(int msgID, System.Object data, Boolean isSucceed)
    {
        if (isSucceed)
        {
            InitData((Playertrademarketdater_info)data);
            if (Event_TradeUIClose != null)
            {
                Event_TradeUIClose(ShipDict);
            }
        }
        // Runs whether or not the request succeeded, so the loading state set before sending is
        // cleared in both cases.
        GameDef.NetIsLoading(INTERNE_STATE.No_NETING);
    }
}
