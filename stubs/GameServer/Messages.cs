// Stand-in for the game server's message layer: the game's own proto classes, read and written with protobuf-net by command number.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using ProtoBuf;

public static class Messages
{
    /// <summary>
    /// Request bodies by command, as NetAPI.Serialization writes them. Commands not listed carry
    /// no body (305, 385, 773, 1029, 1539, 2049, ...), or a raw one (513, 24615).
    /// </summary>
    public static readonly Dictionary<int, Type> RequestTypes = new Dictionary<int, Type>
    {
        { 1, typeof(protos.game_protobuf.Login_request) },
        { 17, typeof(protos.game_protobuf.Guest_request_bind_facebook) },
        { 19, typeof(protos.game_protobuf.Request_add_facebook_friends) },
        { 273, typeof(RALREREL.Client_request_move_building) },
        { 275, typeof(RALREREL.Client_request_plant) },
        { 277, typeof(RALREREL.Client_request_livestock_pro) },
        { 279, typeof(RALREREL.Client_request_process_factory_pro) },
        { 281, typeof(RALREREL.Client_request_reap_factory_pro_info) },
        { 283, typeof(RALREREL.Client_request_extend) },
        { 285, typeof(RALREREL.Client_request_use_diamond) },
        { 287, typeof(RALREREL.Client_request_build) },
        { 289, typeof(RALREREL.Client_request_finish_building) },
        { 307, typeof(RALREREL.Client_request_act_primary_ticket) },
        { 309, typeof(RALREREL.Unlock_building) },
        { 311, typeof(RALREREL.Client_request_update_drill) },
        { 313, typeof(RALREREL.Client_request_harvest_reproducible) },
        { 315, typeof(RALREREL.Client_request_harvest_eradicate) },
        { 337, typeof(RALREREL.Client_request_warehouse) },
        { 339, typeof(RALREREL.Client_request_important_data) },
        { 341, typeof(RALREREL.Client_request_upgrade_warehouse) },
        { 345, typeof(PRITANIA.Client_request_act_plot_animation_ticket) },
        { 349, typeof(PRITANIA.Client_request_act_randomrewards_ticket) },
        { 353, typeof(QUABEVEX.Intermediate_ship_items_info) },
        { 357, typeof(QUABEVEX.Client_request_act_intermediate_ticket) },
        { 359, typeof(PRITANIA.Client_request_act_randomrewards_ticket) },
        { 361, typeof(RALREREL.Client_request_finish_extend) },
        { 369, typeof(PRITANIA.Highorder_info) },
        { 371, typeof(PRITANIA.Highorder_info) },
        { 375, typeof(PRITANIA.Client_request_act_highorder_ticket) },
        { 377, typeof(RALREREL.Client_request_buy_prop_used_diamond) },
        { 379, typeof(RALREREL.Client_request_recyle) },
        { 381, typeof(RALREREL.Client_request_build_recyle_dec) },
        { 389, typeof(QUABEVEX.Townhall_achievement_request_info) },
        { 391, typeof(RALREREL.Client_request_theatre) },
        { 393, typeof(RALREREL.Client_request_terrain_info) },
        { 395, typeof(RALREREL.Client_request_help_watering) },
        { 401, typeof(PRITANIA.Balck_shop_items_info) },
        { 403, typeof(PRITANIA.Balck_shop_items_info) },
        { 409, typeof(RALREREL.Client_request_fisher) },
        { 517, typeof(RALREREL.Intermediate_Ticket_Request) },
        { 529, typeof(RALREREL.Black_ticket_request) },
        { 1025, typeof(PRITANIA.Friend_request_info) },
        { 1027, typeof(PRITANIA.Friend_request_info) },
        { 1031, typeof(PRITANIA.Clinet_request_help_friend) },
        { 1035, typeof(RALREREL.Client_request_friend_help_data) },
        { 1537, typeof(QUABEVEX.Client_request_act_trademarket_ticket) },
        { 1541, typeof(QUABEVEX.Client_request_buy_product) },
        { 1543, typeof(QUABEVEX.Client_request_other_user_trademarket_ticket) },
        { 1545, typeof(QUABEVEX.Client_request_act_portofentry_ticket) },
        { 1793, typeof(protos.game_protobuf.Clinet_request_modify_base_info) },
        { 2051, typeof(RALREREL.Client_request_act_daily_task) },
        { 2053, typeof(RALREREL.Client_Request_Gambling) },
        { 2055, typeof(RALREREL.Clinet_Request_Leaderboards) },
    };

    public static object ReadRequest(int cmd, byte[] payload)
    {
        Type type;
        if (!RequestTypes.TryGetValue(cmd, out type))
        {
            return null;
        }
        return Serializer.NonGeneric.Deserialize(type, new MemoryStream(payload));
    }

    /// <summary>
    /// A default reply of the type the client decodes for this command, taken from NetAPI.Deserialize
    /// itself (an empty body gives a default instance); null where the client has no case.
    /// </summary>
    public static object NewReply(int replyCmd)
    {
        return NetAPI.Deserialize(replyCmd, new byte[0]);
    }

    public static byte[] Write(object message)
    {
        if (message is string)
        {
            return Encoding.ASCII.GetBytes((string)message);
        }
        MemoryStream ms = new MemoryStream();
        Serializer.NonGeneric.Serialize(ms, message);
        return ms.ToArray();
    }

    public static T Copy<T>(T message)
    {
        return (T)Serializer.NonGeneric.Deserialize(typeof(T), new MemoryStream(Write(message)));
    }

    static IEnumerable<PropertyInfo> Members(Type type)
    {
        foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            if (p.GetCustomAttribute<ProtoMemberAttribute>() != null)
            {
                yield return p;
            }
        }
    }

    static bool IsMessage(Type type)
    {
        return type.IsClass && type != typeof(string) && type.GetCustomAttribute<ProtoContractAttribute>() != null;
    }

    static Type ListItem(Type type)
    {
        return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
    }

    static bool HasSuccess(Type enumType)
    {
        return Array.Exists(Enum.GetNames(enumType), name => name.Contains("SUCCESS"));
    }

    public static object Success(Type enumType)
    {
        foreach (string name in Enum.GetNames(enumType))
        {
            if (name.EndsWith("SUCCESS"))
            {
                return Enum.Parse(enumType, name);
            }
        }
        foreach (string name in Enum.GetNames(enumType))
        {
            if (name.Contains("SUCCESS"))
            {
                return Enum.Parse(enumType, name);
            }
        }
        return Enum.GetValues(enumType).GetValue(0);
    }

    /// <summary>
    /// Makes a message writable and readable by the client: each status says success, each enum
    /// holds a declared value, each missing required sub-message is a default instance and each
    /// required string is set. Optional sub-messages stay absent (the client reads null as "none").
    /// </summary>
    public static void Complete(object message, int depth = 0)
    {
        if (message == null || !IsMessage(message.GetType()))
        {
            return;
        }
        foreach (PropertyInfo p in Members(message.GetType()))
        {
            Type t = p.PropertyType;
            object value = p.GetValue(message);
            ProtoMemberAttribute member = p.GetCustomAttribute<ProtoMemberAttribute>();
            if (t.IsEnum)
            {
                if (p.Name == "status" && HasSuccess(t) && p.CanWrite)
                {
                    p.SetValue(message, Success(t));
                }
                else if (!Enum.IsDefined(t, value) && p.CanWrite)
                {
                    p.SetValue(message, Enum.GetValues(t).GetValue(0));
                }
            }
            else if (t == typeof(uint) && p.Name == "status" && depth == 0 && p.CanWrite)
            {
                p.SetValue(message, 1u);
            }
            else if (t == typeof(string))
            {
                if (value == null && member.IsRequired && p.CanWrite)
                {
                    p.SetValue(message, "");
                }
            }
            else if (ListItem(t) != null)
            {
                IList list = (IList)value;
                Type item = ListItem(t);
                if (item.IsEnum)
                {
                    if (p.Name == "status" && list.Count == 0 && HasSuccess(item))
                    {
                        list.Add(Success(item));
                    }
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (!Enum.IsDefined(item, list[i]))
                        {
                            list[i] = Enum.GetValues(item).GetValue(0);
                        }
                    }
                }
                else if (IsMessage(item))
                {
                    foreach (object element in list)
                    {
                        Complete(element, depth + 1);
                    }
                }
            }
            else if (IsMessage(t))
            {
                if (value == null && member.IsRequired && depth < 3 && p.CanWrite)
                {
                    value = Activator.CreateInstance(t);
                    p.SetValue(message, value);
                }
                Complete(value, depth + 1);
            }
        }
    }

    /// <summary>
    /// Copies the plain fields (numbers, enums other than status, strings) that the two messages
    /// share by name and type, such as grid, id, only_id, count, time, flow, user_id.
    /// </summary>
    public static void CopyFields(object from, object to)
    {
        if (from == null || to == null)
        {
            return;
        }
        foreach (PropertyInfo target in Members(to.GetType()))
        {
            if (target.Name == "status" || !target.CanWrite)
            {
                continue;
            }
            PropertyInfo source = from.GetType().GetProperty(target.Name);
            if (source == null || source.PropertyType != target.PropertyType || source.GetCustomAttribute<ProtoMemberAttribute>() == null)
            {
                continue;
            }
            Type t = target.PropertyType;
            if (t.IsPrimitive || t.IsEnum || t == typeof(string))
            {
                target.SetValue(to, source.GetValue(from));
            }
        }
    }

    /// <summary>
    /// Fills a reply from its request: shared plain fields, and for each empty reply list of
    /// status entries one entry per element of the request's list (or one entry for the whole
    /// request), carrying the element's grid/only_id/... and a success status.
    /// </summary>
    public static object FillFromRequest(object request, object reply)
    {
        // A reply that is a bare status enum (354, 358) is its success value.
        if (reply is Enum)
        {
            return Success(reply.GetType());
        }
        if (reply == null || !IsMessage(reply.GetType()))
        {
            return reply;
        }
        CopyFields(request, reply);
        IList requestList = null;
        if (request != null)
        {
            foreach (PropertyInfo p in Members(request.GetType()))
            {
                Type item = ListItem(p.PropertyType);
                if (item != null && IsMessage(item))
                {
                    requestList = (IList)p.GetValue(request);
                    break;
                }
            }
        }
        foreach (PropertyInfo p in Members(reply.GetType()))
        {
            Type item = ListItem(p.PropertyType);
            if (item == null || !IsMessage(item) || item.GetProperty("status") == null || !item.GetProperty("status").PropertyType.IsEnum
                || !HasSuccess(item.GetProperty("status").PropertyType))
            {
                continue;
            }
            IList list = (IList)p.GetValue(reply);
            if (list.Count > 0)
            {
                continue;
            }
            if (requestList != null && requestList.Count > 0)
            {
                foreach (object element in requestList)
                {
                    object entry = Activator.CreateInstance(item);
                    CopyFields(element, entry);
                    list.Add(entry);
                }
            }
            else
            {
                object entry = Activator.CreateInstance(item);
                CopyFields(request, entry);
                list.Add(entry);
            }
        }
        Complete(reply);
        return reply;
    }
}
