/*
 * Declares the RALREREL enums that protobuf-net binds to schema enums for leaderboard and general
 * server replies, terrain kinds and unlock state, theatre rewards, tickets, diamond purchases and
 * watering. It also declares SocketState, which has no protobuf attributes and so takes no part in
 * serialization. Several enums give two or more names to one value. C# allows this: such names
 * compare equal, and ToString on the shared value may return any one of them.
 * Server_response_status is the widest reply code, running from 1 to 16.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using ProtoBuf;

namespace RALREREL
{
  [global::ProtoBuf.ProtoContract(Name=@"SERVER_RESPONSE_LEADBOARDS_STATUS")]
  public enum SERVER_RESPONSE_LEADBOARDS_STATUS
  {
    
    /// <summary>
    /// The three codes run from 1 to 3; 2 is a general error and 3 a type error.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_LEADBOARDS_STATUS_SUCCESS", Value=1)]
    SERVER_RESPONSE_LEADBOARDS_STATUS_SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_LEADBOARDS_STATUS_ERROR", Value=2)]
    SERVER_RESPONSE_LEADBOARDS_STATUS_ERROR = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_LEADBOARDS_STATUS_TYPE_ERROR", Value=3)]
    SERVER_RESPONSE_LEADBOARDS_STATUS_TYPE_ERROR = 3
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"Server_response_status")]
  public enum Server_response_status
  {
    
    /// <summary>
    /// Values 1 and 2 keep the success and failure layout of the smaller status enums, and 3 to 16
    /// each name one cause. For example, a reply carrying 9 decodes as LESS_DIAMOND and one
    /// carrying 3 decodes as WAREHOUSE_CAPACITY.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_STATUS_SUCCESS", Value=1)]
    SERVER_RESPONSE_STATUS_SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_STATUS_FAILED", Value=2)]
    SERVER_RESPONSE_STATUS_FAILED = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_STATUS_WAREHOUSE_CAPACITY", Value=3)]
    SERVER_RESPONSE_STATUS_WAREHOUSE_CAPACITY = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_STATUS_LESS_MATERIAl", Value=4)]
    SERVER_RESPONSE_STATUS_LESS_MATERIAl = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_STATUS_STATUS_ERROR", Value=5)]
    SERVER_RESPONSE_STATUS_STATUS_ERROR = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_STATUS_GRID_ERROR", Value=6)]
    SERVER_RESPONSE_STATUS_GRID_ERROR = 6,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_STATUS_TIME_ERROR", Value=7)]
    SERVER_RESPONSE_STATUS_TIME_ERROR = 7,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_STATUS_PRODUCT_ERROR", Value=8)]
    SERVER_RESPONSE_STATUS_PRODUCT_ERROR = 8,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_STATUS_LESS_DIAMOND", Value=9)]
    SERVER_RESPONSE_STATUS_LESS_DIAMOND = 9,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_STATUS_LEVEL_ERROR", Value=10)]
    SERVER_RESPONSE_STATUS_LEVEL_ERROR = 10,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_STATUS_TYPE_ERROR", Value=11)]
    SERVER_RESPONSE_STATUS_TYPE_ERROR = 11,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_STATUS_MONEY_ERROR", Value=12)]
    SERVER_RESPONSE_STATUS_MONEY_ERROR = 12,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_STATUS_EXTEND_ERROR", Value=13)]
    SERVER_RESPONSE_STATUS_EXTEND_ERROR = 13,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_STATUS_BUILDING_ID_ERROR", Value=14)]
    SERVER_RESPONSE_STATUS_BUILDING_ID_ERROR = 14,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_STATUS_LESS_FLOURISH", Value=15)]
    SERVER_RESPONSE_STATUS_LESS_FLOURISH = 15,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_STATUS_COUNT_ERROR", Value=16)]
    SERVER_RESPONSE_STATUS_COUNT_ERROR = 16
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"TERRAIN_TYPE")]
  public enum TERRAIN_TYPE
  {
    
    /// <summary>
    /// Each terrain kind is numbered 1 to 6, and 0 matches no member.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"TERRAUN_TYPE_SEA", Value=1)]
    TERRAUN_TYPE_SEA = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TERRAIN_TYPE_BEACH", Value=2)]
    TERRAIN_TYPE_BEACH = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TERRAIN_TYPE_LAND", Value=3)]
    TERRAIN_TYPE_LAND = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TERRAIN_TYPE_MUDDY", Value=4)]
    TERRAIN_TYPE_MUDDY = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TERRAIN_TYPE_HAY", Value=5)]
    TERRAIN_TYPE_HAY = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TERRAIN_TYPE_SNOW", Value=6)]
    TERRAIN_TYPE_SNOW = 6,
    
    /// <summary>
    /// LAND repeats value 3 of TERRAIN_TYPE_LAND, so both names decode from the same wire number
    /// and compare equal. A switch cannot list both as separate cases, because C# rejects duplicate
    /// case labels.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"LAND", Value=3)]
    LAND = 3
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"TERRAIN_UNLOCK_TYPE")]
  public enum TERRAIN_UNLOCK_TYPE
  {
    
    /// <summary>
    /// The value -1 is written as a ten-byte varint. NOT_UNLOCK is 0, so it is
    /// default(TERRAIN_UNLOCK_TYPE), and an unassigned field reads as not unlocked rather than as
    /// never unlockable.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"NEVER_UNLOCK", Value=-1)]
    NEVER_UNLOCK = -1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"NOT_UNLOCK", Value=0)]
    NOT_UNLOCK = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IS_UNLOCK", Value=1)]
    IS_UNLOCK = 1
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"THEATRE_REWARD_STATUS")]
  public enum THEATRE_REWARD_STATUS
  {
    
    /// <summary>
    /// Value 3 reports a warehouse problem and 4 reports a missing product, so callers can tell
    /// these apart from the general failure at 2.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"THEATRE_REWARD_STATUS_SUCCESS", Value=1)]
    THEATRE_REWARD_STATUS_SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"THEATRE_REWARD_STATUS_FAILED", Value=2)]
    THEATRE_REWARD_STATUS_FAILED = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"THEATRE_REWARD_STATUS_LASS_WAREHOUSE", Value=3)]
    THEATRE_REWARD_STATUS_LASS_WAREHOUSE = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"THEATRE_REWARD_STATUS_NO_PRODUCT", Value=4)]
    THEATRE_REWARD_STATUS_NO_PRODUCT = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"THEATRE_REWARD_STATUS_TYPE_ERROR", Value=5)]
    THEATRE_REWARD_STATUS_TYPE_ERROR = 5
  }
  
  /// <summary>
  /// Values 1 to 7 each name a kind of reward or buff, and 8 stands for none. The QUABEVEX
  /// OPERAHOUSE_TYPE enum uses the same values 1 to 7 in the same order, so a change to one list
  /// leaves the two out of line.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"THEATRE_REWARD_TYPE")]
  public enum THEATRE_REWARD_TYPE
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"THEATRE_TYPE_RANDOM_REWARD", Value=1)]
    THEATRE_TYPE_RANDOM_REWARD = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"THEATRE_TYPE_MORE_MONEY", Value=2)]
    THEATRE_TYPE_MORE_MONEY = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"THEATRE_TYPE_MORE_EXP", Value=3)]
    THEATRE_TYPE_MORE_EXP = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"THEATRE_TYPE_LESS_BUILDING_MONEY", Value=4)]
    THEATRE_TYPE_LESS_BUILDING_MONEY = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"THEATRE_TYPE_LESS_PRODUCT_TIME", Value=5)]
    THEATRE_TYPE_LESS_PRODUCT_TIME = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"THEATRE_TYPE_LESS_BUILDING_TIME", Value=6)]
    THEATRE_TYPE_LESS_BUILDING_TIME = 6,
    
    [global::ProtoBuf.ProtoEnum(Name=@"THEATRE_TYPE_LESS_TICKET_TIME", Value=7)]
    THEATRE_TYPE_LESS_TICKET_TIME = 7,
    
    [global::ProtoBuf.ProtoEnum(Name=@"THEATRE_TYPE_NO_BUFF", Value=8)]
    THEATRE_TYPE_NO_BUFF = 8
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"TICKET_ACT_TYPE")]
  public enum TICKET_ACT_TYPE
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"TICKET_ACT_TYPE_CREATE", Value=1)]
    TICKET_ACT_TYPE_CREATE = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TICKET_ACT_TYPE_DELETE", Value=2)]
    TICKET_ACT_TYPE_DELETE = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TICKET_ACT_TYPE_FINISH", Value=3)]
    TICKET_ACT_TYPE_FINISH = 3
  }
  
  /// <summary>
  /// Three names share each value. 1 is TICKET_TYPE_NORMAL, TICKET_SUB_TYPE_1 and TST_NORMAL, and 2
  /// is TICKET_TYPE_FESTIVAL, TICKET_SUB_TYPE_2 and TST_CARNIVAL. A decoded 2 therefore cannot tell
  /// which name the sender used.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"TICKET_SUB_TYPE")]
  public enum TICKET_SUB_TYPE
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"TICKET_TYPE_NORMAL", Value=1)]
    TICKET_TYPE_NORMAL = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TICKET_TYPE_FESTIVAL", Value=2)]
    TICKET_TYPE_FESTIVAL = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TICKET_SUB_TYPE_1", Value=1)]
    TICKET_SUB_TYPE_1 = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TICKET_SUB_TYPE_2", Value=2)]
    TICKET_SUB_TYPE_2 = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TST_NORMAL", Value=1)]
    TST_NORMAL = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TST_CARNIVAL", Value=2)]
    TST_CARNIVAL = 2
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"TICKET_TYPE")]
  public enum TICKET_TYPE
  {
    
    /// <summary>
    /// TICKET_TYPE_NORMAL and TICKET_TYPE_FESTIVAL belong to TICKET_SUB_TYPE despite the prefix, so
    /// code must qualify them with the enum type to keep them apart from these four members.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"TICKET_TYPE_PRIMARY", Value=1)]
    TICKET_TYPE_PRIMARY = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TICKET_TYPE_MIDDLE", Value=2)]
    TICKET_TYPE_MIDDLE = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TICKET_TYPE_ADVANCED", Value=3)]
    TICKET_TYPE_ADVANCED = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TICKET_TYPE_OPERA", Value=4)]
    TICKET_TYPE_OPERA = 4
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"USE_DIAMOND_BUY_ITEMS_STATUS")]
  public enum USE_DIAMOND_BUY_ITEMS_STATUS
  {
    
    /// <summary>
    /// Short of diamonds is 3 here but 9 in Server_response_status.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"USE_DIAMOND_BUY_ITEMS_SUCCESS", Value=1)]
    USE_DIAMOND_BUY_ITEMS_SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"USE_DIAMOND_BUY_ITEMS_FAILED", Value=2)]
    USE_DIAMOND_BUY_ITEMS_FAILED = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"USE_DIAMOND_BUY_ITEMS_LESS_DIAMOND", Value=3)]
    USE_DIAMOND_BUY_ITEMS_LESS_DIAMOND = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"USE_DIAMOND_BUY_ITEMS_NO_WAREHOUSE", Value=4)]
    USE_DIAMOND_BUY_ITEMS_NO_WAREHOUSE = 4
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"Watering_status")]
  public enum Watering_status
  {
    
    /// <summary>
    /// Value 3 reports a missing grid cell and 4 a type mismatch; neither shares a number with
    /// Server_response_status's GRID_ERROR (6) or TYPE_ERROR (11).
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"WATERING_STATUS_SUCCESS", Value=1)]
    WATERING_STATUS_SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"WATERING_STATUS_FAILED", Value=2)]
    WATERING_STATUS_FAILED = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"WATERING_STATUS_NO_GRID", Value=3)]
    WATERING_STATUS_NO_GRID = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"WATERING_STATUS_TYPE", Value=4)]
    WATERING_STATUS_TYPE = 4
  }
  
  /// <summary>
  /// The members have no explicit values, so C# numbers them by position from 0: Closed is 0 and
  /// the default, and Unconnected is 5. Inserting or reordering a member shifts the numbers of
  /// every member after it. That matters to any code that stores or compares these states as
  /// integers.
  /// </summary>
  public enum SocketState
  {
    Closed,
    
    Closing,
    
    Connected,
    
    Connecting,
    
    Listening,
    
    Unconnected
  }
  
}

#endregion
