// Command ids passed to NetMgr.Send and event ids of server replies, under the names their callers
// use. A request id is the NetAPI.Serialization case that writes the message sent with it; names
// that mean the same command or event take their value from one another.

/// <summary>Plant and fishing requests (PlantingfieldUICtrl).</summary>
public enum APPMessageID
{
    CLIENT_MESSAGEID_PLANT = 275,
    CLIENT_MESSAGEID_USE_DIAMOND = 285,
    CLINET_MESSAGEID_FISHING = 409,
}

/// <summary>The same plant and fishing requests (PlantingfieldModel).</summary>
public enum ClientMSG
{
    ClientReqUpdateProduct = (int)APPMessageID.CLIENT_MESSAGEID_PLANT,
    ClientReqFisherLink = (int)APPMessageID.CLINET_MESSAGEID_FISHING,
}

/// <summary>Intermediate order requests.</summary>
public enum CMDGame
{
    APPCMD_CLIENT_INTERMEDIATE_TICKET_REQUEST = 517,
    FRIEND_2_DATA = 1035,
}

/// <summary>Trade market requests.</summary>
public enum Protocal
{
    Client_request_act_trademarket_ticket = 1537,
    Client_request_trademarket_ticket = 1539,
    Client_request_buy_product = 1541,
    Client_request_other_user_trademarket_ticket = 1543,
}

public enum CPI_CommandID
{
    CPI_TRADEMARKET_ACT = (int)Protocal.Client_request_act_trademarket_ticket,
}

/// <summary>
/// Renewable resource requests, and what their replies raise on NetMgr: the reply ids come back as
/// param1 of EventCode.GetResponseMessage, and the help pushes (1034) raise their own events.
/// </summary>
public static class GameConst
{
    public enum CLIENT_REQUEST
    {
        CLIENT_REQUEST_USE_DIAMOND = (int)APPMessageID.CLIENT_MESSAGEID_USE_DIAMOND,
        CLIENT_REQUEST_HARVEST_REPRODUCIBLE = 313,
        CLIENT_REQUEST_HARVEST_ERADICATE = 315,
        CLIENT_REQUEST_HELP_WATERING = 395,
    }

    public enum SERVER_RESPONSE
    {
        SERVER_RESPONSE_USE_DIAMOND = 286,
        SERVER_RESPONSE_HARVEST_REPRODUCIBLE = 314,
        SERVER_RESPONSE_HARVEST_ERADICATE = 316,
        SERVER_RESPONSE_HELP_WATERING = 396,
        SERVER_RESPONSE_REAP_RES_NOTIFY = (int)NetMgr.EventCode.GetResponseMessage,
        SERVER_RESPONSE_HELP_STATUS_NOTIFY = (int)NetMgr.EventCode.GetRepurchaseGoods,
        SERVER_RESPONSE_HELP_COUNT_NOTIFY = (int)NetMgr.EventCode.YieldRepurchase,
    }
}

public enum ENUM_COMMAND_ID
{
    COMMAND_CLIENT_REQUEST_PLOT_ANIMATION_ACT = 345,
}

/// <summary>Passed to NetMgr.Send without a cast, so a constant rather than an enum member.</summary>
public static class ProtoIndexes
{
    public const int Client_request_recyle = 379;
}

public enum NetRequestCMD
{
    GET_PLAYER_RECYLE_REQ = ProtoIndexes.Client_request_recyle,
}

/// <summary>Reply 386 (another player's User_info), raised on NetMgr.</summary>
public enum NetResponseCMD
{
    GET_PLAYER_SERVERDATA_RESP = (int)NetMgr.EventCode.GetOtherPlayerInfo,
}

/// <summary>
/// The player's own port of entry data. 1553 and 1555 both answer with Playertrademarketdater_info;
/// this is the only sender, so it takes the first.
/// </summary>
public enum OP_CLI_LOBBY_MSG
{
    SC_MSG_PlayerTradeMarket = 1553,
}

public enum MainClientOpcodes
{
    CMSG_REQUEST_CHANGE_TERRAIN = 393,
}

namespace ZY
{
    /// <summary>A new plane order (369); NetMgr.UpdateAdvancedOrderInfo sends the updates (371).</summary>
    public enum INFO_REQUEST
    {
        ACT_CHANGE_HIGH_ORDER_INFO = 369,
    }
}

public enum MSG_ID
{
    MSG_REQUEST_ACT_HIGHORDER = 375,
}

/// <summary>Passed to NetMgr.Send without a cast, so a constant.</summary>
public static class MSG
{
    public const int MSG_GET_INTERMEDIATE_TICKET_INFO = 305;
}

namespace PRITANIA
{
    public enum CMDID
    {
        CLIENT_REQUEST_HELP_FRIEND = 1031,
    }
}

namespace RALREREL
{
    public enum GAME_CLIENT_REQUEST_GET_OPEN_PLATFORM_AWARD_INFO
    {
        GAME_MESSAGE_TYPE_SHELF_CONTENT = (int)Protocal.Client_request_trademarket_ticket,
    }
}

/// <summary>The plot list PlayerDate forwards from Ticket_info, raised on NetMgr.</summary>
public enum tt_msg_id
{
    tt_msg_sr_get_plot_animation_request_ack = (int)NetManager.Server_Init_Plot,
}

/// <summary>The user data (82) has arrived, raised on NetMgr after the login reply.</summary>
public enum SGJID
{
    VISTOR_CHECK = (int)NetMgr.EventCode.UserBaseDataOver,
}

/// <summary>Sent on PlayerDate when the terrain editor closes; nothing listens for it.</summary>
public enum NetMessage
{
    SAVE_LANDS_INFOR = 7001,
}

/// <summary>
/// Sent on PlayerDate without a cast, so a constant. APDramaModel handles it as the current plot
/// (param2 null: main story index; false: a friend's story).
/// </summary>
public static class APPCPI_CMD
{
    public const int SC_STORYLINE_TRIGGER_TASK = (int)ENUM_ACT_TDATA_TYPE.ATTRIBUTE_CURRENT_PLOT;
}

/// <summary>The opera house buff OperahouseSystem sends on PlayerDate (143).</summary>
public enum MsgLogic_CPI_OP
{
    SERVER_ADD_BERTH_BUFF = UIEvent.EventAddFactory,
}

public static class Cmd
{
    /// <summary>The time-limited achievements TownHallModel keeps records for.</summary>
    public enum ACTIVITY_TYPE
    {
        ACTIVITY_TYPE_STRETCH = (int)AchievementType.Abumperharvest,
        ACTIVITY_TYPE_WEDDING = (int)AchievementType.Amazingefficiency,
        ACTIVITY_TYPE_AMUSEPARK = (int)AchievementType.Theultimatesales,
    }
}
