/*
 * Building facing for protobuf-net, where 0 is null and 1 is north.
 */
namespace RALREREL
{
	[ProtoBuf.ProtoContract(Name = "Building_direction")]
	public enum Building_direction
	{
		[ProtoBuf.ProtoEnum(Name = "DIRECTION_NULL", Value = 0)]
		DIRECTION_NULL = 0,
		[ProtoBuf.ProtoEnum(Name = "DIRECTION_NORTH", Value = 1)]
		DIRECTION_NORTH = 1,
		/// <summary>
		/// Being negative, -1 is serialized as a ten-byte varint, like any negative int32 in
		/// protocol buffers.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = "DIRECTION_EAST", Value = -1)]
		DIRECTION_EAST = -1,
	}
}
