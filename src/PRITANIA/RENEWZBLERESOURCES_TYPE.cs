/*
 * An empty contract enum, so any value it holds has no named member.
 */
namespace PRITANIA
{
    [global::ProtoBuf.ProtoContract(Name=@"RENEWZBLERESOURCES_TYPE")]
    public enum RENEWZBLERESOURCES_TYPE
    {
    }
}
