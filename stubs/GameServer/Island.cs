// Stand-in for the game server's copy of a player's island (Game_data): buildings kept in the list of their kind, found by grid.
using System;
using System.Collections;
using System.Reflection;
using RALREREL;

public static class Island
{
    /// <summary>The Game_data list that holds buildings of this kind; null for the drill and for land.</summary>
    public static IList ListOf(Game_data data, CLIENT_REQUEST_TYPE kind)
    {
        switch (kind)
        {
            case CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_PLANT:
                return data.plant;
            case CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_LIVESTOCK:
                return data.livestock;
            case CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_FACTORY:
                return data.factory;
            case CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_REPRODUCIBLE:
                return data.reproducible;
            case CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_FISHER:
                return data.fisher;
            case CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DECORATE:
            case CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_SPECIAL_DECORATE:
                return data.decorate;
            case CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_SPECIAL:
                return data.special;
        }
        return null;
    }

    static IList[] Lists(Game_data data)
    {
        return new IList[] { data.plant, data.livestock, data.factory, data.special, data.reproducible, data.decorate, data.fisher };
    }

    /// <summary>Adds a building the client placed; the drill is the one single entry.</summary>
    public static object Add(Game_data data, CLIENT_REQUEST_TYPE kind, uint grid, uint id, Building_direction direction, uint buildSeconds)
    {
        object building;
        if (kind == CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DRILL)
        {
            building = data.drill;
        }
        else
        {
            IList list = ListOf(data, kind);
            if (list == null)
            {
                return null;
            }
            building = Activator.CreateInstance(list.GetType().GetGenericArguments()[0]);
            list.Add(building);
        }
        Set(building, "grid", grid);
        Set(building, "id", id);
        Set(building, "direction", direction);
        // time is the end of the build, as the client counts it; with no build time the building is ready.
        Set(building, "time", Now() + buildSeconds);
        if (buildSeconds > 0)
        {
            SetStatusNamed(building, "CREATING", "_BUILDING");
        }
        else
        {
            SetStatusNamed(building, "FINISH", "IDLE");
        }
        Messages.Complete(building);
        return building;
    }

    /// <summary>Gives a factory one idle production box, or a pen one idle animal, for each of its count.</summary>
    public static void AddBoxes(object building)
    {
        Game_data_factory_info factory = building as Game_data_factory_info;
        while (factory != null && factory.grid_list.Count < factory.count)
        {
            Game_data_factory_pro_info box = new Game_data_factory_pro_info();
            box.only_id = (uint)factory.grid_list.Count;
            box.status = Factory_grid_status.FACTORY_GRID_STATUS_IDLE;
            factory.grid_list.Add(box);
        }
        // A livestock pen: one idle animal for each of its count.
        Game_data_livestock_info pen = building as Game_data_livestock_info;
        while (pen != null && pen.grid_list.Count < pen.count)
        {
            Game_data_livestock_pro_info animal = new Game_data_livestock_pro_info();
            animal.only_id = (uint)pen.grid_list.Count;
            animal.status = Biological_status.BIOLOGICAL_STATUS_IDLE;
            pen.grid_list.Add(animal);
        }
        // An oil well: one running drill at level 1 for each of its count.
        Game_data_drill_info well = building as Game_data_drill_info;
        while (well != null && well.grid_list.Count < well.count)
        {
            Game_data_drill_pro_info drill = new Game_data_drill_pro_info();
            drill.only_id = (uint)well.grid_list.Count;
            drill.status = Drill_status.DRILL_STATUS_RUNNING;
            drill.level = 1;
            well.grid_list.Add(drill);
        }
    }

    /// <summary>How many buildings of this id the island holds.</summary>
    public static int Count(Game_data data, uint id)
    {
        int count = 0;
        foreach (IList list in Lists(data))
        {
            foreach (object building in list)
            {
                if ((uint)Get(building, "id") == id)
                {
                    count++;
                }
            }
        }
        return count;
    }

    public static object Find(Game_data data, uint grid)
    {
        foreach (IList list in Lists(data))
        {
            foreach (object building in list)
            {
                if ((uint)Get(building, "grid") == grid)
                {
                    return building;
                }
            }
        }
        if (data.drill != null && data.drill.id != 0 && data.drill.grid == grid)
        {
            return data.drill;
        }
        return null;
    }

    /// <summary>Removes the building at a grid and gives its kind, or -1 if there was none.</summary>
    public static int Remove(Game_data data, uint grid)
    {
        CLIENT_REQUEST_TYPE[] kinds =
        {
            CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_PLANT, CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_LIVESTOCK,
            CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_FACTORY, CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_SPECIAL,
            CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_REPRODUCIBLE, CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DECORATE,
            CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_FISHER,
        };
        foreach (CLIENT_REQUEST_TYPE kind in kinds)
        {
            IList list = ListOf(data, kind);
            for (int i = 0; i < list.Count; i++)
            {
                if ((uint)Get(list[i], "grid") == grid)
                {
                    list.RemoveAt(i);
                    return (int)kind;
                }
            }
        }
        if (data.drill != null && data.drill.id != 0 && data.drill.grid == grid)
        {
            data.drill = new Game_data_drill_info();
            Messages.Complete(data.drill);
            return (int)CLIENT_REQUEST_TYPE.CLIENT_REQUEST_TYPE_DRILL;
        }
        return -1;
    }

    /// <summary>Sets an enum status to its first member whose name holds one of the words, if any.</summary>
    public static void SetStatusNamed(object building, params string[] words)
    {
        PropertyInfo p = building.GetType().GetProperty("status");
        if (p == null || !p.PropertyType.IsEnum)
        {
            return;
        }
        foreach (string name in Enum.GetNames(p.PropertyType))
        {
            foreach (string word in words)
            {
                if (name.Contains(word))
                {
                    p.SetValue(building, Enum.Parse(p.PropertyType, name));
                    return;
                }
            }
        }
    }

    public static ulong Now()
    {
        return (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    public static object Get(object message, string name)
    {
        PropertyInfo p = message.GetType().GetProperty(name);
        return p == null ? null : p.GetValue(message);
    }

    /// <summary>Sets a field by name, converting the number or enum to the field's own type.</summary>
    public static void Set(object message, string name, object value)
    {
        PropertyInfo p = message.GetType().GetProperty(name);
        if (p == null || !p.CanWrite)
        {
            return;
        }
        Type t = p.PropertyType;
        if (t.IsEnum)
        {
            p.SetValue(message, Enum.ToObject(t, Convert.ToInt64(value is Enum ? Convert.ToInt64(value) : value)));
        }
        else
        {
            p.SetValue(message, Convert.ChangeType(value is Enum ? Convert.ToInt64(value) : value, t));
        }
    }
}
