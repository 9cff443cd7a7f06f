/*
 * Success (1) or failure (2) code used by Server_response_modify_base_info. 0 is not a member, so
 * an unset status is undefined.
 */
namespace protos.game_protobuf
{
    [global::ProtoBuf.ProtoContract(Name=@"SERVER_RESPONSE_STATUS")]
    public enum SERVER_RESPONSE_STATUS
    {
      [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_STATUS_SUCCESS", Value=1)]
      SERVER_RESPONSE_STATUS_SUCCESS = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_STATUS_FAILED", Value=2)]
      SERVER_RESPONSE_STATUS_FAILED = 2
    }
}
