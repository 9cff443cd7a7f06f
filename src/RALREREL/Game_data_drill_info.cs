/*
 * Describes the drill record in Game_data. It has a required grid, id, direction, Factory_status,
 * count and time, plus two repeated lists: product ids and Game_data_drill_pro_info entries. Tags
 * run 1, 2, 4, 5, 6, 7, 8, 9, so tag 3 is unused and would land in the extension object.
 * Declaration order differs from tag order, but protobuf-net matches fields by tag, not by
 * position.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Game_data_drill_info")]
    public partial class Game_data_drill_info : global::ProtoBuf.IExtensible
    {
      private uint _grid;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint grid
      {
        get { return _grid; }
        set { _grid = value; }
      }
      private uint _id;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint id
      {
        get { return _id; }
        set { _id = value; }
      }
      /// <summary>
      /// A repeated uint field written unpacked, with each id as its own tag-7 entry. It has no
      /// setter, so deserializing appends to the existing, never-null list.
      /// </summary>
      private readonly System.Collections.Generic.List<uint> _product_list = new System.Collections.Generic.List<uint>();
      [global::ProtoBuf.ProtoMember(7, Name="product_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public System.Collections.Generic.List<uint> product_list
      {
        get { return _product_list; }
      }
  
      /// <summary>
      /// Tag 4, declared after the tag-7 list. Only the tag number determines where the value goes
      /// on the wire.
      /// </summary>
      private Building_direction _direction;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="direction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public Building_direction direction
      {
        get { return _direction; }
        set { _direction = value; }
      }
      private Factory_status _status;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public Factory_status status
      {
        get { return _status; }
        set { _status = value; }
      }
      private uint _count;
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint count
      {
        get { return _count; }
        set { _count = value; }
      }
      /// <summary>
      /// A required ulong, so a time of 0 is still written. The class does not define its unit.
      /// </summary>
      private ulong _time;
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong time
      {
        get { return _time; }
        set { _time = value; }
      }
      /// <summary>
      /// Repeated nested messages at tag 9. Like product_list, they are appended on read, and
      /// nothing is written when the list is empty.
      /// </summary>
      private readonly System.Collections.Generic.List<Game_data_drill_pro_info> _grid_list = new System.Collections.Generic.List<Game_data_drill_pro_info>();
      [global::ProtoBuf.ProtoMember(9, Name="grid_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public System.Collections.Generic.List<Game_data_drill_pro_info> grid_list
      {
        get { return _grid_list; }
      }
  
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
