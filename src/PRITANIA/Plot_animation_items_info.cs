/*
 * Groups a required max_plot number with a list of Plot_animation_npc_info entries for
 * protobuf-net serialisation.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace PRITANIA
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Plot_animation_items_info")]
    public partial class Plot_animation_items_info : global::ProtoBuf.IExtensible
    {
      private uint _max_plot;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"max_plot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint max_plot
      {
        get { return _max_plot; }
        set { _max_plot = value; }
      }
      /// <summary>
      /// Readonly and created here, so the getter is never null and deserialising appends entries
      /// in wire order. A message with no entries leaves the list empty.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Plot_animation_npc_info> _plot_animation_list = new global::System.Collections.Generic.List<Plot_animation_npc_info>();
      [global::ProtoBuf.ProtoMember(2, Name=@"plot_animation_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Plot_animation_npc_info> plot_animation_list
      {
        get { return _plot_animation_list; }
      }
  
      /// <summary>
      /// Stores fields this contract doesn't declare, so they are written back out unchanged.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
