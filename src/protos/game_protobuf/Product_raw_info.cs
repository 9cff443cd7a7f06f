/*
 * A single raw_id and raw_count pair, both required unsigned varints, used as one entry of
 * Product_info.raw_conf.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Product_raw_info")]
    public partial class Product_raw_info : global::ProtoBuf.IExtensible
    {
      private uint _raw_id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"raw_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint raw_id
      {
        get { return _raw_id; }
        set { _raw_id = value; }
      }
      /// <summary>
      /// A raw_count of 0 is still written, because the field is required. A uint cannot carry a
      /// negative count.
      /// </summary>
      private uint _raw_count;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"raw_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint raw_count
      {
        get { return _raw_count; }
        set { _raw_count = value; }
      }
      /// <summary>
      /// Unknown fields met while reading are kept here and written back with this entry.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
