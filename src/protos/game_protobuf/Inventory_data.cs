/*
 * One Inventory_data row with three required unsigned values, level, detail_level and count, plus
 * a repeated list of Npc_reward_items. Inventory_info holds a list of these rows.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Inventory_data")]
    public partial class Inventory_data : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// level and detail_level are separate required fields and both are always written, so a row
      /// with both at 0 still sends two fields.
      /// </summary>
      private uint _level;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint level
      {
        get { return _level; }
        set { _level = value; }
      }
      private uint _detail_level;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"detail_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint detail_level
      {
        get { return _detail_level; }
        set { _detail_level = value; }
      }
      private uint _count;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint count
      {
        get { return _count; }
        set { _count = value; }
      }
      /// <summary>
      /// Never null; an absent tag 4 decodes as an empty list. The count field is stored
      /// independently of how many items this list holds.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Npc_reward_items> _items = new global::System.Collections.Generic.List<Npc_reward_items>();
      [global::ProtoBuf.ProtoMember(4, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Npc_reward_items> items
      {
        get { return _items; }
      }
  
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
