/*
 * A protobuf-net message for one id and count pair, used as the items of Gambling_Info.list; both
 * are required uint fields written as varints.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace DRAVODOR
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Gambling_Product")]
    public partial class Gambling_Product : global::ProtoBuf.IExtensible
    {
      private uint _id;
      /// <summary>
      /// IsRequired makes the field always written, even when it is 0. On the wire the tag numbers
      /// 1 and 2 identify the fields, not the names.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint id
      {
        get { return _id; }
        set { _id = value; }
      }
      private uint _count;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint count
      {
        get { return _count; }
        set { _count = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
