/*
 * Defines protobuf-net messages for social features: a guest's request to bind an external
 * account, which carries a tunnel id plus the account's id, name and icon URL; the reply, which
 * holds a BIND_STATUS value; and a request carrying a list of account ids to add as friends.
 * Fields are matched on the wire by tag number, and each class keeps an extension slot for tags it
 * does not declare.
 */
namespace protos.game_protobuf
{
	using ProtoBuf;
	using System;
	using System.Collections.Generic;

	[Serializable, ProtoContract(Name="Guest_request_bind_facebook")]
  public class Guest_request_bind_facebook : IExtensible
	{
		public Guest_request_bind_facebook() {}
		
		private uint _tunnel_id;
		[ProtoMember(1, IsRequired = true, Name="tunnel_id", DataFormat = DataFormat.TwosComplement)]
		public uint tunnel_id
		{
			get { return _tunnel_id; }
			set { _tunnel_id = value; }
		}
		private string _id;
		/// <summary>
		/// id, name and icon_url are all required strings; an empty string is still written as a
		/// zero-length field rather than being omitted.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name="id", DataFormat = DataFormat.Default)]
		public string id
		{
			get { return _id; }
			set { _id = value; }
		}
		private string _name;
		[ProtoMember(3, IsRequired = true, Name="name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private string _icon_url;
		[ProtoMember(4, IsRequired = true, Name="icon_url", DataFormat = DataFormat.Default)]
		public string icon_url
		{
			get { return _icon_url; }
			set { _icon_url = value; }
		}
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}

	[Serializable, ProtoContract(Name="Reply_guest_request_bind_facebook")]
  public class Reply_guest_request_bind_facebook : IExtensible
	{
		public Reply_guest_request_bind_facebook() {}
		
		private BIND_STATUS _status;
		/// <summary>
		/// The enum is written as a varint of its underlying integer value; what each value means
		/// comes from the BIND_STATUS type itself.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="status", DataFormat = DataFormat.TwosComplement)]
		public BIND_STATUS status
		{
			get { return _status; }
			set { _status = value; }
		}
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}

	[Serializable, ProtoContract(Name="Request_add_facebook_friends")]
  public class Request_add_facebook_friends : IExtensible
	{
		public Request_add_facebook_friends() {}
		/// <summary>
		/// Repeated string list with no setter: the serializer appends each id as it is read,
		/// duplicates included, and an empty list sends no field at all.
		/// </summary>
		private readonly List<string> _facebook_id = new List<string>();
		[ProtoMember(1, Name="facebook_id", DataFormat = DataFormat.Default)]
		public List<string> facebook_id
		{
			get { return _facebook_id; }
		}
    private IExtension extensionObject = null;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
	}

}
