/*
 * Declares no members, so any value of it, 0 included, is unnamed.
 */
namespace PRITANIA
{
    [global::ProtoBuf.ProtoContract(Name=@"SHOP_ACTION_SEND_TYPE")]
    public enum SHOP_ACTION_SEND_TYPE
    {
    }
}
