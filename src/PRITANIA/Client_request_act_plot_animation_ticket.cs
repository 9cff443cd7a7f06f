/*
 * A protobuf-net request message with five optional uint fields about an NPC: id, plot, link
 * value, level and max plot, under tags 1 to 5. Each defaults to 0, so a field left at 0 is not
 * written and reads back as 0 when absent; an explicit 0 cannot be told apart from a missing
 * field. Fields this contract does not declare are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace PRITANIA
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Client_request_act_plot_animation_ticket")]
    public partial class Client_request_act_plot_animation_ticket : global::ProtoBuf.IExtensible
    {
      private uint _npc_id;
      /// <summary>
      /// Tag 1. Changing a tag number stops data written with the old number from being read, while
      /// renaming the property does not.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"npc_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint npc_id
      {
        get { return _npc_id; }
        set { _npc_id = value; }
      }
      private uint _npc_plot;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"npc_plot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint npc_plot
      {
        get { return _npc_plot; }
        set { _npc_plot = value; }
      }
      private uint _npc_linkvalue;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"npc_linkvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint npc_linkvalue
      {
        get { return _npc_linkvalue; }
        set { _npc_linkvalue = value; }
      }
      private uint _npc_level;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"npc_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint npc_level
      {
        get { return _npc_level; }
        set { _npc_level = value; }
      }
      /// <summary>
      /// Tag 5 follows the same rule of omitting 0 as the fields above.
      /// </summary>
      private uint _max_plot;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"max_plot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint max_plot
      {
        get { return _max_plot; }
        set { _max_plot = value; }
      }
      /// <summary>
      /// Created only when needed; it keeps undeclared fields, so a message that is read and
      /// written again still carries them.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
