/*
 * Groups one Dirll_info (tag 1) and a list of Factory_production_info entries (tag 2) into a
 * single protobuf message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protos.game_protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Biological_conf")]
    public partial class Biological_conf : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Starts null, so a freshly built instance has no Dirll_info until one is assigned or
      /// decoded. Code reading dirll must not assume it is set.
      /// </summary>
      private Dirll_info _dirll = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dirll", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public Dirll_info dirll
      {
        get { return _dirll; }
        set { _dirll = value; }
      }
      /// <summary>
      /// Never null, and it can only be filled by adding to it, since the property has no setter.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Factory_production_info> _factory_pro = new global::System.Collections.Generic.List<Factory_production_info>();
      [global::ProtoBuf.ProtoMember(2, Name=@"factory_pro", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Factory_production_info> factory_pro
      {
        get { return _factory_pro; }
      }
  
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
