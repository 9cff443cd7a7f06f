/*
 * Black market entry states for protobuf-net. 0 is the default, 1 is idle and 2 is collecting.
 */
namespace RALREREL
{
	[ProtoBuf.ProtoContract(Name = "BLACK_MARKET_STATUS")]
	public enum BLACK_MARKET_STATUS
	{
		[ProtoBuf.ProtoEnum(Name = "BLACK_STATUS_DEFAULT", Value = 0)]
		BLACK_STATUS_DEFAULT = 0,
		[ProtoBuf.ProtoEnum(Name = "BLACK_STATUS_IDLE", Value = 1)]
		BLACK_STATUS_IDLE = 1,
		[ProtoBuf.ProtoEnum(Name = "BLACK_STATUS_COLLECTING", Value = 2)]
		BLACK_STATUS_COLLECTING = 2,
		/// <summary>
		/// A deleted entry and a finished entry share this one code, so the value alone cannot tell
		/// them apart.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = "BLACK_STATUS_DEL_OR_FINISH", Value = 3)]
		BLACK_STATUS_DEL_OR_FINISH = 3,
	}
}
