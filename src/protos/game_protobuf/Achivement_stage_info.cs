/*
 * One stage within an Achivement_info: three required unsigned values, count, exp and diamond, all
 * varint-encoded and always written. A stage with every value at zero still produces three fields
 * on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Achivement_stage_info")]
    public partial class Achivement_stage_info : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Unsigned, so zero is the lowest value. Because the field is required, zero is sent
      /// explicitly rather than omitted.
      /// </summary>
      private uint _count;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint count
      {
        get { return _count; }
        set { _count = value; }
      }
      private uint _exp;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint exp
      {
        get { return _exp; }
        set { _exp = value; }
      }
      private uint _diamond;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint diamond
      {
        get { return _diamond; }
        set { _diamond = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
