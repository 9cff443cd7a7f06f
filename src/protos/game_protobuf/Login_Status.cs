/*
 * Login outcomes carried by Login_reply.status. protobuf-net writes the Value number on the wire,
 * so the numbers, not the names, must match the other side.
 */
namespace protos.game_protobuf
{
    [global::ProtoBuf.ProtoContract(Name=@"Login_Status")]
    public enum Login_Status
    {
      [global::ProtoBuf.ProtoEnum(Name=@"LOGIN_SUCCESS", Value=1)]
      LOGIN_SUCCESS = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"LOGIN_CREATE_USER", Value=2)]
      LOGIN_CREATE_USER = 2,
      
      [global::ProtoBuf.ProtoEnum(Name=@"LOGIN_FACEBOOK_NOT_FOUND", Value=3)]
      LOGIN_FACEBOOK_NOT_FOUND = 3,
      
      [global::ProtoBuf.ProtoEnum(Name=@"LOGIN_ACCOUNT_ERROR", Value=4)]
      LOGIN_ACCOUNT_ERROR = 4
    }
}
