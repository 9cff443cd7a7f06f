/*
 * Send types for high-order actions. The only member is HIGH_ORDER_SEND_THANKS, with value 1.
 */
namespace PRITANIA
{
    [global::ProtoBuf.ProtoContract(Name=@"HIGH_ORDER_ACTION_SEND_TYPE")]
    public enum HIGH_ORDER_ACTION_SEND_TYPE
    {
      [global::ProtoBuf.ProtoEnum(Name=@"HIGH_ORDER_SEND_THANKS", Value=1)]
      HIGH_ORDER_SEND_THANKS = 1
    }
}
