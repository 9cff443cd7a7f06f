/*
 * Declares the QUABEVEX enums that protobuf-net binds to schema enums of the same names, covering
 * activity tickets, commodities, daily rewards, the intermediate voyage, NPC and port-of-entry
 * states, the opera house, the town hall and the trade market. Most of them number members from 1
 * and put success at 1, but TRADEMARKET_ACT_RETURN_STATUS runs from -1 and puts success at 0.
 * Results with the same meaning carry different numbers in different enums. Code that reads
 * replies must therefore convert each integer through its own enum type rather than share codes
 * across features.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using ProtoBuf;

namespace QUABEVEX
{
  /// <summary>
  /// The QUABEVEX enums follow the same wire rule as the other files: the Value numbers, not the C#
  /// names, are what the server sends and expects.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ACTIVITY_ACT_TICKET_STATUS")]
  public enum ACTIVITY_ACT_TICKET_STATUS
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ACTIVITY_TICKET_STATUS_SUCCESS", Value=1)]
    ACTIVITY_TICKET_STATUS_SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ACTIVITY_TICKET_STATUS_FAILED", Value=2)]
    ACTIVITY_TICKET_STATUS_FAILED = 2,
    
    /// <summary>
    /// Short of material is 3 here and in OPERAHOUSE_ACT_RETURN_STATUS, but 4 in
    /// INTERMEDIATE_ACT_RETURN_STATUS and TRADEMARKET_ACT_RETURN_STATUS.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ACTIVITY_TICKET_STATUS_LESS_MATERIAL", Value=3)]
    ACTIVITY_TICKET_STATUS_LESS_MATERIAL = 3
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"COMMODITY_STATUS")]
  public enum COMMODITY_STATUS
  {
    
    /// <summary>
    /// The enum only labels the three states 1 to 3; it does not enforce any order between them, so
    /// moving from 1 straight to 3 is still a valid value.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"COMMODITY_STATUS_IDLE", Value=1)]
    COMMODITY_STATUS_IDLE = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"COMMODITY_STATUS_SELLING", Value=2)]
    COMMODITY_STATUS_SELLING = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"COMMODITY_STATUS_SELLED", Value=3)]
    COMMODITY_STATUS_SELLED = 3
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"DAILYREWARD_ACT_RETURN_STATUS")]
  public enum DAILYREWARD_ACT_RETURN_STATUS
  {
    
    /// <summary>
    /// The members say TICKET_STATUS while the type says DAILYREWARD_ACT_RETURN_STATUS; the Name
    /// strings keep the member spellings, and the schema is matched against those strings.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"DAILYREWARD_TICKET_STATUS_SUCCESS", Value=1)]
    DAILYREWARD_TICKET_STATUS_SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DAILYREWARD_TICKET_STATUS_FAILED", Value=2)]
    DAILYREWARD_TICKET_STATUS_FAILED = 2
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"INTERMEDIATE_ACTION_TYPE")]
  public enum INTERMEDIATE_ACTION_TYPE
  {
    
    /// <summary>
    /// The wire uses only Value and the schema uses only the Name string. Renaming the C# member
    /// alone, such as INTERMEDIATE_ACTION_Back, changes neither of them, but editing a Name string
    /// changes the schema name.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_ACTION_WAIT", Value=1)]
    INTERMEDIATE_ACTION_WAIT = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_ACTION_ALONGVOYAGE", Value=2)]
    INTERMEDIATE_ACTION_ALONGVOYAGE = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_ACTION_Back", Value=3)]
    INTERMEDIATE_ACTION_Back = 3
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"INTERMEDIATE_ACT_RETURN_STATUS")]
  public enum INTERMEDIATE_ACT_RETURN_STATUS
  {
    
    /// <summary>
    /// A reply value of 4 decodes here as LESS_MATERIAL. The same 4 read as
    /// OPERAHOUSE_ACT_RETURN_STATUS would be LESS_DIAMOND, which is why each reply needs its own
    /// enum type.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_TICKET_STATUS_SUCCESS", Value=1)]
    INTERMEDIATE_TICKET_STATUS_SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATET_TICKET_STATUS_FAILED", Value=2)]
    INTERMEDIATET_TICKET_STATUS_FAILED = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_TICKET_STATUS_NUMBER_ERROR", Value=3)]
    INTERMEDIATE_TICKET_STATUS_NUMBER_ERROR = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_TICKET_STATUS_LESS_MATERIAL", Value=4)]
    INTERMEDIATE_TICKET_STATUS_LESS_MATERIAL = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"INTERMEDIATE_TICKET_STATUS_LESS_DIAMOND", Value=5)]
    INTERMEDIATE_TICKET_STATUS_LESS_DIAMOND = 5
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"NPC_ACT_STATE")]
  public enum NPC_ACT_STATE
  {
    
    /// <summary>
    /// Like PROTOFENTRY_NPC_STATUS, this enum numbers three states from 1 to 3. The two remain
    /// distinct types, so a value from one needs an explicit cast to become the other.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"NPC_ACT_STATE_WAITTING", Value=1)]
    NPC_ACT_STATE_WAITTING = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"NPC_ACT_STATE_RUNNING", Value=2)]
    NPC_ACT_STATE_RUNNING = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"NPC_ACT_STATE_FINISH", Value=3)]
    NPC_ACT_STATE_FINISH = 3
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"OPERAHOUSE_ACT_RETURN_STATUS")]
  public enum OPERAHOUSE_ACT_RETURN_STATUS
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"OPERAHOUSE_TICKET_STATUS_SUCCESS", Value=1)]
    OPERAHOUSE_TICKET_STATUS_SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"OPERAHOUSE_TICKET_STATUS_FAILED", Value=2)]
    OPERAHOUSE_TICKET_STATUS_FAILED = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"OPERAHOUSE_TICKET_STATUS_LESS_MATERIAL", Value=3)]
    OPERAHOUSE_TICKET_STATUS_LESS_MATERIAL = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"OPERAHOUSE_TICKET_STATUS_LESS_DIAMOND", Value=4)]
    OPERAHOUSE_TICKET_STATUS_LESS_DIAMOND = 4
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"OPERAHOUSE_TYPE")]
  public enum OPERAHOUSE_TYPE
  {
    
    /// <summary>
    /// Seven kinds are numbered 1 to 7, with no member for 0 or 8. A THEATRE_TYPE_NO_BUFF value (8)
    /// cast to this type gives an unnamed value that Enum.IsDefined reports as false.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"OPERAHOUSE_TYPE_GETRANDOMCHEST", Value=1)]
    OPERAHOUSE_TYPE_GETRANDOMCHEST = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"OPERAHOUSE_TYPE_ADDGOLD", Value=2)]
    OPERAHOUSE_TYPE_ADDGOLD = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"OPERAHOUSE_TYPE_ADDEXP", Value=3)]
    OPERAHOUSE_TYPE_ADDEXP = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"OPERAHOUSE_TYPE_DEL_BUILD_GOLD", Value=4)]
    OPERAHOUSE_TYPE_DEL_BUILD_GOLD = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"OPERAHOUSE_TYPE_DEL_PROCESS_TIME", Value=5)]
    OPERAHOUSE_TYPE_DEL_PROCESS_TIME = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"OPERAHOUSE_TYPE_DEL_BUILD_TIME", Value=6)]
    OPERAHOUSE_TYPE_DEL_BUILD_TIME = 6,
    
    [global::ProtoBuf.ProtoEnum(Name=@"OPERAHOUSE_TYPE_DEL_HAVEN_TIME", Value=7)]
    OPERAHOUSE_TYPE_DEL_HAVEN_TIME = 7
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PORTOFENTRY_ACT_RETURN_STATUS")]
  public enum PORTOFENTRY_ACT_RETURN_STATUS
  {
    
    /// <summary>
    /// Short of diamonds is 3 here, against 5 in INTERMEDIATE_ACT_RETURN_STATUS and 4 in
    /// OPERAHOUSE_ACT_RETURN_STATUS and TRADEMARKET_ACT_RETURN_STATUS.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"PORTOFENTRY_RETURN_STATUS_SUCCESS", Value=1)]
    PORTOFENTRY_RETURN_STATUS_SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"PORTOFENTRY_RETURN_FAILED", Value=2)]
    PORTOFENTRY_RETURN_FAILED = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"PORTOFENTRY_RETURN_LESS_DIAMOND", Value=3)]
    PORTOFENTRY_RETURN_LESS_DIAMOND = 3
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PORTOFENTRY_ACT_SEND_TYPE")]
  public enum PORTOFENTRY_ACT_SEND_TYPE
  {
    
    /// <summary>
    /// The three request kinds start at 1, so 0 is not a valid request kind of this type.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"PORTOFENTRY_ACT_SEND_NPC_FIND", Value=1)]
    PORTOFENTRY_ACT_SEND_NPC_FIND = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"PORTOFENTRY_ACT_SEND_NPC_GET", Value=2)]
    PORTOFENTRY_ACT_SEND_NPC_GET = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"PORTOFENTRY_ACT_SEND_REFRESH", Value=3)]
    PORTOFENTRY_ACT_SEND_REFRESH = 3
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PORTOFENTRY_BOX_STATUS")]
  public enum PORTOFENTRY_BOX_STATUS
  {
    
    /// <summary>
    /// The box states are 1 to 3, and default(PORTOFENTRY_BOX_STATUS) is 0, which matches none of
    /// them.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"PORTOFENTRY_BOX_STATUS_EMPTY", Value=1)]
    PORTOFENTRY_BOX_STATUS_EMPTY = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"PORTOFENTRY_BOX_STATUS_FULL", Value=2)]
    PORTOFENTRY_BOX_STATUS_FULL = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"PORTOFENTRY_BOX_STATUS_WAITINGCOLLECTION", Value=3)]
    PORTOFENTRY_BOX_STATUS_WAITINGCOLLECTION = 3
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PROTOFENTRY_NPC_STATUS")]
  public enum PROTOFENTRY_NPC_STATUS
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"PROTOFENTRY_NPC_STATUS_WAIT", Value=1)]
    PROTOFENTRY_NPC_STATUS_WAIT = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"PROTOFENTRY_NPC_STATUS_FIND", Value=2)]
    PROTOFENTRY_NPC_STATUS_FIND = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"PROTOFENTRY_NPC_STATUS_RETURN", Value=3)]
    PROTOFENTRY_NPC_STATUS_RETURN = 3
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"TOWNHALL_ACT_RETURN_STATUS")]
  public enum TOWNHALL_ACT_RETURN_STATUS
  {
    
    /// <summary>
    /// The layout is the same as the other two-member status enums: 1 for success and 2 for
    /// failure.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"TOWNHALL_ACT_RETURN_SUCCESS", Value=1)]
    TOWNHALL_ACT_RETURN_SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TOWNHALL_ACT_RETURN_FAILED", Value=2)]
    TOWNHALL_ACT_RETURN_FAILED = 2
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"TRADEMARKET_ACT_RETURN_STATUS")]
  public enum TRADEMARKET_ACT_RETURN_STATUS
  {
    
    /// <summary>
    /// Protocol buffers write a negative enum value as a ten-byte varint, so -1 costs more on the
    /// wire than the one-byte codes 0 to 6.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"TRADEMARKET_TICKET_STATUS_UKNOW_ERROR", Value=-1)]
    TRADEMARKET_TICKET_STATUS_UKNOW_ERROR = -1,
    
    /// <summary>
    /// Because success is 0, it is default(TRADEMARKET_ACT_RETURN_STATUS), and a status field that
    /// was never assigned reads as success. Meanwhile 1, which means success in this file's other
    /// status enums, means failure here.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"TRADEMARKET_TICKET_STATUS_SUCCESS", Value=0)]
    TRADEMARKET_TICKET_STATUS_SUCCESS = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TRADEMARKET_TICKET_STATUS_FAILED", Value=1)]
    TRADEMARKET_TICKET_STATUS_FAILED = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TRADEMARKET_TICKET_STATUS_STATUS_ERROR", Value=2)]
    TRADEMARKET_TICKET_STATUS_STATUS_ERROR = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TRADEMARKET_TICKET_STATUS_POSITION_ERROR", Value=3)]
    TRADEMARKET_TICKET_STATUS_POSITION_ERROR = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TRADEMARKET_TICKET_STATUS_LESS_MATERIAL", Value=4)]
    TRADEMARKET_TICKET_STATUS_LESS_MATERIAL = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TRADEMARKET_TICKET_STATUS_LESS_DIAMOND", Value=5)]
    TRADEMARKET_TICKET_STATUS_LESS_DIAMOND = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TRADEMARKET_TICKET_STATUS_LESS_MONEY", Value=6)]
    TRADEMARKET_TICKET_STATUS_LESS_MONEY = 6
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"TRADEMARKET_ACT_SEND_TYPE")]
  public enum TRADEMARKET_ACT_SEND_TYPE
  {
    
    /// <summary>
    /// The four request kinds start at 1, with no member at 0, the same as the other send-type
    /// enums.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"TRADEMARKET_ACT_ADD_PRODUCT", Value=1)]
    TRADEMARKET_ACT_ADD_PRODUCT = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TRADEMARKET_ACT_DELETE_PRODUCT", Value=2)]
    TRADEMARKET_ACT_DELETE_PRODUCT = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TRADEMARKET_ACT_GET_MONEY", Value=3)]
    TRADEMARKET_ACT_GET_MONEY = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TRADEMARKET_ACT_ADD_SHELF", Value=4)]
    TRADEMARKET_ACT_ADD_SHELF = 4
  }
  
}

#endregion
