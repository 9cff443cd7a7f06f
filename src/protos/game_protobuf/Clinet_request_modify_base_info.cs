/*
 * A client request carrying up to three optional changes: name, icon_index and url. Each is
 * written only when it differs from its default, so an unset field costs nothing on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Clinet_request_modify_base_info")]
    public partial class Clinet_request_modify_base_info : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Starts as an empty string, matching its DefaultValue, so leaving it untouched means it is
      /// not sent. The receiver then cannot tell an empty name from no change.
      /// </summary>
      private string _name = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }
      /// <summary>
      /// Index 0 is the default, so a value of 0 is never sent.
      /// </summary>
      private uint _icon_index;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"icon_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint icon_index
      {
        get { return _icon_index; }
        set { _icon_index = value; }
      }
      private string _url = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"url", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string url
      {
        get { return _url; }
        set { _url = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
