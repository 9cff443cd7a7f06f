/*
 * Pairs a user id with a count, both required uints. Friends_module_info carries a list of these
 * in count_info.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace PRITANIA
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friends_help_count_info")]
    public partial class Friends_help_count_info : global::ProtoBuf.IExtensible
    {
      private uint _user_id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint user_id
      {
        get { return _user_id; }
        set { _user_id = value; }
      }
      private uint _count;
      /// <summary>
      /// Required fields are written even when 0, so a zero count still appears on the wire.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint count
      {
        get { return _count; }
        set { _count = value; }
      }
      /// <summary>
      /// Keeps fields with unknown numbers so they survive a round trip; protobuf-net creates it
      /// only when asked to.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
