/*
 * Wraps every Livestock_product_data entry in a single protobuf message, so the whole set is read
 * or written in one call.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Livestock_product_info")]
    public partial class Livestock_product_info : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Never null, because it is created with the instance and has no setter. Entries are added
      /// in wire order, and decoding into an instance that already has entries appends to them.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Livestock_product_data> _livestock_product = new global::System.Collections.Generic.List<Livestock_product_data>();
      [global::ProtoBuf.ProtoMember(1, Name=@"livestock_product", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Livestock_product_data> livestock_product
      {
        get { return _livestock_product; }
      }
  
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
