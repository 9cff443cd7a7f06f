/*
 * Shop action results: success is 1 and failure is 2 on the wire, and nothing is at 0.
 */
namespace PRITANIA
{
    [global::ProtoBuf.ProtoContract(Name=@"SHOP_ACT_RETURN_STATUS")]
    public enum SHOP_ACT_RETURN_STATUS
    {
      [global::ProtoBuf.ProtoEnum(Name=@"SHOP_ACT_RETURN_STATUS_SUCCESS", Value=1)]
      SHOP_ACT_RETURN_STATUS_SUCCESS = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"SHOP_ACT_RETURN_STATUS_FAILED", Value=2)]
      SHOP_ACT_RETURN_STATUS_FAILED = 2
    }
}
