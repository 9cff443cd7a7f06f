/*
 * Four required uints that describe one entry of Plot_animation_items_info.plot_animation_list:
 * npc_id, npc_linking, npc_level and npc_index, numbered 1 to 4 on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace PRITANIA
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Plot_animation_npc_info")]
    public partial class Plot_animation_npc_info : global::ProtoBuf.IExtensible
    {
      private uint _npc_id;
      /// <summary>
      /// Every field here is required, so each one is written even when its value is 0. A zero is
      /// never dropped from the encoding.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"npc_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint npc_id
      {
        get { return _npc_id; }
        set { _npc_id = value; }
      }
      private uint _npc_linking;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"npc_linking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint npc_linking
      {
        get { return _npc_linking; }
        set { _npc_linking = value; }
      }
      private uint _npc_level;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"npc_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint npc_level
      {
        get { return _npc_level; }
        set { _npc_level = value; }
      }
      private uint _npc_index;
      /// <summary>
      /// Nothing here checks npc_index against the entry's list position or against other entries,
      /// so duplicates and gaps pass through as sent.
      /// </summary>
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"npc_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint npc_index
      {
        get { return _npc_index; }
        set { _npc_index = value; }
      }
      /// <summary>
      /// Keeps unknown wire fields for round trips.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
