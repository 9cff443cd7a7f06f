/*
 * Serialised state of a factory building: its grid, id and only_id, facing, status, a count, a
 * list of product ids, a time value and per-slot Game_data_factory_pro_info entries. The scalars
 * are all required. The two lists are readonly and are filled in place when protobuf-net reads a
 * message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Game_data_factory_info")]
    public partial class Game_data_factory_info : global::ProtoBuf.IExtensible
    {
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
      private Factory_status _status;
      /// <summary>
      /// Uses Factory_status, the same type Game_data_livestock_info uses for its status.
      /// </summary>
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public Factory_status status
      {
        get { return _status; }
        set { _status = value; }
      }
      private uint _count;
      /// <summary>
      /// count is independent of product_list.Count and grid_list.Count, and this class never
      /// compares them.
      /// </summary>
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint count
      {
        get { return _count; }
        set { _count = value; }
      }
      private readonly global::System.Collections.Generic.List<uint> _product_list = new global::System.Collections.Generic.List<uint>();
      /// <summary>
      /// Product ids are written unpacked, one tag per element. Order is kept and duplicates are
      /// allowed.
      /// </summary>
      [global::ProtoBuf.ProtoMember(7, Name=@"product_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<uint> product_list
      {
        get { return _product_list; }
      }
  
      private ulong _time;
      /// <summary>
      /// An unsigned 64-bit varint. Unlike Game_data_drill_pro_info.time, it can't carry a negative
      /// value.
      /// </summary>
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong time
      {
        get { return _time; }
        set { _time = value; }
      }
      /// <summary>
      /// Each entry has its own only_id, index and status. Nothing here ties the number or order of
      /// entries to count or product_list.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Game_data_factory_pro_info> _grid_list = new global::System.Collections.Generic.List<Game_data_factory_pro_info>();
      [global::ProtoBuf.ProtoMember(9, Name=@"grid_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Game_data_factory_pro_info> grid_list
      {
        get { return _grid_list; }
      }
  
      /// <summary>
      /// Fields numbered beyond 9 land here and are written back out when the record is
      /// reserialised.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
