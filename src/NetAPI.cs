/*
 * Converts between numeric message ids and payloads for the game's network layer, and reacts to
 * decoded replies. Serialization turns an outgoing object into bytes, mostly through protobuf-net,
 * with the message type chosen by the id. Deserialize turns incoming bytes back into a typed
 * object in the same way. A reply id is often one above its request id, as with 2055 written here
 * and 2056 read back, or 409 and 410. ReceiveManage takes a decoded object with its command id,
 * checks its status fields, and shows error UI through NetMgr for each failure. It also raises
 * NetMgr events or updates GameData, and records the overall result on an optional CallbackItem,
 * with three CheckServerResponse helpers holding the shared status-list loops.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using DRAVODOR;
using RALREREL;
using QUABEVEX;
using PRITANIA;
using protos;
using ProtoBuf;

/// <summary>
/// Holder of static methods only; it keeps no fields of its own, and the state it touches lives in
/// GameData, LoadingUI, MapBase, GamePlayerModel and NetMgr.Instance.
/// </summary>
public class NetAPI
{
    /// <summary>
    /// Returns the payload bytes for an outgoing message. The id alone decides how obj is read, so
    /// the caller must pass the object type listed under that id; an 'as' cast to a different type
    /// yields null rather than throwing at the cast. An id with no case, or one of the cases that
    /// write nothing (385, 305, 773), produces a zero-length array, and 513 is handled after the
    /// switch.
    /// </summary>
    public static byte[] Serialization(int msgId, object obj)
    {
        // Shared output buffer for every branch; it is read once after the switch through ToArray
        // and then closed.
        MemoryStream ms = new MemoryStream();
        switch (msgId)
        {
            // The leaderboard request goes out under 2055, and its reply is decoded under 2056 in
            // Deserialize and checked under 2056 in ReceiveManage.
            case 2055:
                // protobuf-net writes the object's fields in protocol-buffer wire format into ms;
                // every case below follows the same pattern with its own message type.
                Serializer.Serialize(ms, obj as RALREREL.Clinet_Request_Leaderboards);
                break;
            case 1:
                Serializer.Serialize(ms, obj as protos.game_protobuf.Login_request);
                break;
            case 409:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_fisher);
                break;
            case 275:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_plant);
                break;
            case 277:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_livestock_pro);
                break;
            case 273:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_move_building);
                break;
            case 361:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_finish_extend);
                break;
            case 393:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_terrain_info);
                break;
            case 283:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_extend);
                break;
            case 279:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_process_factory_pro);
                break;
            case 281:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_reap_factory_pro_info);
                break;
            case 285:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_use_diamond);
                break;
            case 287:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_build);
                break;
            case 289:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_finish_building);
                break;
            // No body is written for 385, so the request goes out with an empty payload; 305 and
            // 773 further down behave the same way.
            case 385:
                break;
            case 309:
                Serializer.Serialize(ms, obj as RALREREL.Unlock_building);
                break;
            case 381:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_build_recyle_dec);
                break;
            case 379:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_recyle);
                break;
            case 377:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_buy_prop_used_diamond);
                break;
            case 307:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_act_primary_ticket);
                break;
            case 305:
                break;
            case 341:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_upgrade_warehouse);
                break;
            case 337:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_warehouse);
                break;
            case 353:
                Serializer.Serialize(ms, obj as QUABEVEX.Intermediate_ship_items_info);
                break;
            case 357:
                Serializer.Serialize(ms, obj as QUABEVEX.Client_request_act_intermediate_ticket);
                break;
            case 339:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_important_data);
                break;
            case 313:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_harvest_reproducible);
                break;
            case 315:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_harvest_eradicate);
                break;
            case 311:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_update_drill);
                break;
            // 401 and 403 share one message type, as do 369 and 371, 1025 and 1027, and 349 and
            // 359, so the same object shape is sent under different ids.
            case 401:
                Serializer.Serialize(ms, obj as PRITANIA.Balck_shop_items_info);
                break;
            case 403:
                Serializer.Serialize(ms, obj as PRITANIA.Balck_shop_items_info);
                break;
			case 529:
				Serializer.Serialize(ms, obj as RALREREL.Black_ticket_request);
				break;
            case 369:
                Serializer.Serialize(ms, obj as PRITANIA.Highorder_info);
                break;
            case 371:
                Serializer.Serialize(ms, obj as PRITANIA.Highorder_info);
                break;
            case 1537:
                Serializer.Serialize(ms, obj as QUABEVEX.Client_request_act_trademarket_ticket);
                break;
            case 1541:
                Serializer.Serialize(ms, obj as QUABEVEX.Client_request_buy_product);
                break;
            case 1543:
                Serializer.Serialize(ms, obj as QUABEVEX.Client_request_other_user_trademarket_ticket);
                break;
            case 1545:
                Serializer.Serialize(ms, obj as QUABEVEX.Client_request_act_portofentry_ticket);
                break;
            case 389:
                Serializer.Serialize(ms, obj as QUABEVEX.Townhall_achievement_request_info);
                break;
            case 1025:
                Serializer.Serialize(ms, obj as PRITANIA.Friend_request_info);
                break;
            case 1027:
                Serializer.Serialize(ms, obj as PRITANIA.Friend_request_info);
                break;
            case 345:
                Serializer.Serialize(ms, obj as PRITANIA.Client_request_act_plot_animation_ticket);
                break;
            case 349:
                Serializer.Serialize(ms, obj as PRITANIA.Client_request_act_randomrewards_ticket);
                break;
            case 359:
                Serializer.Serialize(ms, obj as PRITANIA.Client_request_act_randomrewards_ticket);
                break;
            case 391:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_theatre);
                break;
            case 395:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_help_watering);
                break;
            case 1793:
                Serializer.Serialize(ms, obj as protos.game_protobuf.Clinet_request_modify_base_info);
                break;
            case 1031:
                Serializer.Serialize(ms, obj as PRITANIA.Clinet_request_help_friend);
                break;
            case 17:
                Serializer.Serialize(ms, obj as protos.game_protobuf.Guest_request_bind_facebook);
                break;
            case 19:
                Serializer.Serialize(ms, obj as protos.game_protobuf.Request_add_facebook_friends);
                break;
            case 1035:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_friend_help_data);
                break;
            case 773:
                break;
            case 517:
                Serializer.Serialize(ms, obj as RALREREL.Intermediate_Ticket_Request);
                break;
            case 2051:
                Serializer.Serialize(ms, obj as RALREREL.Client_request_act_daily_task);
                break;
            case 24615:
                // For 24615 obj must be a List<int>; any other type makes idlist null, and the
                // Count read in the next lines then throws NullReferenceException.
                List<int> idlist = obj as List<int>;
                // This branch writes raw binary instead of protobuf. The UTF8Encoding only affects
                // string writes, and none are made here.
                BinaryWriter bw = new BinaryWriter(ms, new UTF8Encoding());
                // Logs how many ids this request carries before any bytes are written.
                Log.Warning("本次导出表数量 = " + idlist.Count);
                // Layout is a 4-byte count followed by each id as 4 bytes. BinaryWriter always
                // writes little-endian, so on a little-endian host HostToNetworkOrder first swaps
                // the bytes and the result is big-endian. Example: ids [3, 7] give 00 00 00 02,
                // then 00 00 00 03, then 00 00 00 07, twelve bytes in all.
                bw.Write(IPAddress.HostToNetworkOrder((int) idlist.Count));
                foreach (int id in idlist)
                {
                    bw.Write(IPAddress.HostToNetworkOrder(id));
                }
                // Closing the writer also closes ms; MemoryStream.ToArray still returns the
                // written bytes after the stream is closed, so the read below still sees the count
                // and ids.
                bw.Close();
                break;
            case 2053:
                RALREREL.Client_Request_Gambling gamblingInfo = obj as RALREREL.Client_Request_Gambling;
                Serializer.Serialize(ms, gamblingInfo);
                break;
            case 375:
                PRITANIA.Client_request_act_highorder_ticket info = obj as PRITANIA.Client_request_act_highorder_ticket;
                Serializer.Serialize(ms, info);
                break;
        }

        // The buffer is chosen after the switch so the 513 string path can replace the empty
        // stream contents.
        byte[] buffer;
        // 513 has no case in the switch, so ms stays empty and the payload is obj taken as a
        // string and encoded as UTF-8; for example "ab" becomes the two bytes 61 62. If obj is not
        // a string, the 'as' cast gives null and GetBytes throws ArgumentNullException.
        if (msgId == 513)
        {
            buffer = Encoding.UTF8.GetBytes(obj as string);
        }
        else
        {
            // Every other id takes whatever the switch wrote, which is nothing for ids without a
            // case.
            buffer = ms.ToArray();
        }

        // ToArray has already copied the bytes, so the returned array stays usable after the
        // stream is closed.
        ms.Close();
        return buffer;
    }

    /// <summary>
    /// Reverse of Serialization for replies and pushes: the id picks the protobuf-net type to read
    /// from msg, and the typed object comes back as object for ReceiveManage to cast. Returns null
    /// for any id without a case. Two ids, 4370 and 516, decode to plain text instead, and 354 and
    /// 358 decode directly to an enum value rather than a message class.
    /// </summary>
    public static object Deserialize(int msgId, byte[] msg)
    {
        // Stays null when no case matches the id.
        object obj = null;
        switch (msgId)
        {
            case 2056:
                // Each case wraps msg in a new MemoryStream; a null msg makes that constructor
                // throw ArgumentNullException before any decoding happens.
                obj = Serializer.Deserialize<RALREREL.Server_Response_LeadersBoards>(new MemoryStream(msg));
                break;
            case 16:
                //游戏参数配置表
                obj = Serializer.Deserialize<DRAVODOR.Gambling_Config>(new MemoryStream(msg));
                break;
            case 2054:
                obj = Serializer.Deserialize<RALREREL.Server_Response_Gambling>(new MemoryStream(msg));
                break;
            case 530:
                obj = Serializer.Deserialize<RALREREL.Black_tikcet_response>(new MemoryStream(msg));
                break;
            case 2:
                //登陆
                obj = Serializer.Deserialize<protos.game_protobuf.Login_reply>(new MemoryStream(msg));
                break;
            case 4:
                //关卡配置
                obj = Serializer.Deserialize<protos.game_protobuf.Level_config>(new MemoryStream(msg));
                break;
            case 34:
                //充值表获取[DISCARD]
                obj = Serializer.Deserialize<protos.game_protobuf.Recharge_info>(new MemoryStream(msg));
                break;
            case 36:
                //获取炼金术配置
                obj = Serializer.Deserialize<protos.game_protobuf.Npc_linking_info>(new MemoryStream(msg));
                break;
            case 38:
                //库存信息
                obj = Serializer.Deserialize<protos.game_protobuf.Inventory_info>(new MemoryStream(msg));
                break;
            case 40:
                //获取活体产物数据
                obj = Serializer.Deserialize<protos.game_protobuf.Livestock_product_info>(new MemoryStream(msg));
                break;
            case 6:
                //建筑配置
                obj = Serializer.Deserialize<protos.game_protobuf.Building_conf>(new MemoryStream(msg));
                break;
            case 8:
                //生物配置
                obj = Serializer.Deserialize<protos.game_protobuf.Biological_conf>(new MemoryStream(msg));
                break;
            case 10:
                //产物配置
                obj = Serializer.Deserialize<protos.game_protobuf.Product_conf>(new MemoryStream(msg));
                break;
            case 12:
                //成就列表
                obj = Serializer.Deserialize<protos.game_protobuf.Achivement_conf>(new MemoryStream(msg));
                break;
            case 82:
                //玩家信息
                obj = Serializer.Deserialize<protos.game_protobuf.User_info>(new MemoryStream(msg));
                break;
            case 256:
                //服务器推送的玩家基本属性
                obj = Serializer.Deserialize<RALREREL.Game_data>(new MemoryStream(msg));
                break;
            case 14:
                //关卡扩张配置
                obj = Serializer.Deserialize<protos.game_protobuf.Game_data_extend_conf>(new MemoryStream(msg));
                break;
            case 274:
                obj = Serializer.Deserialize<RALREREL.Server_response_move_building>(new MemoryStream(msg));
                break;

            case 378:
                obj = Serializer.Deserialize<RALREREL.Server_response_buy_prop_used_diamond>(new MemoryStream(msg));
                break;

            // Several ids share one reply type, and ReceiveManage groups the same ids when
            // checking them. A new id added here needs a matching case there too, or ReceiveManage
            // only logs it as an unhandled command.
            case 276:
            case 278:
            case 280:
            case 410:
                obj = Serializer.Deserialize<RALREREL.Server_response_message>(new MemoryStream(msg));
                break;
            case 282:
            case 286:
            case 394:
                // Server_common_response2 holds a list of entries that each carry a status,
                // whereas Server_common_response3 has a status list of its own; ReceiveManage
                // checks them through CheckServerResponse2 and CheckServerResponse3.
                obj = Serializer.Deserialize<RALREREL.Server_common_response2>(new MemoryStream(msg));
                break;
            case 4370:
                // 4370 arrives as text in the platform's default encoding; ReceiveManage later
                // parses it as an int timestamp.
                obj = Encoding.Default.GetString(msg);
                break;
            case 288:
                obj = Serializer.Deserialize<RALREREL.Server_response_build>(new MemoryStream(msg));
                break;
            case 290:
                obj = Serializer.Deserialize<RALREREL.Server_response_finish_building>(new MemoryStream(msg));
                break;
            case 310:
                // 310 and 312 decode to Server_common_response, whose status list is checked by
                // CheckServerResponse.
                obj = Serializer.Deserialize<RALREREL.Server_common_response>(new MemoryStream(msg));
                break;
            case 382:
                obj = Serializer.Deserialize<RALREREL.Server_response_build_recyle_dec>(new MemoryStream(msg));
                break;
            case 380:
                obj = Serializer.Deserialize<RALREREL.Server_response_recyle>(new MemoryStream(msg));
                break;
            case 306:
                obj = Serializer.Deserialize<RALREREL.Ticket_info>(new MemoryStream(msg));
                break;
            case 308:
                obj = Serializer.Deserialize<RALREREL.Server_response_act_primary_ticket>(new MemoryStream(msg));
                break;
            case 342:
                obj = Serializer.Deserialize<RALREREL.Server_common_response3>(new MemoryStream(msg));
                break;
            case 338:
                obj = Serializer.Deserialize<RALREREL.Server_common_response3>(new MemoryStream(msg));
                break;
            case 354:
                // The type argument is an enum, so the result is a boxed enum value, and
                // ReceiveManage casts msg directly to that enum for 354 and 358.
                obj = Serializer.Deserialize<QUABEVEX.INTERMEDIATE_ACT_RETURN_STATUS>(new MemoryStream(msg));
                break;
            case 358:
                obj = Serializer.Deserialize<QUABEVEX.INTERMEDIATE_ACT_RETURN_STATUS>(new MemoryStream(msg));
                break;
            case 770:
                obj = Serializer.Deserialize<QUABEVEX.Dailyreward_info>(new MemoryStream(msg));
                break;
            case 772:
                obj = Serializer.Deserialize<QUABEVEX.Dailyreward_items_info>(new MemoryStream(msg));
                break;
            case 340:
                obj = Serializer.Deserialize<RALREREL.Server_common_response3>(new MemoryStream(msg));
                break;
            case 362:
                obj = Serializer.Deserialize<RALREREL.Server_response_finish_extend>(new MemoryStream(msg));
                break;
            case 284:
                obj = Serializer.Deserialize<RALREREL.Server_response_extend>(new MemoryStream(msg));
                break;
            case 314:
                obj = Serializer.Deserialize<RALREREL.Server_common_response2>(new MemoryStream(msg));
                break;
            case 316:
                obj = Serializer.Deserialize<RALREREL.Server_common_response2>(new MemoryStream(msg));
                break;
            case 396:
                obj = Serializer.Deserialize<RALREREL.Server_response_info>(new MemoryStream(msg));
                break;
            case 312:
                obj = Serializer.Deserialize<RALREREL.Server_common_response>(new MemoryStream(msg));
                break;
            case 402:
            case 404:
                obj = Serializer.Deserialize<PRITANIA.Server_response_act_balck_shop_ticket>(
                    new MemoryStream(msg));
                break;
            case 370:
            case 372:
                obj = Serializer.Deserialize<PRITANIA.Server_response_act_highorder_ticket>(
                    new MemoryStream(msg));
                break;
            // 1540 and 1544 share User_trademarket_ticket_data; ReceiveManage has an empty case
            // for both, so the decoded data is not inspected there.
            case 1540:
                obj = Serializer.Deserialize<QUABEVEX.User_trademarket_ticket_data>(
                    new MemoryStream(msg));
                break;
            case 1538:
            case 1542:
                obj = Serializer.Deserialize<QUABEVEX.Server_response_act_trademarket_ticket>(
                    new MemoryStream(msg));
                break;
            case 1544:
                obj = Serializer.Deserialize<QUABEVEX.User_trademarket_ticket_data>(
                    new MemoryStream(msg));
                break;
            case 1554:
            case 1556:
                obj = Serializer.Deserialize<QUABEVEX.Playertrademarketdater_info>(
                    new MemoryStream(msg));
                break;
            case 1546:
                obj = Serializer.Deserialize<QUABEVEX.Server_response_act_portofentry_ticket>(
                    new MemoryStream(msg));
                break;
            case 1026:
                obj = Serializer.Deserialize<PRITANIA.Server_response_act_friends_module_ticket>(
                    new MemoryStream(msg));
                break;
            case 1028:
                obj = Serializer.Deserialize<RALREREL.Friend_data>(
                    new MemoryStream(msg));
                break;
            case 1030:
                obj = Serializer.Deserialize<PRITANIA.Friends_module_info>(
                    new MemoryStream(msg));
                break;
            case 346:
                obj = Serializer.Deserialize<PRITANIA.Server_response_act_plot_animation_ticket>(
                    new MemoryStream(msg));
                break;
            case 388:
                obj = Serializer.Deserialize<QUABEVEX.TownHall_achievement_info>(
                    new MemoryStream(msg));
                break;
            case 390:
                obj = Serializer.Deserialize<RALREREL.Server_common_response3>(
                    new MemoryStream(msg));
                break;
            case 360:
            case 350:
                obj = Serializer.Deserialize<PRITANIA.Server_response_act_randomrewards_ticket>(
                    new MemoryStream(msg));
                break;
            case 386:
                // 386 reuses User_info, the same type as 82, but ReceiveManage routes it to a
                // different event.
                obj = Serializer.Deserialize<protos.game_protobuf.User_info>(new MemoryStream(msg));
                break;
            case 392:
                obj = Serializer.Deserialize<RALREREL.Server_response_theatre>(new MemoryStream(msg));
                break;
            case 1794:
                obj = Serializer.Deserialize<protos.game_protobuf.Server_response_modify_base_info>(new MemoryStream(msg));
                break;
            case 1032:
                obj = Serializer.Deserialize<PRITANIA.Server_response_help_friend>(new MemoryStream(msg));
                break;
            case 1034:
                obj = Serializer.Deserialize<RALREREL.Server_response_help_status>(new MemoryStream(msg));
                break;
            case 18:
                // 18 and 20 share one reply type; ReceiveManage acts on the status only for 18.
                obj = Serializer.Deserialize<protos.game_protobuf.Reply_guest_request_bind_facebook>(new MemoryStream(msg));
                break;
            case 1036:
                obj = Serializer.Deserialize<RALREREL.Friend_help_data>(
                    new MemoryStream(msg));
                break;
            case 20:
                obj = Serializer.Deserialize<protos.game_protobuf.Reply_guest_request_bind_facebook>(new MemoryStream(msg));
                break;
            case 516:
                // 516 is read as ASCII text; ReceiveManage has an empty case for it.
                obj = Encoding.ASCII.GetString(msg);
                break;
            case 1558:
                obj = Serializer.Deserialize<QUABEVEX.Notify_Transaction_Box_Message>(
                    new MemoryStream(msg));
                break;
            case 774:
                obj = Serializer.Deserialize<RALREREL.Server_response_double_daily_reward>(new MemoryStream(msg));
                break;
            case 518:
                obj = Serializer.Deserialize<RALREREL.Intermediate_Ticket_Response>(
                    new MemoryStream(msg));
                break;
            case 2050:
                obj = Serializer.Deserialize<RALREREL.Server_response_daily_task_info>(
                    new MemoryStream(msg));
                break;
            case 2052:
                obj = Serializer.Deserialize<RALREREL.Server_response_act_daily_task>(
                    new MemoryStream(msg));
                break;
            case 376:
                obj = Serializer.Deserialize<PRITANIA.Server_response_act_highorder_ticket>(
                    new MemoryStream(msg));
                break;
        }

        // A null result means the id had no case above.
        return obj;
    }

    /// <summary>
    /// Central handler for a decoded message. isSucceed starts true, and each failing status sets
    /// it false with one ShowErrorUI call per failing entry. Cases with no checks, and ids that
    /// fall to default, leave it true. Some cases also raise a NetMgr event, either always or only
    /// on success, as noted case by case. The result is copied onto callbackItem when one is given.
    /// </summary>
    public static void ReceiveManage(int cmd, object msg = null, CallbackItem callbackItem = null)
    {
        bool isSucceed = true;
        switch (cmd)
        {
            // 8721 has neither work here nor a Deserialize case; the empty case only keeps it out
            // of the unhandled-command warning.
            case 8721:
                break;
            case 4370:
                // msg is the text decoded for 4370. int.Parse throws FormatException if it is not
                // a whole number, and a null msg throws NullReferenceException on ToString.
                GameData.mServerTimestamp = int.Parse(msg.ToString());
                // The 1000L literal makes the multiplication use long, so seconds become
                // milliseconds without int overflow; 12345 becomes 12345000, and every int value
                // times 1000 fits in a long.
                GameData.mServerTimestampLong = GameData.mServerTimestamp * 1000L;
                break;
            case 2:
                // 登录
                protos.game_protobuf.Login_reply login_reply_msg = msg as protos.game_protobuf.Login_reply;
                // The request flag is cleared whatever the login status turns out to be, so a
                // failed login no longer counts as pending either.
                LoadingUI.isNetRequesting = false;
                // Login starts as failed, and only the two accepted statuses set it back to true.
                // The Facebook-not-found and account-error branches therefore also report failure
                // to the callback, but with a log line instead of the error UI.
                isSucceed = false;
                if (login_reply_msg.status == protos.game_protobuf.Login_Status.LOGIN_SUCCESS ||
                    login_reply_msg.status == protos.game_protobuf.Login_Status.LOGIN_CREATE_USER)
                {
                    //通知收到网络消息正常后回调计时
                    NetMgr.Instance.SetLoginSuccess();
                    isSucceed = true;
                    // OperateOver carries the whole Login_reply and is raised only for an accepted
                    // login.
                    NetMgr.Instance.SendEvent((int) NetMgr.EventCode.OperateOver, msg);
                }
                else if (login_reply_msg.status == protos.game_protobuf.Login_Status.LOGIN_FACEBOOK_NOT_FOUND)
                {
                    Log.Debug("没有绑定facebook");
                }
                else if (login_reply_msg.status == protos.game_protobuf.Login_Status.LOGIN_ACCOUNT_ERROR)
                {
                    Log.Warning("帐号密码错误");
                }
                else
                {
                    NetMgr.Instance.ShowErrorUI(cmd, login_reply_msg.status.ToString());
                }

                break;
            // 32 is accepted without action, so it neither warns nor fails.
            case 32:
                //获取玩家资源
                break;
            case 34:
                //充值表获取[DISCARD]
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetRechargeInfos, msg);
                break;
            case 36:
                //获取炼金术
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.AlchemyData_Res, msg);
                break;
            case 38:
                //获取库存
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.StorageData_Res, msg);
                break;
            case 40:
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetLivestockProductInfo, msg);
                break;
            case 16:
                //游戏参数配置表
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.SetGamblingConfig, msg);
                break;
            case 4:
                //关卡配置
                protos.game_protobuf.Level_config level_msg = msg as protos.game_protobuf.Level_config;
                // Only the conf member of Level_config is passed on, unlike the neighbouring
                // cases, which pass the whole message.
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetLevelConfig, level_msg.conf);
                break;
            case 6:
                //建筑配置
                protos.game_protobuf.Building_conf building_msg = msg as protos.game_protobuf.Building_conf;
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetBuildConfig, building_msg);
                break;
            case 8:
                //生物配置
                protos.game_protobuf.Biological_conf biological_msg = msg as protos.game_protobuf.Biological_conf;
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetBioConfig, biological_msg);
                break;
            case 10:
                //产物配置
                protos.game_protobuf.Product_conf prop_msg = msg as protos.game_protobuf.Product_conf;
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetPropConfig, prop_msg);
                break;
            case 14:
                //关卡扩张配置
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetLevelConfigInfo, msg);
                break;
            case 12:
                //成就列表
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.AchiveConfigOver, msg);
                break;
            case 82:
                //用户基本信息
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.UserBaseDataOver, msg);
                break;
            case 256:
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.ResourceDataOver, msg);
                break;
            case 274:
                // A direct cast throws InvalidCastException when Deserialize produced another
                // type, so this case must stay in step with the type Deserialize picks for 274;
                // the same holds for every direct cast below.
                Server_response_move_building build_move = (Server_response_move_building) msg;
                // Every entry in status is checked, not only the first: statuses [SUCCESS, X, Y]
                // show two error dialogs and leave isSucceed false, while an empty list counts as
                // success.
                for (int i = 0; i < build_move.status.Count; i++)
                {
                    if (build_move.status[i] != Server_response_status.SERVER_RESPONSE_STATUS_SUCCESS)
                    {
                        isSucceed = false;
                        NetMgr.Instance.ShowErrorUI(cmd, build_move.status[i].ToString());
                    }
                }

                break;
            case 2054:
                // Gambling, recycle, leaderboard and similar replies carry a single status enum.
                // Any value other than its success member fails the call and shows that member's
                // name, so at most one error UI is shown per reply.
                RALREREL.Server_Response_Gambling gambling_msg = (RALREREL.Server_Response_Gambling) msg;
                if (gambling_msg.status != GAMBLING_RETURN.GAMBLING_RETURN_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, gambling_msg.status.ToString());
                }

                break;
            case 382:
                RALREREL.Server_response_build_recyle_dec build_dec_msg =
                    (RALREREL.Server_response_build_recyle_dec) msg;
                if (build_dec_msg.status != BUILDING_RECYLE_DEC_STATUS.BUILDING_RECYLE_DEC_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, build_dec_msg.status.ToString());
                }

                break;
            case 2056:
                RALREREL.Server_Response_LeadersBoards leaderinfo_msg =
                    (RALREREL.Server_Response_LeadersBoards) msg;
                if (leaderinfo_msg.status !=
                    SERVER_RESPONSE_LEADBOARDS_STATUS.SERVER_RESPONSE_LEADBOARDS_STATUS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, leaderinfo_msg.status.ToString());
                }

                break;
            case 380:
                Server_response_recyle recyle_msg = (Server_response_recyle) msg;
                if (recyle_msg.status != RECYLE_BUILDING_STATUS.RECYLE_BUILDING_STATUS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, recyle_msg.status.ToString());
                }

                break;
            case 276:
            case 278:
            case 280:
            case 410:
                Server_response_message response_msg = msg as Server_response_message;
                for (int i = 0; i < response_msg.response.Count; i++)
                {
                    if (response_msg.response[i].status != Server_response_status.SERVER_RESPONSE_STATUS_SUCCESS)
                    {
                        isSucceed = false;
                        NetMgr.Instance.ShowErrorUI(cmd, response_msg.response[i].status.ToString());
                    }
                }

                // The event is raised even when some entries failed, and it carries only the first
                // response entry, with that entry's own status.
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetResponseMessage, cmd, response_msg.response[0]);
                break;
            case 282:
            case 286:
                // Same per-entry check as CheckServerResponse2, written inline; the event then
                // carries the whole Server_common_response2, whatever the outcome.
                Server_common_response2 response2_msg = msg as Server_common_response2;
                for (int i = 0; i < response2_msg.list.Count; i++)
                {
                    if (response2_msg.list[i].status != Server_response_status.SERVER_RESPONSE_STATUS_SUCCESS)
                    {
                        isSucceed = false;
                        NetMgr.Instance.ShowErrorUI(cmd, response2_msg.list[i].status.ToString());
                    }
                }

                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetResponseMessage, cmd, response2_msg);
                break;
			case 530:
				RALREREL.Black_tikcet_response black_response = msg as RALREREL.Black_tikcet_response;
				if (black_response.status != BLACK_RESPONSE_STATUS.BLACK_SERVER_RESPONSE_SUCCESS)
				{
					isSucceed = false;
					NetMgr.Instance.ShowErrorUI(cmd, black_response.status.ToString());
				}
				break;
			case 288:
                // 288, 290 and 284 repeat the list check of 274 with no event, so their outcome
                // reaches only the callback and the error UI.
                Server_response_build build_msg = (Server_response_build) msg;
                for (int i = 0; i < build_msg.status.Count; i++)
                {
                    if (build_msg.status[i] != Server_response_status.SERVER_RESPONSE_STATUS_SUCCESS)
                    {
                        isSucceed = false;
                        NetMgr.Instance.ShowErrorUI(cmd, build_msg.status[i].ToString());
                    }
                }

                break;
            case 290:
                Server_response_finish_building finish_ubild_msg = (Server_response_finish_building) msg;
                for (int i = 0; i < finish_ubild_msg.status.Count; i++)
                {
                    if (finish_ubild_msg.status[i] != Server_response_status.SERVER_RESPONSE_STATUS_SUCCESS)
                    {
                        isSucceed = false;
                        NetMgr.Instance.ShowErrorUI(cmd, finish_ubild_msg.status[i].ToString());
                    }
                }

                break;
            case 362:
                Server_response_finish_extend extend_msg = (Server_response_finish_extend) msg;
                if (extend_msg.status !=
                    FINISH_EXTEND_LAND_STATUS.FINISH_EXTEND_LAND_STATUS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, extend_msg.status.ToString());
                }

                break;
            case 284:
                Server_response_extend extend_land_msg = (Server_response_extend) msg;
                for (int i = 0; i < extend_land_msg.status.Count; i++)
                {
                    if (extend_land_msg.status[i] != Server_response_status.SERVER_RESPONSE_STATUS_SUCCESS)
                    {
                        isSucceed = false;
                        NetMgr.Instance.ShowErrorUI(cmd, extend_land_msg.status[i].ToString());
                    }
                }

                break;
            case 770:
                // The daily reward data is cast to its type before being sent, so a wrong type
                // fails here rather than in the listener.
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.DailyRewardInfo, (Dailyreward_info) msg);
                break;
            case 772:
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.DailyRewardItemsInfo,
                    (Dailyreward_items_info) msg);
                break;
            case 394:
                // 394 succeeds or fails by CheckServerResponse2, and the terrain cache is cleared
                // in both cases.
                isSucceed = CheckServerResponse2(cmd, (RALREREL.Server_common_response2) msg);
                MapBase.ClearTerrainCache();
                break;
            // 306 is decoded as Ticket_info but needs no handling here.
            case 306:
                break;
            case 308:
                RALREREL.Server_response_act_primary_ticket ticket_info =
                    (RALREREL.Server_response_act_primary_ticket) msg;
                // Success here is the enum value 0, compared through an int cast rather than by a
                // named member; 1538 and 1542 below use the same test.
                if ((int) ticket_info.status != 0)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, ticket_info.status.ToString());
                }

                break;
            case 358:
            case 354:
                INTERMEDIATE_ACT_RETURN_STATUS intermediate_info =
                    (INTERMEDIATE_ACT_RETURN_STATUS) msg;
                // msg is the enum value itself, as Deserialize produces for 354 and 358, so
                // ToString gives the member name shown in the error UI.
                if (intermediate_info != INTERMEDIATE_ACT_RETURN_STATUS.INTERMEDIATE_TICKET_STATUS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, intermediate_info.ToString());
                }

                break;
            case 338:
            case 342:
                // 338 and 342 share Server_common_response3 and repeat the loop of
                // CheckServerResponse3 inline.
                Server_common_response3 response3_msg = (Server_common_response3) msg;
                for (int i = 0; i < response3_msg.status.Count; i++)
                {
                    if (response3_msg.status[i] != Server_response_status.SERVER_RESPONSE_STATUS_SUCCESS)
                    {
                        isSucceed = false;
                        NetMgr.Instance.ShowErrorUI(cmd, response3_msg.status[i].ToString());
                    }
                }

                // The warehouse event is raised whatever the outcome, with the full response, so
                // the listener can see each status.
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetWarehouseMessage, cmd, response3_msg);
                break;
            case 340:
                Server_common_response3 response3_msg2 = (Server_common_response3) msg;
                isSucceed = CheckServerResponse3(cmd, response3_msg2);
                // Only after a successful check is flow handed to GamePlayerModel, cast to int and
                // paired with the command id.
                if (isSucceed)
                    GamePlayerModel.AddOrDeleteDataBack(cmd, (int) response3_msg2.flow);
                break;
            case 310:
            case 312:
                // 310 and 312 only set the result; no event is raised.
                isSucceed = CheckServerResponse(cmd, (RALREREL.Server_common_response) msg);
                break;
            case 314:
            case 316:
                isSucceed = CheckServerResponse2(cmd, (RALREREL.Server_common_response2) msg);
                // The event is raised with no payload after the check, even when the check failed.
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetResponseMessage, cmd, null);
                break;
            case 396:
                RALREREL.Server_response_info ssf =
                    (RALREREL.Server_response_info) msg;
                if (ssf.status != Server_response_status.SERVER_RESPONSE_STATUS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, ssf.status.ToString());
                }

                // Unlike 394 and the list replies, this event is held back on failure and carries
                // the full message on success.
                if (isSucceed)
                {
                    //将取水还原的消息派发出去
                    NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetResponseMessage, cmd, msg);
                }

                break;
            case 402:
            case 404:
                PRITANIA.Server_response_act_balck_shop_ticket black_top_msg =
                    (PRITANIA.Server_response_act_balck_shop_ticket) msg;
                if (black_top_msg.status != BLACK_SHOP_ACT_RETURN_STATUS.BLACK_SHOP_ACT_RETURN_STATUS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, black_top_msg.status.ToString());
                }

                break;
            case 370:
            case 372:
                PRITANIA.Server_response_act_highorder_ticket high_msg =
                    (PRITANIA.Server_response_act_highorder_ticket) msg;
                if (high_msg.status != HIGH_ORDER_ACT_RETURN_STATUS.HIGH_ORDER_ACT_RETURN_STATUS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, high_msg.status.ToString());
                }

                break;
            // 1540, 1544, 1554 and 1556 are decoded but need no handling here, so they always
            // count as success.
            case 1540:
            case 1544:
                break;
            case 1538:
            case 1542:
                QUABEVEX.Server_response_act_trademarket_ticket trademarket_msg =
                    (QUABEVEX.Server_response_act_trademarket_ticket) msg;
                if ((int) trademarket_msg.status != 0)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, trademarket_msg.status.ToString());
                }

                break;
            case 1554:
            case 1556:
                break;
            case 1546:
                QUABEVEX.Server_response_act_portofentry_ticket portofentry_msg =
                    (QUABEVEX.Server_response_act_portofentry_ticket) msg;
                if (portofentry_msg.status != PORTOFENTRY_ACT_RETURN_STATUS.PORTOFENTRY_RETURN_STATUS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, portofentry_msg.status.ToString());
                }

                break;
            case 1028:
                RALREREL.Friend_data friend_msg =
                    (RALREREL.Friend_data) msg;
                // Friend_data's status is compared with the number 1 rather than an enum member;
                // any other value counts as failure and is shown as its number.
                if (friend_msg.status != 1)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, friend_msg.status.ToString());
                }

                break;
            case 1026:
                PRITANIA.Server_response_act_friends_module_ticket friends_top_msg =
                    (PRITANIA.Server_response_act_friends_module_ticket) msg;
                if (friends_top_msg.status !=
                    FRIEND_MODULE_ACT_RETURN_STATUS.FRIEND_MODULE_ACT_RETURN_STATUS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, friends_top_msg.status.ToString());
                }

                // Success-only event with no payload; 346 and 350/360 below follow the same
                // pattern.
                if (isSucceed)
                {
                    NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetResponseMessage, cmd, null);
                }

                break;
            case 1030:
                PRITANIA.Friends_module_info friends_info =
                    (PRITANIA.Friends_module_info) msg;
                if (friends_info.status !=
                    FRIEND_MODULE_ACT_RETURN_STATUS.FRIEND_MODULE_ACT_RETURN_STATUS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, friends_info.status.ToString());
                }

                if (isSucceed)
                {
                    // Here the success event carries the Friends_module_info itself.
                    NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetResponseMessage, cmd, friends_info);
                }

                break;
            case 346:
                PRITANIA.Server_response_act_plot_animation_ticket plot_msg =
                    (PRITANIA.Server_response_act_plot_animation_ticket) msg;
                if (plot_msg.status !=
                    PLOT_ANIMATION_ACT_RETURN_STATUS.PLOT_ANIMATION_ACT_RETURN_STATUS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, plot_msg.status.ToString());
                }

                if (isSucceed)
                {
                    NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetResponseMessage, cmd, null);
                }

                break;
            // 388 is decoded as TownHall_achievement_info but not inspected here.
            case 388:
                break;
            case 390:
                // 390 only sets the result through CheckServerResponse3; no event follows.
                Server_common_response3 response3_msg2_1 = (Server_common_response3) msg;
                isSucceed = CheckServerResponse3(cmd, response3_msg2_1);
                break;
            case 360:
            case 350:
                PRITANIA.Server_response_act_randomrewards_ticket rewards_msg =
                    (PRITANIA.Server_response_act_randomrewards_ticket) msg;
                if (rewards_msg.status !=
                    RANDOM_REWARDS_ACT_RETURN_STATUS.RANDOM_REWARDS_ACT_RETURN_STATUS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, rewards_msg.status.ToString());
                }

                if (isSucceed)
                {
                    NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetResponseMessage, cmd, null);
                }

                break;
            case 392:
                RALREREL.Server_response_theatre teatre_msg =
                    (RALREREL.Server_response_theatre) msg;
                if (teatre_msg.status != THEATRE_REWARD_STATUS.THEATRE_REWARD_STATUS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, teatre_msg.status.ToString());
                }

                // The theatre event is raised even after a failed status, with the message
                // attached.
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetTheatreInfo, msg);
                break;
            case 386:
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetOtherPlayerInfo, msg);
                break;
            case 1794:
                protos.game_protobuf.Server_response_modify_base_info modify_info =
                    (protos.game_protobuf.Server_response_modify_base_info) msg;
                if (modify_info.status != protos.game_protobuf.SERVER_RESPONSE_STATUS.SERVER_RESPONSE_STATUS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, modify_info.status.ToString());
                }

                // As with the theatre reply, the event is sent whatever the status, after any
                // error UI.
                NetMgr.Instance.SendEvent((int) NetMgr.EventCode.GetModifyBaseinfo, msg);
                break;
            case 378:
                RALREREL.Server_response_buy_prop_used_diamond diamond_buy =
                    (RALREREL.Server_response_buy_prop_used_diamond) msg;
                if (diamond_buy.status !=
                    USE_DIAMOND_BUY_ITEMS_STATUS.USE_DIAMOND_BUY_ITEMS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, diamond_buy.status.ToString());
                }

                break;
            case 18:
                //绑定facebook
                protos.game_protobuf.Reply_guest_request_bind_facebook fb_response = (protos.game_protobuf.Reply_guest_request_bind_facebook) msg;
                // Two statuses count as success here, SUCCESS and BIND_STATUS_ABOUT_FACEBOOK;
                // every other value shows the error UI.
                if (fb_response.status != protos.game_protobuf.BIND_STATUS.BIND_STATUS_SUCCESS && fb_response.status != protos.game_protobuf.BIND_STATUS.BIND_STATUS_ABOUT_FACEBOOK)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, fb_response.status.ToString());
                }
                break;
            case 1036:
                RALREREL.Friend_help_data friend_statuse = (RALREREL.Friend_help_data)msg;
                if (friend_statuse.status != FRIEND_MODULE_ACT_RETURN_STATUS.FRIEND_MODULE_ACT_RETURN_STATUS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, friend_statuse.status.ToString());
                }
                break;
            case 1032:
                PRITANIA.Server_response_help_friend help_friend = (PRITANIA.Server_response_help_friend)msg;
                if (help_friend.status !=
                    PRITANIA.SERVER_RESPONSE_HELP_STATUS.SERVER_RESPONSE_HELP_STATUS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, help_friend.status.ToString());
                }
                break;
            case 1034:
                RALREREL.Server_response_help_status response = (RALREREL.Server_response_help_status)msg;
                // No status is checked for 1034; the help type alone picks the event. The
                // intermediate type, and any type not listed, raise nothing, and isSucceed stays
                // true.
                if (response.type == CLIENT_REQUEST_HELP_TYPE.CLIENT_REQUEST_HELP_TYPE_ADVANCE)
                {
                    NetMgr.Instance.SendEvent((int)NetMgr.EventCode.YieldRepurchase, msg);
                }
                else if (response.type == CLIENT_REQUEST_HELP_TYPE.CLIENT_REQUEST_HELP_TYPE_INTERMEDIATE)
                {

                }
                else if (response.type == CLIENT_REQUEST_HELP_TYPE.CLIENT_REQUEST_HELP_TYPE_RENEWABLE)
                {
                    NetMgr.Instance.SendEvent((int)NetMgr.EventCode.GetRepurchaseGoods, msg);
                }
                break;
            // 516 and 514 need nothing here; 514 also has no Deserialize case.
            case 516:
                break;
            case 514:
                break;
            case 20:
                //绑定facebook
                protos.game_protobuf.Reply_guest_request_bind_facebook fb_add_response = (protos.game_protobuf.Reply_guest_request_bind_facebook) msg;
                // The status is read but no branch acts on it, so 20 always reports success to the
                // callback.
                if (fb_add_response.status == protos.game_protobuf.BIND_STATUS.BIND_STATUS_SUCCESS)
                {
                }
                break;
            case 1558:
                // 1558 and 774 are only logged; their decoded content is not used here.
                Log.Debug("收到通知");
                break;
            case 774:
                Log.Debug("收到通知");
                break;
            // 518 is decoded as Intermediate_Ticket_Response but not inspected.
            case 518:
                break;
            case 2050:
                RALREREL.Server_response_daily_task_info daily_task =
                    (RALREREL.Server_response_daily_task_info) msg;
                // Both daily-task replies, 2050 and 2052, use the same status enum and the same
                // success value.
                if (daily_task.status != DAILY_TASK_RESPONSE_STATUS.DAILY_TASK_RETURN_STATUS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, daily_task.status.ToString());
                }

                break;
            case 2052:
                RALREREL.Server_response_act_daily_task daily_task_status =
                    (RALREREL.Server_response_act_daily_task) msg;
                if (daily_task_status.status != DAILY_TASK_RESPONSE_STATUS.DAILY_TASK_RETURN_STATUS_SUCCESS)
                {
                    isSucceed = false;
                    NetMgr.Instance.ShowErrorUI(cmd, daily_task_status.status.ToString());
                }

                break;
            default:
                // Unknown commands are logged but still count as success for the callback.
                Log.Warning("有未处理的命令字：" + cmd);
                break;
        }

        // The callback item is optional; when one is given, its isSucceed is overwritten with this
        // call's result.
        if (callbackItem != null)
        {
            callbackItem.isSucceed = isSucceed;
        }
    }

    /// <summary>
    /// 通用型响应状态码解析<br />
    /// 有些协议的响应status是object list类型(310,312). 因此本方法用于解析响应的status状态码, 如果解析失败, 派发一个网络错误通知<br />
    /// 如果解析成功. 函数返回true. 否则返回false <br />
    /// </summary>
    public static bool CheckServerResponse(int cmd, RALREREL.Server_common_response response)
    {
        // Scans every entry rather than stopping at the first failure, so each failing status gets
        // its own error UI; [SUCCESS, X] shows one dialog and returns false. An empty status list
        // returns true.
        bool isSucceed = true;
        for (int i = 0; i < response.status.Count; i++)
        {
            if (response.status[i] != RALREREL.Server_response_status.SERVER_RESPONSE_STATUS_SUCCESS)
            {
                isSucceed = false;
                NetMgr.Instance.ShowErrorUI(cmd, response.status[i].ToString());
            }
        }

        return isSucceed;
    }

    /// <summary>
    /// 通用型响应状态码解析2<br />
    /// 有些协议的响应status是response类型(314,316,282,286). 因此本方法用于解析响应的status状态码, 如果解析失败, 派发一个网络错误通知<br />
    /// 如果解析成功. 函数返回true. 否则返回false <br />
    /// </summary>
    public static bool CheckServerResponse2(int cmd, RALREREL.Server_common_response2 response2)
    {
        // Same rule as CheckServerResponse, but each status sits inside a list entry;
        // ReceiveManage calls this for 314, 316 and 394, while 282 and 286 repeat the loop inline.
        bool isSucceed = true;
        for (int i = 0; i < response2.list.Count; i++)
        {
            if (response2.list[i].status != RALREREL.Server_response_status.SERVER_RESPONSE_STATUS_SUCCESS)
            {
                isSucceed = false;
                NetMgr.Instance.ShowErrorUI(cmd, response2.list[i].status.ToString());
            }
        }

        return isSucceed;
    }

    /// <summary>
    /// 通用型响应状态码解析3<br />
    /// 有些协议的响应status是Server_response_status类型(390,340). 因此本方法用于解析响应的status状态码, 如果解析失败, 派发一个网络错误通知<br />
    /// 如果解析成功. 函数返回true. 否则返回false <br />
    /// </summary>
    public static bool CheckServerResponse3(int cmd, RALREREL.Server_common_response3 response3)
    {
        // Same per-entry rule over a plain status list; ReceiveManage calls it for 340 and 390,
        // and an empty list again counts as success.
        bool isSucceed = true;
        for (int i = 0; i < response3.status.Count; i++)
        {
            if (response3.status[i] != RALREREL.Server_response_status.SERVER_RESPONSE_STATUS_SUCCESS)
            {
                isSucceed = false;
                NetMgr.Instance.ShowErrorUI(cmd, response3.status[i].ToString());
            }
        }

        return isSucceed;
    }
}
