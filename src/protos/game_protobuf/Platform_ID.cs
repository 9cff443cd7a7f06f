/*
 * The platform a Login_request says it logs in through. Each member is sent as its Value number,
 * and 0 is not one of them.
 */
namespace protos.game_protobuf
{
    [global::ProtoBuf.ProtoContract(Name=@"Platform_ID")]
    public enum Platform_ID
    {
      [global::ProtoBuf.ProtoEnum(Name=@"PLATFORM_GUEST", Value=1)]
      PLATFORM_GUEST = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"PLATFORM_FACEBOOK", Value=2)]
      PLATFORM_FACEBOOK = 2,
      
      [global::ProtoBuf.ProtoEnum(Name=@"PLATFORM_ACCOUNT", Value=3)]
      PLATFORM_ACCOUNT = 3
    }
}
