/*
 * Bundles two repeated lists into one protobuf-net message: Product_info entries under tag 1 and
 * Renewable_info entries under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Product_conf")]
    public partial class Product_conf : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Both lists are created with the instance and are get-only, so protobuf-net fills them with
      /// Add. Decoding twice into one object appends to the earlier entries instead of replacing
      /// them.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Product_info> _conf = new global::System.Collections.Generic.List<Product_info>();
      [global::ProtoBuf.ProtoMember(1, Name=@"conf", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Product_info> conf
      {
        get { return _conf; }
      }
  
      /// <summary>
      /// Entries keep the order in which they appear in the encoded data. An empty list adds no
      /// bytes.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Renewable_info> _renewable = new global::System.Collections.Generic.List<Renewable_info>();
      [global::ProtoBuf.ProtoMember(2, Name=@"renewable", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Renewable_info> renewable
      {
        get { return _renewable; }
      }
  
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
