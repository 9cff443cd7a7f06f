/*
 * Describes one extended plant with a grid, a Factory_status and a time value at tags 1 to 3. All
 * three are required, so each is written even when zero.
 */
using System;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Game_data_extend_plant")]
    public partial class Game_data_extend_plant : global::ProtoBuf.IExtensible
    {
      private uint _grid;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint grid
      {
        get { return _grid; }
        set { _grid = value; }
      }
      /// <summary>
      /// Reuses the Factory_status enum that Game_data_drill_info also uses, and writes it as a
      /// varint of its integer value.
      /// </summary>
      private Factory_status _status;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public Factory_status status
      {
        get { return _status; }
        set { _status = value; }
      }
      /// <summary>
      /// A ulong varint. Large values such as millisecond counts take up to ten bytes, and the
      /// class does not fix the unit.
      /// </summary>
      private ulong _time;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong time
      {
        get { return _time; }
        set { _time = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
