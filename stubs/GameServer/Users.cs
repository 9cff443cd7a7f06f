// Stand-in for the game server's player store: per user the profile, island, orders, friends and trade stall, in memory (optionally saved to a JSON file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using PRITANIA;
using protos.game_protobuf;
using QUABEVEX;
using RALREREL;

public class LevelRow
{
    public uint level { get; set; }
    public uint exp { get; set; }
    public uint need_exp { get; set; }
    public uint money { get; set; }
    public uint diamond { get; set; }
}

public class StallRow
{
    public uint position { get; set; }
    public uint product_id { get; set; }
    public uint product_count { get; set; }
    public uint price { get; set; }
}

public class IslandRow
{
    // The building's kind: the CLIENT_REQUEST_TYPE name without its prefix (PLANT, SPECIAL, ...).
    public string kind { get; set; } = "";
    public uint id { get; set; }
    public uint grid { get; set; }
    // The status number of the kind's status enum; 0 leaves the finished or idle one.
    public uint status { get; set; }
    // Animals or production boxes (livestock, factory).
    public uint count { get; set; }
    // The crop a field grows (plant).
    public uint product { get; set; }
}

public class DailyRewardRow
{
    public uint day { get; set; }
    public uint id { get; set; }
    public uint count { get; set; }
}

public class DailyTaskRow
{
    public uint task_id { get; set; }
    public uint need_count { get; set; }
    public uint reward_score { get; set; }
    // Two rewards (id, count); day is unused.
    public List<DailyRewardRow> rewards { get; set; } = new List<DailyRewardRow>();
}

public class UserSettings
{
    // A fixed user id (the official friend's, which the client knows); 0 takes the next one.
    public uint id { get; set; }
    public string device { get; set; } = "";
    public string name { get; set; } = "";
    public uint icon_index { get; set; }
    public uint level { get; set; } = 1;
    public uint money { get; set; }
    public uint diamond { get; set; }
    public List<StallRow> stall { get; set; } = new List<StallRow>();
    // Warehouse items at the start (product_id, product_count; position and price unused).
    public List<StallRow> warehouse { get; set; } = new List<StallRow>();
    // Backpack items (pieces) at the start (product_id, product_count).
    public List<StallRow> backpack { get; set; } = new List<StallRow>();
    // The tutorial progress (Game_data.guidance_info, as the client saves it with cmd 513); empty starts the tutorial.
    public string guidance { get; set; } = "";
    public List<IslandRow> island { get; set; } = new List<IslandRow>();
    // The order board's orders at the start (order numbers for positions 1, 2, ...), as a player of that level has them.
    public List<uint> primary { get; set; } = new List<uint>();
    // The free casino spins at the start (Game_data.free_gambling_count).
    public uint casinoFreeSpins { get; set; }
    // The box (from 1) of the harbour's ships that asks friends to fill it (Intermediate_Ticket_Boat.help_index); 0 none.
    public uint helpBox { get; set; }
}

public class ServerSettings
{
    public UserSettings newUser { get; set; } = new UserSettings();
    public UserSettings secondUser { get; set; } = new UserSettings();
    // The official friend, first in every friend list, whose island the VisitNPCIsland tutorial visits.
    public UserSettings officialUser { get; set; } = new UserSettings();
    public bool newUserHasSecondAsFriend { get; set; } = true;
    public uint warehouseCapacity { get; set; } = 50;
    // The slots a stall starts with, numbered from 0 (the client opens 0..2 when the stall is built).
    public uint stallPositions { get; set; } = 3;
    public List<LevelRow> levels { get; set; } = new List<LevelRow>();
    // The story characters a player's plot list holds (APDramaModel looks them up by id).
    public List<uint> npcs { get; set; } = new List<uint>();
    // The daily login rewards (cmd 770), one a day from day 1.
    public List<DailyRewardRow> dailyRewards { get; set; } = new List<DailyRewardRow>();
    // The day's tasks a player is given (cmd 2049), and what the box pays once all are claimed.
    public List<DailyTaskRow> dailyTasks { get; set; } = new List<DailyTaskRow>();
    public List<DailyRewardRow> dailyTaskBox { get; set; } = new List<DailyRewardRow>();
    // The casino's prizes (cmd 16; id and count, day unused) that a spin (2053) draws from: the wheel's 12, and the
    // slot machine's, whose first entry, which the client's reels leave out, is the losing draw.
    public List<DailyRewardRow> casinoWheel { get; set; } = new List<DailyRewardRow>();
    public List<DailyRewardRow> casinoSlots { get; set; } = new List<DailyRewardRow>();

    public static ServerSettings Load(string path)
    {
        return JsonSerializer.Deserialize<ServerSettings>(File.ReadAllText(path));
    }

    /// <summary>The exp at which a level starts, from the level rows (each row's exp ends its level).</summary>
    public uint ExpOfLevel(uint level)
    {
        uint exp = 0;
        foreach (LevelRow row in levels)
        {
            if (row.level < level)
            {
                exp = row.exp;
            }
        }
        return exp;
    }
}

public class User
{
    public uint Id;
    public string Key;
    public User_info Info;
    public Game_data Island;
    public Ticket_info Tickets;
    public User_trademarket_ticket_data Stall;
    // The trader of the import port (made on the first port request).
    public Trader_info Trader;
    public List<uint> Friends = new List<uint>();
    // The login key of the Facebook account bound to this player (cmd 17), if any.
    public string FacebookKey;
    // Building kinds (CLIENT_REQUEST_TYPE) of buildings put into storage, by building id.
    public Dictionary<uint, int> StoredKinds = new Dictionary<uint, int>();
    // Sends a server push (cmd, message) to the user's connected client, as the payment service makes the server do (516).
    public Action<int, object> Push;
    // The day's tasks and their progress, given on the first request of the session's day.
    public Daily_task DailyTasks;
    // The box a new ship of the harbour asks friends to fill (its settings' helpBox).
    public uint HelpBox;
}

public class UserStore
{
    readonly ServerSettings settings;
    readonly string path;
    readonly Dictionary<uint, User> users = new Dictionary<uint, User>();
    uint nextId = 1001;

    public UserStore(ServerSettings settings, string path)
    {
        this.settings = settings;
        this.path = path;
        if (!string.IsNullOrEmpty(path) && File.Exists(path))
        {
            Load();
        }
        if (Find(settings.secondUser.device) == null)
        {
            Create(settings.secondUser.device, settings.secondUser);
        }
        if (Find(settings.officialUser.device) == null)
        {
            Create(settings.officialUser.device, settings.officialUser);
        }
    }

    public User SecondUser
    {
        get { return Find(settings.secondUser.device); }
    }

    public User OfficialUser
    {
        get { return Find(settings.officialUser.device); }
    }

    public IEnumerable<User> All
    {
        get { return users.Values; }
    }

    public User Get(uint id)
    {
        User user;
        users.TryGetValue(id, out user);
        return user;
    }

    public User Find(string key)
    {
        foreach (User user in users.Values)
        {
            if (user.Key == key || user.FacebookKey == key)
            {
                return user;
            }
        }
        return null;
    }

    public User Create(string key)
    {
        User user = Create(key, settings.newUser);
        User second = SecondUser;
        if (settings.newUserHasSecondAsFriend && second != null)
        {
            user.Friends.Add(second.Id);
            second.Friends.Add(user.Id);
        }
        Save();
        return user;
    }

    User Create(string key, UserSettings start)
    {
        User user = new User();
        user.Id = start.id != 0 ? start.id : nextId++;
        user.Key = key;
        user.Info = new User_info();
        user.Info.money = new User_money_info();
        user.Info.money.money = start.money;
        user.Info.money.diamond = start.diamond;
        user.Info.money.exp = settings.ExpOfLevel(start.level);
        user.Info.@base = new User_base_info();
        user.Info.@base.name = start.name;
        user.Info.@base.icon_index = start.icon_index;
        user.Info.@base.facebook_url = "";
        user.Island = new Game_data();
        // The town hall reads the achievement list at every login, so the island always has one.
        user.Island.achivement = new TownHall_achievement_info();
        Messages.Complete(user.Island);
        user.Island.warehouse.capacity = settings.warehouseCapacity;
        user.Island.guidance_info = start.guidance;
        user.Island.free_gambling_count = start.casinoFreeSpins;
        user.HelpBox = start.helpBox;
        foreach (StallRow row in start.warehouse)
        {
            Warehouse_info item = new Warehouse_info();
            item.product_id = row.product_id;
            item.product_count = row.product_count;
            user.Island.warehouse.pro_list.Add(item);
        }
        foreach (StallRow row in start.backpack)
        {
            Warehouse_info item = new Warehouse_info();
            item.product_id = row.product_id;
            item.product_count = row.product_count;
            user.Island.backpack.Add(item);
        }
        foreach (IslandRow row in start.island)
        {
            CLIENT_REQUEST_TYPE kind = (CLIENT_REQUEST_TYPE)Enum.Parse(typeof(CLIENT_REQUEST_TYPE), "CLIENT_REQUEST_TYPE_" + row.kind);
            object building = Island.Add(user.Island, kind, row.grid, row.id, Building_direction.DIRECTION_NORTH, 0);
            if (row.status != 0)
            {
                Island.Set(building, "status", row.status);
            }
            if (row.product != 0)
            {
                Island.Set(building, "product_id", row.product);
            }
            if (row.count != 0)
            {
                Island.Set(building, "count", row.count);
                // A tree's count is the fruit it carries.
                Island.Set(building, "cur_count", row.count);
                Island.AddBoxes(building);
            }
            Island.Set(building, "only_id", (uint)Math.Max(0, Island.Count(user.Island, row.id) - 1));
        }
        user.Tickets = new Ticket_info();
        // The order board's story slot (position 0), empty until the story gives an order.
        Primary_ticket_info storySlot = new Primary_ticket_info();
        Messages.Complete(storySlot);
        user.Tickets.primary_ticket_list.Add(storySlot);
        for (int i = 0; i < start.primary.Count; i++)
        {
            Primary_ticket_info order = Messages.Copy(storySlot);
            order.position = (uint)i + 1;
            order.number = start.primary[i];
            user.Tickets.primary_ticket_list.Add(order);
        }
        // The story starts with no scene watched (max_plot 0) and every character at 0.
        user.Tickets.plot_ticket_list = new Plot_animation_items_info();
        foreach (uint npc in settings.npcs)
        {
            Plot_animation_npc_info info = new Plot_animation_npc_info();
            info.npc_id = npc;
            user.Tickets.plot_ticket_list.plot_animation_list.Add(info);
        }
        user.Stall = new User_trademarket_ticket_data();
        user.Stall.name = start.name;
        user.Stall.icon_index = start.icon_index;
        for (uint position = 0; position < settings.stallPositions; position++)
        {
            User_trademarket_ticket_info slot = new User_trademarket_ticket_info();
            slot.position = position;
            slot.status = COMMODITY_STATUS.COMMODITY_STATUS_IDLE;
            user.Stall.list.Add(slot);
        }
        foreach (StallRow row in start.stall)
        {
            User_trademarket_ticket_info slot = StallSlot(user, row.position);
            slot.status = COMMODITY_STATUS.COMMODITY_STATUS_SELLING;
            slot.product_id = row.product_id;
            slot.product_count = row.product_count;
            slot.price = row.price;
            slot.time = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
        users.Add(user.Id, user);
        return user;
    }

    public User_trademarket_ticket_info StallSlot(User user, uint position)
    {
        foreach (User_trademarket_ticket_info slot in user.Stall.list)
        {
            if (slot.position == position)
            {
                return slot;
            }
        }
        User_trademarket_ticket_info added = new User_trademarket_ticket_info();
        added.position = position;
        added.status = COMMODITY_STATUS.COMMODITY_STATUS_IDLE;
        user.Stall.list.Add(added);
        return added;
    }

    class SavedUser
    {
        public uint id { get; set; }
        public string key { get; set; }
        public string info { get; set; }
        public string island { get; set; }
        public string tickets { get; set; }
        public string stall { get; set; }
        public List<uint> friends { get; set; }
        public string facebook { get; set; }
        public Dictionary<uint, int> stored { get; set; }
    }

    public void Save()
    {
        if (string.IsNullOrEmpty(path))
        {
            return;
        }
        List<SavedUser> saved = new List<SavedUser>();
        foreach (User user in users.Values)
        {
            saved.Add(new SavedUser
            {
                id = user.Id,
                key = user.Key,
                info = Convert.ToBase64String(Messages.Write(user.Info)),
                island = Convert.ToBase64String(Messages.Write(user.Island)),
                tickets = Convert.ToBase64String(Messages.Write(user.Tickets)),
                stall = Convert.ToBase64String(Messages.Write(user.Stall)),
                friends = user.Friends,
                facebook = user.FacebookKey,
                stored = user.StoredKinds,
            });
        }
        File.WriteAllText(path, JsonSerializer.Serialize(saved));
    }

    void Load()
    {
        foreach (SavedUser saved in JsonSerializer.Deserialize<List<SavedUser>>(File.ReadAllText(path)))
        {
            User user = new User();
            user.Id = saved.id;
            user.Key = saved.key;
            user.Info = Read<User_info>(saved.info);
            user.Island = Read<Game_data>(saved.island);
            user.Tickets = Read<Ticket_info>(saved.tickets);
            user.Stall = Read<User_trademarket_ticket_data>(saved.stall);
            user.Friends = saved.friends;
            user.FacebookKey = saved.facebook;
            user.StoredKinds = saved.stored;
            users[user.Id] = user;
            nextId = Math.Max(nextId, user.Id + 1);
        }
    }

    static T Read<T>(string base64)
    {
        return (T)ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(T), new MemoryStream(Convert.FromBase64String(base64)));
    }
}
