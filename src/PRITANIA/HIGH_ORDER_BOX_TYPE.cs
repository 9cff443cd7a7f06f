/*
 * States of a high-order box, encoded as 1 for ORDER_BOX_WAITADD and 2 for ORDER_BOX_COMPLETE.
 */
namespace PRITANIA
{
    [global::ProtoBuf.ProtoContract(Name=@"HIGH_ORDER_BOX_TYPE")]
    public enum HIGH_ORDER_BOX_TYPE
    {
      [global::ProtoBuf.ProtoEnum(Name=@"ORDER_BOX_WAITADD", Value=1)]
      ORDER_BOX_WAITADD = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"ORDER_BOX_COMPLETE", Value=2)]
      ORDER_BOX_COMPLETE = 2
    }
}
