/*
 * Describes one terrain cell inside Game_data with a required grid, TERRAIN_TYPE and
 * TERRAIN_UNLOCK_TYPE at tags 1 to 3. These tags and types match Client_request_terrain exactly,
 * so the bytes of either message parse as the other.
 */
using System;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Game_data_terrain_info")]
    public partial class Game_data_terrain_info : global::ProtoBuf.IExtensible
    {
      private uint _grid;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint grid
      {
        get { return _grid; }
        set { _grid = value; }
      }
      /// <summary>
      /// Written as the varint of the enum's integer value, the same as the matching field in
      /// Client_request_terrain.
      /// </summary>
      private TERRAIN_TYPE _terrain_type;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="terrain_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public TERRAIN_TYPE terrain_type
      {
        get { return _terrain_type; }
        set { _terrain_type = value; }
      }
      private TERRAIN_UNLOCK_TYPE _unlock_type;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="unlock_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public TERRAIN_UNLOCK_TYPE unlock_type
      {
        get { return _unlock_type; }
        set { _unlock_type = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
