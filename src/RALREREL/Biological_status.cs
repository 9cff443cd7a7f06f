/*
 * Creature states for protobuf-net: idle is 1, running is 2 and reaping is 3.
 */
namespace RALREREL
{
	/// <summary>
	/// 0 is not a member, so an unassigned C# field of this type names no state.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = "Biological_status")]
	public enum Biological_status
	{
		[ProtoBuf.ProtoEnum(Name = "BIOLOGICAL_STATUS_IDLE", Value = 1)]
		BIOLOGICAL_STATUS_IDLE = 1,
		[ProtoBuf.ProtoEnum(Name = "BIOLOGICAL_STATUS_RUNNING", Value = 2)]
		BIOLOGICAL_STATUS_RUNNING = 2,
		[ProtoBuf.ProtoEnum(Name = "BIOLOGICAL_STATUS_REAP", Value = 3)]
		BIOLOGICAL_STATUS_REAP = 3,
	}
}
