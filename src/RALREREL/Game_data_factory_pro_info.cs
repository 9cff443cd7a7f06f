/*
 * One slot in a factory's grid_list: an only_id, a Factory_grid_status, an unsigned time, the slot
 * index and the product id, all required.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace RALREREL
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Game_data_factory_pro_info")]
    public partial class Game_data_factory_pro_info : global::ProtoBuf.IExtensible
    {
      private uint _only_id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"only_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint only_id
      {
        get { return _only_id; }
        set { _only_id = value; }
      }
      private Factory_grid_status _status;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public Factory_grid_status status
      {
        get { return _status; }
        set { _status = value; }
      }
      private ulong _time;
      /// <summary>
      /// An unsigned 64-bit varint, the same type as the time on Game_data_factory_info.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong time
      {
        get { return _time; }
        set { _time = value; }
      }
      private uint _index;
      /// <summary>
      /// Stored as sent. This class doesn't check it against the slot's position in grid_list or
      /// against other slots.
      /// </summary>
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint index
      {
        get { return _index; }
        set { _index = value; }
      }
      private uint _product_id;
      /// <summary>
      /// A product id of 0 is still written, because the field is required.
      /// </summary>
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint product_id
      {
        get { return _product_id; }
        set { _product_id = value; }
      }
      /// <summary>
      /// Keeps unknown wire fields, so reading and rewriting a slot doesn't lose them.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
