/*
 * One Livestock_product_data entry: four required unsigned values (id, product_building_id, time
 * and result_product) plus a repeated extend_money list. Livestock_product_info collects these
 * entries. The four scalar values are always written, while extend_money writes one tag-5 varint
 * per element and nothing when the list is empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Livestock_product_data")]
    public partial class Livestock_product_data : global::ProtoBuf.IExtensible
    {
      private uint _id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint id
      {
        get { return _id; }
        set { _id = value; }
      }
      /// <summary>
      /// A plain uint reference; nothing here checks it against any building list.
      /// </summary>
      private uint _product_building_id;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"product_building_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint product_building_id
      {
        get { return _product_building_id; }
        set { _product_building_id = value; }
      }
      private uint _time;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint time
      {
        get { return _time; }
        set { _time = value; }
      }
      private uint _result_product;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"result_product", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint result_product
      {
        get { return _result_product; }
        set { _result_product = value; }
      }
      /// <summary>
      /// Keeps order and appends on read. An empty list and an absent tag 5 decode to the same
      /// result.
      /// </summary>
      private readonly global::System.Collections.Generic.List<uint> _extend_money = new global::System.Collections.Generic.List<uint>();
      [global::ProtoBuf.ProtoMember(5, Name=@"extend_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<uint> extend_money
      {
        get { return _extend_money; }
      }
  
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
