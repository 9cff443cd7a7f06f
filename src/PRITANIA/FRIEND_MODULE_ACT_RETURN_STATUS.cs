/*
 * Result codes for friend-module actions, encoded on the wire as 1 for success and 2 for failure.
 * No member has the value 0.
 */
namespace PRITANIA
{
    [global::ProtoBuf.ProtoContract(Name=@"FRIEND_MODULE_ACT_RETURN_STATUS")]
    public enum FRIEND_MODULE_ACT_RETURN_STATUS
    {
      [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_MODULE_ACT_RETURN_STATUS_SUCCESS", Value=1)]
      FRIEND_MODULE_ACT_RETURN_STATUS_SUCCESS = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_MODULE_ACT_RETURN_STATUS_FAILED", Value=2)]
      FRIEND_MODULE_ACT_RETURN_STATUS_FAILED = 2
    }
}
