/*
 * Request body naming a friend action: which kind of action, the user id it targets, and an
 * optional flow value, all serialised with protobuf-net.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace PRITANIA
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friend_request_info")]
    public partial class Friend_request_info : global::ProtoBuf.IExtensible
    {
      private FRIEND_REQUEST_TYPE _type;
      /// <summary>
      /// Required, so protobuf-net writes it even when it holds the default. A new instance starts
      /// at 0, which matches no FRIEND_REQUEST_TYPE member.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public FRIEND_REQUEST_TYPE type
      {
        get { return _type; }
        set { _type = value; }
      }
      private uint _user_id;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint user_id
      {
        get { return _user_id; }
        set { _user_id = value; }
      }
      private uint _flow;
      /// <summary>
      /// Optional with a default of 0, so a zero flow is left off the wire and reads back as 0.
      /// Absent and zero can't be told apart.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"flow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint flow
      {
        get { return _flow; }
        set { _flow = value; }
      }
      /// <summary>
      /// Holds wire fields this contract doesn't declare, so unknown data survives being read and
      /// written again.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
