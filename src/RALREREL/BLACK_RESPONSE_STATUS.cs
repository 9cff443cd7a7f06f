/*
 * Server response codes for black market requests, mapped with protobuf-net. 0 is the default, 1
 * is success and 2 is a general failure.
 */
namespace RALREREL
{
	[ProtoBuf.ProtoContract(Name = "BLACK_RESPONSE_STATUS")]
	public enum BLACK_RESPONSE_STATUS
	{
		[ProtoBuf.ProtoEnum(Name = "BLACK_SERVER_REPONSE_DEFAULT", Value = 0)]
		BLACK_SERVER_REPONSE_DEFAULT = 0,
		[ProtoBuf.ProtoEnum(Name = "BLACK_SERVER_RESPONSE_SUCCESS", Value = 1)]
		BLACK_SERVER_RESPONSE_SUCCESS = 1,
		[ProtoBuf.ProtoEnum(Name = "BLACK_SERVER_RESPONSE_FAILED", Value = 2)]
		BLACK_SERVER_RESPONSE_FAILED = 2,
		/// <summary>
		/// Codes 3 to 8 each name a particular cause: material, diamonds, a wrong state, the
		/// warehouse, the unique id or the grid.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = "BLACK_SERVER_RESPONSE_MATERAL", Value = 3)]
		BLACK_SERVER_RESPONSE_MATERAL = 3,
		[ProtoBuf.ProtoEnum(Name = "BLACK_SERVER_RESPONSE_DIAMOND", Value = 4)]
		BLACK_SERVER_RESPONSE_DIAMOND = 4,
		[ProtoBuf.ProtoEnum(Name = "BLACK_SERVER_RESPONSE_STATUS_ERROR", Value = 5)]
		BLACK_SERVER_RESPONSE_STATUS_ERROR = 5,
		[ProtoBuf.ProtoEnum(Name = "BLACK_SERVER_RESPOSNE_WAREHOUSE_ERROR", Value = 6)]
		BLACK_SERVER_RESPOSNE_WAREHOUSE_ERROR = 6,
		[ProtoBuf.ProtoEnum(Name = "BLACK_SERVER_RESPONSE_ONLYID_ERROR", Value = 7)]
		BLACK_SERVER_RESPONSE_ONLYID_ERROR = 7,
		[ProtoBuf.ProtoEnum(Name = "BLACK_SERVER_RESPONSE_GRID_ERROR", Value = 8)]
		BLACK_SERVER_RESPONSE_GRID_ERROR = 8,
	}
}
