#pragma warning disable 1591, 0612
#region Designer generated code

using ProtoBuf;

namespace PRITANIA
{
  [global::ProtoBuf.ProtoContract(Name=@"BLACK_SHOP_ACTION_SEND_TYPE")]
  public enum BLACK_SHOP_ACTION_SEND_TYPE
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"BLACK_SHOP_SEND_COMPLETE", Value=1)]
    BLACK_SHOP_SEND_COMPLETE = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"BLACK_SHOP_SEND_DELTIME", Value=2)]
    BLACK_SHOP_SEND_DELTIME = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"BLACK_SHOP_SEND_DELORDER", Value=3)]
    BLACK_SHOP_SEND_DELORDER = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"BLACK_SHOP_SEND_ADDBOX", Value=4)]
    BLACK_SHOP_SEND_ADDBOX = 4
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"BLACK_SHOP_ACT_RETURN_STATUS")]
  public enum BLACK_SHOP_ACT_RETURN_STATUS
  {
    
    /// <summary>
    /// Success is 1 and failure is 2, the same layout as CASINO_ACT_RETURN_STATUS, but the two are
    /// separate C# types and need a cast before they can be compared.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"BLACK_SHOP_ACT_RETURN_STATUS_SUCCESS", Value=1)]
    BLACK_SHOP_ACT_RETURN_STATUS_SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"BLACK_SHOP_ACT_RETURN_STATUS_FAILED", Value=2)]
    BLACK_SHOP_ACT_RETURN_STATUS_FAILED = 2
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"BLACK_SHOP_TYPE")]
  public enum BLACK_SHOP_TYPE
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"BLACK_SHOP_HAVE", Value=1)]
    BLACK_SHOP_HAVE = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"BLACK_SHOP_NO", Value=2)]
    BLACK_SHOP_NO = 2
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"CASINO_ACTION_SEND_TYPE")]
  public enum CASINO_ACTION_SEND_TYPE
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"CASINO_SEND_FREE", Value=1)]
    CASINO_SEND_FREE = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"CASINO_SEND_USETOOL", Value=2)]
    CASINO_SEND_USETOOL = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"CASINO_SEND_USEDIAMOND", Value=3)]
    CASINO_SEND_USEDIAMOND = 3
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"CASINO_ACT_RETURN_STATUS")]
  public enum CASINO_ACT_RETURN_STATUS
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"CASINO_ACT_RETURN_STATUS_SUCCESS", Value=1)]
    CASINO_ACT_RETURN_STATUS_SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"CASINO_ACT_RETURN_STATUS_FAILED", Value=2)]
    CASINO_ACT_RETURN_STATUS_FAILED = 2
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"CLIENT_REQUEST_HELP_TYPE")]
  public enum CLIENT_REQUEST_HELP_TYPE
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_REQUEST_HELP_TYPE_INTERMEDIATE", Value=1)]
    CLIENT_REQUEST_HELP_TYPE_INTERMEDIATE = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_REQUEST_HELP_TYPE_ADVANCE", Value=2)]
    CLIENT_REQUEST_HELP_TYPE_ADVANCE = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_REQUEST_HELP_TYPE_RENEWABLE", Value=3)]
    CLIENT_REQUEST_HELP_TYPE_RENEWABLE = 3,
    
    /// <summary>
    /// Values 1 to 3 keep their numbers with this fourth member at the end; renumbering any member
    /// would make already encoded messages decode to a different kind.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CLIENT_REQUEST_HELP_TYPE_INTERMEDIATE_NEW", Value=4)]
    CLIENT_REQUEST_HELP_TYPE_INTERMEDIATE_NEW = 4
  }
  
}

#endregion
