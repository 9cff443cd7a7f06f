/*
 * Wraps the full list of Achivement_info entries as one protobuf message, so the whole
 * Achivement_info table can be read or written in a single call.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Achivement_conf")]
    public partial class Achivement_conf : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Getter-only and created up front, so it is never null. protobuf-net adds decoded entries
      /// to this existing list, one tag-1 record per element, in wire order. Reading into a
      /// non-empty instance appends to the list rather than replacing it.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Achivement_info> _achivement = new global::System.Collections.Generic.List<Achivement_info>();
      [global::ProtoBuf.ProtoMember(1, Name=@"achivement", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Achivement_info> achivement
      {
        get { return _achivement; }
      }
  
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
