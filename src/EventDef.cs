/*
 * Holds the integer command codes that tag messages exchanged with the game server, grouped by
 * feature into regions. Each code is built by OR-ing a group prefix with a small value; where the
 * low bits don't overlap the prefix, as in 0x100 | 0x01d = 0x11d, the result equals their sum.
 * Client commands and the server replies to them mostly sit on adjacent values with the reply one
 * above the request, such as 0x11f for a build request and 0x120 for its reply. Every member is a
 * compile-time constant, so the values can serve directly as case labels when dispatching by
 * command, and the compiler copies each value into the code that references it.
 */
using UnityEngine;
/// <summary>
/// Event that center net center data .
/// </summary>
///
public class EventDef
{
    #region Command Def

    #region 系统管理模块 增加ID号为前辍 头文件 0000 0000 XXXX XXXX

    //===============回应通知用户命令===============//
    //取得时间
    public const int CLIENT_COMMAND_GET_TIME = (0x0 | 0x1111);
    //服务器回应 取得时间
    public const int SERVER_COMMAND_GET_TIME = (0x0 | 0x1112);
    //服务器回应错误消息 取得时间
    public const int SERVER_COMMAND_MSG_ERROR = (0x0 | 0x1114);
    //服务器验证会话失败 取得时间
    public const int SERVER_COMMAND_SESSION_ERROR = (0x0 | 0x1116);
    //客戶端发送是否为心跳命令
    public const int CLIENT_COMMAND_BREAK = (0x0 | 0x1122);
    //服务器回复是否为心跳命令
    public const int SERVER_COMMAND_BREAK = (0x0 | 0x2211);

    #endregion

    #region 登入模块 增加ID号为前辍 头文件 0000 0001 XXXX XXXX

    //用户发送登入命令
    public const int CLIENT_LOGIN_CMD = (0x01 | 0x000001);
    
    //服务器回应 用户送登入命令
    public const int SERVER_COMMAND_LOGIN = (0x02 | 0x0002);

    #endregion

    #region 配置信息模块 增加ID号为前辍 头文件 0000 0100 XXXX XXXX

    //升级经验信息 
    public const int SERVER_COMMAND_LEVEL_EXP = 0x00 | 0x0004;

    //建筑配置信息
    public const int SERVER_COMMAND_BUILDING_CONFIG = 0x00 | 0x0006;

    //动植物配置信息
    public const int SERVER_COMMAND_BIOLOGICAL_CONFIG = 0x00 | 0x0008;//动植物的配置信息

    //赌场配置信息
    public const int SERVER_COMMAND_CASINO_CONFIG = 0x00 | 0x0010;

    //产品配置信息
    public const int SERVER_COMMAND_PRODUCT_CONFIG = 0x00 | 0x000a;

    //成就的配置信息
    public const int SERVER_COMMAND_ACHIVEMENT_CONFIG = 0x00 | 0x000c;

    //扩建配置
    public const int SERVER_COMMAND_EXTEND_CONFIG = 0x00 | 0x000e;

    //兑换的配置
    public const int SERVER_COMMAND_RECHARGE_CONFIG = 0x00 | 0x0022;

    //收购源头NPC 配置
    public const int SERVER_COMMAND_NPC_LINKING_CONFIG = 0x00 | 0x0024;

    //库存配置
    public const int SERVER_COMMAND_INVENTORY_CONFIG = 0x00 | 0x0026;

    //牲畜产出配置
    public const int SERVER_COMMAND_LIVESTOCK_PRODUCT_CONFIG = 0x00 | 0x0028;

    //所有配置文件发送完毕
    public const int SERVER_COMMAND_ALL_CONFIG = 0x00 | 0x0020;

    //服务器踢掉该用户
    public const int SERVER_COMMAND_KICK_USER = 0x00 | 0x0030;

    //用户金币信息

    public const int SERVER_COMMAND_USER_MONEY_INFO = 0x00 | 0x0052;

    //用户游戏数据
    public const int SERVER_COMMAND_USER_GAME_DATA = 0x00 | 0x0100;
    #endregion

    #region   钻石消耗错误模块   程序内部使用   0000 1010 iiii
    //兑换配置 
    public const int SERVER_INNER_CMD_RECHARGE_CONFIG = 0xA00 | 0x0008;
    #endregion

    #region 设施模块 增加ID号为前辍 头文件 XXXX XXXX XXXX xxxx 设施请求开头2

    #region 捕鱼设施设定模块

    //用户发送命令 设置捕鱼设置
    public const int CLIENT_COMMAND_REQUEST_FISHER = 0x100 | 0x099;
    //服务器回应 捕鱼设置
    public const int SERVER_COMMAND_RESPONSE_FISHER = 0x100 | 0x09a;

    #endregion

    #region 建筑设施模块

    //用户发送命令 取得建筑信息
    public const int CLIENT_COMMAND_REQUEST_TERRAIN = 0x100 | 0x089;
    //服务器回应 取得建筑信息
    public const int SERVER_COMMAND_RESPONSE_TERRAIN = 0x100 | 0x08a;

    //移动建筑
    //客户端发移动建筑的协议号
    public const int CLIENT_COMMAND_MOVE_BUILDING = 0x100 | 0x011;
    //移动建筑回应
    public const int SERVER_COMMAND_MOVE_BUILDING = 0x100 | 0x012;

    //建筑种植设施模块

    //请求种植
    public const int CLIENT_COMMAND_REQUEST_PLANT = 0x100 | 0x013;
    //请求种植返回
    public const int SERVER_COMMAND_RESPONSE_PLANT = 0x100 | 0x014;

    //请求牲畜
    public const int CLIENT_COMMAND_REQUEST_LIVESTOCK = 0x100 | 0x015;
    //服务器回应 牲畜加工
    public const int SERVER_COMMAND_RESPONSE_LIVESTOCK = 0x100 | 0x016;

    //请求加工产品
    public const int CLIENT_COMMAND_REQUEST_FACTORY_PROCESS = 0x100 | 0x017;
    //服务器回应 加工产品
    public const int SERVER_COMMAND_RESPONSE_FACTORY_PROCESS = 0x100 | 0x018;

    //用户发送命令 工厂收割产品
    public const int CLIENT_COMMAND_REQUEST_FACTORY_REAP = 0x100 | 0x019;
    //服务器回应 工厂收割产品
    public const int SERVER_COMMAND_RESPONSE_FACTORY_REAP = 0x100 | 0x01a;

    //用户建筑扩建操作
    public const int CLIENT_COMMAND_REQUEST_EXTEND = 0x100 | 0x01b;
    //服务器回应 扩建
    public const int SERVER_COMMAND_RESPONSE_EXTEND = 0x100 | 0x01c;

    //钻石请求操作
    public const int CLIENT_COMMAND_REQUEST_FINISH_BY_DIAMOND = 0x100 | 0x01d;	// 用户发送命令 用钻石瞬间完成
    /// <summary>
    /// Server reply for the instant diamond finish: 0x100 | 0x01e gives 0x11e (286), one above the
    /// client code 0x11d (285) sent for the same action. Though its name contains REQUEST, it is
    /// the SERVER_ half of the pair, matching the reply described in its trailing comment. Because
    /// 0x01e shares no bits with 0x100, the OR here works as plain addition, like the other codes
    /// in this facility group.
    /// </summary>
    public const int SERVER_COMMAND_REQUEST_FINISH_BY_DIAMOND = 0x100 | 0x01e;	// 服务器回应 用钻石瞬间完成

    //用户建造建筑
    public const int CLIENT_COMMAND_REQUEST_BUILD = 0x100 | 0x01f;
    //服务器回应 建造
    public const int SERVER_COMMAND_RESPONSE_BUILD = 0x100 | 0x020;

    //请求完成建筑命令
    public const int CLIENT_COMMAND_REQUEST_FINISH_BUILDING = 0x100 | 0x021;
    //回应 完成建筑命令
    public const int SERVER_COMMAND_RESPONSE__FINISH_BUILDING = 0x100 | 0x022;

    //请求解锁建筑
    public const int CLINET_COMMAND_REQUEST_UNLOCK_BUILDING = 0x100 | 0x035;
    //回应解锁建筑
    public const int SERVER_COMMAND_RESPONSE_UNLOCK_BUILDING = 0x100 | 0x036;

    //请求完成扩建
    public const int CLIENT_COMMAND_REQUEST_FINISH_EXTEND = 0x100 | 0x069;
    //回应完成扩建
    public const int SERVER_COMMAND_REQUEST_FINISH_EXTEND = 0x100 | 0x06a;

    #endregion

    #region 对公海请求模块

    //用户发送命令 请求赌注信息
    public const int CLIENT_COMMAND_REQUEST_TICKET_INFO = 0x100 | 0x031;
    //服务器回应 赌注信息
    public const int SERVER_COMMAND_REQUEST_TICKET_INFO = 0x100 | 0x032;


    //汇票赌博结果
    public const int CLIENT_COMMAND_REQUEST_ACT_TICKET = 0x100 | 0x033;
    //承兑汇票的返回
    public const int SERVER_COMMAND_REQUEST_ACT_TICKET = 0x100 | 0x034;

    #endregion

    #region   概念设施模块 增加ID号为前辍 头文件 XXXX XXXX XXXX xxxx 
    //用户发送命令 更新钻探结果
    public const int CLINET_COMMAND_REQUEST_UPDATING_DRILL = 0x100 | 0x037;
    //服务器回应 更新钻探
    public const int SERVER_COMMAND_RESPONSE_UPDATING_DRILL = 0x100 | 0x038;


    //收获可以生产设施
    public const int CLINET_COMMAND_REQUEST_HARVEST_REPRODUCIBLE = 0x100 | 0x039;
    /// <summary>
    /// Reply paired with the harvest request just above it: the request is 0x100 | 0x039 = 0x139
    /// (313) and this reply is 0x13a (314). As in most pairs in this facility group, the reply code
    /// is the request code plus one, so within this pair the odd value is the client side and the
    /// even value the server side.
    /// </summary>
    public const int SERVER_COMMAND_RESPONSE_HARVEST_REPRODUCIBLE = 0x100 | 0x03a;


    //清除建筑废墟命令
    public const int CLINET_COMMAND_REQUEST_ERADICATE_REPRODUCIBLE = 0x100 | 0x03b;
    /// <summary>
    /// Reply to the ruin-clearing request above: 0x100 | 0x03c = 0x13c (316), one above the client
    /// code 0x13b (315). Together with the harvest pair it fills 0x139 to 0x13c with no gap, so a
    /// new command in this range needs a free low value elsewhere under the 0x100 prefix.
    /// </summary>
    public const int SERVER_COMMAND_RESPONSE_ERADICATE_REPRODUCIBLE = 0x100 | 0x03c;

    //请求操作仓库
    public const int CLINET_COMMAND_REQUEST_ACT_WAREHOUSE = 0x100 | 0x051;
    //回应操作仓库
    public const int SERVER_COMMAND_RESPONSE_ACT_WAREHOUSE = 0x100 | 0x052;

    //请求操作重要数据数据
    public const int CLINET_COMMAND_REQUEST_ACT_IMPORTANT_DATA = 0x100 | 0x053;
    //回应数据
    public const int SERVER_COMMAND_RESPONSE_ACT_IMPORTANT_DATA = 0x100 | 0x054;

    //请求用户金币信息
    public const int CLIENT_COMMAND_REQUEST_MONEY_INFO = 0x100 | 0x081;
    //返回用户的金币信息
    public const int SERVER_COMMAND_RESPONSE_MONEY_INFO = 0x100 | 0x082;

    //请求升级仓库
    public const int CLINET_COMMAND_REQUEST_UPDATE_WAREHOUSE = 0x100 | 0x055;

    //回应升级仓库
    public const int SERVER_COMMAND_RESPONSE_UPDATE_WAREHOUSE = 0x100 | 0x056;

    #endregion

    #region 概念特权火车票指令 增加ID为前辍 头文件 XXXX XXXX XXXX xxxx

    //用户发送命令 创建特权火车票
    public const int CLINET_COMMAND_REQUEST_CREATE_SPECIAL_TICKET = 0x100 | 0x091;
    //服务器回应 创建特权火车票
    public const int SERVER_COMMAND_RESPONSE_CREATE_SPECIAL_TICKET = 0x100 | 0x092;

    //用户发送命令 更新特权火车票
    public const int CLINET_COMMAND_REQUEST_UPDATE_SPECIAL_TICKET = 0x100 | 0x093;
    //服务器回应 更新特权火车票
    public const int SERVER_COMMAND_RESPONSE_UPDATE_SPECIAL_TICKET = 0x100 | 0x094;

    #endregion

    #region 概念高级场景指令 增加ID为前辍 头文件 XXXX XXXX XXXX xxxx

    //用户发送命令 创建高级订单
    public const int CLINET_COMMAND_REQUEST_CREATE_ADVANCED_TICKET = 0x100 | 0x071;
    //服务器回应 创建高级订单
    public const int SERVER_COMMAND_RESPONSE_CREATE_ADVANCED_TICKET = 0x100 | 0x072;

    //用户发送命令 更新高级订单
    public const int CLINET_COMMAND_REQUEST_UPDATE_ADVANCED_TICKET = 0x100 | 0x073;
    //服务器回应 更新高级订单
    public const int SERVER_COMMAND_RESPONSE_UPDATE_ADVANCED_TICKET = 0x100 | 0x074;

    //用户发送命令 完成高级订单
    public const int CLINET_COMMAND_REQUEST_THANKS_ADVANCED_TICKET = 0x100 | 0x077;
    //服务器回应 完成高级订单
    public const int SERVER_COMMAMD_RESPONSE_THANKS_ADVANCED_TICKET = 0x100 | 0x078;

    //发送购买道具请求
    public const int CLIENT_COMMAND_REQUEST_BUY_PROP = 0x100 | 0x079;
    //服务器响应购买道具请求
    public const int SERVER_COMMAND_RESPONSE_BUY_PROP = 0x100 | 0x07a;

    //客户端发送请求回收十字镐
    public const int CLIENT_COMMAND_REQUEST_RECYLE_DEC = 0x100 | 0x07b;
    //服务器响应请求回收十字镐
    public const int SERVER_COMMAND_RESPONSE_RECYLE_DEC = 0x100 | 0x07c;

    //客户端发送请求筛子种植的物品
    public const int CLIENT_COMMAND_REQUEST_PLANTING_RECYLE = 0x100 | 0x07d;
    //服务器响应种植的物品
    public const int SERVER_COMMAND_RESPONSE_PLANTING_RECYLE = 0x100 | 0x07e;

    #endregion 

    #region 概念中级火车票指令 增加ID为前辍 头文件 XXXX XXXX XXXX xxxx

    //用户发送命令 创建中级订单
    public const int CLINET_COMMAND_REQUEST_CREATE_INTER_TICKET = 0x100 | 0x061;
    //服务器回应 创建中级订单
    public const int SERVER_COMMAND_RESPONSE_CREATE_INTER_TICKET = 0x100 | 0x062;

    //用户发送命令 完成中级订单
    public const int CLINET_COMMAND_REQUEST_FINISH_INTER_TICKET = 0x100 | 0x065;
    //服务器回应 完成中级订单
    public const int SERVER_COMMAND_RESPONSE_FINISH_INTER_TICKET = 0x100 | 0x066;

    #endregion 

    #endregion

    #region 用户成长系统相关命令和事件 XXXX XXXX XXXX xxxx

    //发送给客户端首次登录数据
    public const int SERVER_SEND_FIRST_LOGIN_DATA = 0x300 | 0x02;

    //发送给客户端玩家过度关卡后的数据
    public const int SERVER_SEND_FIRST_LOGIN_REWARD_DATA = 0x300 | 0x04;

    #endregion

    #region 玩家好友相关命令和事件 XXXX XXXX XXXX xxxx

    //发送好友请求
    public const int CLIENT_COMMAND_FRIEND_REQUEST = 0x400 | 0x01;

    //发送好友请求响应
    public const int SERVER_COMMAND_FRIEND_REQUEST = 0x400 | 0x02;

    //客户端发送请求好友数据
    public const int CLIENT_COMMAND_REQUEST_FRIEND_GAME_DATA = 0x400 | 0x03;

    //服务器返回好友数据的相应
    public const int SERVER_COMMAND_RESPONSE_FRIEND_GAME_DATA = 0x400 | 0x04;

    //客户端发送请求好友列表
    public const int CLIENT_COMMAND_REQUEST_FRIEND_LIST = 0x400 | 0x05;

    //服务器返回好友列表数据的相应
    public const int SERVER_COMMAND_RESPONSE_FRIEND_LIST = 0x400 | 0x06;
	
	// 绑定FACEBOOK ID
	public const int CLIENT_COMMAND_REQUEST_BIND_FACEBOOK=0x10|0x01;

	// 绑定FACEBOOK ID 响应
	public const int SERVER_COMMAND_RESPONSE_BIND_FACEBOOK=0x10|0x02;

	// 客户端发送请求加好友
	public const int CLINET_COMMAND_REQUEST_ADD_FACEBOOK_USER=0x10|0x03;

	// 添加好友响应
	public const int SERVER_COMMAND_RESPONSE_ADD_FACEBOOK_USER=0x10|0x04;

    #endregion

    #region 剧情系统相关命令和事件 XXXX XXXX XXXX xxxx

    // 客户端发送请求更新剧情数据
    public const int CLIENT_COMMAND_REQUEST_UPDATE_PLOT_DATA = 0x100 | 0x59;

    // 客户端发送请求更新剧情数据
    public const int SERVER_SEND_UPDATE_PLOT_DATA = 0x100 | 0x5a;

    #endregion

    #region 任务系统相关命令和事件 XXXX XXXX XXXX xxxx
    // 客户端发送请求成就界面数据
    public const int CLIENT_COMMAND_REQUEST_ACHIVEMENT_INFO = 0x100 | 0x83;

    //服务器返回数据
    public const int SERVER_COMMAND_RESPONSE_ACHIVEMENT_INFO = 0x100 | 0x84;

    //客户端请求领取，或者把当前的任务目标修改信息
    public const int CLIENT_COMMAND_REQUEST_UPDATE_ACHIVEMENT_INFO = 0x100 | 0x85;

    //服务器返回客户端对应的领取信息
    public const int SERVER_COMMAND_RESPONSE_UPDATE_ACHIVEMENT_INFO = 0x100 | 0x86;
    #endregion

    #region  随机奖励系统相关命令和事件  XXXX XXXX XXXX xxxx
    //客户端发送随机奖励请求 
    public const int CLIENT_COMMAND_REQUEST_RANDOM_REWARD = 0x100 | 0x5d;
    //服务器返回随机奖励
    public const int SERVER_SEND_RANDOM_REWARD = 0x100 | 0x5e;
    //玩家完成相应的的随机奖励
    public const int CLIENT_COMMAND_REQUEST_FINISH_RANDOM_REWARD = 0x100 | 0x67;
    //服务器告知游戏完成的然会奖励结果
    public const int SERVER_SEND_FINISH_FINISH_RANDOM_REWARD = 0x100 | 0x68;
    #endregion

    #region 玩家交易所相关命令和事件 XXXX XXXX XXXX xxxx
    //客户端发送请求商品信息
    public const int CLIENT_COMMAND_PRODUCT_REQUEST = 0x600 | 0x01;

    //服务器返回商品信息
    public const int SERVER_COMMAND_PRODUCT_RESPONSE = 0x600 | 0x02;

    //客户端发送当前的订单列表
    public const int CLIENT_COMMAND_REQUEST_TRANSACTION_LIST = 0x600 | 0x03;

    //服务器返回对应的订单列表
    public const int SERVER_COMMAND_RESPONSE_TRANSACTION_LIST = 0x600 | 0x04;

    //客户端发送订购请求
    public const int CLIENT_COMMAND_REQUEST_BUY_PRODUCT = 0x600 | 0x05;

    //服务器返回订购的请求
    public const int SERVER_COMMAND_RESPONSE_BUY_PRODUCT = 0x600 | 0x06;

    //客户端发送相应其他的订单列表
    public const int CLIENT_COMMAND_REQUEST_OTHER_TRANSACTION_LIST = 0x600 | 0x07;

    //服务器返回其他订单列表
    public const int SERVER_COMMAND_RESPONSE_OTHER_TRANSACTION_LIST = 0x600 | 0x08;

    //客户端发送操作市场数据
    public const int CLIENT_COMMAND_REQUEST_ACT_TRADER = 0x600 | 0x09;

    //发送操作市场数据回应
    public const int SERVER_COMMAND_RESPONSE_ACT_TRADER = 0x600 | 0x0a;
    #endregion

    #region 玩家国外订单相关命令和事件 XXXX XXXX XXXX xxxx
    //客户端发送请求国外订单信息
    public const int CLIENT_COMMAND_REQUEST_PORT_OF_ENTRY_DATA = 0x600 | 0x011;
    //服务器返回国外订单信息
    public const int SERVER_COMMAND_RESPONSE_PORT_OF_ENTRY_DATA = 0x600 | 0x12;
    //客户端发送刷新订单请求
    public const int CLIENT_COMMAND_REQUEST_REFRESH_PORT_OF_ENTRY_DATA = 0x600 | 0x13;
    //服务器返回刷新订单请求 
    public const int SERVER_COMMAND_RESPONSE_REFRESH_PORT_OF_ENTRY_DATA = 0x600 | 0x14;
    #endregion

    #region 玩家相关的装饰模块的命令和事件 XXXX XXXX XXXX xxxx
    //客户端发送请求装饰模块
    public const int CLIENT_COMMAND_REQUET_THEATRE = 0x100 | 0x87;
    //服务器返回装饰模块
    public const int SERVER_COMMADN_RESPONSE_THEATRE = 0x100 | 0x88;
	#endregion

	#region 玩家相关的农田信息 XXXX XXXX XXXX xxxx
	//http请求浇水命令
	public const int CLIENT_COMMAND_REQUEST_WATERING = 0x100|0x8b;

	//http请求浇水回应（同步浇水完成时间）
	public const int SERVER_COMMAND_RESPONSE_WATERING = 0x100|0x8c;

    //客户端请求修改名字和头像
    public const int CLIENT_COMMAND_REQUEST_MODIFY_NAME_OR_ICON = 0x700 | 0x01;
    //服务器返回修改名字和头像
    public const int SERVER_COMMAND_RESPONSE_MODIFY_NAME_OR_ICON = 0x700 | 0x02;
    #endregion

    #region 玩家相关的帮助好友的系统 xxxx XXXX xxxx xxxx

    //客户端请求帮助好友
    public const int CLIENT_COMMAND_REQUEST_HELP_FRIEND = 0x0400 | 0x07;

    //服务器返回相应的返回结果
    public const int SERVER_COMMAND_RESPONSE_HELP_FRIEND = 0x0400 | 0x08;

    //主动推送的好友求助信息
    public const int SERVER_COMMAND_HELP_FRIEND_STATUS = 0x0400 | 0x0a;

    //客户端请求相应的好友求助信息
    public const int CLIENT_COMMAND_REQUEST_FRIEND_HELP_DATA = 0x0400 | 0x0b;

    //服务器返回相应的好友求助的信息数据
    public const int SERVER_COMMAND_RESPONSE_FRIEND_HELP_DATA = 0x0400 | 0x0c;
    #endregion

    #region 玩家相关的引导数据的信息 XXXX xxxx xxxx xxxx

    //客户端发送相应的引导信息
    public const int CLIENT_COMMAND_UPDATE_GUIDANCE_INFO = 0x200 | 0x01;

    //服务器发送相应的引导相应
    public const int SERVER_COMMAND_UPDATE_GUIDANCE_INFO = 0x200 | 0x02;
    //充值成功消息
    public const int SERVER_COMMOND_NOTIFY_RECHARGE_SUCCESS = 0x200 | 0x04;

    //操作客户端买家求助获得货物奖励
    public const int SERVER_COMMAND_RESPONSE_BUYER_INFO = 0x600 | 0x16;
    #endregion

    #region 玩家双倍领取每日登录奖励  xxxx xxxx 000c xxxx
    //客户端发送双倍领取
    public const int CLIENT_COMMAND_DOUBLE_DAILY_REWARD = 0x300 | 0x05;

    //服务器发送双倍领取成功
    public const int SERVER_SEND_DOUBLE_DAILY_REWARD = 0x300 | 0x06;
    #endregion

    #region  玩家赌场活动 xxxx xxxx 000c xxxx
    //筹码兑换钻石
    public const int CLIENT_COMMAND_REQUEST_GAMBLING = 0x800 | 0x05;
    /// <summary>
    /// Server side of the chip exchange pair, despite REQUEST in its name: 0x800 | 0x06 = 0x806
    /// (2054), one above the client code 0x805 (2053). The 0x800 prefix is shared with the daily
    /// mission codes 0x801 to 0x804 and the leaderboard codes 0x807 and 0x808, so only the low
    /// value tells these commands apart.
    /// </summary>
    public const int SERVER_COMMAND_REQUEST_GAMBLING = 0x800 | 0x06;

    //请求排行榜
    public const int CLIENT_COMMAND_REQUEST_LEADERBOARDS = 0x800 | 0x07;
    /// <summary>
    /// Leaderboard reply: 0x800 | 0x08 = 0x808 (2056), paired with the client request 0x807 (2055).
    /// It is the highest low value used under the 0x800 prefix, which across this class runs
    /// without gaps from 0x801 to 0x808.
    /// </summary>
    public const int SERVER_COMMAND_RESPONSE_LEADERBOARDS = 0x800 | 0x08;
    #endregion

    #region 玩家相关中级订单 xxxx 0082 xxxx xxxx
    //请求刷新中转站数据
    public const int CLIENT_COMMAND_REQUEST_INTERMEDIATE_TICKET = 0x0200 | 0x5;

    //返回刷新中转站的数据
    public const int SERVER_COMMAND_RESPONSE_INTERMEDIATE_TICKET = 0x0200 | 0x6;
    #endregion

    #region 玩家每日任务   xxxx 0802 xxxx xxxx
    //请求每日任务数据
    public const int CLIENT_COMMAND_REQUEST_DAILY_MISSION = 0x800 | 0x01;

    //返回当前的每日任务的数据的信息
    public const int SERVER_COMMAND_RESPONSE_DAILY_MISSION = 0x800 | 0x02;

    //请求领取单个每日任务的奖励
    public const int CLIENT_COMMAND_REQUEST_ACT_MISSION = 0x800 | 0x03;
    //返回单个每日任务的领取结果
    public const int SERVER_COMMAND_RESPONSE_ACT_MISSION = 0x800 | 0x04;
    #endregion

    #region 刷新数据相关的消息 xxxx 0802 xxxx xxxx
    //刷新数据
    public const int CMD_REQUEST_UPDATE_DATA = 0x6027;
    #endregion

    #region 玩家相关仓储飞机 xxxx 0202 xxxx xxxx

    //请求仓储飞机数据
    public const int CLIENT_COMMAND_REQUEST_BLACK_TICKET = 0x0200 | 0x11;

    //返回仓储飞机相应的结果
    public const int SERVER_COMMAND_RESPONSE_BLACK_TICKET = 0x0200 | 0x12;
    #endregion
    #endregion
}
