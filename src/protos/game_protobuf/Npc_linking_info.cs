/*
 * Wraps a repeated list of Npc_linking_data entries, under tag 1, as one protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Npc_linking_info")]
    public partial class Npc_linking_info : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// The list is created once and has no setter, so protobuf-net adds decoded entries to it.
      /// Reading into an existing instance appends rather than replaces, and an empty list writes
      /// nothing.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Npc_linking_data> _npc_linking_data = new global::System.Collections.Generic.List<Npc_linking_data>();
      [global::ProtoBuf.ProtoMember(1, Name=@"npc_linking_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Npc_linking_data> npc_linking_data
      {
        get { return _npc_linking_data; }
      }
  
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
