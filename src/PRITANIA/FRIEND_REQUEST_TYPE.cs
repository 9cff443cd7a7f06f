/*
 * Kinds of friend request carried in Friend_request_info.type, encoded as the varint values 1 to
 * 4. No member is 0, which is what an unset enum field holds in C#.
 */
namespace PRITANIA
{
    [global::ProtoBuf.ProtoContract(Name=@"FRIEND_REQUEST_TYPE")]
    public enum FRIEND_REQUEST_TYPE
    {
      [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_REQUEST_TYPE_ADD", Value=1)]
      FRIEND_REQUEST_TYPE_ADD = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_REQUEST_TYPE_DELETE", Value=2)]
      FRIEND_REQUEST_TYPE_DELETE = 2,
      
      [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_REQUEST_TYPE_GET_DATA", Value=3)]
      FRIEND_REQUEST_TYPE_GET_DATA = 3,
      
      [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_REQUEST_TYPE_THUMBS_UP", Value=4)]
      FRIEND_REQUEST_TYPE_THUMBS_UP = 4
    }
}
