/*
 * Building states for protobuf-net: creating is 1, finished is 2 and lacking material is 3.
 */
namespace RALREREL
{
	/// <summary>
	/// 0 is not a member, so an unassigned C# field of this type names no state.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = "Building_status")]
	public enum Building_status
	{
		[ProtoBuf.ProtoEnum(Name = "BUILDING_STATUS_CREATING", Value = 1)]
		BUILDING_STATUS_CREATING = 1,
		[ProtoBuf.ProtoEnum(Name = "BUILDING_STATUS_FINISH", Value = 2)]
		BUILDING_STATUS_FINISH = 2,
		[ProtoBuf.ProtoEnum(Name = "BUILDING_STATUS_LACK_MATERIAl", Value = 3)]
		BUILDING_STATUS_LACK_MATERIAl = 3,
	}
}
