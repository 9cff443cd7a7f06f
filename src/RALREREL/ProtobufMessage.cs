/*
 * Declares the integer codes that the program's protobuf-net messages carry for request kinds,
 * commands, object states and result statuses. Every enum is marked ProtoContract, and every
 * member is marked ProtoEnum with a Name string and a Value. The binary protobuf format writes
 * only the integer, so a member's number is what both ends must match, while renaming an
 * identifier changes no bytes. In every member the ProtoEnum Value equals the C# value; keeping
 * the two equal when editing means the wire integer does not depend on which of them the
 * serializer reads. There are no methods, no shared state and no required call order.
 */
namespace RALREREL
{
    /// <summary>
    /// Members take the codes 1201 through 1228, one per member in declaration order, and a last
    /// member reuses 1210. Values from 128 to 16383 take two varint bytes on the wire. For example,
    /// 1201 is 9 × 128 + 49, so it is written as 0xB1 (49 with the continuation bit set) followed
    /// by 0x09. The contract Name copies the identifier's spelling, so renaming the enum without
    /// its attribute leaves the schema name as it was.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CLIENT_REQUEST_IMPROTANT_DATA_TYPE")]
    public enum CLIENT_REQUEST_IMPROTANT_DATA_TYPE
    {
            
        /// <summary>
        /// No member of this enum has the value 0. A field of this type that is never assigned
        /// therefore holds 0, which matches no name: Enum.IsDefined returns false for it and
        /// ToString prints "0" instead of a member name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_RANDOM_NULL", Value=1201)]
        CLIENT_RANDOM_NULL = 1201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_RECHARGE", Value=1202)]
        CLIENT_RECHARGE = 1202,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_GAMBLING_USE_DIAMOND", Value=1203)]
        CLIENT_GAMBLING_USE_DIAMOND = 1203,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_CASINO_REWARD", Value=1204)]
        CLIENT_CASINO_REWARD = 1204,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_SKIP_PRIMARY_TIME", Value=1205)]
        CLIENT_SKIP_PRIMARY_TIME = 1205,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_BLACK_ITEMS_DIAMOND", Value=1206)]
        CLIENT_BLACK_ITEMS_DIAMOND = 1206,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_BLACK_SKIP_TIME", Value=1207)]
        CLIENT_BLACK_SKIP_TIME = 1207,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_BLACK_ADD_NORMAL_SITE", Value=1208)]
        CLIENT_BLACK_ADD_NORMAL_SITE = 1208,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_ADVANCED_ITEMS_DIAMOND", Value=1209)]
        CLIENT_ADVANCED_ITEMS_DIAMOND = 1209,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_ADVANCED_ITEMS_NORMAL", Value=1210)]
        CLIENT_ADVANCED_ITEMS_NORMAL = 1210,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_ADVANCED_FULL_REWARD", Value=1211)]
        CLIENT_ADVANCED_FULL_REWARD = 1211,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_ADVANCED_SKIP_TIME", Value=1212)]
        CLIENT_ADVANCED_SKIP_TIME = 1212,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_PLOT_REWARD", Value=1213)]
        CLIENT_PLOT_REWARD = 1213,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_INTERMEDIATE_ITEMS_DIAMOND", Value=1214)]
        CLIENT_INTERMEDIATE_ITEMS_DIAMOND = 1214,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_INTERMEDIATE_ITEMS_NORMAL", Value=1215)]
        CLIENT_INTERMEDIATE_ITEMS_NORMAL = 1215,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_INTERMEDIATE_SKIP_TIME", Value=1216)]
        CLIENT_INTERMEDIATE_SKIP_TIME = 1216,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_BUY_ITEMS_FROM_SYSTEM", Value=1217)]
        CLIENT_BUY_ITEMS_FROM_SYSTEM = 1217,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_TRANSACTION_ADD_SITE", Value=1218)]
        CLIENT_TRANSACTION_ADD_SITE = 1218,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_TRANSACTION_SKIP_TIME", Value=1219)]
        CLIENT_TRANSACTION_SKIP_TIME = 1219,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_TRANSACTION_ITEMS_DIAMOND", Value=1220)]
        CLIENT_TRANSACTION_ITEMS_DIAMOND = 1220,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_TRANSACTION_BUY_ITEMS", Value=1221)]
        CLIENT_TRANSACTION_BUY_ITEMS = 1221,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_UPDATE_IMPORTANT_DATA", Value=1222)]
        CLIENT_UPDATE_IMPORTANT_DATA = 1222,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_ACHIEVEMENT_REWARD", Value=1223)]
        CLIENT_ACHIEVEMENT_REWARD = 1223,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_RANDOM_REWARD", Value=1224)]
        CLIENT_RANDOM_REWARD = 1224,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_FRIEND_HELP", Value=1225)]
        CLIENT_FRIEND_HELP = 1225,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_TEST_RECHARGE", Value=1226)]
        CLIENT_TEST_RECHARGE = 1226,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_CLEAN_OBSTACLE_DIAMOND", Value=1227)]
        CLIENT_CLEAN_OBSTACLE_DIAMOND = 1227,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_BLACK_ADD_LIMIT_SITE", Value=1228)]
        CLIENT_BLACK_ADD_LIMIT_SITE = 1228,
            
        /// <summary>
        /// CLIENT_ADVANCED_ITEMS is an alias of CLIENT_ADVANCED_ITEMS_NORMAL, since both are 1210,
        /// so the enum has 29 names but 28 distinct values. A received 1210 compares equal to both.
        /// A switch cannot list both as case labels, because C# rejects duplicate constant labels.
        /// ToString on 1210 yields only one of the two names, and no rule in the language fixes
        /// which one.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_ADVANCED_ITEMS", Value=1210)]
        CLIENT_ADVANCED_ITEMS = 1210
    }
  
    /// <summary>
    /// Ten codes run from 1 through 10 without gaps, and each fits in one varint byte. As in most
    /// enums here there is no zero member, so the unassigned value 0 is outside the named set, and
    /// a switch over this type reaches its default branch for it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CLIENT_REQUEST_TYPE")]
    public enum CLIENT_REQUEST_TYPE
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_REQUEST_TYPE_PLANT", Value=1)]
        CLIENT_REQUEST_TYPE_PLANT = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_REQUEST_TYPE_LIVESTOCK", Value=2)]
        CLIENT_REQUEST_TYPE_LIVESTOCK = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_REQUEST_TYPE_FACTORY", Value=3)]
        CLIENT_REQUEST_TYPE_FACTORY = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_REQUEST_TYPE_LAND", Value=4)]
        CLIENT_REQUEST_TYPE_LAND = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_REQUEST_TYPE_SPECIAL", Value=5)]
        CLIENT_REQUEST_TYPE_SPECIAL = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_REQUEST_TYPE_DRILL", Value=6)]
        CLIENT_REQUEST_TYPE_DRILL = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_REQUEST_TYPE_DECORATE", Value=7)]
        CLIENT_REQUEST_TYPE_DECORATE = 7,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_REQUEST_TYPE_REPRODUCIBLE", Value=8)]
        CLIENT_REQUEST_TYPE_REPRODUCIBLE = 8,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_REQUEST_TYPE_FISHER", Value=9)]
        CLIENT_REQUEST_TYPE_FISHER = 9,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_REQUEST_TYPE_SPECIAL_DECORATE", Value=10)]
        CLIENT_REQUEST_TYPE_SPECIAL_DECORATE = 10
    }
  
    /// <summary>
    /// Three command codes run from 1 to 3. The identifiers and their ProtoEnum Name strings share
    /// the CLINET spelling. Renaming one without the other makes the C# name and the schema name
    /// differ, while the wire value stays the same.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Client_request_cmd")]
    public enum Client_request_cmd
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLINET_REQUEST_CMD_PLANT_OR_PROCESSING", Value=1)]
        CLINET_REQUEST_CMD_PLANT_OR_PROCESSING = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLINET_REQUEST_CMD_HARVEST", Value=2)]
        CLINET_REQUEST_CMD_HARVEST = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLINET_REQUEST_CMD_MOVE_BUILDING", Value=3)]
        CLINET_REQUEST_CMD_MOVE_BUILDING = 3
    }
  
    /// <summary>
    /// Three request codes, where the member named NONE sits at 1 rather than 0. An unassigned
    /// field therefore holds 0 and is not equal to DAILY_TASK_REQUEST_TYPE_NONE.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DAILY_TASK_REQUEST_TYPE")]
    public enum DAILY_TASK_REQUEST_TYPE
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_REQUEST_TYPE_NONE", Value=1)]
        DAILY_TASK_REQUEST_TYPE_NONE = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"UPDATE_TASK_INFO", Value=2)]
        UPDATE_TASK_INFO = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"REQUEST_TASK_REWARD", Value=3)]
        REQUEST_TASK_REWARD = 3
    }
  
    /// <summary>
    /// Status codes run from 1 to 3: NONE is 1, success is 2 and failed is 3. Because no member is
    /// 0, a status that was never set differs from all three. A check that treats anything other
    /// than FAILED as success would therefore also accept 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DAILY_TASK_RESPONSE_STATUS")]
    public enum DAILY_TASK_RESPONSE_STATUS
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_RESPONSE_NONE", Value=1)]
        DAILY_TASK_RESPONSE_NONE = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_RETURN_STATUS_SUCCESS", Value=2)]
        DAILY_TASK_RETURN_STATUS_SUCCESS = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_RETURN_STATUS_FAILED", Value=3)]
        DAILY_TASK_RETURN_STATUS_FAILED = 3
    }
  
    /// <summary>
    /// DAILY_TASK_TYPE_NONE is 0 here, so an unassigned field does equal the NONE member. The
    /// members from FACTORY_PRODUCE_ITEM to CLICK_ZAN take 1 through 25 without gaps. The last four
    /// members reuse 10, 14, 21 and 25 instead of adding new codes, giving 30 names for 26 distinct
    /// values.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DAILY_TASK_TYPE")]
    public enum DAILY_TASK_TYPE
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"DAILY_TASK_TYPE_NONE", Value=0)]
        DAILY_TASK_TYPE_NONE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FACTORY_PRODUCE_ITEM", Value=1)]
        FACTORY_PRODUCE_ITEM = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FACTORY_GET_ITEM", Value=2)]
        FACTORY_GET_ITEM = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FIELD_PLANT", Value=3)]
        FIELD_PLANT = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FIELD_HARVEST", Value=4)]
        FIELD_HARVEST = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FISHING_PRODUCE", Value=5)]
        FISHING_PRODUCE = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FISHING_HARVEST", Value=6)]
        FISHING_HARVEST = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RENEWABLE_RESOURCES_HARVEST", Value=7)]
        RENEWABLE_RESOURCES_HARVEST = 7,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RENEWABLE_RESOURCES_CUT", Value=8)]
        RENEWABLE_RESOURCES_CUT = 8,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FARM_FEED", Value=9)]
        FARM_FEED = 9,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FARM_HARVEST", Value=10)]
        FARM_HARVEST = 10,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PLAY_CASINO", Value=11)]
        PLAY_CASINO = 11,
            
        [global::ProtoBuf.ProtoEnum(Name=@"WATCH_VIDEO", Value=12)]
        WATCH_VIDEO = 12,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLICK_RANDOM_REWARD", Value=13)]
        CLICK_RANDOM_REWARD = 13,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ONLINE_TIME", Value=14)]
        ONLINE_TIME = 14,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FINISH_PRIMARY_ORDER", Value=15)]
        FINISH_PRIMARY_ORDER = 15,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FINISH_INTERMEDIATE_ORDER_BOX", Value=16)]
        FINISH_INTERMEDIATE_ORDER_BOX = 16,
            
        [global::ProtoBuf.ProtoEnum(Name=@"SEND_FULL_SHIP", Value=17)]
        SEND_FULL_SHIP = 17,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FINISH_ADVANCED_ORDER_BOX", Value=18)]
        FINISH_ADVANCED_ORDER_BOX = 18,
            
        [global::ProtoBuf.ProtoEnum(Name=@"SEND_PLANE", Value=19)]
        SEND_PLANE = 19,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FINISH_BLACK_NOMAL_ORDER", Value=20)]
        FINISH_BLACK_NOMAL_ORDER = 20,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FINISH_BLACK_LIMIT_ORDER", Value=21)]
        FINISH_BLACK_LIMIT_ORDER = 21,
            
        [global::ProtoBuf.ProtoEnum(Name=@"HELP_FRIEND", Value=22)]
        HELP_FRIEND = 22,
            
        [global::ProtoBuf.ProtoEnum(Name=@"SHELVES_GOODS_IN_MARKET", Value=23)]
        SHELVES_GOODS_IN_MARKET = 23,
            
        [global::ProtoBuf.ProtoEnum(Name=@"BUY_GOODS_IN_PORT", Value=24)]
        BUY_GOODS_IN_PORT = 24,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CLICK_ZAN", Value=25)]
        CLICK_ZAN = 25,
            
        /// <summary>
        /// Each TASK_ member is an alias. TASK_HAVEVEGETABLE_10 equals FARM_HARVEST (10),
        /// TASK_FINISH_ORDERS_14 equals ONLINE_TIME (14), TASK_MORE_TIME_FOR_COLLECT_21 equals
        /// FINISH_BLACK_LIMIT_ORDER (21), and TASK_HOUR_25 equals CLICK_ZAN (25). A received 21,
        /// for example, matches both of its names under ==. A switch may carry only one name of
        /// each pair as a case label, and ToString returns only one name of the pair.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"TASK_HAVEVEGETABLE_10", Value=10)]
        TASK_HAVEVEGETABLE_10 = 10,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TASK_FINISH_ORDERS_14", Value=14)]
        TASK_FINISH_ORDERS_14 = 14,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TASK_MORE_TIME_FOR_COLLECT_21", Value=21)]
        TASK_MORE_TIME_FOR_COLLECT_21 = 21,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TASK_HOUR_25", Value=25)]
        TASK_HOUR_25 = 25
    }
  
    /// <summary>
    /// Only the states 2, 3 and 4 are named; neither 0 nor 1 has a name. A 1 arriving in a message,
    /// or a 0 left by default, falls outside every named state, and a switch over this type reaches
    /// its default branch for both.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Drill_status")]
    public enum Drill_status
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"DRILL_STATUS_RUNNING", Value=2)]
        DRILL_STATUS_RUNNING = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"DRILL_STATUS_REAP", Value=3)]
        DRILL_STATUS_REAP = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"DRILL_STATUS_BUILDING", Value=4)]
        DRILL_STATUS_BUILDING = 4
    }
  
    /// <summary>
    /// There are two outcomes: 1 for success and 2 for failure. Neither 0 nor any other integer is
    /// named, so a test written as == FINISH_EXTEND_LAND_STATUS_FAILED treats them as non-failures.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"FINISH_EXTEND_LAND_STATUS")]
    public enum FINISH_EXTEND_LAND_STATUS
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"FINISH_EXTEND_LAND_STATUS_SUCCESS", Value=1)]
        FINISH_EXTEND_LAND_STATUS_SUCCESS = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FINISH_EXTEND_LAND_STATUS_FAILED", Value=2)]
        FINISH_EXTEND_LAND_STATUS_FAILED = 2
    }
  
    /// <summary>
    /// There are three results: success is 1, failed is 2 and GRID_ERROR is 3. A caller that tests
    /// only for FAILED misses the GRID_ERROR case. A test for != FRIEND_HELP_STATUS_SUCCESS covers
    /// both failure codes and also an unset 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"FRIEND_HELP_STATUS_TYPE")]
    public enum FRIEND_HELP_STATUS_TYPE
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_HELP_STATUS_SUCCESS", Value=1)]
        FRIEND_HELP_STATUS_SUCCESS = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_HELP_STATUS_FAILED", Value=2)]
        FRIEND_HELP_STATUS_FAILED = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_HELP_STATUS_GRID_ERROR", Value=3)]
        FRIEND_HELP_STATUS_GRID_ERROR = 3
    }
  
    /// <summary>
    /// Grid states run from 1 to 3 with no zero member, so the default value of a fresh field
    /// matches none of them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Factory_grid_status")]
    public enum Factory_grid_status
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"FACTORY_GRID_STATUS_IDLE", Value=1)]
        FACTORY_GRID_STATUS_IDLE = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FACTORY_GRID_STATUS_WAITING", Value=2)]
        FACTORY_GRID_STATUS_WAITING = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FACTORY_GRID_STATUS_RUNNING", Value=3)]
        FACTORY_GRID_STATUS_RUNNING = 3
    }
  
    /// <summary>
    /// Six states run from 1 to 6 in declaration order. Since only the integer travels, a new
    /// member placed between existing ones must take a fresh number such as 7. Renumbering the
    /// existing members would make previously encoded values read back as different states.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Factory_status")]
    public enum Factory_status
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"FACTORY_STATUS_LOCK", Value=1)]
        FACTORY_STATUS_LOCK = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FACTORY_STATUS_BUILDING", Value=2)]
        FACTORY_STATUS_BUILDING = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FACTORY_STATUS_WAITTING", Value=3)]
        FACTORY_STATUS_WAITTING = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FACTORY_STATUS_IDLE", Value=4)]
        FACTORY_STATUS_IDLE = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FACTORY_STATUS_RUNNING", Value=5)]
        FACTORY_STATUS_RUNNING = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FACTORY_STATUS_STOP", Value=6)]
        FACTORY_STATUS_STOP = 6
    }
  
    /// <summary>
    /// Three land states run from 1 to 3, and no member is 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Farmland_status")]
    public enum Farmland_status
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"FARMLAND_STATUS_IDLE", Value=1)]
        FARMLAND_STATUS_IDLE = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FARMLAND_STATUS_PLANTING", Value=2)]
        FARMLAND_STATUS_PLANTING = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FARMLAND_STATUS_RIPE", Value=3)]
        FARMLAND_STATUS_RIPE = 3
    }
  
    /// <summary>
    /// GAMBLING_ACTION_TYPE_NULL is 0, so an unassigned field equals NULL rather than holding an
    /// unnamed value. The actions themselves use 1 to 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GAMBLING_ACTION_TYPE")]
    public enum GAMBLING_ACTION_TYPE
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAMBLING_ACTION_TYPE_NULL", Value=0)]
        GAMBLING_ACTION_TYPE_NULL = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAMBLING_ACTION_TYPE_FREE", Value=1)]
        GAMBLING_ACTION_TYPE_FREE = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAMBLING_ACTION_TYPE_USE_DIAMOND", Value=2)]
        GAMBLING_ACTION_TYPE_USE_DIAMOND = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAMBLING_ACTION_TYPE_USE_PROPS", Value=3)]
        GAMBLING_ACTION_TYPE_USE_PROPS = 3
    }
  
    /// <summary>
    /// NULL is 0, and there are two pairs of aliases: TURN_TABLE and RUSSIAN_TABLE are both 1,
    /// while SLOT_MACHINE and INVEST_SLOT are both 2. The enum has five names but three values. A
    /// received 2 cannot be told apart as one slot name or the other, == against either name is
    /// true, and a switch can list only one name of each pair.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GAMBLING_GAME_TYPE")]
    public enum GAMBLING_GAME_TYPE
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAMBLING_GAME_TYPE_NULL", Value=0)]
        GAMBLING_GAME_TYPE_NULL = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAMBLING_GAME_TYPE_TURN_TABLE", Value=1)]
        GAMBLING_GAME_TYPE_TURN_TABLE = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAMBLING_GAME_TYPE_SLOT_MACHINE", Value=2)]
        GAMBLING_GAME_TYPE_SLOT_MACHINE = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAMBLING_GAME_TYPE_RUSSIAN_TABLE", Value=1)]
        GAMBLING_GAME_TYPE_RUSSIAN_TABLE = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAMBLING_GAME_TYPE_INVEST_SLOT", Value=2)]
        GAMBLING_GAME_TYPE_INVEST_SLOT = 2
    }
  
    /// <summary>
    /// Success is 1, and four failure kinds take 2 to 5. A check for != GAMBLING_RETURN_SUCCESS
    /// covers all four failures and an unset 0 as well.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GAMBLING_RETURN")]
    public enum GAMBLING_RETURN
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAMBLING_RETURN_SUCCESS", Value=1)]
        GAMBLING_RETURN_SUCCESS = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAMBLING_RETURN_ERROR", Value=2)]
        GAMBLING_RETURN_ERROR = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAMBLING_RETURN_NO_FREE_COUNT", Value=3)]
        GAMBLING_RETURN_NO_FREE_COUNT = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAMBLING_RETURN_LESS_DIAMOND", Value=4)]
        GAMBLING_RETURN_LESS_DIAMOND = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAMBLING_RETURN_LESS_PROPS", Value=5)]
        GAMBLING_RETURN_LESS_PROPS = 5
    }
  
    /// <summary>
    /// Leaderboard selectors run from 1 to 5, with the member named NIL at 1 rather than 0. An
    /// unset field, which holds 0, is therefore not equal to GET_LEADERBOARDS_TYPE_NIL.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GET_LEADERBOARDS_TYPE")]
    public enum GET_LEADERBOARDS_TYPE
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"GET_LEADERBOARDS_TYPE_NIL", Value=1)]
        GET_LEADERBOARDS_TYPE_NIL = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GET_LEADERBOARDS_TYPE_ALL", Value=2)]
        GET_LEADERBOARDS_TYPE_ALL = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GET_LEADERBOARDS_TYPE_TASK_SCORE", Value=3)]
        GET_LEADERBOARDS_TYPE_TASK_SCORE = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GET_LEADERBOARDS_TYPE_FLOURISH", Value=4)]
        GET_LEADERBOARDS_TYPE_FLOURISH = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GET_LEADERBOARDS_TYPE_THUMBS_UP", Value=5)]
        GET_LEADERBOARDS_TYPE_THUMBS_UP = 5
    }
  
    /// <summary>
    /// Six kinds run from 1 to 6. The type has no [Flags] attribute, so combining two members with
    /// | gives an integer that is either unnamed or equal to another member. For example, MONEY |
    /// DIAMOND is 1 | 2 = 3, the same value as EXP.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"IMPORTANT_DATA_TYPE")]
    public enum IMPORTANT_DATA_TYPE
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"IMPORTANT_DATA_TYPE_MONEY", Value=1)]
        IMPORTANT_DATA_TYPE_MONEY = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"IMPORTANT_DATA_TYPE_DIAMOND", Value=2)]
        IMPORTANT_DATA_TYPE_DIAMOND = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"IMPORTANT_DATA_TYPE_EXP", Value=3)]
        IMPORTANT_DATA_TYPE_EXP = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"IMPORTANT_DATA_TYPE_FLOURISH", Value=4)]
        IMPORTANT_DATA_TYPE_FLOURISH = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"IMPORTANT_DATA_TYPE_FRIEND_POINT", Value=5)]
        IMPORTANT_DATA_TYPE_FRIEND_POINT = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"IMPORTANT_DATA_TYPE_FAVOR", Value=6)]
        IMPORTANT_DATA_TYPE_FAVOR = 6
    }
  
    /// <summary>
    /// Success is 1, and 2 to 7 are distinct failure kinds. The contract Name lacks the SERVER part
    /// that every member's name carries. Each member name matches its attribute Name, and only the
    /// integer 1 to 7 reaches the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"INTERMEDIATE_RESPONSE_STATUS")]
    public enum INTERMEDIATE_RESPONSE_STATUS
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_SERVER_RESPONSE_SUCCESS", Value=1)]
        INTERMEDIATE_SERVER_RESPONSE_SUCCESS = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_SERVER_RESPONSE_FAILED", Value=2)]
        INTERMEDIATE_SERVER_RESPONSE_FAILED = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_SERVER_RESPONSE_MATERIAL", Value=3)]
        INTERMEDIATE_SERVER_RESPONSE_MATERIAL = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_SERVER_RESPONSE_LESS_DIAMOND", Value=4)]
        INTERMEDIATE_SERVER_RESPONSE_LESS_DIAMOND = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_SERVER_RESPONSE_STATUS_ERROR", Value=5)]
        INTERMEDIATE_SERVER_RESPONSE_STATUS_ERROR = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_SERVER_RESPONSE_WAREHOUSE_ERROR", Value=6)]
        INTERMEDIATE_SERVER_RESPONSE_WAREHOUSE_ERROR = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_SERVER_RESPONSE_BOX_ERROR", Value=7)]
        INTERMEDIATE_SERVER_RESPONSE_BOX_ERROR = 7
    }
  
    /// <summary>
    /// NULL is 0, so an unassigned field equals INTERMEDIATE_REQUEST_TYPE_NULL. The six request
    /// actions use 1 to 6.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"INTERMEDIATE_TICKET_REQUEST_TYPE")]
    public enum INTERMEDIATE_TICKET_REQUEST_TYPE
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_REQUEST_TYPE_NULL", Value=0)]
        INTERMEDIATE_REQUEST_TYPE_NULL = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_REQUEST_TYPE_FILL", Value=1)]
        INTERMEDIATE_REQUEST_TYPE_FILL = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_REQUEST_TYPE_SEND", Value=2)]
        INTERMEDIATE_REQUEST_TYPE_SEND = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_REQUEST_TYPE_SKIP", Value=3)]
        INTERMEDIATE_REQUEST_TYPE_SKIP = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_REQUEST_TYPE_GET", Value=4)]
        INTERMEDIATE_REQUEST_TYPE_GET = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_REQUEST_TYPE_THANKS", Value=5)]
        INTERMEDIATE_REQUEST_TYPE_THANKS = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_REQUEST_TYPE_HELP", Value=6)]
        INTERMEDIATE_REQUEST_TYPE_HELP = 6
    }
  
    /// <summary>
    /// Three ticket states run from 1 to 3, with no zero member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"INTERMEDIATE_TICKET_STATUS")]
    public enum INTERMEDIATE_TICKET_STATUS
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_TICKET_STATUS_REBACK", Value=1)]
        INTERMEDIATE_TICKET_STATUS_REBACK = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_TICKET_STATUS_SENDING", Value=2)]
        INTERMEDIATE_TICKET_STATUS_SENDING = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_TICKET_STATUS_WAITTING", Value=3)]
        INTERMEDIATE_TICKET_STATUS_WAITTING = 3
    }
  
    /// <summary>
    /// Seven states run from 1 to 7. Without a [Flags] attribute, ToString never splits a value
    /// into several names. For example, 3 prints as LIVESTOCK_STATUS_ALL_REAP, and 7 prints as
    /// LIVESTOCK_STATUS_ALL_STATUS.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"LIVESTOCK_STATUS")]
    public enum LIVESTOCK_STATUS
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"LIVESTOCK_STATUS_IDLE", Value=1)]
        LIVESTOCK_STATUS_IDLE = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LIVESTOCK_STATUS_ALL_EATING", Value=2)]
        LIVESTOCK_STATUS_ALL_EATING = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LIVESTOCK_STATUS_ALL_REAP", Value=3)]
        LIVESTOCK_STATUS_ALL_REAP = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LIVESTOCK_STATUS_HUNGRY_WITH_REAP", Value=4)]
        LIVESTOCK_STATUS_HUNGRY_WITH_REAP = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LIVESTOCK_STATUS_HUNGRY_WITH_EATING", Value=5)]
        LIVESTOCK_STATUS_HUNGRY_WITH_EATING = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LIVESTOCK_STATUS_REAP_WITH_EATING", Value=6)]
        LIVESTOCK_STATUS_REAP_WITH_EATING = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LIVESTOCK_STATUS_ALL_STATUS", Value=7)]
        LIVESTOCK_STATUS_ALL_STATUS = 7
    }
  
    /// <summary>
    /// There are three results: success is 1, failed is 2 and NO_DEC is 3. A test for ==
    /// RECYLE_BUILDING_STATUS_FAILED therefore does not catch 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RECYLE_BUILDING_STATUS")]
    public enum RECYLE_BUILDING_STATUS
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"RECYLE_BUILDING_STATUS_SUCCESS", Value=1)]
        RECYLE_BUILDING_STATUS_SUCCESS = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RECYLE_BUILDING_STATUS_FAILED", Value=2)]
        RECYLE_BUILDING_STATUS_FAILED = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RECYLE_BUILDING_STATUS_NO_DEC", Value=3)]
        RECYLE_BUILDING_STATUS_NO_DEC = 3
    }
  
    /// <summary>
    /// Five states run from 1 to 5, with no zero member. A field that is never assigned holds 0,
    /// and ToString prints "0" for it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Reproducible_status")]
    public enum Reproducible_status
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"REPRODUCIBLE_STATUS_GROWING", Value=1)]
        REPRODUCIBLE_STATUS_GROWING = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"REPRODUCIBLE_STATUS_RIPE", Value=2)]
        REPRODUCIBLE_STATUS_RIPE = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"REPRODUCIBLE_STATUS_DRIED_UP", Value=3)]
        REPRODUCIBLE_STATUS_DRIED_UP = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"REPRODUCIBLE_STATUS_WAIT_HELP", Value=4)]
        REPRODUCIBLE_STATUS_WAIT_HELP = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"REPRODUCIBLE_STATUS_BARRIER", Value=5)]
        REPRODUCIBLE_STATUS_BARRIER = 5
    }
  
}
