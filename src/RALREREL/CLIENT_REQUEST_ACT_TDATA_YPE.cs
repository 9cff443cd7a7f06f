/*
 * Client request kinds for protobuf-net: add is 1, decrease is 2 and recycling a product is 3.
 */
namespace RALREREL
{
	/// <summary>
	/// 0 is not a member, so an unassigned C# field of this type names no kind.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = "CLIENT_REQUEST_ACT_TDATA_YPE")]
	public enum CLIENT_REQUEST_ACT_TDATA_YPE
	{
		[ProtoBuf.ProtoEnum(Name = "CLIENT_REQUEST_ACT_TDATA_YPE_ADD", Value = 1)]
		CLIENT_REQUEST_ACT_TDATA_YPE_ADD = 1,
		[ProtoBuf.ProtoEnum(Name = "CLIENT_REQUEST_ACT_TDATA_YPE_DEC", Value = 2)]
		CLIENT_REQUEST_ACT_TDATA_YPE_DEC = 2,
		[ProtoBuf.ProtoEnum(Name = "CLIENT_REQUEST_ACT_TDATA_YPE_RECYLE_PRODUCT", Value = 3)]
		CLIENT_REQUEST_ACT_TDATA_YPE_RECYLE_PRODUCT = 3,
	}
}
