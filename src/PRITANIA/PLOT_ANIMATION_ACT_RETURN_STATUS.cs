/*
 * Result codes carried by Server_response_act_plot_animation_ticket.status: 1 for success and 2
 * for failure. No member covers 0.
 */
namespace PRITANIA
{
    [global::ProtoBuf.ProtoContract(Name=@"PLOT_ANIMATION_ACT_RETURN_STATUS")]
    public enum PLOT_ANIMATION_ACT_RETURN_STATUS
    {
      [global::ProtoBuf.ProtoEnum(Name=@"PLOT_ANIMATION_ACT_RETURN_STATUS_SUCCESS", Value=1)]
      PLOT_ANIMATION_ACT_RETURN_STATUS_SUCCESS = 1,
      
      [global::ProtoBuf.ProtoEnum(Name=@"PLOT_ANIMATION_ACT_RETURN_STATUS_FAILED", Value=2)]
      PLOT_ANIMATION_ACT_RETURN_STATUS_FAILED = 2
    }
}
