/*
 * Pairs an Achivement_info id with its ordered list of Achivement_stage_info stages.
 * Achivement_conf holds many of these, and each stage carries its own count, exp and diamond
 * values.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Achivement_info")]
    public partial class Achivement_info : global::ProtoBuf.IExtensible
    {
      private uint _id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint id
      {
        get { return _id; }
        set { _id = value; }
      }
      /// <summary>
      /// Stage order is the wire order, so an index into this list stays stable only while the
      /// source data keeps its order. Like every repeated field here, the list is appended to on
      /// read and never replaced.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Achivement_stage_info> _stage_list = new global::System.Collections.Generic.List<Achivement_stage_info>();
      [global::ProtoBuf.ProtoMember(2, Name=@"stage_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Achivement_stage_info> stage_list
      {
        get { return _stage_list; }
      }
  
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
