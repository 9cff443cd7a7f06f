/*
 * A protobuf-net request message naming a destination user and a CLIENT_REQUEST_HELP_TYPE, both
 * required, plus id, sub_id and use_diamond, which are optional and default to 0. The required
 * pair is always written, even at 0, while the optional fields are left out whenever they hold 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace PRITANIA
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Clinet_request_help_friend")]
    public partial class Clinet_request_help_friend : global::ProtoBuf.IExtensible
    {
      private uint _dest_user_id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dest_user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint dest_user_id
      {
        get { return _dest_user_id; }
        set { _dest_user_id = value; }
      }
      private CLIENT_REQUEST_HELP_TYPE _type;
      /// <summary>
      /// Written as its underlying integer value, so the number each CLIENT_REQUEST_HELP_TYPE
      /// member carries is part of the wire contract.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public CLIENT_REQUEST_HELP_TYPE type
      {
        get { return _type; }
        set { _type = value; }
      }
      private uint _id;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint id
      {
        get { return _id; }
        set { _id = value; }
      }
      private uint _sub_id;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sub_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint sub_id
      {
        get { return _sub_id; }
        set { _sub_id = value; }
      }
      /// <summary>
      /// Like id and sub_id, this field is left out of the message when it is 0 and reads back as
      /// 0.
      /// </summary>
      private uint _use_diamond;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"use_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint use_diamond
      {
        get { return _use_diamond; }
        set { _use_diamond = value; }
      }
      /// <summary>
      /// Created only when needed; it holds the fields outside this contract so they survive a read
      /// followed by a write.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
