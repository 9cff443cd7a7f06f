/*
 * Reply codes for plane actions, mapped with protobuf-net. 0 is the default, 1 is success, 2 is
 * general failure, and 3 to 9 name particular failures, such as too few diamonds or a plane, box
 * or help count out of state.
 */
namespace RALREREL
{
	/// <summary>
	/// Each ProtoEnum repeats its member's own number as Value. The two agree on every member here,
	/// and that integer is what gets serialized.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = "ACT_PLANE_REPLY_STATUS")]
	public enum ACT_PLANE_REPLY_STATUS
	{
		[ProtoBuf.ProtoEnum(Name = "PLANE_REPLY_DEFAULT", Value = 0)]
		PLANE_REPLY_DEFAULT = 0,
		[ProtoBuf.ProtoEnum(Name = "PLANE_REPLY_SUCCESS", Value = 1)]
		PLANE_REPLY_SUCCESS = 1,
		[ProtoBuf.ProtoEnum(Name = "PLANE_REPLY_FAILED", Value = 2)]
		PLANE_REPLY_FAILED = 2,
		[ProtoBuf.ProtoEnum(Name = "PLANE_REPLY_LESS_DIAMOND", Value = 3)]
		PLANE_REPLY_LESS_DIAMOND = 3,
		[ProtoBuf.ProtoEnum(Name = "PLANE_REPLY_PLANE_STATUS_ERROR", Value = 4)]
		PLANE_REPLY_PLANE_STATUS_ERROR = 4,
		[ProtoBuf.ProtoEnum(Name = "PLANE_REPLY_BOX_STATUS_ERROR", Value = 5)]
		PLANE_REPLY_BOX_STATUS_ERROR = 5,
		[ProtoBuf.ProtoEnum(Name = "PLANE_REPLY_HELP_COUNT_ERROR", Value = 6)]
		PLANE_REPLY_HELP_COUNT_ERROR = 6,
		[ProtoBuf.ProtoEnum(Name = "PLANE_REPLY_BOX_COUNT_ERROR", Value = 7)]
		PLANE_REPLY_BOX_COUNT_ERROR = 7,
		[ProtoBuf.ProtoEnum(Name = "PLANE_REPLY_MATERIAL_ERROR", Value = 8)]
		PLANE_REPLY_MATERIAL_ERROR = 8,
		[ProtoBuf.ProtoEnum(Name = "PLANE_REPLY_WATCH_AD_ERROR", Value = 9)]
		PLANE_REPLY_WATCH_AD_ERROR = 9,
	}
}
