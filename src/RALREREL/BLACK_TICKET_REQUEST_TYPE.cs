/*
 * Black market ticket request types for protobuf-net. 0 is the default and 1 to 6 each pick one
 * action.
 */
namespace RALREREL
{
	[ProtoBuf.ProtoContract(Name = "BLACK_TICKET_REQUEST_TYPE")]
	public enum BLACK_TICKET_REQUEST_TYPE
	{
		/// <summary>
		/// The numbers run from adding a grid at 1, through finishing, deleting, starting a limited
		/// ticket and skipping normal time, to creating a ticket at 6.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = "BLACK_TICKET_REQUEST_DEFAULT", Value = 0)]
		BLACK_TICKET_REQUEST_DEFAULT = 0,
		[ProtoBuf.ProtoEnum(Name = "BLACK_TICKET_REQUEST_ADD_GRID", Value = 1)]
		BLACK_TICKET_REQUEST_ADD_GRID = 1,
		[ProtoBuf.ProtoEnum(Name = "BLACK_TICKET_REQUEST_FINISH", Value = 2)]
		BLACK_TICKET_REQUEST_FINISH = 2,
		[ProtoBuf.ProtoEnum(Name = "BLACK_TICKET_REQUEST_DEL", Value = 3)]
		BLACK_TICKET_REQUEST_DEL = 3,
		[ProtoBuf.ProtoEnum(Name = "BLACK_TICKET_REQUEST_START_LIMIT", Value = 4)]
		BLACK_TICKET_REQUEST_START_LIMIT = 4,
		[ProtoBuf.ProtoEnum(Name = "BLACK_TICKET_REQUEST_SKIP_NORMAL_TIME", Value = 5)]
		BLACK_TICKET_REQUEST_SKIP_NORMAL_TIME = 5,
		[ProtoBuf.ProtoEnum(Name = "BLACK_TICKET_REQUEST_CREATE_TICKET", Value = 6)]
		BLACK_TICKET_REQUEST_CREATE_TICKET = 6,
	}
}
