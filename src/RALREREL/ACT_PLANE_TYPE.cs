/*
 * Plane action types for protobuf-net messages. 0 is the default, and 1 to 8 pick an action, from
 * finishing a box to requesting help.
 */
namespace RALREREL
{
	/// <summary>
	/// The Name strings give the proto names as written, while Value fixes the number that is
	/// serialized. Keep Value the same when renaming a member.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = "ACT_PLANE_TYPE")]
	public enum ACT_PLANE_TYPE
	{
		[ProtoBuf.ProtoEnum(Name = "ACT_PALNE_DEFAULT", Value = 0)]
		ACT_PALNE_DEFAULT = 0,
		[ProtoBuf.ProtoEnum(Name = "ACT_PLANE_FINISH_BOX", Value = 1)]
		ACT_PLANE_FINISH_BOX = 1,
		[ProtoBuf.ProtoEnum(Name = "ACT_PLANE_START_TIME", Value = 2)]
		ACT_PLANE_START_TIME = 2,
		[ProtoBuf.ProtoEnum(Name = "ACT_PLANE_TAKE_OFF", Value = 3)]
		ACT_PLANE_TAKE_OFF = 3,
		[ProtoBuf.ProtoEnum(Name = "ACT_PLANE_CREATE", Value = 4)]
		ACT_PLANE_CREATE = 4,
		[ProtoBuf.ProtoEnum(Name = "ACT_PLANE_WATCH_AD", Value = 5)]
		ACT_PLANE_WATCH_AD = 5,
		[ProtoBuf.ProtoEnum(Name = "ACT_PLANE_THANK_HELPER", Value = 6)]
		ACT_PLANE_THANK_HELPER = 6,
		[ProtoBuf.ProtoEnum(Name = "ACT_PLANE_GET_INFO", Value = 7)]
		ACT_PLANE_GET_INFO = 7,
		[ProtoBuf.ProtoEnum(Name = "ACT_PLANE_REQUEST_HELP", Value = 8)]
		ACT_PLANE_REQUEST_HELP = 8,
	}
}
