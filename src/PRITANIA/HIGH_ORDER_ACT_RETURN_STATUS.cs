/*
 * Result codes for high-order actions: success is 1 and failure is 2 on the wire, and 0 has no
 * member.
 */
namespace PRITANIA
{
    [global::ProtoBuf.ProtoContract(Name=@"HIGH_ORDER_ACT_RETURN_STATUS")]
    public enum HIGH_ORDER_ACT_RETURN_STATUS
    {
      [global::ProtoBuf.ProtoEnum(Name=@"HIGH_ORDER_ACT_RETURN_STATUS_SUCCESS", Value=1)]
      HIGH_ORDER_ACT_RETURN_STATUS_SUCCESS = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"HIGH_ORDER_ACT_RETURN_STATUS_FAILED", Value=2)]
      HIGH_ORDER_ACT_RETURN_STATUS_FAILED = 2
    }
}
