/*
 * Describes one decoration with a grid, an id and a Building_direction, all required. It has the
 * same three fields as Client_request_build_recyle_dec, but direction sits at tag 4 instead of 3,
 * so the two messages are not wire-compatible.
 */
using System;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Game_data_decorate_info")]
    public partial class Game_data_decorate_info : global::ProtoBuf.IExtensible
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
      /// Tag 3 is not declared here, so a field 3 arriving on the wire goes to the extension object
      /// instead of to any property.
      /// </summary>
      private Building_direction _direction;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="direction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public Building_direction direction
      {
        get { return _direction; }
        set { _direction = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
