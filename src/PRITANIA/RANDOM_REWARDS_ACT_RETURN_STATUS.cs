/*
 * Result codes for random-reward actions: 1 means success and 2 means failure on the wire. No
 * member covers 0.
 */
namespace PRITANIA
{
    [global::ProtoBuf.ProtoContract(Name=@"RANDOM_REWARDS_ACT_RETURN_STATUS")]
    public enum RANDOM_REWARDS_ACT_RETURN_STATUS
    {
      [global::ProtoBuf.ProtoEnum(Name=@"RANDOM_REWARDS_ACT_RETURN_STATUS_SUCCESS", Value=1)]
      RANDOM_REWARDS_ACT_RETURN_STATUS_SUCCESS = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"RANDOM_REWARDS_ACT_RETURN_STATUS_FAILED", Value=2)]
      RANDOM_REWARDS_ACT_RETURN_STATUS_FAILED = 2
    }
}
