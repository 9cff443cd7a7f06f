/*
 * Carries a client request naming a grid, an id and a Building_direction, serialized by
 * protobuf-net as fields 1, 2 and 3. All three are marked required, so each is written even when
 * it holds 0 or the enum's zero value.
 */
using System;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Client_request_build_recyle_dec")]
    public partial class Client_request_build_recyle_dec : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// The uint fields use TwosComplement, which protobuf-net writes as a plain varint; a grid of
      /// 300 takes two bytes on the wire.
      /// </summary>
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
      private Building_direction _direction;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="direction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public Building_direction direction
      {
        get { return _direction; }
        set { _direction = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      /// <summary>
      /// Creates the extension store only when asked to; unknown fields read from the wire are kept
      /// here and written back out.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
