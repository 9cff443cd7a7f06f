/*
 * A protobuf-net message that wraps one repeated list of Gambling_Product under tag 1; both of
 * Gambling_Config's lists hold these.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace DRAVODOR
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Gambling_Info")]
    public partial class Gambling_Info : global::ProtoBuf.IExtensible
    {
      private readonly global::System.Collections.Generic.List<Gambling_Product> _list = new global::System.Collections.Generic.List<Gambling_Product>();
      [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Gambling_Product> list
      {
        get { return _list; }
      }
  
      /// <summary>
      /// Holds the fields this contract does not declare, and is created only when
      /// GetExtensionObject asks with createIfMissing set to true.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
