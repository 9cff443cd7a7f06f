/*
 * Holds the server's answer to a login as one protobuf-net message: a required Login_Status under
 * tag 1 and an optional user id under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Login_reply")]
    public partial class Login_reply : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// A new instance holds 0 here, which Login_Status does not define, so status needs a value
      /// before the reply is written.
      /// </summary>
      private Login_Status _status;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public Login_Status status
      {
        get { return _status; }
        set { _status = value; }
      }
      private uint _user_id;
      /// <summary>
      /// Optional with default 0: protobuf-net leaves the field off the wire when user_id is 0, and
      /// a reader then sees 0 again.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint user_id
      {
        get { return _user_id; }
        set { _user_id = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
