/*
 * Describes one placed plant record as a protobuf message: grid, type id, only_id, a
 * Building_direction, a Farmland_status, a product id and an unsigned time. Every field is
 * required, so all seven are written on each serialization even when zero. Tag 6 is skipped
 * between status and product_id. Changing any number here breaks compatibility with data already
 * encoded.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Game_data_plant_info")]
    public partial class Game_data_plant_info : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// The field numbers, not the property names, identify each value on the wire. Renaming a
      /// property is harmless; renumbering it is not.
      /// </summary>
      private uint _grid;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint grid
      {
        get { return _grid; }
        set { _grid = value; }
      }
      private uint _id;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint id
      {
        get { return _id; }
        set { _id = value; }
      }
      private uint _only_id;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"only_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint only_id
      {
        get { return _only_id; }
        set { _only_id = value; }
      }
      private Building_direction _direction;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"direction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public Building_direction direction
      {
        get { return _direction; }
        set { _direction = value; }
      }
      private Farmland_status _status;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public Farmland_status status
      {
        get { return _status; }
        set { _status = value; }
      }
      /// <summary>
      /// Uses tag 7, not 6. A tag-6 value in incoming data matches nothing in this class and lands
      /// in extensionObject instead.
      /// </summary>
      private uint _product_id;
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint product_id
      {
        get { return _product_id; }
        set { _product_id = value; }
      }
      /// <summary>
      /// Unsigned 64-bit and varint-encoded, so it cannot hold a negative value. Compare the signed
      /// long time in Game_data_livestock_pro_info.
      /// </summary>
      private ulong _time;
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong time
      {
        get { return _time; }
        set { _time = value; }
      }
      /// <summary>
      /// Lazily created store for unrecognized fields, reached through the IExtensible interface.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
