/*
 * Status carried by Server_response_help_friend: 1 for success and 2 for failure. The value 0
 * matches no member.
 */
namespace PRITANIA
{
    [global::ProtoBuf.ProtoContract(Name=@"SERVER_RESPONSE_HELP_STATUS")]
    public enum SERVER_RESPONSE_HELP_STATUS
    {
      [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_HELP_STATUS_SUCCESS", Value=1)]
      SERVER_RESPONSE_HELP_STATUS_SUCCESS = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"SERVER_RESPONSE_HELP_STATUS_FAILED", Value=2)]
      SERVER_RESPONSE_HELP_STATUS_FAILED = 2
    }
}
