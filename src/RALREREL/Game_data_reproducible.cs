/*
 * Describes one reproducible building in Game_data. Five fields are required: grid, id,
 * Reproducible_status, direction and the help flag. Three are optional with default 0: time,
 * cur_count and res_harvest_count. An optional field whose value is 0 is left off the wire, and a
 * reader gets 0 back when it is absent, so the reader sees the same state either way.
 * Game_data.reproducible holds these entries as a list.
 */
using System;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Game_data_reproducible")]
    public partial class Game_data_reproducible : global::ProtoBuf.IExtensible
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
      private Reproducible_status _status;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public Reproducible_status status
      {
        get { return _status; }
        set { _status = value; }
      }
      private Building_direction _direction;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="direction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public Building_direction direction
      {
        get { return _direction; }
        set { _direction = value; }
      }
      /// <summary>
      /// A required bool at tag 5, written as a varint of 0 or 1 even when false.
      /// </summary>
      private bool _help;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="help", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool help
      {
        get { return _help; }
        set { _help = value; }
      }
      /// <summary>
      /// Optional with default 0, so a time of 0 is not written, and an absent field reads as 0.
      /// </summary>
      private ulong _time = default(ulong);
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong time
      {
        get { return _time; }
        set { _time = value; }
      }
      /// <summary>
      /// Default 0, so a current count of 0 is omitted on write.
      /// </summary>
      private uint _cur_count = default(uint);
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="cur_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint cur_count
      {
        get { return _cur_count; }
        set { _cur_count = value; }
      }
      /// <summary>
      /// Also defaults to 0 and is skipped at that value. A message holding only the required
      /// fields therefore reads back with all three optional counters at 0.
      /// </summary>
      private uint _res_harvest_count = default(uint);
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="res_harvest_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint res_harvest_count
      {
        get { return _res_harvest_count; }
        set { _res_harvest_count = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
