// Stand-in for the game server's config tables (pushes 4..40): rows taken at run time from the tables the client ships (src/Resources/<name>.asset.json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using protos.game_protobuf;

public class Tables
{
    readonly string dir;

    public Tables(string dir)
    {
        this.dir = dir;
    }

    /// <summary>The folder src/Resources above the program, or the given one.</summary>
    public static string FindDir(string given)
    {
        if (!string.IsNullOrEmpty(given))
        {
            return given;
        }
        for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
        {
            string candidate = Path.Combine(d.FullName, "src", "Resources");
            if (Directory.Exists(candidate))
            {
                return candidate;
            }
        }
        return "";
    }

    /// <summary>The rows of a shipped table, or none when it is not there.</summary>
    List<JsonElement> Rows(string table)
    {
        List<JsonElement> rows = new List<JsonElement>();
        string path = Path.Combine(dir, table + ".asset.json");
        if (!File.Exists(path))
        {
            return rows;
        }
        JsonElement root = JsonDocument.Parse(File.ReadAllText(path)).RootElement;
        foreach (JsonProperty p in root.EnumerateObject())
        {
            if (p.Value.ValueKind == JsonValueKind.Array)
            {
                rows.AddRange(p.Value.EnumerateArray());
                break;
            }
        }
        return rows;
    }

    static uint U(JsonElement row, string name)
    {
        JsonElement v;
        return row.TryGetProperty(name, out v) && v.ValueKind == JsonValueKind.Number ? (uint)Math.Max(0, v.GetInt64()) : 0u;
    }

    static List<uint> Us(JsonElement row, string name)
    {
        List<uint> list = new List<uint>();
        JsonElement v;
        if (row.TryGetProperty(name, out v) && v.ValueKind == JsonValueKind.Array)
        {
            foreach (JsonElement e in v.EnumerateArray())
            {
                list.Add((uint)Math.Max(0, e.GetInt64()));
            }
        }
        return list;
    }

    static uint At(List<uint> list, int i)
    {
        return i < list.Count ? list[i] : 0u;
    }

    /// <summary>The achievement ids (index) of the shipped achievement table.</summary>
    public List<uint> AchievementIds()
    {
        List<uint> ids = new List<uint>();
        foreach (JsonElement row in Rows("AchievementSerialize"))
        {
            ids.Add(U(row, "index"));
        }
        return ids;
    }

    /// <summary>
    /// The build time of a building from its table row (comTime), taken the way the client takes
    /// it: one entry for all, or the entry of the copy count (1 = first copy).
    /// </summary>
    public uint BuildSeconds(uint buildingId, int count)
    {
        foreach (JsonElement row in Rows("buildinginfoSerialize"))
        {
            if (U(row, "buildingId") != buildingId)
            {
                continue;
            }
            List<uint> times = Us(row, "comTime");
            if (times.Count == 0)
            {
                return 0;
            }
            return times.Count == 1 ? times[0] : times[Math.Max(0, Math.Min(count, times.Count) - 1)];
        }
        return 0;
    }

    /// <summary>The time of the n-th land extension (TerrainExtensionTable row of that index).</summary>
    /// <summary>The product and seconds of the first import trader row, the trader the port shows.</summary>
    public uint[] ImportTrader()
    {
        foreach (JsonElement row in Rows("ImportTradersSerialize"))
        {
            return new uint[] { U(row, "itemId"), U(row, "mTime") };
        }
        return new uint[] { 0, 0 };
    }

    /// <summary>
    /// A ship's boxes from the ship order table's row of the level (the table runs from level 5 to 45):
    /// one box for each product and count of the row, paying the row's rewards in turn, exp and friendship points.
    /// </summary>
    public List<RALREREL.Ticket_Box> ShipBoxes(uint level, out uint seconds)
    {
        List<RALREREL.Ticket_Box> boxes = new List<RALREREL.Ticket_Box>();
        seconds = 0;
        foreach (JsonElement row in Rows("IntermediaOrderSerialize"))
        {
            if (U(row, "level") != Math.Max(5, Math.Min(45, level)))
            {
                continue;
            }
            List<uint> items = Us(row, "items");
            List<uint> rewards = Us(row, "rewarditems");
            for (int i = 0; i + 1 < items.Count; i += 2)
            {
                RALREREL.Ticket_Box box = new RALREREL.Ticket_Box();
                box.need_product_id = items[i];
                box.need_product_count = items[i + 1];
                box.reward_product_id = At(rewards, i % rewards.Count);
                box.reward_product_count = At(rewards, i % rewards.Count + 1);
                box.reward_exp = U(row, "exp");
                box.reward_friend_point = U(row, "fiendPoint");
                boxes.Add(box);
            }
            seconds = U(row, "time");
            break;
        }
        return boxes;
    }

    /// <summary>The friendship points for watering a building (its renewable row's reward_friendship, by biologicalId).</summary>
    public uint HelpFriendship(uint buildingId)
    {
        foreach (JsonElement building in Rows("buildinginfoSerialize"))
        {
            if (U(building, "buildingId") != buildingId)
            {
                continue;
            }
            foreach (JsonElement row in Rows("RenewableResourcesSerialize"))
            {
                if (U(row, "biogocalId") == U(building, "biologicalId"))
                {
                    return U(row, "reward_friendship");
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// A black market order from the underground order table (need product and count, reward product and count): of the
    /// rows up to the level, those paying diamonds (150017) are limited orders, the others normal ones; the slot picks one.
    /// </summary>
    public uint[] UndergroundOrder(bool limited, uint level, uint slot)
    {
        List<uint[]> orders = new List<uint[]>();
        foreach (JsonElement row in Rows("UndergroundOrderSerialize"))
        {
            List<uint> items = Us(row, "items");
            List<uint> rewards = Us(row, "rewardItems");
            if (U(row, "level") <= level && (At(rewards, 0) == 150017) == limited)
            {
                orders.Add(new uint[] { At(items, 0), At(items, 1), At(rewards, 0), At(rewards, 1) });
            }
        }
        return orders.Count == 0 ? new uint[4] : orders[(int)(slot % orders.Count)];
    }

    /// <summary>The diamonds a product costs (its productinfo row's diamondPrices).</summary>
    public uint DiamondPrice(uint productId)
    {
        foreach (JsonElement row in Rows("productinfoSerialize"))
        {
            if (U(row, "productId") == productId)
            {
                return U(row, "diamondPrices");
            }
        }
        return 0;
    }

    public uint ExtensionSeconds(int index)
    {
        foreach (JsonElement row in Rows("TerrainExtensionTableSerialize"))
        {
            if (U(row, "index") == index)
            {
                return U(row, "time");
            }
        }
        return 0;
    }

    /// <summary>
    /// Fills a config push with the shipped rows where the client overwrites a table field by
    /// field (products, the drill, fields and fishing spots). The other configs stay empty, which
    /// leaves the client's rows as they are.
    /// </summary>
    public void Fill(int cmd, object config)
    {
        if (cmd == 10)
        {
            Product_conf conf = (Product_conf)config;
            foreach (JsonElement row in Rows("productinfoSerialize"))
            {
                Product_info info = new Product_info();
                info.id = U(row, "productId");
                info.level = U(row, "UnLevel");
                info.count = U(row, "outPut");
                info.time = U(row, "putTime");
                info.exp = U(row, "putExt");
                List<uint> raw = Us(row, "oneId");
                for (int i = 0; i + 1 < raw.Count; i += 2)
                {
                    Product_raw_info item = new Product_raw_info();
                    item.raw_id = raw[i];
                    item.raw_count = raw[i + 1];
                    info.raw_conf.Add(item);
                }
                info.base_money = U(row, "baseGold");
                info.base_money_min = U(row, "baseGoldMin");
                info.base_money_max = U(row, "baseGoldMax");
                info.recycle_money = U(row, "recycleGold");
                info.recycle_diamond = U(row, "diamondPrices");
                info.stacking_limit = U(row, "stackingLimit");
                info.friend_point = U(row, "friendship");
                conf.conf.Add(info);
            }
        }
        else if (cmd == 6)
        {
            // The client rebuilds the field (10001) and fishing spot (10007) rows from these lists
            // whatever they hold, so they carry one entry per copy of the shipped row.
            Building_conf conf = (Building_conf)config;
            foreach (JsonElement row in Rows("buildinginfoSerialize"))
            {
                uint id = U(row, "buildingId");
                if (id == 10001)
                {
                    List<uint> prosperity = Us(row, "prosperity");
                    List<uint> exp = Us(row, "curExp");
                    for (int i = 0; i < prosperity.Count; i++)
                    {
                        Plant_info info = new Plant_info();
                        info.index = (uint)i + 1;
                        info.need_pro = prosperity[i];
                        info.reward_exp = At(exp, i);
                        conf.plant.Add(info);
                    }
                }
                else if (id == 10007)
                {
                    List<uint> level = Us(row, "level");
                    List<uint> gold = Us(row, "gold");
                    List<uint> curGold = Us(row, "curGold");
                    List<uint> exp = Us(row, "curExp");
                    List<uint> pro = Us(row, "curProsperity");
                    for (int i = 0; i < level.Count; i++)
                    {
                        Fisher_info info = new Fisher_info();
                        info.level = level[i];
                        info.money = At(gold, i);
                        info.reward_master_money = At(curGold, i);
                        info.reward_exp = At(exp, i);
                        info.reward_pro = At(pro, i);
                        conf.fisher.Add(info);
                    }
                }
            }
        }
        else if (cmd == 8)
        {
            Biological_conf conf = (Biological_conf)config;
            foreach (JsonElement row in Rows("biologicalinfoSerialize"))
            {
                if (U(row, "biogocalId") != 80015)
                {
                    continue;
                }
                conf.dirll = new Dirll_info();
                conf.dirll.time = U(row, "eatTime");
                conf.dirll.need_money.AddRange(Us(row, "expandGold"));
                List<uint> gold = Us(row, "dirllLevelGold");
                List<uint> effect = Us(row, "dirllLevelEffect");
                for (int i = 0; i < gold.Count && i < effect.Count; i++)
                {
                    Dirll_upgrade_info step = new Dirll_upgrade_info();
                    step.money = gold[i];
                    step.reduce_time = effect[i];
                    conf.dirll.upgrade_conf.Add(step);
                }
                break;
            }
        }
    }
}
