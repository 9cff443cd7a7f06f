/*
 * Holds two required unsigned values, money and reduce_time, forming one entry in Dirll_info's
 * upgrade_conf list. Both are always written, even when zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Dirll_upgrade_info")]
    public partial class Dirll_upgrade_info : global::ProtoBuf.IExtensible
    {
      private uint _money;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint money
      {
        get { return _money; }
        set { _money = value; }
      }
      /// <summary>
      /// Unsigned varint, so it can never be stored as a negative value. A value of 0 is still
      /// written because the field is required.
      /// </summary>
      private uint _reduce_time;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reduce_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint reduce_time
      {
        get { return _reduce_time; }
        set { _reduce_time = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
