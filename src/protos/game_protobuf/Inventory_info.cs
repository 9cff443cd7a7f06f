/*
 * Wraps a list of Inventory_data rows as one protobuf message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Inventory_info")]
    public partial class Inventory_info : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Getter-only and never null. Each row is a separate tag-1 record in wire order, and reading
      /// into a reused instance appends to the rows already present.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Inventory_data> _inventory_data = new global::System.Collections.Generic.List<Inventory_data>();
      [global::ProtoBuf.ProtoMember(1, Name=@"inventory_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Inventory_data> inventory_data
      {
        get { return _inventory_data; }
      }
  
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
