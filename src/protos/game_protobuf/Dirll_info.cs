/*
 * Groups a required time with two repeated lists: need_money values and Dirll_upgrade_info
 * entries. Biological_conf holds one of these as its dirll.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Dirll_info")]
    public partial class Dirll_info : global::ProtoBuf.IExtensible
    {
      private uint _time;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint time
      {
        get { return _time; }
        set { _time = value; }
      }
      /// <summary>
      /// Repeated uint in tag 2, written unpacked as one varint field per element. Order is kept,
      /// and decoding appends to whatever the list already holds.
      /// </summary>
      private readonly global::System.Collections.Generic.List<uint> _need_money = new global::System.Collections.Generic.List<uint>();
      [global::ProtoBuf.ProtoMember(2, Name=@"need_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<uint> need_money
      {
        get { return _need_money; }
      }
  
      /// <summary>
      /// Each entry pairs a money value with a reduce_time, and the list order follows the wire
      /// order.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Dirll_upgrade_info> _upgrade_conf = new global::System.Collections.Generic.List<Dirll_upgrade_info>();
      [global::ProtoBuf.ProtoMember(3, Name=@"upgrade_conf", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Dirll_upgrade_info> upgrade_conf
      {
        get { return _upgrade_conf; }
      }
  
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
