/*
 * Result codes for ticket actions in protobuf-net messages. Here success is 0, so a status that
 * was never set reads as success.
 */
namespace RALREREL
{
	/// <summary>
	/// 1 is a general failure, and 2 to 5 name particular causes: a wrong number, a wrong time, too
	/// little material or too few diamonds.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = "ACT_TICKET_STATUS")]
	public enum ACT_TICKET_STATUS
	{
		[ProtoBuf.ProtoEnum(Name = "ACT_TICKET_STATUS_SUCCESS", Value = 0)]
		ACT_TICKET_STATUS_SUCCESS = 0,
		[ProtoBuf.ProtoEnum(Name = "ACT_TICKET_STATUS_FAILED", Value = 1)]
		ACT_TICKET_STATUS_FAILED = 1,
		[ProtoBuf.ProtoEnum(Name = "ACT_TICKET_STATUS_NUMBER_ERROR", Value = 2)]
		ACT_TICKET_STATUS_NUMBER_ERROR = 2,
		[ProtoBuf.ProtoEnum(Name = "ACT_TICKET_STATUS_TIME_ERROR", Value = 3)]
		ACT_TICKET_STATUS_TIME_ERROR = 3,
		[ProtoBuf.ProtoEnum(Name = "ACT_TICKET_STATUS_LESS_MATERIAL", Value = 4)]
		ACT_TICKET_STATUS_LESS_MATERIAL = 4,
		[ProtoBuf.ProtoEnum(Name = "ACT_TICKET_STATUS_LESS_DIAMOND", Value = 5)]
		ACT_TICKET_STATUS_LESS_DIAMOND = 5,
	}
}
