/*
 * Two reward sizes: RANDOM_REWARDS_BIG as 1 and RANDOM_REWARDS_MEDIUM as 2. No member is 0.
 */
namespace PRITANIA
{
    [global::ProtoBuf.ProtoContract(Name=@"RANDOM_REWARDS_TYPE")]
    public enum RANDOM_REWARDS_TYPE
    {
      [global::ProtoBuf.ProtoEnum(Name=@"RANDOM_REWARDS_BIG", Value=1)]
      RANDOM_REWARDS_BIG = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"RANDOM_REWARDS_MEDIUM", Value=2)]
      RANDOM_REWARDS_MEDIUM = 2
    }
}
