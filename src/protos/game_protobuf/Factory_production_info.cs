/*
 * Pairs a required id with two repeated unsigned lists, production_list and extend_diamond.
 * Biological_conf keeps these in its factory_pro list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Factory_production_info")]
    public partial class Factory_production_info : global::ProtoBuf.IExtensible
    {
      private uint _id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint id
      {
        get { return _id; }
        set { _id = value; }
      }
      /// <summary>
      /// Getter-only, so the list is never null. Each element is a separate tag-2 varint on the
      /// wire, and decoding appends elements in wire order.
      /// </summary>
      private readonly global::System.Collections.Generic.List<uint> _production_list = new global::System.Collections.Generic.List<uint>();
      [global::ProtoBuf.ProtoMember(2, Name=@"production_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<uint> production_list
      {
        get { return _production_list; }
      }
  
      /// <summary>
      /// Independent of production_list: the two are separate repeated fields, so nothing here
      /// keeps their lengths equal or their indexes paired.
      /// </summary>
      private readonly global::System.Collections.Generic.List<uint> _extend_diamond = new global::System.Collections.Generic.List<uint>();
      [global::ProtoBuf.ProtoMember(3, Name=@"extend_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<uint> extend_diamond
      {
        get { return _extend_diamond; }
      }
  
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
