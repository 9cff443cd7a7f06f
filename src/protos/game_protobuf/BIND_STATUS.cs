/*
 * Protobuf enum with three outcomes numbered from 1. There is no zero member, so
 * default(BIND_STATUS) is 0 and matches none of them.
 */
namespace protos.game_protobuf
{
    [global::ProtoBuf.ProtoContract(Name=@"BIND_STATUS")]
    public enum BIND_STATUS
    {
      [global::ProtoBuf.ProtoEnum(Name=@"BIND_STATUS_SUCCESS", Value=1)]
      BIND_STATUS_SUCCESS = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"BIND_STATUS_ABOUT_FACEBOOK", Value=2)]
      BIND_STATUS_ABOUT_FACEBOOK = 2,
      
      [global::ProtoBuf.ProtoEnum(Name=@"BIND_STATUS_FAILED", Value=3)]
      BIND_STATUS_FAILED = 3
    }
}
