// Stand-in for the game's socket server: login, the initial pushes, time and heartbeat, and a success reply to every request, keeping per user what the client sent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PRITANIA;
using protos.game_protobuf;
using QUABEVEX;
using RALREREL;

public class GameServer
{
    readonly int port;
    readonly UserStore users;
    readonly ServerSettings settings;
    readonly Tables tables;
    readonly object gate = new object();

    public GameServer(int port, UserStore users, ServerSettings settings, Tables tables)
    {
        this.port = port;
        this.users = users;
        this.settings = settings;
        this.tables = tables;
    }

    public void Start()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Thread accept = new Thread(() =>
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread session = new Thread(() => Serve(client));
                session.IsBackground = true;
                session.Start();
            }
        });
        accept.IsBackground = true;
        accept.Start();
    }

    class Session
    {
        public NetworkStream Stream;
        public User User;
        public string Peer;
    }

    void Serve(TcpClient client)
    {
        Session session = new Session();
        session.Stream = client.GetStream();
        session.Peer = client.Client.RemoteEndPoint.ToString();
        Program.Log("game " + session.Peer + " connected");
        try
        {
            int cmd, flow;
            byte[] payload;
            while (Wire.Read(session.Stream, out cmd, out flow, out payload))
            {
                lock (gate)
                {
                    Handle(session, cmd, flow, payload);
                }
            }
        }
        catch (Exception e)
        {
            Program.Log("game " + session.Peer + " error: " + e.Message);
        }
        Program.Log("game " + session.Peer + " closed");
        client.Close();
    }

    void Send(Session session, int cmd, int flow, object message)
    {
        // null: header only; a byte array: that raw payload (empty gives the 4-byte zero length).
        byte[] payload = message == null ? null : message as byte[] ?? Messages.Write(message);
        byte[] packet = Wire.Packet(cmd, flow, payload);
        session.Stream.Write(packet, 0, packet.Length);
    }

    void Handle(Session session, int cmd, int flow, byte[] payload)
    {
        string who = session.User == null ? "-" : session.User.Id.ToString();
        if (cmd == 4369)
        {
            Program.Log("game user " + who + " cmd 4369 -> 4370 flow " + flow);
            Send(session, 4370, flow, DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString());
            return;
        }
        if (cmd == 4386)
        {
            Program.Log("game user " + who + " cmd 4386 -> 8721 flow " + flow);
            Send(session, 8721, flow, null);
            return;
        }
        if (cmd == 1)
        {
            Login(session, flow, (Login_request)Messages.ReadRequest(cmd, payload));
            return;
        }

        object request = cmd == 513 ? Encoding.UTF8.GetString(payload) : Messages.ReadRequest(cmd, payload);
        int replyCmd = cmd + 1;
        object reply = Messages.NewReply(replyCmd);
        if (!(reply is string))
        {
            reply = Messages.FillFromRequest(request, reply);
        }
        if (session.User != null)
        {
            reply = Apply(session.User, cmd, request, reply);
            Messages.Complete(reply);
            users.Save();
        }
        Program.Log("game user " + who + " cmd " + cmd + " -> " + replyCmd + " flow " + flow + " " + (reply == null ? "(empty)" : reply.GetType().Name));
        // A command the client has no reply case for still gets its reply number, as an empty message.
        Send(session, replyCmd, flow, reply ?? (object)new byte[0]);
    }

    void Login(Session session, int flow, Login_request request)
    {
        string key = request.facilities;
        if (request.platform == Platform_ID.PLATFORM_ACCOUNT)
        {
            key = "account:" + request.user_id;
        }
        else if (request.platform == Platform_ID.PLATFORM_FACEBOOK)
        {
            key = "facebook:" + request.facilities;
        }
        Login_reply reply = new Login_reply();
        User user = users.Find(key);
        if (user == null)
        {
            user = users.Create(key);
            reply.status = Login_Status.LOGIN_CREATE_USER;
        }
        else
        {
            reply.status = Login_Status.LOGIN_SUCCESS;
        }
        reply.user_id = user.Id;
        session.User = user;
        // The town hall wants one achievement item for every row of the achievement table.
        foreach (uint id in tables.AchievementIds())
        {
            if (!user.Island.achivement.townhall_achievement_items_list.Exists(a => a.achievement_type == id))
            {
                Townhall_achievement_items_info item = new Townhall_achievement_items_info();
                item.achievement_type = id;
                user.Island.achivement.townhall_achievement_items_list.Add(item);
            }
        }
        users.Save();
        Program.Log("game login " + request.platform + " '" + request.facilities + "' -> user " + user.Id + " " + reply.status + " flow " + flow);
        Send(session, 2, flow, reply);

        // The initial data the client waits for, in one cmd 32 container: the config tables, then
        // the player and the island.
        List<KeyValuePair<int, byte[]>> pushes = new List<KeyValuePair<int, byte[]>>();
        int[] configs = { 4, 6, 8, 10, 12, 14, 16, 34, 36, 38, 40 };
        foreach (int cmd in configs)
        {
            object config = Messages.NewReply(cmd);
            if (cmd == 4)
            {
                foreach (LevelRow row in settings.levels)
                {
                    Level_with_exp level = new Level_with_exp();
                    level.level = row.level;
                    level.exp = row.exp;
                    level.need_exp = row.need_exp;
                    level.money = row.money;
                    level.diamond = row.diamond;
                    ((Level_config)config).conf.Add(level);
                }
            }
            else if (cmd == 16)
            {
                ((DRAVODOR.Gambling_Config)config).turn_table.AddRange(Prizes(settings.casinoWheel));
                ((DRAVODOR.Gambling_Config)config).slot_machine.AddRange(Prizes(settings.casinoSlots));
            }
            tables.Fill(cmd, config);
            Messages.Complete(config);
            pushes.Add(new KeyValuePair<int, byte[]>(cmd, Messages.Write(config)));
        }
        pushes.Add(new KeyValuePair<int, byte[]>(82, Messages.Write(user.Info)));
        pushes.Add(new KeyValuePair<int, byte[]>(256, Messages.Write(user.Island)));
        pushes.Add(new KeyValuePair<int, byte[]>(770, Messages.Write(DailyRewards())));
        user.Push = (cmd, message) => { lock (gate) { Send(session, cmd, 0, message); } };
        byte[] packet = Wire.Container(0, pushes);
        session.Stream.Write(packet, 0, packet.Length);
        Program.Log("game user " + user.Id + " pushed 4..40, 82, 256 in cmd 32");
    }

    /// <summary>The daily login rewards of the settings; the player is on day 1.</summary>
    Dailyreward_info DailyRewards()
    {
        Dailyreward_info info = new Dailyreward_info();
        foreach (DailyRewardRow row in settings.dailyRewards)
        {
            Dailyreward_items_info item = new Dailyreward_items_info();
            item.reward_day = row.day;
            item.reward_id = row.id;
            item.reward_count = row.count;
            info.dailyreward_items_list.Add(item);
        }
        info.current_day = 1;
        return info;
    }

    /// <summary>The user's daily tasks, made from the settings on first use.</summary>
    Daily_task DailyTasks(User user)
    {
        if (user.DailyTasks == null)
        {
            user.DailyTasks = new Daily_task();
            foreach (DailyTaskRow row in settings.dailyTasks)
            {
                Daily_task_info task = new Daily_task_info();
                task.task_id = row.task_id;
                task.need_count = row.need_count;
                task.reward_score = row.reward_score;
                foreach (DailyRewardRow reward in row.rewards)
                {
                    Item_info item = new Item_info();
                    item.id = reward.id;
                    item.count = reward.count;
                    task.reward_list.Add(item);
                }
                user.DailyTasks.task_list.Add(task);
            }
        }
        return user.DailyTasks;
    }

    uint LevelOf(User user)
    {
        uint level = 1;
        foreach (LevelRow row in settings.levels)
        {
            if (user.Info.money.exp >= row.exp)
            {
                level = row.level + 1;
            }
        }
        return level;
    }

    /// <summary>Keeps what the request changes in the user's state and fills the reply from it.</summary>
    object Apply(User user, int cmd, object request, object reply)
    {
        Game_data island = user.Island;
        switch (cmd)
        {
            case 287:
                foreach (Client_request_build_info info in ((Client_request_build)request).list)
                {
                    uint seconds = tables.BuildSeconds(info.building_id, Island.Count(island, info.building_id) + 1);
                    object building = Island.Add(island, info.type, info.grid, info.building_id, (Building_direction)(int)info.direction, seconds);
                    // A new pen or factory has three animals or boxes, as the client gives its new ones (Building_Farming, Building_Factory InitData).
                    if (building is Game_data_livestock_info || building is Game_data_factory_info)
                    {
                        Island.Set(building, "count", 3);
                        Island.AddBoxes(building);
                    }
                }
                break;
            case 289:
                {
                    Client_request_finish_building finish = (Client_request_finish_building)request;
                    object building = Island.Find(island, finish.grid);
                    if (building != null)
                    {
                        Island.SetStatusNamed(building, "FINISH", "IDLE");
                    }
                    // A finished oil well starts with one drill, as the client's well does.
                    if (building == island.drill && island.drill.count == 0)
                    {
                        island.drill.count = 1;
                        Island.AddBoxes(building);
                    }
                }
                break;
            case 273:
                foreach (Move_building_postion move in ((Client_request_move_building)request).move_list)
                {
                    object building = Island.Find(island, move.grid);
                    if (building == null)
                    {
                        continue;
                    }
                    if (move.new_grid != 0)
                    {
                        Island.Set(building, "grid", move.new_grid);
                    }
                    if (move.direction != Building_direction.DIRECTION_NULL)
                    {
                        Island.Set(building, "direction", move.direction);
                    }
                }
                break;
            case 379:
                {
                    Client_request_recyle recyle = (Client_request_recyle)request;
                    int kind = Island.Remove(island, recyle.grid);
                    if (kind >= 0)
                    {
                        user.StoredKinds[recyle.recyle_id] = kind;
                    }
                    Recyle_info stored = island.recyle_info.Find(r => r.recyle_id == recyle.recyle_id);
                    if (stored == null)
                    {
                        stored = new Recyle_info();
                        stored.recyle_id = recyle.recyle_id;
                        island.recyle_info.Add(stored);
                    }
                    stored.recyle_num++;
                }
                break;
            case 381:
                {
                    Client_request_build_recyle_dec place = (Client_request_build_recyle_dec)request;
                    int kind;
                    if (!user.StoredKinds.TryGetValue(place.id, out kind))
                    {
                        kind = (int)CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DECORATE;
                    }
                    Island.Add(island, (CLIENT_REQUEST_TYPE)kind, place.grid, place.id, place.direction, 0);
                    Recyle_info stored = island.recyle_info.Find(r => r.recyle_id == place.id);
                    if (stored != null && --stored.recyle_num == 0)
                    {
                        island.recyle_info.Remove(stored);
                    }
                }
                break;
            case 275:
            case 409:
                {
                    IList fields = cmd == 275 ? (IList)island.plant : island.fisher;
                    IList list = cmd == 275 ? (IList)((Client_request_plant)request).list : ((Client_request_fisher)request).list;
                    foreach (object info in list)
                    {
                        uint grid = (uint)Island.Get(info, "grid");
                        foreach (object field in fields)
                        {
                            if ((uint)Island.Get(field, "grid") != grid)
                            {
                                continue;
                            }
                            if ((Client_request_cmd)Island.Get(info, "cmd") == Client_request_cmd.CLINET_REQUEST_CMD_HARVEST)
                            {
                                Island.SetStatusNamed(field, "IDLE");
                                Island.Set(field, "product_id", 0u);
                                Island.Set(field, "time", 0u);
                            }
                            else
                            {
                                ulong time = Convert.ToUInt64(Island.Get(info, "time") ?? 0ul);
                                Island.SetStatusNamed(field, "PLANTING");
                                Island.Set(field, "product_id", Island.Get(info, "product_id") ?? 0u);
                                Island.Set(field, "time", time != 0 ? time : Island.Now());
                            }
                        }
                    }
                }
                break;
            case 395:
                {
                    // The obstacle now waits for a friend's watering.
                    Game_data_reproducible tree = island.reproducible.Find(r => r.grid == ((Client_request_help_watering)request).grid);
                    if (tree != null)
                    {
                        tree.help = true;
                        tree.status = Reproducible_status.REPRODUCIBLE_STATUS_WAIT_HELP;
                    }
                }
                break;
            case 1031:
                {
                    // Watering a friend's tree: it grows again, and its owner, if online, hears of it (1034).
                    Clinet_request_help_friend help = (Clinet_request_help_friend)request;
                    User other = users.Get(help.dest_user_id);
                    Game_data_reproducible tree = other == null ? null : other.Island.reproducible.Find(r => r.grid == help.id);
                    Server_response_help_status notice = new Server_response_help_status();
                    notice.type = help.type;
                    notice.grid = help.id;
                    notice.helper_id = user.Id;
                    notice.helper_icon = user.Info.@base.icon_index;
                    notice.helper_url = "";
                    notice.helper_name = user.Info.@base.name ?? "";
                    if (help.type == CLIENT_REQUEST_HELP_TYPE.CLIENT_REQUEST_HELP_TYPE_RENEWABLE && tree != null)
                    {
                        tree.status = Reproducible_status.REPRODUCIBLE_STATUS_GROWING;
                        tree.help = false;
                        // The helper keeps the friendship points the client adds (read back at login).
                        user.Info.money.friend_score += tables.HelpFriendship(tree.id);
                        Notify(other, 1034, notice);
                    }
                    // Filling a friend's ship box: the helper pays it and earns its exp and friendship points, and its owner, if online, hears who helped (1034).
                    Intermediate_Ticket_Boat boat = other == null ? null : Boats(other).Find(b => b.boat_index == help.id);
                    if (help.type == CLIENT_REQUEST_HELP_TYPE.CLIENT_REQUEST_HELP_TYPE_INTERMEDIATE_NEW && boat != null && help.sub_id < boat.current_ticket.Count)
                    {
                        Ticket_Box box = boat.current_ticket[(int)help.sub_id];
                        FillBox(user, box, help.use_diamond != 0);
                        user.Info.money.friend_score += box.reward_friend_point;
                        box.helper_id = user.Id;
                        box.helper_icon = notice.helper_icon;
                        box.helper_name = notice.helper_name;
                        notice.box_id = help.sub_id;
                        Notify(other, 1034, notice);
                    }
                    // Filling a friend's plane box (its index in id; the helper's client pays the items and earns the
                    // rewards): the box is complete with the helper named, and its owner, if online, hears of it (1034).
                    Highorder_items_info cargo = other == null || other.Tickets.high_ticket_list.Count == 0 ? null : other.Tickets.high_ticket_list[0].box_list.Find(b => b.grid == help.id);
                    if (help.type == CLIENT_REQUEST_HELP_TYPE.CLIENT_REQUEST_HELP_TYPE_ADVANCE && cargo != null)
                    {
                        cargo.type = HIGH_ORDER_BOX_TYPE.ORDER_BOX_COMPLETE;
                        cargo.helper_id = user.Id;
                        cargo.helper_icon = notice.helper_icon;
                        cargo.helper_name = notice.helper_name;
                        cargo.helper_url = "";
                        Notify(other, 1034, notice);
                    }
                }
                break;
            case 375:
                {
                    // Thanking the helper of a plane box (its index in highorder_grid): the box keeps the thanks, and the
                    // thanks pays the client's friendship points (AdvancedUICtrl.ADD_FRIEND_POINT_MOUNT).
                    Client_request_act_highorder_ticket act = (Client_request_act_highorder_ticket)request;
                    Highorder_items_info cargo = user.Tickets.high_ticket_list.Count == 0 ? null : user.Tickets.high_ticket_list[0].box_list.Find(b => b.grid == act.highorder_grid);
                    if (act.highorder_actiontype == HIGH_ORDER_ACTION_SEND_TYPE.HIGH_ORDER_SEND_THANKS && cargo != null)
                    {
                        cargo.thanks_flag = true;
                        user.Info.money.friend_score += 20;
                    }
                }
                break;
            case 309:
                {
                    // An unlocked special building or oil well starts building, for its table's time.
                    object building = Island.Find(island, ((Unlock_building)request).grid);
                    if (building != null)
                    {
                        Island.SetStatusNamed(building, "BUILDING");
                        Island.Set(building, "time", Island.Now() + tables.BuildSeconds((uint)Island.Get(building, "id"), 1));
                    }
                }
                break;
            case 281:
                {
                    // Collected drills run again.
                    Client_request_reap_factory_pro_info reap = (Client_request_reap_factory_pro_info)request;
                    if (reap.type == CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DRILL)
                    {
                        island.drill.grid_list.FindAll(d => reap.index_list.Contains(d.only_id)).ForEach(d => d.status = Drill_status.DRILL_STATUS_RUNNING);
                    }
                }
                break;
            case 311:
                island.drill.grid_list.FindAll(d => ((Client_request_update_drill)request).list.Contains(d.only_id)).ForEach(d => d.level++);
                break;
            case 315:
                // The cleared obstacles leave the island.
                island.reproducible.RemoveAll(r => ((Client_request_harvest_eradicate)request).grid_list.Contains(r.grid));
                break;
            case 277:
                foreach (Client_request_livestock_pro_info info in ((Client_request_livestock_pro)request).list)
                {
                    Game_data_livestock_info pen = island.livestock.Find(p => p.grid == info.grid);
                    Game_data_livestock_pro_info animal = pen == null ? null : pen.grid_list.Find(a => a.only_id == info.only_id);
                    if (animal != null)
                    {
                        bool feed = info.cmd != Client_request_cmd.CLINET_REQUEST_CMD_HARVEST;
                        animal.status = feed ? Biological_status.BIOLOGICAL_STATUS_RUNNING : Biological_status.BIOLOGICAL_STATUS_IDLE;
                        animal.time = feed ? info.time : 0;
                    }
                }
                break;
            case 285:
                // Diamonds finish a growing crop, tree, a feeding animal or a drill.
                foreach (Client_request_use_diamond_info info in ((Client_request_use_diamond)request).list)
                {
                    Game_data_livestock_info pen = island.livestock.Find(p => p.grid == info.grid);
                    Game_data_livestock_pro_info animal = pen == null ? null : pen.grid_list.Find(a => a.only_id == info.only_id);
                    if (info.type == CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_LIVESTOCK && animal != null)
                    {
                        animal.status = Biological_status.BIOLOGICAL_STATUS_REAP;
                    }
                    Game_data_reproducible tree = island.reproducible.Find(r => r.grid == info.grid);
                    if (info.type == CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_REPRODUCIBLE && tree != null)
                    {
                        tree.status = Reproducible_status.REPRODUCIBLE_STATUS_RIPE;
                    }
                    Game_data_drill_pro_info drill = island.drill.grid_list.Find(d => d.only_id == info.only_id);
                    if (info.type == CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DRILL && drill != null)
                    {
                        drill.status = Drill_status.DRILL_STATUS_REAP;
                    }
                    object field = island.plant.Find(p => p.grid == info.grid) ?? (object)island.fisher.Find(f => f.grid == info.grid);
                    if (info.type != CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_LIVESTOCK && field != null)
                    {
                        Island.SetStatusNamed(field, "RIPE");
                    }
                }
                break;
            case 283:
                foreach (Client_request_extend_info info in ((Client_request_extend)request).list)
                {
                    if (info.type == CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_LAND)
                    {
                        // First request: the plot starts building; the next one (time up or diamonds): built.
                        Game_data_extend_plant plot = island.extend_plant.Find(p => p.grid == info.grid);
                        if (plot == null)
                        {
                            plot = new Game_data_extend_plant();
                            plot.grid = info.grid;
                            plot.status = Factory_status.FACTORY_STATUS_BUILDING;
                            island.extend_plant.Add(plot);
                            plot.time = Island.Now() + tables.ExtensionSeconds(island.extend_plant.Count);
                        }
                        else if (plot.status == Factory_status.FACTORY_STATUS_BUILDING)
                        {
                            plot.status = Factory_status.FACTORY_STATUS_WAITTING;
                        }
                    }
                    else
                    {
                        // One more animal, production box or drill level.
                        object building = info.type == CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DRILL ? island.drill : Island.Find(island, info.grid);
                        if (building != null && Island.Get(building, "count") != null)
                        {
                            Island.Set(building, "count", Convert.ToUInt32(Island.Get(building, "count")) + 1);
                            Island.AddBoxes(building);
                        }
                    }
                }
                break;
            case 279:
                foreach (Client_request_process_factory_pro_info info in ((Client_request_process_factory_pro)request).list)
                {
                    // The product goes into the box the client chose; the head of the queue (index 0) runs.
                    Game_data_factory_info factory = island.factory.Find(f => f.grid == info.grid);
                    Game_data_factory_pro_info box = factory == null ? null : factory.grid_list.Find(b => b.only_id == info.only_id);
                    if (box != null)
                    {
                        box.product_id = info.product_id;
                        box.index = info.index;
                        box.time = Island.Now() + (ulong)info.time;
                        box.status = info.index == 0 ? Factory_grid_status.FACTORY_GRID_STATUS_RUNNING : Factory_grid_status.FACTORY_GRID_STATUS_WAITING;
                    }
                }
                break;
            case 361:
                {
                    Game_data_extend_plant plot = island.extend_plant.Find(p => p.grid == ((Client_request_finish_extend)request).grid);
                    if (plot != null)
                    {
                        plot.status = Factory_status.FACTORY_STATUS_IDLE;
                    }
                }
                break;
            case 391:
                {
                    // A random-reward show's product goes to the warehouse.
                    Reward_random_product product = ((Client_request_theatre)request).product;
                    if (product != null)
                    {
                        AddItem(island.warehouse, product.reward_id, product.reward_num);
                    }
                }
                break;
            case 393:
                foreach (Client_request_terrain terrain in ((Client_request_terrain_info)request).terrain_list)
                {
                    Game_data_terrain_info kept = island.terrain.Find(t => t.grid == terrain.grid);
                    if (kept == null)
                    {
                        kept = new Game_data_terrain_info();
                        kept.grid = terrain.grid;
                        island.terrain.Add(kept);
                    }
                    kept.terrain_type = terrain.terrain_type;
                    kept.unlock_type = terrain.unlock_type;
                }
                break;
            case 337:
                foreach (Client_request_warehouse_info info in ((Client_request_warehouse)request).list)
                {
                    AddItem(island.warehouse, info.product_id,
                        info.type == CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD ? (long)info.count : -(long)info.count);
                }
                break;
            case 341:
                {
                    Client_request_upgrade_warehouse upgrade = (Client_request_upgrade_warehouse)request;
                    foreach (Warehouse_info info in upgrade.pro_list)
                    {
                        AddItem(island.warehouse, info.product_id, -(long)info.product_count);
                    }
                    island.warehouse.capacity = upgrade.new_capacity;
                }
                break;
            case 377:
                {
                    // Items bought with diamonds go to the warehouse (the client takes the diamonds).
                    Client_request_buy_prop_used_diamond buy = (Client_request_buy_prop_used_diamond)request;
                    AddItem(island.warehouse, buy.prop_id, buy.prop_num);
                }
                break;
            case 339:
                foreach (Client_request_important_data_info info in ((Client_request_important_data)request).list)
                {
                    long change = info.act == CLIENT_REQUEST_ACT_TDATA_YPE.CLIENT_REQUEST_ACT_TDATA_YPE_ADD ? (long)info.data_value : -(long)info.data_value;
                    User_money_info money = user.Info.money;
                    switch (info.data_type)
                    {
                        case IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_MONEY:
                            money.money = Add(money.money, change);
                            break;
                        case IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_DIAMOND:
                            money.diamond = Add(money.diamond, change);
                            break;
                        case IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_EXP:
                            money.exp = Add(money.exp, change);
                            break;
                        case IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_FLOURISH:
                            money.flourish = Add(money.flourish, change);
                            break;
                        case IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_FRIEND_POINT:
                            money.friend_score = Add(money.friend_score, change);
                            break;
                        case IMPORTANT_DATA_TYPE.IMPORTANT_DATA_TYPE_FAVOR:
                            user.Info.@base.people_linking = Add(user.Info.@base.people_linking, change);
                            break;
                    }
                }
                break;
            case 513:
                island.guidance_info = (string)request;
                break;
            case 1793:
                {
                    Clinet_request_modify_base_info modify = (Clinet_request_modify_base_info)request;
                    user.Info.@base.name = modify.name ?? "";
                    user.Info.@base.icon_index = modify.icon_index;
                    user.Info.@base.facebook_url = modify.url ?? "";
                    user.Stall.name = user.Info.@base.name;
                    user.Stall.icon_index = modify.icon_index;
                }
                break;
            case 773:
                {
                    // Today's reward again, for the doubled claim.
                    Dailyreward_items_info today = DailyRewards().dailyreward_items_list.Find(d => d.reward_day == 1);
                    Server_response_double_daily_reward reward = (Server_response_double_daily_reward)reply;
                    reward.product_id = today.reward_id;
                    reward.product_num = today.reward_count;
                }
                break;
            case 2049:
                ((Server_response_daily_task_info)reply).info = DailyTasks(user);
                break;
            case 2051:
                {
                    // Progress adds the count sent; a reward request marks the task claimed, and the last one pays the box.
                    Client_request_act_daily_task act = (Client_request_act_daily_task)request;
                    Daily_task tasks = DailyTasks(user);
                    Daily_task_info task = tasks.task_list.Find(t => t.task_id == act.task_id);
                    if (task != null && act.type == DAILY_TASK_REQUEST_TYPE.UPDATE_TASK_INFO)
                    {
                        task.current_count += act.change_count;
                    }
                    else if (task != null && act.type == DAILY_TASK_REQUEST_TYPE.REQUEST_TASK_REWARD)
                    {
                        task.complete = true;
                        if (tasks.task_list.TrueForAll(t => t.complete))
                        {
                            tasks.finally_reward = true;
                            tasks.finish_all_task_day_count++;
                            foreach (DailyRewardRow row in settings.dailyTaskBox)
                            {
                                Item_info item = new Item_info();
                                item.id = row.id;
                                item.count = row.count;
                                ((Server_response_act_daily_task)reply).reward_list.Add(item);
                            }
                        }
                    }
                }
                break;
            case 385:
                return user.Info;
            case 387:
                return island.achivement;
            case 389:
                foreach (Townhall_achievement_items_info info in ((Townhall_achievement_request_info)request).list)
                {
                    List<Townhall_achievement_items_info> items = island.achivement.townhall_achievement_items_list;
                    int at = items.FindIndex(a => a.achievement_type == info.achievement_type);
                    if (at >= 0)
                    {
                        items[at] = info;
                    }
                    else
                    {
                        items.Add(info);
                    }
                }
                break;
            case 305:
                Boats(user);
                BlackMarket(user);
                return user.Tickets;
            case 529:
                {
                    // A black market order slot (only_id, counted within its kind) is added, finished, deleted, skipped,
                    // made anew or started; the reply carries the slot's order.
                    Black_ticket_request act = (Black_ticket_request)request;
                    bool limited = act.market_type == BLACK_MARKET_TYPE.BLACK_MARKET_LIMITED;
                    List<Black_market_ticket> orders = BlackMarket(user).black_market;
                    Black_market_ticket order = orders.Find(o => o.market_type == act.market_type && o.only_id == act.only_id);
                    if (act.act_type == BLACK_TICKET_REQUEST_TYPE.BLACK_TICKET_REQUEST_ADD_GRID)
                    {
                        // The client pays the unlock with 339.
                        orders.Add(order = BlackOrder(user, act.market_type, (uint)orders.FindAll(o => o.market_type == act.market_type).Count));
                    }
                    else if (order == null)
                    {
                        break;
                    }
                    else if (act.act_type == BLACK_TICKET_REQUEST_TYPE.BLACK_TICKET_REQUEST_START_LIMIT)
                    {
                        order.status = BLACK_MARKET_STATUS.BLACK_STATUS_IDLE;
                        order.limited_finish_time = Island.Now() + order.limited_need_time;
                    }
                    else
                    {
                        if (act.act_type == BLACK_TICKET_REQUEST_TYPE.BLACK_TICKET_REQUEST_FINISH)
                        {
                            // The held products are paid (the missing-items dialog's diamonds are the client's 339); a limited
                            // order pays its diamonds, a normal one its product.
                            Warehouse_info held = island.warehouse.pro_list.Find(i => i.product_id == order.need_item.need_id);
                            AddItem(island.warehouse, order.need_item.need_id, -(long)Math.Min(held == null ? 0 : held.product_count, order.need_item.need_num));
                            Reward(user, order.reward_item.reward_id, order.reward_item.reward_num);
                        }
                        else if (act.act_type == BLACK_TICKET_REQUEST_TYPE.BLACK_TICKET_REQUEST_DEL && limited)
                        {
                            // The client's price of deleting a limited order (BlackMarketModel.Delete_LimitOrder_Cost).
                            user.Info.money.diamond = Add(user.Info.money.diamond, -15);
                        }
                        else if (act.act_type == BLACK_TICKET_REQUEST_TYPE.BLACK_TICKET_REQUEST_SKIP_NORMAL_TIME)
                        {
                            // The client's price: a diamond for every 5 minutes left (ComUtil.GetSkipDiamondByTime).
                            user.Info.money.diamond = Add(user.Info.money.diamond, -(long)((Math.Max(order.normal_create_time, Island.Now()) - Island.Now() + 299) / 300));
                        }
                        // A limited order and a skipped or made normal one give way to a new order; a finished or deleted normal
                        // one waits half an hour for it.
                        bool waits = !limited && (act.act_type == BLACK_TICKET_REQUEST_TYPE.BLACK_TICKET_REQUEST_FINISH || act.act_type == BLACK_TICKET_REQUEST_TYPE.BLACK_TICKET_REQUEST_DEL);
                        orders[orders.IndexOf(order)] = order = BlackOrder(user, act.market_type, act.only_id);
                        if (waits)
                        {
                            order.status = BLACK_MARKET_STATUS.BLACK_STATUS_DEL_OR_FINISH;
                            order.normal_del_time = Island.Now();
                            order.normal_create_time = Island.Now() + 1800;
                        }
                    }
                    ((Black_tikcet_response)reply).black_market = Messages.Copy(order);
                }
                break;
            case 517:
                {
                    // A ship's box is filled, helped, thanked or collected, or the ship sent or called back; the reply carries the ship.
                    Intermediate_Ticket_Request act = (Intermediate_Ticket_Request)request;
                    Intermediate_Ticket_Boat boat = Boats(user).Find(b => b.boat_index == act.boat_index);
                    Ticket_Box box = boat == null || act.box_index >= boat.current_ticket.Count ? null : boat.current_ticket[(int)act.box_index];
                    if (boat == null)
                    {
                        break;
                    }
                    switch (act.type)
                    {
                        case INTERMEDIATE_TICKET_REQUEST_TYPE.INTERMEDIATE_REQUEST_TYPE_FILL:
                            FillBox(user, box, act.use_diamond);
                            boat.fill_count++;
                            break;
                        case INTERMEDIATE_TICKET_REQUEST_TYPE.INTERMEDIATE_REQUEST_TYPE_HELP:
                            boat.request_help = true;
                            boat.help_index = act.box_index + 1;
                            break;
                        case INTERMEDIATE_TICKET_REQUEST_TYPE.INTERMEDIATE_REQUEST_TYPE_THANKS:
                            // The thanks pays the client's friendship points (IntermediateOrderUICtrl.LIKE_MOUNT).
                            box.thanks_flag = true;
                            user.Info.money.friend_score += 20;
                            break;
                        case INTERMEDIATE_TICKET_REQUEST_TYPE.INTERMEDIATE_REQUEST_TYPE_SEND:
                            uint seconds;
                            tables.ShipBoxes(LevelOf(user), out seconds);
                            boat.status = INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_SENDING;
                            boat.time = Island.Now() + seconds;
                            break;
                        case INTERMEDIATE_TICKET_REQUEST_TYPE.INTERMEDIATE_REQUEST_TYPE_SKIP:
                            // The client's price: a diamond for every 5 minutes left (ComUtil.GetSkipDiamondByTime).
                            user.Info.money.diamond = Add(user.Info.money.diamond, -(long)((Math.Max(boat.time, Island.Now()) - Island.Now() + 299) / 300));
                            boat.status = INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_REBACK;
                            boat.time = 0;
                            break;
                        case INTERMEDIATE_TICKET_REQUEST_TYPE.INTERMEDIATE_REQUEST_TYPE_GET:
                            box.get_flag = true;
                            Reward(user, box.reward_product_id, box.reward_product_count);
                            // With every filled box collected, the ship waits with a new order.
                            if (!boat.current_ticket.Exists(b => b.fill_flag && !b.get_flag))
                            {
                                user.Tickets.boat_list[user.Tickets.boat_list.IndexOf(boat)] = boat = NewBoat(user, boat.boat_index);
                            }
                            break;
                    }
                    ((Intermediate_Ticket_Response)reply).ticket = Messages.Copy(boat);
                }
                break;
            case 345:
                {
                    Client_request_act_plot_animation_ticket plot = (Client_request_act_plot_animation_ticket)request;
                    Plot_animation_items_info plots = user.Tickets.plot_ticket_list;
                    if (plot.max_plot != 0)
                    {
                        plots.max_plot = plot.max_plot;
                    }
                    Plot_animation_npc_info npc = plots.plot_animation_list.Find(n => n.npc_id == plot.npc_id);
                    if (npc != null)
                    {
                        npc.npc_index = plot.npc_plot;
                        npc.npc_linking = plot.npc_linkvalue;
                        npc.npc_level = plot.npc_level;
                    }
                }
                break;
            case 307:
                {
                    Client_request_act_primary_ticket act = (Client_request_act_primary_ticket)request;
                    user.Tickets.primary_ticket_list.RemoveAll(t => t.position == act.position);
                    // Create and finish leave the order named (a finished story order leaves its slot empty);
                    // delete leaves the slot waiting until now + the seconds sent.
                    bool delete = act.act_type == TICKET_ACT_TYPE.TICKET_ACT_TYPE_DELETE;
                    Primary_ticket_info ticket = new Primary_ticket_info();
                    ticket.position = act.position;
                    ticket.number = delete ? 0 : act.number;
                    ticket.ticket_type = act.ticket_type;
                    ticket.time = delete ? Island.Now() + act.time : act.time;
                    Messages.Complete(ticket);
                    user.Tickets.primary_ticket_list.Add(ticket);
                }
                break;
            case 349:
            case 359:
                {
                    // A map chest created (349) is kept at its grid until removed (359); grids 0 and 1 only carry
                    // the times of the next big and medium chest.
                    Client_request_act_randomrewards_ticket act = (Client_request_act_randomrewards_ticket)request;
                    Randomrewards_info random = user.Tickets.random_ticket_list ?? (user.Tickets.random_ticket_list = new Randomrewards_info());
                    random.items_list.RemoveAll(r => r.grid == act.grid);
                    if (cmd == 349 && act.grid > 1)
                    {
                        random.items_list.Add(new Randomrewards_items_info { grid = act.grid, type = act.type });
                    }
                    random.big_time = act.big_time != 0 ? act.big_time : random.big_time;
                    random.medium_time = act.medium_time != 0 ? act.medium_time : random.medium_time;
                }
                break;
            case 369:
            case 371:
                {
                    // The user's one plane: its order as the client last sent it.
                    user.Tickets.high_ticket_list.Clear();
                    user.Tickets.high_ticket_list.Add((Highorder_info)request);
                }
                break;
            case 1025:
                {
                    Friend_request_info friend = (Friend_request_info)request;
                    User other = users.Get(friend.user_id);
                    if (other != null && other != user)
                    {
                        if (friend.type == FRIEND_REQUEST_TYPE.FRIEND_REQUEST_TYPE_ADD && !user.Friends.Contains(other.Id))
                        {
                            user.Friends.Add(other.Id);
                            other.Friends.Add(user.Id);
                        }
                        else if (friend.type == FRIEND_REQUEST_TYPE.FRIEND_REQUEST_TYPE_DELETE)
                        {
                            user.Friends.Remove(other.Id);
                            other.Friends.Remove(user.Id);
                        }
                        else if (friend.type == FRIEND_REQUEST_TYPE.FRIEND_REQUEST_TYPE_THUMBS_UP)
                        {
                            other.Info.money.app_count++;
                        }
                    }
                }
                break;
            case 17:
                user.FacebookKey = "facebook:" + ((Guest_request_bind_facebook)request).id;
                break;
            case 1027:
                {
                    Friend_request_info friend = (Friend_request_info)request;
                    User other = users.Get(friend.user_id);
                    Friend_data data = (Friend_data)reply;
                    data.user_id = friend.user_id;
                    if (other != null)
                    {
                        Boats(other);
                        data.game_data = Messages.Copy(other.Island);
                        data.ticket_info = Messages.Copy(other.Tickets);
                        data.achivement = Messages.Copy(other.Island.achivement);
                        data.user_info = Messages.Copy(other.Info);
                    }
                }
                break;
            case 1035:
                {
                    // The friend's trees, for the help (watering) job.
                    User other = users.Get(((Client_request_friend_help_data)request).dest_user_id);
                    if (other != null)
                    {
                        foreach (Game_data_reproducible tree in other.Island.reproducible)
                        {
                            ((Friend_help_data)reply).reproducible.Add(Messages.Copy(tree));
                        }
                        // And the friend's ships, for helping fill a box.
                        Boats(other).ForEach(b => ((Friend_help_data)reply).boat_list.Add(Messages.Copy(b)));
                        // And the friend's plane, for helping fill a cargo box.
                        ((Friend_help_data)reply).high_ticket_list = other.Tickets.high_ticket_list.Count == 0 ? null : Messages.Copy(other.Tickets.high_ticket_list[0]);
                    }
                }
                break;
            case 1029:
                {
                    Friends_module_info info = (Friends_module_info)reply;
                    foreach (User other in users.All)
                    {
                        if (other == user)
                        {
                            continue;
                        }
                        Friends_module_items_info item = new Friends_module_items_info();
                        item.user_id = other.Id;
                        item.facebook_id = "";
                        // The client reads icon_link as the profile picture number.
                        item.icon_link = other.Info.@base.icon_index.ToString();
                        item.level = LevelOf(other);
                        item.name = other.Info.@base.name ?? "";
                        item.flourish = other.Info.money.flourish;
                        item.thumbs_up = other.Info.money.app_count;
                        item.task_score = other.Info.money.task_score;
                        if (other == users.OfficialUser)
                        {
                            // The client counts the official friend (id 9999) in every friend list, first (its tutorial points at that row).
                            info.friends_module_items_list.Insert(0, item);
                        }
                        else if (user.Friends.Contains(other.Id))
                        {
                            info.friends_module_items_list.Add(item);
                        }
                        else
                        {
                            info.recommend_list.Add(item);
                        }
                    }
                }
                break;
            case 2055:
                {
                    // The players ranked by daily-task score, prosperity and likes.
                    Server_Response_LeadersBoards boards = (Server_Response_LeadersBoards)reply;
                    boards.all_list = new All_Leaderboards();
                    boards.all_list.task_score = Ranking(user, u => u.Info.money.task_score);
                    boards.all_list.flourish = Ranking(user, u => u.Info.money.flourish);
                    boards.all_list.thumbs_up = Ranking(user, u => u.Info.money.app_count);
                    switch (((Clinet_Request_Leaderboards)request).type)
                    {
                        case GET_LEADERBOARDS_TYPE.GET_LEADERBOARDS_TYPE_TASK_SCORE:
                            boards.response_list = boards.all_list.task_score;
                            break;
                        case GET_LEADERBOARDS_TYPE.GET_LEADERBOARDS_TYPE_FLOURISH:
                            boards.response_list = boards.all_list.flourish;
                            break;
                        default:
                            boards.response_list = boards.all_list.thumbs_up;
                            break;
                    }
                }
                break;
            case 1537:
                {
                    Client_request_act_trademarket_ticket act = (Client_request_act_trademarket_ticket)request;
                    User_trademarket_ticket_info slot = users.StallSlot(user, act.position);
                    if (act.act_type == TRADEMARKET_ACT_SEND_TYPE.TRADEMARKET_ACT_ADD_PRODUCT)
                    {
                        slot.status = COMMODITY_STATUS.COMMODITY_STATUS_SELLING;
                        slot.product_id = act.product_id;
                        slot.product_count = act.product_count;
                        slot.price = act.price;
                        slot.time = Island.Now();
                    }
                    else if (act.act_type != TRADEMARKET_ACT_SEND_TYPE.TRADEMARKET_ACT_ADD_SHELF)
                    {
                        // Collecting a sold slot pays its price.
                        if (act.act_type == TRADEMARKET_ACT_SEND_TYPE.TRADEMARKET_ACT_GET_MONEY && slot.status == COMMODITY_STATUS.COMMODITY_STATUS_SELLED)
                        {
                            user.Info.money.money += slot.price;
                        }
                        User_trademarket_ticket_info empty = new User_trademarket_ticket_info();
                        empty.position = slot.position;
                        empty.status = COMMODITY_STATUS.COMMODITY_STATUS_IDLE;
                        Messages.Complete(empty);
                        user.Stall.list[user.Stall.list.IndexOf(slot)] = empty;
                    }
                }
                break;
            case 1539:
                return user.Stall;
            case 1553:
                {
                    // The port: the user's trader and the stalls of the other players that hold goods.
                    Playertrademarketdater_info port = (Playertrademarketdater_info)reply;
                    port.trader = Trader(user);
                    port.list_refresh_time = Island.Now() + 3600;
                    foreach (User other in users.All)
                    {
                        if (other == user || other.Stall.list.TrueForAll(s => s.status == COMMODITY_STATUS.COMMODITY_STATUS_IDLE))
                        {
                            continue;
                        }
                        User_trademarket_list stall = new User_trademarket_list();
                        stall.user_id = other.Id;
                        stall.name = other.Stall.name ?? "";
                        stall.facebook_icon = "";
                        stall.icon_index = other.Stall.icon_index;
                        foreach (User_trademarket_ticket_info slot in other.Stall.list)
                        {
                            stall.list.Add(Messages.Copy(slot));
                        }
                        port.list.Add(stall);
                    }
                }
                break;
            case 1545:
                {
                    // The trader sets off to find its product, and once back and paid waits again.
                    Trader_info trader = Trader(user);
                    PORTOFENTRY_ACT_SEND_TYPE act = ((Client_request_act_portofentry_ticket)request).act_type;
                    if (act != PORTOFENTRY_ACT_SEND_TYPE.PORTOFENTRY_ACT_SEND_REFRESH)
                    {
                        trader.status = act == PORTOFENTRY_ACT_SEND_TYPE.PORTOFENTRY_ACT_SEND_NPC_FIND ? NPC_ACT_STATE.NPC_ACT_STATE_RUNNING : NPC_ACT_STATE.NPC_ACT_STATE_WAITTING;
                        trader.finish_time = Island.Now() + tables.ImportTrader()[1];
                    }
                }
                break;
            case 2053:
                {
                    // A spin is paid with a free spin, a casino ticket (150014) or the ticket's price in diamonds;
                    // the prize is drawn from the casino table the client was given (cmd 16) and paid out here.
                    Client_Request_Gambling gamble = (Client_Request_Gambling)request;
                    Server_Response_Gambling spin = (Server_Response_Gambling)reply;
                    Warehouse_info tickets = island.warehouse.pro_list.Find(i => i.product_id == 150014);
                    uint price = tables.DiamondPrice(150014);
                    if (gamble.act_type == GAMBLING_ACTION_TYPE.GAMBLING_ACTION_TYPE_FREE && island.free_gambling_count == 0)
                    {
                        spin.status = GAMBLING_RETURN.GAMBLING_RETURN_NO_FREE_COUNT;
                    }
                    else if (gamble.act_type == GAMBLING_ACTION_TYPE.GAMBLING_ACTION_TYPE_USE_PROPS && tickets == null)
                    {
                        spin.status = GAMBLING_RETURN.GAMBLING_RETURN_LESS_PROPS;
                    }
                    else if (gamble.act_type == GAMBLING_ACTION_TYPE.GAMBLING_ACTION_TYPE_USE_DIAMOND && user.Info.money.diamond < price)
                    {
                        spin.status = GAMBLING_RETURN.GAMBLING_RETURN_LESS_DIAMOND;
                    }
                    else
                    {
                        if (gamble.act_type == GAMBLING_ACTION_TYPE.GAMBLING_ACTION_TYPE_FREE)
                        {
                            island.free_gambling_count--;
                        }
                        else if (gamble.act_type == GAMBLING_ACTION_TYPE.GAMBLING_ACTION_TYPE_USE_PROPS)
                        {
                            AddItem(island.warehouse, 150014, -1);
                        }
                        else
                        {
                            user.Info.money.diamond -= price;
                        }
                        // The wheel always stops on one of its prizes; the slot machine's first entry loses.
                        bool wheel = gamble.game_type == GAMBLING_GAME_TYPE.GAMBLING_GAME_TYPE_TURN_TABLE;
                        List<DailyRewardRow> prizes = wheel ? settings.casinoWheel : settings.casinoSlots;
                        int index = Random.Shared.Next(prizes.Count);
                        spin.reward_index = (uint)index;
                        spin.winning = wheel || index > 0;
                        if (spin.winning)
                        {
                            spin.list.Add(Prize(prizes[index]));
                            Reward(user, prizes[index].id, prizes[index].count);
                        }
                    }
                }
                break;
            case 1543:
                {
                    User other = users.Get(((Client_request_other_user_trademarket_ticket)request).user_id);
                    return other == null ? reply : other.Stall;
                }
            case 1541:
                {
                    Client_request_buy_product buy = (Client_request_buy_product)request;
                    User other = users.Get(buy.user_id);
                    if (other != null)
                    {
                        User_trademarket_ticket_info slot = users.StallSlot(other, buy.trademarket_postion);
                        user.Info.money.money = Add(user.Info.money.money, -(long)slot.price);
                        slot.status = COMMODITY_STATUS.COMMODITY_STATUS_SELLED;
                        slot.buyer_name = user.Info.@base.name ?? "";
                        slot.buyer_icon = user.Info.@base.icon_index;
                        slot.buyer_facebook_id = "";
                        slot.buyer_user_id = user.Id;
                        // The seller, if online, hears of the sale (1558).
                        Notify_Transaction_Box_Message notice = new Notify_Transaction_Box_Message();
                        notice.position = (int)slot.position;
                        notice.buyer_name = slot.buyer_name;
                        Notify(other, 1558, notice);
                    }
                }
                break;
        }
        return reply;
    }

    /// <summary>The user's black market orders: from when the black market (60008) is finished, three normal orders and a limited one.</summary>
    Black_market_ticket_info BlackMarket(User user)
    {
        if (user.Tickets.black_market_list == null && user.Island.special.Exists(s => s.id == 60008 && s.status == Factory_status.FACTORY_STATUS_IDLE))
        {
            user.Tickets.black_market_list = new Black_market_ticket_info();
            for (uint slot = 0; slot < 3; slot++)
            {
                user.Tickets.black_market_list.black_market.Add(BlackOrder(user, BLACK_MARKET_TYPE.BLACK_MARKET_NORMAL, slot));
            }
            user.Tickets.black_market_list.black_market.Add(BlackOrder(user, BLACK_MARKET_TYPE.BLACK_MARKET_LIMITED, 0));
        }
        return user.Tickets.black_market_list ?? new Black_market_ticket_info();
    }

    /// <summary>A new order for a black market slot: a normal one open at once, a limited one waiting to be started (an hour to finish).</summary>
    Black_market_ticket BlackOrder(User user, BLACK_MARKET_TYPE type, uint slot)
    {
        uint[] row = tables.UndergroundOrder(type == BLACK_MARKET_TYPE.BLACK_MARKET_LIMITED, LevelOf(user), slot);
        Black_market_ticket order = new Black_market_ticket();
        order.market_type = type;
        order.only_id = slot;
        order.need_item = new Need_item { need_id = row[0], need_num = row[1] };
        order.reward_item = new Reward_item { reward_id = row[2], reward_num = row[3] };
        order.status = type == BLACK_MARKET_TYPE.BLACK_MARKET_LIMITED ? BLACK_MARKET_STATUS.BLACK_STATUS_DEFAULT : BLACK_MARKET_STATUS.BLACK_STATUS_IDLE;
        order.limited_need_time = type == BLACK_MARKET_TYPE.BLACK_MARKET_LIMITED ? 3600u : 0u;
        return order;
    }

    /// <summary>The user's ships: one waits at every finished port (60004), a new one with the ship order table's boxes for the user's level.</summary>
    List<Intermediate_Ticket_Boat> Boats(User user)
    {
        foreach (Game_data_special_building_info port in user.Island.special)
        {
            if (port.id == 60004 && port.status == Factory_status.FACTORY_STATUS_IDLE && !user.Tickets.boat_list.Exists(b => b.boat_index == port.only_id))
            {
                user.Tickets.boat_list.Add(NewBoat(user, port.only_id));
            }
        }
        return user.Tickets.boat_list;
    }

    Intermediate_Ticket_Boat NewBoat(User user, uint index)
    {
        uint seconds;
        Intermediate_Ticket_Boat boat = new Intermediate_Ticket_Boat();
        boat.boat_index = index;
        boat.status = INTERMEDIATE_TICKET_STATUS.INTERMEDIATE_TICKET_STATUS_WAITTING;
        boat.current_ticket.AddRange(tables.ShipBoxes(LevelOf(user), out seconds));
        boat.request_help = user.HelpBox != 0;
        boat.help_index = user.HelpBox;
        return boat;
    }

    /// <summary>
    /// A box filled by the user: its products leave the warehouse and its exp is earned; with diamonds, the
    /// products the warehouse lacks are paid at their diamond price, as the client's missing-items dialog charges.
    /// </summary>
    void FillBox(User user, Ticket_Box box, bool diamonds)
    {
        Warehouse_info held = user.Island.warehouse.pro_list.Find(i => i.product_id == box.need_product_id);
        uint have = Math.Min(held == null ? 0 : held.product_count, box.need_product_count);
        if (diamonds)
        {
            user.Info.money.diamond = Add(user.Info.money.diamond, -(long)(tables.DiamondPrice(box.need_product_id) * (box.need_product_count - have)));
        }
        AddItem(user.Island.warehouse, box.need_product_id, -(long)(diamonds ? have : box.need_product_count));
        user.Info.money.exp += box.reward_exp;
        box.fill_flag = true;
    }

    /// <summary>The casino table's entries, one prize each.</summary>
    static List<DRAVODOR.Gambling_Info> Prizes(List<DailyRewardRow> rows)
    {
        List<DRAVODOR.Gambling_Info> prizes = new List<DRAVODOR.Gambling_Info>();
        foreach (DailyRewardRow row in rows)
        {
            DRAVODOR.Gambling_Info info = new DRAVODOR.Gambling_Info();
            info.list.Add(Prize(row));
            prizes.Add(info);
        }
        return prizes;
    }

    static DRAVODOR.Gambling_Product Prize(DailyRewardRow row)
    {
        DRAVODOR.Gambling_Product prize = new DRAVODOR.Gambling_Product();
        prize.id = row.id;
        prize.count = row.count;
        return prize;
    }

    /// <summary>Pushes a notice to another user if that user is online; a failed push is logged.</summary>
    static void Notify(User other, int cmd, object notice)
    {
        if (other.Push == null)
            return;
        try
        {
            other.Push(cmd, notice);
        }
        catch (Exception e)
        {
            Program.Log("game user " + other.Id + " push " + cmd + " failed: " + e.Message);
        }
    }

    /// <summary>Gold (150016) and diamonds (150017) go to the user's money, other products to the warehouse.</summary>
    static void Reward(User user, uint id, uint count)
    {
        if (id == 150016)
        {
            user.Info.money.money += count;
        }
        else if (id == 150017)
        {
            user.Info.money.diamond += count;
        }
        else
        {
            AddItem(user.Island.warehouse, id, count);
        }
    }

    /// <summary>The user's import trader; one whose trip is over is reported back (FINISH).</summary>
    Trader_info Trader(User user)
    {
        if (user.Trader == null)
        {
            uint[] row = tables.ImportTrader();
            user.Trader = new Trader_info();
            user.Trader.find_product_id = row[0];
            user.Trader.status = NPC_ACT_STATE.NPC_ACT_STATE_WAITTING;
            user.Trader.finish_time = Island.Now() + row[1];
        }
        if (user.Trader.status == NPC_ACT_STATE.NPC_ACT_STATE_RUNNING && user.Trader.finish_time <= Island.Now())
        {
            user.Trader.status = NPC_ACT_STATE.NPC_ACT_STATE_FINISH;
            user.Trader.finish_time = Island.Now();
        }
        return user.Trader;
    }

    /// <summary>All players by a score, highest first: the top 10, the user's rank (from 0) and the players just before and after.</summary>
    Leaderboards_Info Ranking(User user, Func<User, uint> score)
    {
        List<User> all = new List<User>(users.All);
        // The official friend is no player to rank (the client leaves it out of its friend rankings too).
        all.Remove(users.OfficialUser);
        all.Sort((a, b) => score(b).CompareTo(score(a)));
        Leaderboards_Info info = new Leaderboards_Info();
        info.top_10_list = new Top10_Leaderboards_Info();
        int rank = all.IndexOf(user);
        info.rank = (uint)Math.Max(0, rank);
        for (int i = 0; i < all.Count; i++)
        {
            Single_Leaderboards_Info entry = new Single_Leaderboards_Info();
            entry.user_id = all[i].Id;
            entry.score = score(all[i]);
            entry.name = all[i].Info.@base.name ?? "";
            entry.url = all[i].Info.@base.facebook_url ?? "";
            entry.icon_index = all[i].Info.@base.icon_index;
            if (i < 10)
            {
                info.top_10_list.list.Add(entry);
            }
            if (i == rank - 1)
            {
                info.before.Add(Messages.Copy(entry));
            }
            else if (i == rank + 1)
            {
                info.after.Add(Messages.Copy(entry));
            }
        }
        return info;
    }

    static uint Add(uint value, long change)
    {
        return (uint)Math.Max(0, Math.Min(uint.MaxValue, value + change));
    }

    static void AddItem(Warehouse_data warehouse, uint productId, long change)
    {
        Warehouse_info item = warehouse.pro_list.Find(i => i.product_id == productId);
        if (item == null)
        {
            item = new Warehouse_info();
            item.product_id = productId;
            warehouse.pro_list.Add(item);
        }
        item.product_count = Add(item.product_count, change);
        if (item.product_count == 0)
        {
            warehouse.pro_list.Remove(item);
        }
    }
}
