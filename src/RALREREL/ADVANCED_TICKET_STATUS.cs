/*
 * Advanced ticket states for protobuf-net, numbered 1 to 4.
 */
namespace RALREREL
{
	/// <summary>
	/// There is no member at 0, yet an unassigned C# field of this type holds 0, which names no
	/// state.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = "ADVANCED_TICKET_STATUS")]
	public enum ADVANCED_TICKET_STATUS
	{
		[ProtoBuf.ProtoEnum(Name = "ADVANCED_TICKET_STATUS_DEFAULT", Value = 1)]
		ADVANCED_TICKET_STATUS_DEFAULT = 1,
		[ProtoBuf.ProtoEnum(Name = "ADVANCED_TICKET_STATUS_NEW_COME", Value = 2)]
		ADVANCED_TICKET_STATUS_NEW_COME = 2,
		[ProtoBuf.ProtoEnum(Name = "ADVANCED_TICKET_STATUS_WAITTING", Value = 3)]
		ADVANCED_TICKET_STATUS_WAITTING = 3,
		[ProtoBuf.ProtoEnum(Name = "ADVANCED_TICKET_STATUS_WAITNEXT", Value = 4)]
		ADVANCED_TICKET_STATUS_WAITNEXT = 4,
	}
}
