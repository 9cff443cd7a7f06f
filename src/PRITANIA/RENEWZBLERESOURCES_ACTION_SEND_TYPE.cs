/*
 * Declares no members, so every value it can hold, 0 included, is unnamed.
 */
namespace PRITANIA
{
    [global::ProtoBuf.ProtoContract(Name=@"RENEWZBLERESOURCES_ACTION_SEND_TYPE")]
    public enum RENEWZBLERESOURCES_ACTION_SEND_TYPE
    {
    }
}
