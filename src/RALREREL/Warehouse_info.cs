/*
 * Pairs a product id with a count, both required uints. The same entry type fills
 * Warehouse_data.pro_list and Game_data.backpack.
 */
using System;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Warehouse_info")]
    public partial class Warehouse_info : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Nothing here stops two entries in one list from sharing a product_id.
      /// </summary>
      private uint _product_id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint product_id
      {
        get { return _product_id; }
        set { _product_id = value; }
      }
      private uint _product_count;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="product_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint product_count
      {
        get { return _product_count; }
        set { _product_count = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
