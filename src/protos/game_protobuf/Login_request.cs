/*
 * Carries a login attempt as one protobuf-net message. The tunnel id and platform are always
 * written. facilities, user_id and user_pwd are optional, and protobuf-net omits them when they
 * equal their defaults (an empty string or 0). Tags 1 to 5, not the property names, identify each
 * field on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Login_request")]
    public partial class Login_request : global::ProtoBuf.IExtensible
    {
      private uint _tunnel_id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tunnel_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint tunnel_id
      {
        get { return _tunnel_id; }
        set { _tunnel_id = value; }
      }
      /// <summary>
      /// Starts at 0, which Platform_ID does not define, so platform needs assigning before the
      /// request is written.
      /// </summary>
      private Platform_ID _platform;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"platform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public Platform_ID platform
      {
        get { return _platform; }
        set { _platform = value; }
      }
      /// <summary>
      /// Because the empty string is the declared default, an empty value is never written, and an
      /// empty and an absent value read back the same.
      /// </summary>
      private string _facilities = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"facilities", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string facilities
      {
        get { return _facilities; }
        set { _facilities = value; }
      }
      private uint _user_id;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint user_id
      {
        get { return _user_id; }
        set { _user_id = value; }
      }
      private string _user_pwd = "";
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"user_pwd", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string user_pwd
      {
        get { return _user_pwd; }
        set { _user_pwd = value; }
      }
      /// <summary>
      /// Keeps fields whose tags this class does not declare. protobuf-net creates it on demand and
      /// writes those fields back out with the message.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
