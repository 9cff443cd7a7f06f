/*
 * Black market entry kinds for protobuf-net, where 0 is the default, 1 is limited and 2 is normal.
 */
namespace RALREREL
{
	[ProtoBuf.ProtoContract(Name = "BLACK_MARKET_TYPE")]
	public enum BLACK_MARKET_TYPE
	{
		[ProtoBuf.ProtoEnum(Name = "BLACK_MARKET_DEFAULT", Value = 0)]
		BLACK_MARKET_DEFAULT = 0,
		[ProtoBuf.ProtoEnum(Name = "BLACK_MARKET_LIMITED", Value = 1)]
		BLACK_MARKET_LIMITED = 1,
		[ProtoBuf.ProtoEnum(Name = "BLACK_MARKET_NORMAL", Value = 2)]
		BLACK_MARKET_NORMAL = 2,
	}
}
