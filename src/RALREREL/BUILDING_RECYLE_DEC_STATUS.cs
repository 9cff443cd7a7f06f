/*
 * Result codes for decreasing recycled buildings, mapped with protobuf-net.
 */
namespace RALREREL
{
	/// <summary>
	/// Codes start at 1 with success. An unassigned field holds 0, which is not a member here, and
	/// 2 to 5 name the failures.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = "BUILDING_RECYLE_DEC_STATUS")]
	public enum BUILDING_RECYLE_DEC_STATUS
	{
		[ProtoBuf.ProtoEnum(Name = "BUILDING_RECYLE_DEC_SUCCESS", Value = 1)]
		BUILDING_RECYLE_DEC_SUCCESS = 1,
		[ProtoBuf.ProtoEnum(Name = "BUILDING_RECYLE_DEC_FAILED", Value = 2)]
		BUILDING_RECYLE_DEC_FAILED = 2,
		[ProtoBuf.ProtoEnum(Name = "BUILDING_RECYLE_DEC_LESS_NUM", Value = 3)]
		BUILDING_RECYLE_DEC_LESS_NUM = 3,
		[ProtoBuf.ProtoEnum(Name = "BUILDING_RECYLE_DEC_NO_CONFIG", Value = 4)]
		BUILDING_RECYLE_DEC_NO_CONFIG = 4,
		[ProtoBuf.ProtoEnum(Name = "BUILDING_RECYLE_DEC_NO_RECYLE", Value = 5)]
		BUILDING_RECYLE_DEC_NO_RECYLE = 5,
	}
}
